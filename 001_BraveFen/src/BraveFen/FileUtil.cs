/*
 * Small independent file helpers: an MD5 hex digest, creating a file's parent folder, reading a
 * file as Base64, and decoding Base64 into a bitmap that is also saved to disk. The methods share
 * no state.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Drawing;

namespace BraveFen
{
    public class FileUtil
    {
        /// <summary>
        /// Returns the file's MD5 as 32 uppercase hex characters, two per byte (0x0A becomes 0A).
        /// Any failure, such as a missing or locked file, returns an empty string.
        /// </summary>
        public static string GetMd5HashFromFile(string filePath)
        {
            try
            {
                byte[] retVal;
                using (var file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    var md5 = new MD5CryptoServiceProvider();
                    retVal = md5.ComputeHash(file);
                    md5.Dispose();
                    file.Close();
                }

                var sb = new System.Text.StringBuilder();
                foreach (var t in retVal)
                {
                    sb.Append(t.ToString("X2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// 如果文件目录不存在，创建之
        /// </summary>
        /// <param name="dirPath"></param>
        public static void CreateDirectory(string dirPath)
        {
            // The argument is treated as a file path: for C:\a\b\c.txt the folder C:\a\b is
            // created along with any missing parents. A folder path with no trailing separator
            // creates only its parent.
            dirPath = Path.GetDirectoryName(dirPath);
            if (!Directory.Exists(dirPath)){
                Directory.CreateDirectory(dirPath);
            }
        }

        /// <summary>
        /// 将文件内容转base64
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string FileToBase64(string path)
        {
            // FileShare.ReadWrite allows reading a file another process has open for writing. The
            // whole file is read into one buffer.
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            byte[] buffer = new byte[fs.Length];
            fs.Read(buffer, 0, (int)fs.Length);
            fs.Close();
            return Convert.ToBase64String(buffer);
        }

        /// <summary>
        /// 将Base64字符串转图片，并保存到path
        /// </summary>
        /// <param name="base64Img">Base64编码字符串</param>
        /// <param name="path">保存路径</param>
        public static Bitmap Base64StringToImageSave(string base64Img, string path)
        {
            try
            {
                byte[] bt = Convert.FromBase64String(base64Img);
                MemoryStream ms = new MemoryStream();
                ms.Write(bt, 0, bt.Length);
                // 返回的图片在使用期间需要数据流保持打开，这里不关闭
                Bitmap image = new Bitmap(ms);
                // A second image is decoded from the same stream for saving. Save without a format
                // uses the decoded image's own format when an encoder exists for it, otherwise
                // PNG, whatever the extension of path. Bad Base64, unreadable image data or a
                // failed save all return null.
                using (Image saved = Image.FromStream(ms))
                {
                    saved.Save(path);
                }
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

/*
 * Converts base64 text into a Bitmap and converts any object to a requested type. Both report
 * failure with a fallback value (null or the type's default) rather than throwing.
 */
using System;
using System.Drawing;
using System.IO;

namespace PrintUtil
{
    public static class CommonUtil
    {
        /// <summary>
        /// Base64转图片
        /// </summary>
        /// <param name="base64Img"></param>
        /// <returns></returns>
        public static Bitmap Base64ToImage(string base64Img)
        {
            // Any failure returns null instead of an exception, such as text that is not valid
            // base64 or bytes that are not a supported image format.
            try
            {
                var imageBytes = Convert.FromBase64String(base64Img);
                MemoryStream ms = new MemoryStream();
                ms.Write(imageBytes, 0, imageBytes.Length);
                // 返回的图片在使用期间需要数据流保持打开，这里不关闭
                Bitmap image = new Bitmap(ms);
                return image;
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The object.</param>
        public static T As<T>(this object obj)
        {
            Type t = typeof(T);
            if (t == typeof(string))
            {
                // Strings are built by concatenation, so a null object becomes an empty string
                // rather than failing.
                return (T)Convert.ChangeType(obj + "", t);
            }
            try
            {
                if (t.Name.ToLower() == "guid")
                {
                    return (T)(object)new Guid(obj.ToString());
                }
                if (obj is IConvertible)
                {
                    return (T)Convert.ChangeType(obj, t);
                }
                if (obj == null)
                {
                    return default(T);
                }
                return (T)obj;
            }
            catch
            {
                // A failed conversion returns default, e.g. "abc".As<int>() gives 0.
                return default(T);
            }
        }

    }
}

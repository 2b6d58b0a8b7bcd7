using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace BraveFen
{
    public static class AppUtil
    {
        /// <summary>
        /// 上次登录数据在本地缓存中的键
        /// </summary>
        private const string _lastLoginCacheKey = "LastLoginCacheData";

        /// <summary>
        /// 读取或保存上次的登录数据
        /// </summary>
        /// <param name="data">登录数据</param>
        /// <param name="isSet">true：保存；false：读取</param>
        public static void GetOrSetLastLoginCacheData(ref Dictionary<string, string> data, bool isSet)
        {
            if (isSet)
            {
                CacheUtil.SaveCacheScalar(_lastLoginCacheKey, JsonConvert.SerializeObject(data));
                CacheUtil.SaveDataSetToLocal();
                return;
            }
            var json = CacheUtil.GetCacheScalar(_lastLoginCacheKey, "");
            if (!string.IsNullOrEmpty(json))
            {
                data = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
            }
        }

        /// <summary>
        /// 对象序列化为Base64字符串
        /// </summary>
        public static string Serialize(object obj)
        {
            using (var ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// 下载离线包到 savePath\md5.zip
        /// </summary>
        public static bool DownLoadRemoteFileNew(string url, string savePath, string md5)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.Headers.Add("Pragma", "no-cache");
                    client.DownloadFile(url, Path.Combine(savePath, md5 + ".zip"));
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogInstance.Write(ex, LogMessageType.Error, "DownLoadRemoteFileNew:" + url);
                return false;
            }
        }

        /// <summary>
        /// 解压到压缩包所在目录下的md5文件夹
        /// </summary>
        public static void ExtractZip(string zipPath, string md5)
        {
            var target = Path.Combine(Path.GetDirectoryName(zipPath), md5);
            if (Directory.Exists(target))
            {
                Directory.Delete(target, true);
            }
            ZipFile.ExtractToDirectory(zipPath, target);
        }

        /// <summary>
        /// 选择文件，取消时返回""
        /// </summary>
        public static string OpenFile(string title, string filter)
        {
            using (var dialog = new OpenFileDialog { Title = title, Filter = filter })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
            }
        }

        /// <summary>
        /// 选择保存路径，取消时返回""
        /// </summary>
        public static string SaveFile(string title, string filter, string fileName)
        {
            using (var dialog = new SaveFileDialog { Title = title, Filter = filter, FileName = fileName })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
            }
        }
    }
}

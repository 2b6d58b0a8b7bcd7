using System.Data;
using System.IO;
using System.Windows.Forms;

namespace BraveFen
{
    /// <summary>
    /// 本地缓存（键值对），保存在程序目录下的文件中
    /// </summary>
    public static class CacheUtil
    {
        private static readonly string _cacheFile = Path.Combine(Application.StartupPath, "LocalCache.xml");

        private static readonly object _lock = new object();

        private static DataSet _dataSet = CreateDataSet();

        private static DataSet CreateDataSet()
        {
            var ds = new DataSet("LocalCache");
            var table = ds.Tables.Add("Cache");
            table.PrimaryKey = new[] { table.Columns.Add("Key") };
            table.Columns.Add("Value");
            return ds;
        }

        /// <summary>
        /// 从本地文件加载缓存，没有文件时为空
        /// </summary>
        public static void LoadDataSetFromLocal()
        {
            lock (_lock)
            {
                _dataSet = CreateDataSet();
                if (File.Exists(_cacheFile))
                {
                    _dataSet.ReadXml(_cacheFile);
                }
            }
        }

        /// <summary>
        /// 把缓存写回本地文件
        /// </summary>
        public static void SaveDataSetToLocal()
        {
            lock (_lock)
            {
                _dataSet.WriteXml(_cacheFile, XmlWriteMode.WriteSchema);
            }
        }

        /// <summary>
        /// 获取缓存值，没有时返回默认值
        /// </summary>
        public static string GetCacheScalar(string key, string defaultValue)
        {
            lock (_lock)
            {
                var row = _dataSet.Tables["Cache"].Rows.Find(key);
                return row == null ? defaultValue : row["Value"].ToString();
            }
        }

        /// <summary>
        /// 设置缓存值（保存前只在内存中）
        /// </summary>
        public static void SaveCacheScalar(string key, string value)
        {
            lock (_lock)
            {
                var table = _dataSet.Tables["Cache"];
                var row = table.Rows.Find(key);
                if (row == null)
                {
                    table.Rows.Add(key, value);
                }
                else
                {
                    row["Value"] = value;
                }
            }
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;

namespace BraveFen
{
    /// <summary>
    /// 日志类型
    /// </summary>
    public enum LogMessageType
    {
        Error
    }

    /// <summary>
    /// 日志，写到程序目录下的文件
    /// </summary>
    public class LogHelper
    {
        private static readonly LogHelper _logInstance = new LogHelper();

        private readonly string _logFile = Path.Combine(Application.StartupPath, "Log.txt");

        private readonly object _lock = new object();

        public static LogHelper LogInstance
        {
            get { return _logInstance; }
        }

        /// <summary>
        /// 追加一行日志
        /// </summary>
        public void Write(Exception ex, LogMessageType type, string message)
        {
            lock (_lock)
            {
                File.AppendAllText(_logFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2} {3}{4}",
                    DateTime.Now, type, message, ex == null ? "" : ex.ToString().Replace(Environment.NewLine, " "), Environment.NewLine));
            }
        }
    }
}

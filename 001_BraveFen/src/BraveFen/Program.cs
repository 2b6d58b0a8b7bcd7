using System;
using System.Configuration;
using System.Windows.Forms;

namespace BraveFen
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点，参数 autostart 表示开机启动（最小化到托盘）
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var routerUrl = ConfigurationManager.AppSettings["RouterUrl"];
            if (!string.IsNullOrEmpty(routerUrl))
            {
                WebApiUtil.openUrl = routerUrl;
            }
            Application.EnableVisualStyles();
            Application.Run(new FrmMainWeb(Array.IndexOf(args, "autostart") >= 0));
        }
    }
}

// 替身（stand-in）：DSkin 皮肤库的直接界面控件和 miniblink 的接口声明。
// 浏览器内核不在这里重做：调试配置什么也不做，代理设置只交给 DuiMiniBlink 的下载使用。
using System;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Controls;

namespace DSkin.DirectUI
{
    public class DuiPictureBox : DSkinPictureBox
    {
    }

    public class DuiLabel : Label
    {
        public bool DesignModeCanResize { get; set; }

        public int EffectValue { get; set; }

        public TextRenderingHint TextRenderMode { get; set; }
    }

    public static class MiniblinkPInvoke
    {
        public enum wkeProxyType
        {
            WKE_PROXY_NONE,
            WKE_PROXY_HTTP
        }

        public struct wkeProxy
        {
            public wkeProxyType type;
            public string hostname;
            public ushort port;
            public string username;
            public string password;
        }

        /// <summary>
        /// 内核的调试设置，替身里没有内核，什么也不做
        /// </summary>
        public static void wkeSetDebugConfig(IntPtr webView, string debugString, IntPtr param)
        {
        }
    }
}

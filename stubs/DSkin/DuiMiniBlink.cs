// 替身（stand-in）：DSkin 内嵌的 miniblink 浏览器。它不渲染 HTML、不执行脚本，
// 但会真的加载地址（http/https 经最近一次 SetProxy 给的代理，本地路径读磁盘），
// 在界面线程上报告结果，并在一个普通面板上显示地址、页面标题和正文，或失败原因。
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    public class DuiMiniBlink : Panel
    {
        private readonly Label _page = new Label { Dock = DockStyle.Fill };
        private MiniblinkPInvoke.wkeProxy _proxy;
        private string _url;
        private static int _cores;

        public DuiMiniBlink()
        {
            Controls.Add(_page);
        }

        /// <summary>
        /// 开始导航
        /// </summary>
        public event EventHandler Load;

        public event EventHandler UrlChanged;

        public event EventHandler LoadingFinish;

        public IntPtr MiniBlinkHandle { get; private set; }

        public bool CookieEnabled { get; set; }

        /// <summary>
        /// 交给网页调用的对象
        /// </summary>
        public object GlobalObject { get; set; }

        public bool IsLoadingSucceeded { get; private set; }

        /// <summary>
        /// 创建内核：替身没有真正的内核，只给出一个非零的编号
        /// </summary>
        public void CreateCore()
        {
            MiniBlinkHandle = new IntPtr(Interlocked.Increment(ref _cores));
        }

        public void SetProxy(MiniblinkPInvoke.wkeProxy proxy)
        {
            _proxy = proxy;
        }

        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                Load?.Invoke(this, EventArgs.Empty);
                // 结果经界面线程的同步上下文在设置返回之后报告
                var uiContext = SynchronizationContext.Current;
                var proxy = _proxy;
                Task.Factory.StartNew(() =>
                {
                    string html;
                    var ok = Fetch(value, proxy, out html);
                    uiContext.Post(state => Finish(value, ok, html), null);
                });
            }
        }

        /// <summary>
        /// 在面板上显示脚本
        /// </summary>
        public void InvokeJS(string js)
        {
            _page.Text += Environment.NewLine + js;
        }

        private static bool Fetch(string address, MiniblinkPInvoke.wkeProxy proxy, out string html)
        {
            try
            {
                if (File.Exists(address))
                {
                    html = File.ReadAllText(address);
                    return true;
                }
                var request = WebRequest.Create(address);
                request.Proxy = string.IsNullOrEmpty(proxy.hostname) ? null : new HttpProxy(proxy);
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    html = reader.ReadToEnd();
                }
                return true;
            }
            catch (Exception ex)
            {
                html = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 浏览器内核的代理对所有地址生效，本机地址也不绕过（WebProxy 会绕过）
        /// </summary>
        private class HttpProxy : IWebProxy
        {
            private readonly Uri _address;

            public HttpProxy(MiniblinkPInvoke.wkeProxy proxy)
            {
                _address = new Uri(string.Format("http://{0}:{1}/", proxy.hostname, proxy.port));
                Credentials = string.IsNullOrEmpty(proxy.username) ? null : new NetworkCredential(proxy.username, proxy.password);
            }

            public ICredentials Credentials { get; set; }

            public Uri GetProxy(Uri destination)
            {
                return _address;
            }

            public bool IsBypassed(Uri host)
            {
                return false;
            }
        }

        private void Finish(string address, bool ok, string html)
        {
            if (IsDisposed)
            {
                return;
            }
            IsLoadingSucceeded = ok;
            if (ok)
            {
                var title = Regex.Match(html, "<title>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Groups[1].Value;
                var text = Regex.Replace(html, "<(script|style|title)[^>]*>.*?</\\1>|<[^>]+>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                html = title + Environment.NewLine + Regex.Replace(text, "\\s+", " ").Trim();
            }
            _page.Text = address + Environment.NewLine + (ok ? html : "加载失败：" + html);
            UrlChanged?.Invoke(this, EventArgs.Empty);
            LoadingFinish?.Invoke(this, EventArgs.Empty);
        }
    }
}

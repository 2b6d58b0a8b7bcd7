/*
 * Hosts the client's main window: a borderless DSkin form that embeds the shared MiniBlink browser
 * view (Blink) and keeps running in the system tray. The constructor works in a fixed order. It
 * loads the cached login data, reads the saved proxy, rebuilds the browser with that proxy, and
 * picks LoginUrl from the offline package description. It then fills the hidden text box, whose
 * TextChanged handler calls LoadPage to navigate. If a matching offline package is complete on
 * disk, the browser opens its local index.html; otherwise it opens the remote address while a
 * background task downloads, extracts and prunes packages for later starts. Closing only hides the
 * window to the tray unless _allowExitApp is set, and window dragging, double-click maximize and
 * edge resizing are handled by hand.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using BraveFen.BussinessFacade;
using BraveFen.Common;
using BraveFen.Common.Helper;
using BraveFen.Core.Models;
using BraveFen.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BraveFen
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class FrmMainWeb : DSkinForm
    {
        /// <summary>
        /// Decides what FrmMainWeb_FormClosing does: while false, closing only hides the window to
        /// the tray; the tray exit item, picClose and AllowExitApp set it to true so that Close
        /// really ends the form and saves the cache.
        /// </summary>
        private bool _allowExitApp;
        private NotifyIcon _appNotifyIcon;
        private static FrmMainWeb _instance;

        /// <summary>
        /// One browser view shared through the static Blink property; SetProxy disposes it and
        /// replaces it, so holders of an older reference may end up with a disposed view.
        /// </summary>
        private static DuiMiniBlink _blink = new DuiMiniBlink();

        private const string CACHEKEY_PROXYINFONew = "ProxyInfoNew";
        private const string CACHEKEY_PROXYINFO = "ProxyInfo";
        /// <summary>
        /// Remembered by LoadPage so that its LoadingFinish handler knows whether to report the
        /// load result back to the proxy dialog.
        /// </summary>
        private bool isSetProxy;
        private bool isMouseDown;//鼠标是否按下
        private int originX;//窗体左边距
        private int originY;//窗体上边距
        private int mouseX;//鼠标左边距
        private int mouseY;//鼠标上边距

        /// <summary>
        /// WM_NCHITTEST and the standard hit-test codes that WndProc returns so that Windows treats
        /// the 5-pixel edge band of this borderless form as resize borders and corners.
        /// </summary>
        private const int WM_NCHITTEST = 0x0084;
        private const int HTLEFT = 10;
        private const int HTRIGHT = 11;
        private const int HTTOP = 12;
        private const int HTTOPLEFT = 13;
        private const int HTTOPRIGHT = 14;
        private const int HTBOTTOM = 15;
        private const int HTBOTTOMLEFT = 16;
        private const int HTBOTTOMRIGHT = 17;

        #region 是否是从登录窗体跳转
        /// <summary>
        /// 是否是从登录窗体跳转
        /// </summary>
        public bool IsLoginForm
        {
            get { return _isLoginForm; }
            // Changing the mode immediately re-lays out the window through SetFormBorder and shows
            // the custom title-bar buttons only in login mode.
            set { _isLoginForm = value; SetFormBorder(); SetSystemButtonsVisible(value); }
        }
        #endregion

        #region 赋值_allowExitApp
        public bool AllowExitApp
        {
            set { _allowExitApp = value; }
        }
        #endregion

        #region 带边框浏览器
        public static DuiMiniBlink Blink
        {
            // Lazily recreates the view if it was set to null, so callers never receive null from
            // this getter.
            get { return _blink ?? (_blink = new DuiMiniBlink()); }
            set { _blink = value; }
        }
        #endregion

        #region 获取窗口实例
        /// <summary>
        /// 获取窗口实例
        /// </summary>
        public static FrmMainWeb Instance
        {
            get { return _instance; }
        }
        #endregion

        /// <summary>
        /// Start address; ApplyOfflinePackage may replace it with a remote load address or a local
        /// index.html path before the first page load.
        /// </summary>
        private string LoginUrl = "https://uc.logistics.example/login/";

        /// <summary>
        /// Starts in login mode, which gives the fixed 962x602 layout and disables double-click
        /// maximize.
        /// </summary>
        private bool _isLoginForm = true;
        /// <summary>
        /// Used both in the tray tooltip and as the window title once a page has finished loading.
        /// </summary>
        private string _text = "示例客户端";
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="isAutoStart">是否开机启动</param>
        public FrmMainWeb(bool isAutoStart = false)
        {
            // Published before InitializeComponent so that code reaching FrmMainWeb.Instance
            // during construction already sees this form.
            _instance = this;
            InitializeComponent();
            try
            {
                // Also installs the SizeChanged handler that restores the taskbar entry, so the
                // tray exists before the form can be hidden below.
                ShowAppNotifyIcon();

                //加载上次的登录信息
                CacheUtil.LoadDataSetFromLocal();
                // Must run before SetProxy, because it fills AppContext.MyProxy, which SetProxy
                // reads.
                getCacheInfo();
                // Builds the browser view and creates its native core before anything navigates,
                // so the proxy is in place for the first request.
                SetProxy();
                //加载离线包
                HandleOfflinePackage();

                // The designer wires TextChanged to LoadPage, so assigning the text here is what
                // starts the first navigation, after HandleOfflinePackage has already chosen
                // LoginUrl.
                if (string.IsNullOrEmpty(dSkinTextBox1.Text))
                {
                    dSkinTextBox1.Text = "https://uc-uat.logistics.example/login/";
                }
            }
            catch (Exception ex)
            {
                // Any failure in the start-up sequence is logged and construction continues,
                // leaving the form usable even without a loaded page.
                LogHelper.LogInstance.Write(ex, LogMessageType.Error, "FrmMainWeb");
            }
            // Dragging and double-click are hooked on the base control, which hosts the browser
            // and covers the whole client area.
            dSkinBaseControl1.MouseDown += windowMove_MouseDown;
            dSkinBaseControl1.MouseMove += windowMove_MouseMove;
            dSkinBaseControl1.MouseUp += windowMove_MouseUp;
            dSkinBaseControl1.MouseDoubleClick += DSkinBaseControl1_MouseDoubleClick;

            // Auto-start puts the app straight into the tray: minimized and without a taskbar
            // button.
            if (isAutoStart)
            {
                HideForm();
            }
        }
        #endregion        

        #region 重定向,去掉末尾的斜杠
        private void Blink_UrlChanged(object sender, EventArgs e)
        {
            var url = Blink.Url;
            // Appends a trailing slash unless the URL already ends with "admin", "/" or "html";
            // for example ".../login" becomes ".../login/", while ".../index.html" stays as it is.
            if (url.Substring(url.Length - 5, 5) != "admin" &&
              url.Substring(url.Length - 1, 1) != "/" &&
              url.Substring(url.Length - 4, 4) != "html")
            {
                // Assigning Url raises UrlChanged again, but the new value ends with "/", so the
                // second pass does nothing.
                Blink.Url = url + "/";
            }
        }
        #endregion

        #region 设置窗体的图片圆角边框
        private void SetFormBorder()
        {
            if (!IsLoginForm)
            {
                // A nearly transparent border colour (alpha 1), with the browser host inset by 1
                // pixel on every side so that the border still frames it.
                this.BorderColor = Color.FromArgb(1, 0, 0, 0);
                dSkinBaseControl1.Location = new Point(1, 1);
                this.dSkinBaseControl1.Size = new Size(this.Width - 2, this.Height - 2);
                // Centres the 165x135 loading image within the working area; for a 1920x1040 area
                // that gives (877, 452).
                int x = (SystemInformation.WorkingArea.Width - 165) / 2;
                int y = (SystemInformation.WorkingArea.Height - 135) / 2;
                loadingPic.Location = new Point(x, y);
            }
            else
            {
                // Login mode forces a normal, fixed 962x602 window centred in the working area; a
                // 1920x1040 area gives the location (479, 219).
                this.WindowState = FormWindowState.Normal;

                this.MinimumSize = new Size(962, 602);
                this.Size = new Size(962, 602);
                dSkinBaseControl1.Location = new Point(0, 0);
                this.dSkinBaseControl1.Size = new Size(962, 602);
                int clientX = (SystemInformation.WorkingArea.Width - 962) / 2;
                int clientY = (SystemInformation.WorkingArea.Height - 602) / 2;
                this.Location = new Point(clientX, clientY);
            }
        }
        #endregion

        #region 托盘图标
        private void ShowAppNotifyIcon()
        {
            #region 界面大小改变事件
            // Leaving the minimized state brings the taskbar button back, which HideForm and
            // FormClosing had removed.
            SizeChanged += (sender, args) =>
            {
                if (WindowState != FormWindowState.Minimized)
                {
                    ShowInTaskbar = true;
                }
                // The tray "show" item is enabled only while the window is minimized.
                tsmiShowForm.Enabled = WindowState == FormWindowState.Minimized;
            };
            #endregion
            // The tray icon reuses the form's icon and shows the title plus a hint to
            // double-click.
            _appNotifyIcon = new NotifyIcon
            {
                Text = string.Format("{0}\r\n提示：双击图标可以显示界面", _text),
                Icon = Icon
            };
            // Only a left double-click restores the window; it is re-activated only if it was
            // minimized.
            _appNotifyIcon.MouseDoubleClick += (sender, e) =>
            {
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                Show();
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                    Activate();
                }
            };
            _appNotifyIcon.ContextMenuStrip = contextMenuStripIcon;
            _appNotifyIcon.Visible = true;
            // Shows the window and forces the normal state even if it was maximized before.
            tsmiShowForm.Click += (sender, args) =>
            {
                Show();
                WindowState = FormWindowState.Normal;
            };
            // Sets the exit flag first so that FrmMainWeb_FormClosing lets Close go through
            // instead of hiding to the tray.
            tsmiExitApp.Click += (sender, args) =>
            {
                _allowExitApp = true;
                Close();
            };
        }
        #endregion

        #region 隐藏窗体
        public void HideForm()
        {
            // Minimizing plus hiding the taskbar button leaves only the tray icon; the SizeChanged
            // handler undoes this when the window is restored.
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;
        }
        #endregion

        #region 加载登录页面、鼠标划过logo会出现提示文案
        private void LoadPage(bool _isSetProxy = false)
        {
            // Stored in a field because the LoadingFinish handler below reads it later, when the
            // load completes.
            isSetProxy = _isSetProxy;
            // Navigation starts here; the handlers below are added to the shared Blink on each
            // call.
            Blink.Url = LoginUrl;
            //Blink.Load加载的时候显示loading
            Blink.Load += (sender, args) =>
            {
                // The loading image stays visible until LoadingFinish hides it.
                loadingPic.Visible = true;
            };
            // After any load, finished or failed, switches the form to its full look: title,
            // shadow, taskbar button and sizable border.
            Blink.LoadingFinish += (sender, args) =>
            {
                this.Text = _text;
                this.ShowShadow = true;
                this.ShowInTaskbar = true;
                this.dSkinBaseControl1.BackColor = Color.White;
                this.FormBorderStyle = FormBorderStyle.Sizable;
                loadingPic.Visible = false;
                // A failed load shows the no-network panel and its "set network" button; a
                // successful one hides them.
                if (!Blink.IsLoadingSucceeded)
                {
                    panel1.Visible = true;
                    btnOK.Visible = true;
                }
                else
                {
                    panel1.Visible = false;
                    btnOK.Visible = false;
                }
                // Only when the load was started from SetProxy(true) is the proxy dialog told
                // whether the new settings worked; errors from that dialog are ignored.
                if (isSetProxy)
                {
                    try
                    {
                        FrmSetProxy.Instance.SetState(Blink.IsLoadingSucceeded);
                    }
                    catch (Exception)
                    {
                    }
                }
            };
            // Lets the browser fill the base control's client area.
            Blink.Dock = DockStyle.Fill;
        }
        #endregion
        #region 加载登录页面、鼠标划过logo会出现提示文案(New)
        /// <summary>
        /// Same finish handling as LoadPage, but it neither sets the URL nor touches the loading
        /// image, so it only reacts to a navigation started elsewhere.
        /// </summary>
        private void LoadPage_New(bool _isSetProxy = false)
        {
            isSetProxy = _isSetProxy;
            Blink.LoadingFinish += (sender, args) =>
            {
                this.Text = _text;               
                this.ShowShadow = true;
                this.ShowInTaskbar = true;
                this.dSkinBaseControl1.BackColor = Color.White;
                this.FormBorderStyle = FormBorderStyle.Sizable;
                if (!Blink.IsLoadingSucceeded)
                {
                    panel1.Visible = true;
                    btnOK.Visible = true;                    
                }
                else
                {
                    panel1.Visible = false;
                    btnOK.Visible = false;
                }
                if (isSetProxy)
                {
                    try
                    {
                        FrmSetProxy.Instance.SetState(Blink.IsLoadingSucceeded);
                    }
                    catch(Exception ex)
                    {
                    }
                }                    
            };  
            Blink.Dock = DockStyle.Fill;
        }
        #endregion

        #region 双击最大化浏览器
        /// <summary>
        /// Double-click toggles maximize only outside login mode and only within the top 36 pixels,
        /// the area that acts as a title bar.
        /// </summary>
        private void DSkinBaseControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (IsLoginForm)
            {
                return;
            }
            //只允许y轴在36内可以双击
            if (e.Y > 36)
            {
                return;
            }

            // When returning to normal, SetWindowSize restores the standard 1366x768 centred size.
            WindowState = WindowState == FormWindowState.Normal ? FormWindowState.Maximized : FormWindowState.Normal;
            if (WindowState == FormWindowState.Normal)
            {
                SetWindowSize();
            }
        }
        #endregion

        #region 窗体拖动图片事件
        /// <summary>
        /// A drag starts only with the left button inside the top 36-pixel strip, and presses in
        /// the left 80 pixels below y = 14 are ignored.
        /// </summary>
        private void windowMove_MouseDown(object sender, MouseEventArgs e)
        {
            //过滤关闭按钮的位置（80*36）
            if (e.X < 80 && e.Y > 14)
                return;
            //鼠标左键按下有效
            if (e.Button == MouseButtons.Left)
            {
                if (e.Y < 36)
                {
                    // Records the form's screen position and the pointer's screen position at the
                    // moment of the press; both are used as the reference for every later move.
                    isMouseDown = true;
                    originX = Location.X;
                    originY = Location.Y;
                    mouseX = originX + e.X;
                    mouseY = originY + e.Y;
                }
            }
        }

        private void windowMove_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                //鼠标移动后三个点的坐标，否则移动就会变慢
                int tempX = e.X + Location.X - mouseX;
                // The pointer's screen offset since the press; for example, origin 100 and a press
                // at e.X 20 give mouseX 120, and a move to e.X 30 gives tempX 10.
                int tempY = e.Y + Location.Y - mouseY;
                //用鼠标的坐标加上移动后的差值
                int moveX = originX + tempX;
                // Adds that offset to the original position, so the example above moves the form
                // from 100 to 110.
                int moveY = originY + tempY;
                Location = new Point(moveX, moveY);
            }
        }

        /// <summary>
        /// Ends the drag; later mouse moves no longer reposition the form.
        /// </summary>
        private void windowMove_MouseUp(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                //鼠标抬起，拖动完成
                isMouseDown = false;
            }
        }
        #endregion

        #region WndProc拖动窗体边距扩大缩小
        /// <summary>
        /// The base handling runs first, and its hit-test result is then overridden near the edges
        /// so that the borderless form can be resized.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                base.WndProc(ref m);
                if (m.Msg == WM_NCHITTEST)
                {
                    // LParam packs the screen coordinates as the low and high 16-bit words; the
                    // short cast keeps negative values that occur on monitors left of or above the
                    // primary one.
                    int x = (short)((long)m.LParam & 0xFFFF);
                    int y = (short)(((long)m.LParam >> 16) & 0xFFFF);
                    Point p = new Point(x, y);
                    p = PointToClient(p);
                    // Corners are tested before plain edges, so a point within 5 pixels of both a
                    // side and the top or bottom gets a diagonal resize code.
                    if (p.X <= 5)
                    {
                        if (p.Y <= 5)
                            m.Result = (System.IntPtr)HTTOPLEFT;
                        else if (p.Y >= ClientSize.Height - 5)
                            m.Result = (System.IntPtr)HTBOTTOMLEFT;
                        else
                            m.Result = (System.IntPtr)HTLEFT;
                    }
                    else if (p.X >= ClientSize.Width - 5)
                    {
                        if (p.Y <= 5)
                            m.Result = (System.IntPtr)HTTOPRIGHT;
                        else if (p.Y >= ClientSize.Height - 5)
                            m.Result = (System.IntPtr)HTBOTTOMRIGHT;
                        else
                            m.Result = (System.IntPtr)HTRIGHT;
                    }
                    else if (p.Y <= 5)
                    {
                        m.Result = (System.IntPtr)HTTOP;
                    }
                    else if (p.Y >= ClientSize.Height - 5)
                    {
                        m.Result = (System.IntPtr)HTBOTTOM;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region 执行js
        /// <summary>
        /// Runs a script in the page on the UI thread, but only once the native browser handle
        /// exists; failures are logged together with the script text.
        /// </summary>
        public void ExcuteJs(string js)
        {
            try
            {
                if ((int)Blink.MiniBlinkHandle > 0)
                {                        
                    // Invoke blocks the caller until the script has run on the UI thread, so this
                    // can be called from background threads.
                    Invoke(new Action(() =>
                    {
                        Blink.InvokeJS(js);
                    }));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogInstance.Write(ex, LogMessageType.Error, "ExcuteJs:" + js);
            }
        }
        #endregion

        #region 网页显示警告信息
        public void ShowMessageInJs(string msg, string type = "warning")
        {
            // JsonConvert.ToString with a single quote produces an escaped JS string literal, and
            // the doubled braces are literal braces in string.Format; "hi" becomes
            // webApi_message({showClose: true,message: 'hi',type: 'warning'}).
            msg = string.Format("webApi_message({{showClose: true,message: {0},type: '{1}'}})", JsonConvert.ToString(msg, '\''), type);
            ExcuteJs(msg);
        }
        #endregion

        #region 重新加载界面
        public void Reload(string url = "")
        {
            // With no argument the current page is loaded again.
            if (string.IsNullOrEmpty(url))
            {
                url = Blink.Url;
            }
            Blink.Url = url;
            loadingPic.Visible = true;
        }
        #endregion

        #region 关闭窗体
        private void FrmMainWeb_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The default close path hides the window to the tray and cancels the close, so the
            // app keeps running.
            if (!_allowExitApp)//登录窗体的关闭按钮默认不是退出应用程序
            {
                e.Cancel = true;
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
            }
            else
            {
                // The login cache is written to disk only on a real exit.
                CacheUtil.SaveDataSetToLocal();
            }
        }
        #endregion
        #region 打开调试控制台
        /// <summary>
        /// This handler is the entry point for page loading, triggered by the constructor's text
        /// assignment.
        /// </summary>
        private void dSkinTextBox1_TextChanged(object sender, EventArgs e)
        {
            LoadPage();
        }

        private void dSkinButton1_Click(object sender, EventArgs e)
        {
            OpenDevTool();
        }
        /// <summary>
        /// Returns an error text if the inspector page is missing and an empty string after asking
        /// the browser to open its developer tools.
        /// </summary>
        public string OpenDevTool()
        {
            string exePath = Application.StartupPath;
            string devPath = exePath + "\\front_end\\inspector.html";
            if (File.Exists(devPath) == false)
                return "调试工具文件缺失";
            // Re-encodes the path from the system code page to UTF-8 before handing it to the
            // native call.
            byte[] sourceData = Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(devPath));
            // One extra byte is allocated for the terminating zero written below, because the
            // native side reads a zero-terminated string.
            IntPtr StringPtr = Marshal.AllocHGlobal(sourceData.Length + 1);
            Marshal.Copy(sourceData, 0, StringPtr, sourceData.Length);
            Marshal.WriteByte(StringPtr, sourceData.Length, 0);
            // The buffer is freed right after the call returns, so the native side must have used
            // or copied it by then.
            MiniblinkPInvoke.wkeSetDebugConfig(Blink.MiniBlinkHandle, "showDevTools", StringPtr);
            Marshal.FreeHGlobal(StringPtr);
            return "";
        }
        #endregion
        #region 关闭托盘
        private void FrmMainWeb_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The icon is hidden before it is disposed, so it is removed from the notification
            // area.
            _appNotifyIcon.Visible = false;
            _appNotifyIcon.Dispose();
        }
        #endregion

        private void FrmMainWeb_SizeChanged(object sender, EventArgs e)
        {
            // Maximizing hides the custom title-bar buttons; nothing here shows them again except
            // the IsLoginForm setter.
            if (this.WindowState == FormWindowState.Maximized)
            {
                SetSystemButtonsVisible(false);
            }
        }
        #region 是否显示系统按钮
        /// <summary>
        /// 是否显示系统按钮
        /// </summary>
        public void SetSystemButtonsVisible(bool visible)
        {
            // The chained assignment gives the panel, proxy, close and refresh controls the same
            // value, and the minimize control follows on the next line.
            this.dSkinPanel1.Visible = this.pic_setting_proxy.Visible = this.picClose.Visible = this.picRefresh.Visible = visible;
            this.picMinimize.Visible = visible;
        }
        #endregion

        private void picClose_Click(object sender, EventArgs e)
        {
            // The close button really exits, unlike the default close path.
            this.AllowExitApp = true;
            this.Close();
        }

        private void picMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void picRefresh_Click(object sender, EventArgs e)
        {
            // Refresh always returns to the start address chosen at start-up, not to the page
            // currently shown.
            Blink.Url = LoginUrl;
        }

        #region 代理设置
        
        /// <summary>
        /// 代理设置
        /// </summary>
        public void SetProxy(bool isReload=false)
        {
            // Reads the proxy that getCacheInfo loaded into AppContext.MyProxy.
            var proxy = AppContext.MyProxy;            
            try
            {
                // The browser view is disposed and rebuilt every time, with cookies, the
                // JsFunctions global object and the slash-fixing UrlChanged handler attached
                // again.
                Blink.Dispose();
                Blink = new DuiMiniBlink();
                Blink.CookieEnabled = true;
                Blink.GlobalObject = new JsFunctions();
                Blink.UrlChanged += new EventHandler(this.Blink_UrlChanged);//去掉末尾的斜杠

                // Removes the WinForms child controls from the base control before adding the new
                // view as a DirectUI control.
                this.dSkinBaseControl1.Controls.Clear();
                dSkinBaseControl1.DUIControls.Add(Blink);
            }
            catch(Exception ex)
            {
            }
            //经实验已经存在设置了代理的wke再次设置代理会无效，所以重启代码
            if (Blink.MiniBlinkHandle == IntPtr.Zero)
            {
                // Makes sure a native browser exists before SetProxy, which needs the handle.
                Blink.CreateCore();
            }
                            
            // An empty proxy (direct connection) is used when nothing is saved, the host or port
            // is empty, or the proxy type is "0".
            if (proxy == null ||
                string.IsNullOrEmpty(proxy.ProxyUrl) ||
                string.IsNullOrEmpty(proxy.ProxyPort) || proxy.ProxyType == "0")
            {
                Blink.SetProxy(new MiniblinkPInvoke.wkeProxy { });
            }
            else
            {
                // Otherwise an HTTP proxy; a domain is joined to the user name with a backslash,
                // so domain CORP and user li give CORP\li.
                Blink.SetProxy(new MiniblinkPInvoke.wkeProxy
                {
                    hostname = proxy.ProxyUrl,
                    port = ushort.Parse(proxy.ProxyPort),
                    password = proxy.ProxyPassword,
                    type = MiniblinkPInvoke.wkeProxyType.WKE_PROXY_HTTP,
                    username = string.IsNullOrEmpty(proxy.ProxyDomain) ? proxy.ProxyUsername : proxy.ProxyDomain + "\\" + proxy.ProxyUsername,
                });
            }
            // Reloading passes true so that the LoadingFinish handler reports success or failure
            // to the proxy dialog.
            if (isReload)
            {
                LoadPage(true);
            }
        }
        private void pic_setting_proxy_Click(object sender, EventArgs e)
        {
            //弹出代理设置框           
            using (FrmSetProxy frp = new FrmSetProxy())
            {
                // The dialog is modal and disposed once it closes.
                frp.ShowDialog();
            }
        }
        //获取界面数据 
        private void getCacheInfo()
        {
            try
            {
                // Starts from an empty dictionary that the cache loader fills by reference.
                AppContext.LoginCacheData = new Dictionary<string, string>();
                //加载缓存
                AppUtil.GetOrSetLastLoginCacheData(ref AppContext.LoginCacheData, false);
                // The proxy is stored binary-serialized under the "ProxyInfo" key; without that
                // key MyProxy stays as it was and any error is ignored.
                if (AppContext.LoginCacheData.ContainsKey(CACHEKEY_PROXYINFO))
                {
                    AppContext.MyProxy = BinaryFormatterUtil.Deserialize<Proxy>(AppContext.LoginCacheData[CACHEKEY_PROXYINFO]);
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
        /// <summary>
        /// 设置代理时点击图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
           
            // Opens the same modal proxy dialog as the proxy-settings icon, from the no-network
            // panel.
            using (FrmSetProxy frp = new FrmSetProxy())
            {
                frp.ShowDialog();
            }
        }   
        #region 离线包
        private void HandleOfflinePackage()
        {
            try
            {
                OfflinePackage offlineModel;
                // The package description saved after the last successful extraction is preferred
                // over asking the server.
                var settingJson = CSharePrimaryAbility.GetCacheInfo(AppContext.settingJsonKey);
                if (string.IsNullOrEmpty(settingJson))
                {
                    // Without a cached copy the server is asked; a null result or one without vos
                    // falls back to the built-in default JSON.
                    offlineModel = new RequestApi().GetApplicationInfoList();
                    if (offlineModel == null || offlineModel.vos == null)
                    {
                        offlineModel = JsonConvert.DeserializeObject<OfflinePackage>(AppContext.default_settingJson);
                    }
                }
                else
                {
                    offlineModel = JsonConvert.DeserializeObject<OfflinePackage>(settingJson);
                }
                ApplyOfflinePackage(offlineModel);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 实施下载离线化包
        /// </summary>
        /// <param name="offlineModel">本地记录json数据</param>
        private void ApplyOfflinePackage(OfflinePackage offlineModel)
        {
            if (offlineModel == null)
                return;
            // Only the first entry of vos and its first lightApplicationInfos item are used, both
            // for the download URL and the md5.
            var url = offlineModel.vos.FirstOrDefault().lightApplicationInfos.FirstOrDefault().downloadUrl;
            //1、判断url不为空时的操作 
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            var md5 = offlineModel.vos.FirstOrDefault().lightApplicationInfos.FirstOrDefault().md5;
            if (string.IsNullOrEmpty(md5))
                return;
            // Each package lives in a folder named after its md5 under offlinePackage next to the
            // executable.
            string localUrl = Application.StartupPath + "\\offlinePackage\\" + md5;
            //判断是否强制加载H5的地址
            if (offlineModel.forceOnlineH5)
            {
                // forceOnlineH5 always uses the remote address but still downloads the package in
                // the background.
                LoginUrl = offlineModel.vos.FirstOrDefault().lightApplicationInfos.FirstOrDefault().loadAddress;
            }
            else
            {
                // A complete local copy is used directly, and returning here skips any new
                // download.
                if (Directory.Exists(localUrl) && CheckIntegrity(localUrl))
                {
                    LoginUrl = Path.Combine(localUrl, "index.html");
                    return;
                }
                else
                {
                    // Without a usable local copy this start uses the remote address, and the
                    // download below prepares the local copy for a later start.
                    LoginUrl = offlineModel.vos.FirstOrDefault().lightApplicationInfos.FirstOrDefault().loadAddress;
                }
            }
            //开启异步线程下载文件并解压
            if (!string.IsNullOrEmpty(url))
            {
                // The download runs on a thread-pool task, so the constructor does not wait for
                // it.
                Task.Factory.StartNew(() => { downloadOfflinePackage(url, md5, offlineModel); });
            }
        }
        /// <summary>
        /// 异步下载离线包
        /// </summary>
        /// <param name="url">下载url</param>
        /// <param name="md5">文件md5</param>
        /// <param name="offlineModel"></param>
        private void downloadOfflinePackage(string url, string md5, OfflinePackage offlineModel)
        {
            try
            {
                // Runs on a background thread: the archive is saved as <md5>.zip in offlinePackage
                // and extracted into a folder of the same name.
                string savePath = Application.StartupPath + "\\offlinePackage";
                if (!Directory.Exists(savePath))
                {
                    Directory.CreateDirectory(savePath);
                }
                string path = savePath + "\\" + md5 + ".zip";
                //下载文件
                if (AppUtil.DownLoadRemoteFileNew(url, savePath, md5))
                {
                    // The package description is cached only after a successful extraction, so the
                    // next start checks the folder that was actually extracted.
                    try
                    {
                        //解压
                        AppUtil.ExtractZip(path, md5);
                        //异步记录操作日志
                        new RequestApi().AddLog(md5, url, "解压成功", "1");
                        //解压成功才保存
                        CSharePrimaryAbility.SaveCacheInfo(AppContext.settingJsonKey, Newtonsoft.Json.JsonConvert.SerializeObject(offlineModel));
                        //安全起见，删除zip包
                        File.Delete(path);
                        //删除txt文件
                        File.Delete(savePath + "\\" + md5 + ".txt");
                        //清除垃圾
                        DeleteFile(md5);
                    }
                    catch (Exception ex)
                    {
                        // On failure the error is logged and extraction is attempted once more;
                        // exceptions from that retry reach the outer catch.
                        new RequestApi().AddLog(md5, url, "解压失败:" + ex.Message, "0");
                        //再次解压
                        AppUtil.ExtractZip(path, md5);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 检查完整性
        /// </summary>
        /// <param name="offlineUrl"></param>
        /// <returns></returns>
        private bool CheckIntegrity(string offlineUrl)
        {
            // A package counts as complete only with index.html plus css, js and img subfolders.
            if (!File.Exists(Path.Combine(offlineUrl, "index.html")))
                return false;
            if (!Directory.Exists(offlineUrl + "\\css"))
                return false;
            if (!Directory.Exists(offlineUrl + "\\js"))
                return false;
            if (!Directory.Exists(offlineUrl + "\\img"))
                return false;
            return true;
        }
        /// <summary>
        /// 改变窗口大小
        /// </summary>
        public void SetWindowSize()
        {
            if (IsLoginForm)
                return;            
            // Outside login mode the window becomes 1366x768, which is also its minimum size,
            // centred in the working area, with the browser host inset by 1 pixel.
            this.Size = new Size(1366, 768);            
            this.MinimumSize = new Size(1366, 768);            
            var x = (SystemInformation.WorkingArea.Width - 1366) / 2;
            var y = (SystemInformation.WorkingArea.Height - 768) / 2;
            this.dSkinBaseControl1.Location = new Point(1, 1);
            this.dSkinBaseControl1.Size = new Size(this.Width - 2, this.Height - 2);          
            this.Location = new Point(x, y);
        }
        /// <summary>
        /// 删除无用的离线包文件
        /// </summary>
        /// <param name="md5"></param>
        public void DeleteFile(string md5)
        {

            try
            {
                // Runs on the download task, which is why the text box is read through Invoke when
                // required.
                var absUrl = Application.StartupPath + "\\offlinePackage";
                DirectoryInfo d = new DirectoryInfo(absUrl);

                //文件列表
                FileInfo[] paths = d.GetFiles();

                //文件夹目录
                string[] directories = Directory.GetDirectories(absUrl);

                //当前的离线包版本
                var currentV = InvokeRequired ? (string)Invoke(new Func<string>(() => dSkinTextBox1.Text)) : dSkinTextBox1.Text;
                // Holds the md5 folder of the package currently in use, taken from the text box
                // when it ends with index.html, so that folder is not deleted.
                var currentP = "";
                if (currentV.Length > 10)
                {
                    var k = currentV.Substring(currentV.Length - 10, 10);
                    if (k == "index.html")
                    {
                        // For "...\offlinePackage\abc\index.html", start points to "Package\",
                        // start + 8 is the first character after it, and end is the last
                        // backslash, which gives "abc".
                        int start = currentV.IndexOf("Package\\");
                        int end = currentV.LastIndexOf("\\");
                        currentP = currentV.Substring(start + 8, end - start - 8);
                    }
                }



                // Every package folder except the new one and the one in use is deleted.
                foreach (string dir in directories)
                {
                    var name = Path.GetFileName(dir);
                    if (name == md5)
                        continue;
                    if (name == currentP)
                        continue;
                    DeleteDir(dir);
                }

                // All loose files directly in offlinePackage are deleted, including any leftover
                // archives.
                foreach (FileInfo file in paths)
                {
                    File.Delete(file.FullName);
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public bool DeleteDir(string dir)
        {
            try
            {
                //去除文件夹和子文件的只读属性
                //去除文件夹的只读属性
                DirectoryInfo dirInfo = new DirectoryInfo(dir);
                // Clears the attributes on the folder before deleting it.
                dirInfo.Attributes = FileAttributes.Normal & FileAttributes.Directory;
                //去除文件的只读属性
                System.IO.File.SetAttributes(dir, System.IO.FileAttributes.Normal);
                //判断文件夹是否还存在
                if (Directory.Exists(dir))
                {
                    // Files are deleted directly and subfolders recursively, and then the emptied
                    // folder itself is removed.
                    foreach (string f in Directory.GetFileSystemEntries(dir))
                    {
                        if (File.Exists(f))
                        {
                            //如果有子文件删除文件
                            File.Delete(f);
                            Console.WriteLine(f);
                        }
                        else
                        {
                            //循环递归删除子文件夹
                            DeleteDir(f);
                        }
                    }
                    //删除空文件夹
                    Directory.Delete(dir);
                }
                // False means some step threw; whatever was deleted before the exception stays
                // deleted.
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool isOffline()
        {
            bool result = false;
            // The page counts as offline when the browser URL contains index.html, which is how
            // local packages are opened by ApplyOfflinePackage.
            var url = Blink.Url;
            if (!string.IsNullOrEmpty(url))
            {
                //判断是否包含index.html
                if (url.IndexOf("index.html") >= 0)
                    result = true;
            }
            return result;
        }
        #endregion
    }
}

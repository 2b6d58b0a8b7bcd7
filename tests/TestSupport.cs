/*
 * Shared helpers for the tests. Ui runs every queued action on one background STA thread, so all
 * forms and controls are created and touched there. It also adds message-pumping waits, reflective
 * clicks and mouse events, and X11 stacking checks. Router starts the router process once on port
 * 8091 and points WebApiUtil at it. ClientFiles resets the client's cache, proxy and offline
 * packages. PrintedPdf runs a print and reads the new PDF with pdfinfo and pdftotext. Parallel
 * runs are disabled because these helpers share the UI thread, openUrl, the cache and the PDF
 * folder.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BraveFen;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 所有窗体和控件都在同一个 STA 线程上创建和操作，等待时在这个线程上处理消息
/// </summary>
static class Ui
{
    /// <summary>
    /// Run adds to this queue and the UI thread consumes it, so actions run one at a time in the
    /// order they were queued.
    /// </summary>
    private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

    static Ui()
    {
        // The static constructor starts the thread on the first use of Ui. Making it a background
        // thread means it does not keep the process alive.
        var thread = new Thread(() =>
        {
            // Mono 的 WindowsFormsSynchronizationContext 把所有投递交给第一个建控件的线程，这里先建；
            // 没有显示器时建控件会抛出，线程仍要继续，让每个测试各自失败而不是一直等
            try { new Control().Dispose(); }
            catch (Exception) { }
            // GetConsumingEnumerable blocks while the queue is empty, and the queue is never
            // completed, so this loop lasts for the whole process.
            foreach (var action in Queue.GetConsumingEnumerable())
            {
                action();
            }
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    /// <summary>
    /// Blocks the caller until the action has run on the UI thread. Any exception is then rethrown
    /// on the calling thread with its original stack trace, so assertion failures inside the action
    /// fail the test normally.
    /// </summary>
    public static void Run(Action action)
    {
        Exception error = null;
        using (var done = new ManualResetEventSlim())
        {
            Queue.Add(() =>
            {
                // 程序的 Application.Run 结束后 Mono 会换掉界面线程的同步上下文，这里装回来
                if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                }
                try { action(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            });
            // Calling Run from an action that is already on the UI thread would wait here forever,
            // because the queued action cannot start until the current one returns.
            done.Wait();
        }
        if (error != null)
        {
            ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    /// <summary>
    /// 处理消息直到条件成立，超时则断言失败
    /// </summary>
    public static void WaitFor(Func<bool> condition, string what, int seconds = 30)
    {
        // The condition is checked before each pump, so it returns at once if already true. With
        // the default 30 seconds and 20 ms sleeps that is at most about 1500 rounds, and the
        // failing assertion is what ends the loop on timeout.
        var end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            Assert.True(DateTime.Now < end, "timed out waiting for " + what);
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// 处理一会儿消息：页面加载完后改 ShowInTaskbar 会重建窗口，窗口管理器映射它之后才能点击
    /// </summary>
    public static void Settle()
    {
        // Always pumps for a fixed 500 ms, about 25 rounds, whatever happens meanwhile.
        var end = DateTime.Now.AddMilliseconds(500);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// 像用户点击一样触发控件的 Click
    /// </summary>
    public static void Click(Control control)
    {
        // OnClick is protected, so it is reached by reflection. Invoking the base method
        // dispatches to any override and raises Click.
        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// 像用户用左键一样触发控件的鼠标事件，what 为 MouseDown、MouseMove、MouseUp 或 MouseDoubleClick
    /// </summary>
    public static void Mouse(Control control, string what, int x, int y)
    {
        // The click count is 2 only for MouseDoubleClick; the wheel delta is always 0.
        var args = new MouseEventArgs(MouseButtons.Left, what == "MouseDoubleClick" ? 2 : 1, x, y, 0);
        // what must exactly match a protected Control method name after "On"; otherwise GetMethod
        // returns null and the call throws.
        typeof(Control).GetMethod("On" + what, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });
    }

    [DllImport("libX11")]
    private static extern IntPtr XOpenDisplay(IntPtr name);

    [DllImport("libX11")]
    private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

    /// <summary>
    /// The display is opened on the first StackPosition call and kept for the process. A null name
    /// makes Xlib use the display named by the DISPLAY environment variable.
    /// </summary>
    private static readonly Lazy<IntPtr> Display = new Lazy<IntPtr>(() => XOpenDisplay(IntPtr.Zero));

    /// <summary>
    /// 子控件的 X 窗口在兄弟窗口里从下往上数的位置。Mono 的 Handle 是客户区窗口，
    /// 与兄弟窗口叠放的是它的父窗口（整个窗口）
    /// </summary>
    public static int StackPosition(Control control)
    {
        IntPtr root, whole, children;
        int count;
        // The first query only obtains the parent X window of the control's client window, named
        // whole here.
        XQueryTree(Display.Value, control.Handle, out root, out whole, out children, out count);
        // The second query lists the children of the parent control's client window, bottom to
        // top. root is reused for the unneeded parent output, and the control must have a parent.
        XQueryTree(Display.Value, control.Parent.Handle, out root, out root, out children, out count);
        for (int i = 0; i < count; i++)
        {
            // The children are read as pointer-sized X window ids at offsets of i × IntPtr.Size.
            // The index of whole is returned, or -1 when it is not among them.
            if (Marshal.ReadIntPtr(children, i * IntPtr.Size) == whole)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 窗口在托盘里：最小化（看 Form 自己的状态）且不在任务栏
    /// </summary>
    public static void AssertInTray(FrmMainWeb form)
    {
        // Waiting, settling and then asserting again makes a minimize that bounces back to another
        // state fail.
        WaitFor(() => ((Form)form).WindowState == FormWindowState.Minimized, "the window to be minimized");
        Settle();
        Assert.Equal(FormWindowState.Minimized, ((Form)form).WindowState);
        Assert.False(form.ShowInTaskbar);
    }

    /// <summary>
    /// 点 显示界面 后窗口正常显示，带页面的 dSkinBaseControl1 叠在启动面板 pnlStart 之上并把它盖住
    /// </summary>
    public static void ShowFromTray(FrmMainWeb form)
    {
        // A higher stack index means the page lies above the start panel. Its bounds must also
        // contain the panel's bounds, so the panel is fully covered.
        Field<ToolStripMenuItem>(form, "tsmiShowForm").PerformClick();
        Settle();
        Assert.Equal(FormWindowState.Normal, ((Form)form).WindowState);
        var page = Find<Control>(form, "dSkinBaseControl1");
        var start = Find<Control>(form, "pnlStart");
        Assert.True(StackPosition(page) > StackPosition(start));
        Assert.True(page.Bounds.Contains(start.Bounds));
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches all nested controls. The name must match exactly one control, otherwise Single
        // throws.
        return (T)parent.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// 设计器生成的私有字段（菜单项、提示框等不在 Controls 里的组件）
    /// </summary>
    public static T Field<T>(object owner, string name)
    {
        // Only fields declared on the runtime type of owner are found. A private field of a base
        // class gives null, and GetValue then throws.
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    /// <summary>
    /// 浏览器替身面板上显示的内容
    /// </summary>
    public static string BrowserText()
    {
        // Reads the browser's first child control, so the browser must have at least one child.
        return FrmMainWeb.Blink.Controls[0].Text;
    }

    /// <summary>
    /// 新开主窗口并等它的第一次页面加载结束
    /// </summary>
    public static FrmMainWeb OpenMainWindow()
    {
        var loaded = false;
        var form = new FrmMainWeb();
        // The handler goes on before Show, so the wait ends at the first LoadingFinish after the
        // form is shown.
        FrmMainWeb.Blink.LoadingFinish += (s, e) => loaded = true;
        form.Show();
        WaitFor(() => loaded, "the first page load");
        return form;
    }

    public static void Exit(FrmMainWeb form)
    {
        // Without AllowExitApp, Close leaves the form undisposed and hidden to the tray, as
        // WindowTests checks.
        form.AllowExitApp = true;
        form.Close();
    }
}

/// <summary>
/// 路由API替代服务（stubs/RouterApi），测试期间在 8091 端口运行
/// </summary>
static class Router
{
    public const string Url = "http://127.0.0.1:8091/router/rest";

    /// <summary>
    /// 没有服务监听的地址
    /// </summary>
    public const string ClosedUrl = "http://127.0.0.1:9/router/rest";

    public static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

    public static readonly string LogFile = Path.Combine(DataDir, "router.log");

    /// <summary>
    /// Runs once, on the first Use. It starts RouterApi.exe under mono from the program folder,
    /// registers a kill on unload and exit, and then tries a TCP connect every 200 ms for up to 30
    /// seconds.
    /// </summary>
    private static readonly Lazy<Process> Server = new Lazy<Process>(() =>
    {
        var process = Process.Start(new ProcessStartInfo("mono", "RouterApi.exe 8091")
        {
            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            UseShellExecute = false
        });
        // Kill failures, such as a process that has already exited, are ignored.
        EventHandler stop = (s, e) => { try { process.Kill(); } catch (Exception) { } };
        AppDomain.CurrentDomain.DomainUnload += stop;
        AppDomain.CurrentDomain.ProcessExit += stop;
        var end = DateTime.Now.AddSeconds(30);
        while (true)
        {
            try
            {
                // A successful connect means the service is listening; the client is closed
                // straight away.
                using (new TcpClient("127.0.0.1", 8091)) { return process; }
            }
            catch (SocketException)
            {
                Assert.True(DateTime.Now < end, "RouterApi did not start");
                Thread.Sleep(200);
            }
        }
    });

    /// <summary>
    /// 启动替代服务并让客户端指向它
    /// </summary>
    public static void Use()
    {
        // Lazy never restarts the process, so a server that has died makes every later Use fail
        // here.
        Assert.False(Server.Value.HasExited, "RouterApi exited");
        WebApiUtil.openUrl = Url;
    }
}

/// <summary>
/// 客户端写在程序目录下的文件
/// </summary>
static class ClientFiles
{
    public static readonly string OfflinePackage = Path.Combine(Application.StartupPath, "offlinePackage");

    public static readonly string Cache = Path.Combine(Application.StartupPath, "LocalCache.xml");

    public static readonly string Log = Path.Combine(Application.StartupPath, "Log.txt");

    /// <summary>
    /// 清空本地缓存（文件和内存）
    /// </summary>
    public static void ClearCache()
    {
        // The file goes first so that the reload cannot read the old data back in.
        File.Delete(Cache);
        CacheUtil.LoadDataSetFromLocal();
        BraveFen.AppContext.MyProxy = null;
    }

    /// <summary>
    /// 删除所有离线包
    /// </summary>
    public static void ClearOfflinePackage()
    {
        if (Directory.Exists(OfflinePackage))
        {
            Directory.Delete(OfflinePackage, true);
        }
    }

    /// <summary>
    /// 缓存一份强制在线的设置：主窗口打开替代服务的在线页面，离线包下载立即失败，不改动 offlinePackage
    /// </summary>
    public static void UseOnlineSite()
    {
        ClearCache();
        // The cached setting forces the online page. It has one application whose download address
        // is on port 9, where nothing listens, and whose page address is OnlineSite.
        CSharePrimaryAbility.SaveCacheInfo(BraveFen.AppContext.settingJsonKey,
            "{forceOnlineH5:true,vos:[{lightApplicationInfos:[{downloadUrl:'http://127.0.0.1:9/none.zip',md5:'none',loadAddress:'" + OnlineSite + "'}]}]}");
    }

    public const string OnlineSite = "http://127.0.0.1:8091/site/";
}

/// <summary>
/// CUPS-PDF 打印队列写出的 PDF（打印用户主目录下的 PDF 文件夹）
/// </summary>
static class PrintedPdf
{
    public const string Printer = "Elroren_PDF";

    private static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

    /// <summary>
    /// 执行打印并返回新 PDF 的页数、文本和 pdfinfo 的输出
    /// </summary>
    public static Tuple<int, string, string> Of(Action print)
    {
        // The folder is created if it is missing. The file list taken before printing is how the
        // new PDF is recognised.
        Directory.CreateDirectory(Folder);
        var before = Directory.GetFiles(Folder);
        print();
        string pdf = null;
        string info = null;
        Ui.WaitFor(() =>
        {
            // The first new PDF found is kept, so later polls do not switch files. Polling
            // continues until pdfinfo reports Pages; while that fails, Run returns an empty
            // string. The wait allows 60 seconds.
            pdf = pdf ?? Directory.GetFiles(Folder, "*.pdf").Except(before).FirstOrDefault();
            return pdf != null && (info = Run("pdfinfo", "\"" + pdf + "\"")).Contains("Pages:");
        }, "a PDF from CUPS-PDF", 60);
        // Exactly one line must start with "Pages:". For example, "Pages:          2" becomes "
        // ...2" after Substring(6) and then 2 after Trim.
        var pages = int.Parse(info.Split('\n').Single(l => l.StartsWith("Pages:")).Substring(6).Trim());
        return Tuple.Create(pages, Run("pdftotext", "-layout \"" + pdf + "\" -"), info);
    }

    private static string Run(string tool, string args)
    {
        var process = Process.Start(new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        // Standard output is read to the end before waiting. A non-zero exit yields an empty
        // string, which the wait in Of treats as not ready.
        return process.ExitCode == 0 ? output : "";
    }
}

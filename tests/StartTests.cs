/*
 * Runs the program's own entry point with the autostart argument on the shared UI thread. A
 * WinForms timer inspects the main window from inside that program's message loop. The timer waits
 * until a new FrmMainWeb instance appears and is minimized, or 30 seconds pass. It then records
 * the state, tray menu items, browser URL and script object, shows the window from the tray, and
 * exits it, which lets the entry point return. The assertions afterwards check the captured
 * locals.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BraveFen;
using BraveFen.BussinessFacade;
using Xunit;

public class StartTests
{
    [Fact]
    public void Main_with_autostart_opens_the_main_window_minimized_to_the_tray_and_it_shows_with_its_page()
    {
        Router.Use();
        ClientFiles.ClearCache();
        ClientFiles.ClearOfflinePackage();
        // Emptying openUrl first means the later check shows that startup itself set the router
        // URL.
        WebApiUtil.openUrl = "";
        FrmMainWeb form = null;
        FormWindowState state = FormWindowState.Normal;
        string[] trayMenu = null;
        string url = null;
        object page = null;
        Exception shown = null;
        Ui.Run(() =>
        {
            // 在程序自己的消息循环里查看主窗口，等它最小化后退出
            var before = FrmMainWeb.Instance;
            var deadline = DateTime.Now.AddSeconds(30);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Comparing against the instance seen before startup keeps a window left over from
                // an earlier test from being taken.
                form = FrmMainWeb.Instance == before ? null : FrmMainWeb.Instance;
                // The handler waits only while the form is missing, or while it is not yet
                // minimized and the deadline has not passed. After the deadline it records
                // whatever state the window has.
                if (form == null || (((Form)form).WindowState != FormWindowState.Minimized && DateTime.Now < deadline))
                {
                    return;
                }
                timer.Dispose();
                state = ((Form)form).WindowState;
                trayMenu = Ui.Field<ContextMenuStrip>(form, "contextMenuStripIcon").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                url = FrmMainWeb.Blink.Url;
                page = FrmMainWeb.Blink.GlobalObject;
                // ShowFromTray asserts, so its failure is captured here and checked after Ui.Run
                // instead of being thrown inside the timer handler.
                try { Ui.ShowFromTray(form); }
                catch (Exception ex) { shown = ex; }
                Ui.Exit(form);
            };
            timer.Start();
            typeof(FrmMainWeb).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "autostart" } });
        });

        Assert.Equal(Router.Url, WebApiUtil.openUrl);
        Assert.Equal(FormWindowState.Minimized, state);
        Assert.Null(shown);
        Assert.Equal(new[] { "显示界面", "退 出" }, trayMenu);
        Assert.IsType<JsFunctions>(page);
        Assert.Equal(ClientFiles.OnlineSite, url);
        Assert.True(form.IsDisposed);
        // 启动时开始的离线包下载在后台完成
        Ui.Run(() => Ui.WaitFor(() => CSharePrimaryAbility.GetCacheInfo(BraveFen.AppContext.settingJsonKey) != "", "the offline package"));
    }
}

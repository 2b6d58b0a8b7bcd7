/*
 * Exercises the proxy dialog across two runs of the main window. The first run enters a proxy on a
 * port with no service, presses the test button, and expects the reload to fail and the failure to
 * be shown. The second run clears the in-memory proxy and reloads the local cache, then expects
 * the saved values back and a successful reload once the proxy is turned off and confirmed. Both
 * runs go through Ui.Run, so every form lives on the shared UI thread. The cache is cleared at the
 * end so later tests start without a proxy.
 */
using System.Windows.Forms;
using BraveFen;
using DSkin.Controls;
using Xunit;

public class ProxyDialogTests
{
    /// <summary>
    /// Clicks a button that triggers a browser reload, pumps messages until the static browser
    /// raises LoadingFinish, and then returns whether that load succeeded.
    /// </summary>
    private static bool Reload(Control button)
    {
        var loaded = false;
        Ui.Click(button);
        FrmMainWeb.Blink.LoadingFinish += (s, e) => loaded = true;
        Ui.WaitFor(() => loaded, "the reload");
        return FrmMainWeb.Blink.IsLoadingSucceeded;
    }

    [Fact]
    public void Test_saves_and_applies_the_proxy_and_shows_the_result_and_a_restart_reads_it_back()
    {
        Router.Use();
        ClientFiles.UseOnlineSite();
        Ui.Run(() =>
        {
            var form = Ui.OpenMainWindow();
            Assert.True(FrmMainWeb.Blink.IsLoadingSucceeded);

            var dialog = new FrmSetProxy();
            dialog.Show();
            Ui.Find<DSkinTextBox>(dialog, "txtProxy_Address").Text = "127.0.0.1";
            // The spaces around the port are deliberate: the saved port is expected to be the
            // trimmed "9".
            Ui.Find<DSkinTextBox>(dialog, "txtProxy_Port").Text = " 9 ";
            Ui.Find<DSkinTextBox>(dialog, "txtProxy_Domain").Text = "CORP";
            Ui.Find<CheckBox>(dialog, "chkUseProxy").Checked = true;
            // 代理端口没有服务：页面加载失败
            Assert.False(Reload(Ui.Find<Control>(dialog, "btnTest")));
            Assert.Equal("连接失败，请检查代理设置", Ui.Find<Label>(dialog, "labResult").Text);
            // After a failed load the form's panel1 is expected to be visible; after the
            // successful load further down it is expected to be hidden.
            Assert.True(Ui.Find<Panel>(form, "panel1").Visible);
            Assert.Equal("9", BraveFen.AppContext.MyProxy.ProxyPort);
            dialog.Close();
            Ui.Exit(form);
        });

        // 重新启动：代理从登录缓存读回，浏览器仍经过它
        BraveFen.AppContext.MyProxy = null;
        CacheUtil.LoadDataSetFromLocal();
        Ui.Run(() =>
        {
            var form = Ui.OpenMainWindow();
            // The first load is expected to fail because the cached proxy, which points at a dead
            // port, is in effect from startup.
            Assert.False(FrmMainWeb.Blink.IsLoadingSucceeded);
            var dialog = new FrmSetProxy();
            dialog.Show();
            Assert.Equal("127.0.0.1", Ui.Find<DSkinTextBox>(dialog, "txtProxy_Address").Text);
            Assert.Equal("9", Ui.Find<DSkinTextBox>(dialog, "txtProxy_Port").Text);
            Assert.Equal("CORP", Ui.Find<DSkinTextBox>(dialog, "txtProxy_Domain").Text);
            var useProxy = Ui.Find<CheckBox>(dialog, "chkUseProxy");
            Assert.True(useProxy.Checked);

            // 确定：不使用代理，保存、重新加载并关闭
            useProxy.Checked = false;
            // The confirm button must set DialogResult.OK, show "connection succeeded" and leave
            // ProxyType at "0" once the proxy is unchecked.
            Assert.True(Reload(Ui.Find<Control>(dialog, "dSkinButton1")));
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal("连接成功", Ui.Find<Label>(dialog, "labResult").Text);
            Assert.False(Ui.Find<Panel>(form, "panel1").Visible);
            Assert.Equal("0", BraveFen.AppContext.MyProxy.ProxyType);

            var cancelled = new FrmSetProxy();
            cancelled.Show();
            // Closing through the title picture must leave DialogResult at Cancel.
            Ui.Click(Ui.Find<Control>(cancelled, "picClose"));
            Assert.Equal(DialogResult.Cancel, cancelled.DialogResult);
            cancelled.Close();
            dialog.Close();
            Ui.Exit(form);
        });
        ClientFiles.ClearCache();
    }
}

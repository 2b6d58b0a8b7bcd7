using System.IO;
using System.Windows.Forms;
using BraveFen;
using BraveFen.BussinessFacade;
using Xunit;

public class WindowTests
{
    [Fact]
    public void Closing_and_HideForm_hide_to_the_tray_until_exit_is_allowed_and_exiting_saves_the_cache()
    {
        Router.Use();
        ClientFiles.UseOnlineSite();
        Ui.Run(() =>
        {
            var form = Ui.OpenMainWindow();
            Ui.Settle();
            form.Close();
            Assert.False(form.IsDisposed);
            Ui.AssertInTray(form);
            Ui.ShowFromTray(form);

            new JsFunctions().HideForm();
            Ui.AssertInTray(form);
            Ui.ShowFromTray(form);

            CacheUtil.SaveCacheScalar("WindowTests", "saved on exit");
            File.Delete(ClientFiles.Cache);
            Ui.Field<ToolStripMenuItem>(form, "tsmiExitApp").PerformClick();
            Assert.True(form.IsDisposed);
        });
        Assert.Contains("saved on exit", File.ReadAllText(ClientFiles.Cache));
    }

    [Fact]
    public void The_title_bar_pictures_refresh_to_the_login_page_and_minimize()
    {
        Router.Use();
        ClientFiles.UseOnlineSite();
        Ui.Run(() =>
        {
            var form = Ui.OpenMainWindow();
            FrmMainWeb.Blink.Url = ClientFiles.OnlineSite + "css/site.css";
            Ui.Click(Ui.Find<Control>(form, "picRefresh"));
            Assert.Equal(ClientFiles.OnlineSite, FrmMainWeb.Blink.Url);
            Ui.Settle();
            Ui.Click(Ui.Find<Control>(form, "picMinimize"));
            Ui.WaitFor(() => ((Form)form).WindowState == FormWindowState.Minimized, "the window to be minimized");
            Ui.Exit(form);
        });
    }

    [Fact]
    public void OpenDevTool_needs_the_inspector_and_ShowMessageInJs_hands_script_to_the_browser()
    {
        Router.Use();
        ClientFiles.UseOnlineSite();
        var frontEnd = Path.Combine(Application.StartupPath, "front_end");
        Ui.Run(() =>
        {
            var form = Ui.OpenMainWindow();
            if (Directory.Exists(frontEnd))
            {
                Directory.Delete(frontEnd, true);
            }
            Assert.Equal("调试工具文件缺失", form.OpenDevTool());
            Directory.CreateDirectory(frontEnd);
            File.WriteAllText(Path.Combine(frontEnd, "inspector.html"), "");
            Assert.Equal("", form.OpenDevTool());
            Directory.Delete(frontEnd, true);

            form.ShowMessageInJs("保存成功", "success");
            Assert.Contains("webApi_message({showClose: true,message: '保存成功',type: 'success'})", Ui.BrowserText());
            Ui.Exit(form);
        });
    }
}

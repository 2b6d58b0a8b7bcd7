/*
 * Tests the main window's title bar, tray and script-facing behaviour. Each test starts the router
 * service, caches the online-site setting, and opens a fresh FrmMainWeb inside Ui.Run. The tests
 * cover hiding to the tray on Close or HideForm until exit is allowed, the refresh and minimize
 * pictures, dragging and double-click maximize from the top of the page, and OpenDevTool and
 * ShowMessageInJs. Each test ends by exiting its window so the next test gets a new one.
 */
using System.Drawing;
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
            // Exit is not allowed yet, so Close must hide the window to the tray instead of
            // disposing it.
            form.Close();
            Assert.False(form.IsDisposed);
            Ui.AssertInTray(form);
            Ui.ShowFromTray(form);

            // HideForm is called on a new JsFunctions that is given no form. The open main window
            // is still expected to go to the tray.
            new JsFunctions().HideForm();
            Ui.AssertInTray(form);
            Ui.ShowFromTray(form);

            CacheUtil.SaveCacheScalar("WindowTests", "saved on exit");
            // Deleting the file after the save means a cache file found at the end can only have
            // been written by the exit path.
            File.Delete(ClientFiles.Cache);
            // The exit menu item must dispose the form even though the test never sets
            // AllowExitApp.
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
            // Moving to another URL first shows that refresh returns to the site root rather than
            // reloading the current page.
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
    public void Pressing_moving_and_releasing_on_the_top_of_the_page_moves_the_window()
    {
        Router.Use();
        ClientFiles.UseOnlineSite();
        Ui.Run(() =>
        {
            var form = Ui.OpenMainWindow();
            Ui.Settle();
            var start = form.Location;
            var page = FrmMainWeb.Blink.Controls[0];
            // Pressing at (200,10) and moving to (250,30) must move the window by (50,20). The
            // move to (300,30) comes after release and must not move it further.
            Ui.Mouse(page, "MouseDown", 200, 10);
            Ui.Mouse(page, "MouseMove", 250, 30);
            Ui.Mouse(page, "MouseUp", 250, 30);
            Ui.Mouse(page, "MouseMove", 300, 30);
            Assert.Equal(new Point(start.X + 50, start.Y + 20), form.Location);
            Ui.Exit(form);
        });
    }

    [Fact]
    public void A_double_click_on_the_top_of_the_page_maximizes_and_restores_only_after_the_login_form()
    {
        Router.Use();
        ClientFiles.UseOnlineSite();
        Ui.Run(() =>
        {
            // Mono 在 64 位上认不出窗口管理器的最大化状态，这里看窗口大小
            var form = Ui.OpenMainWindow();
            Ui.Settle();
            var size = form.Size;
            var page = FrmMainWeb.Blink.Controls[0];
            // On the login form, a double-click at y=10 must do nothing. After IsLoginForm is
            // cleared, one at y=40 must also do nothing, so the size stays the same.
            Ui.Mouse(page, "MouseDoubleClick", 200, 10);
            form.IsLoginForm = false;
            Ui.Mouse(page, "MouseDoubleClick", 200, 40);
            Ui.Settle();
            Assert.Equal(size, form.Size);

            Ui.Mouse(page, "MouseDoubleClick", 200, 10);
            // Maximize is judged by a larger size and a top edge above y=30, because the window
            // state itself is not reliable here.
            Ui.WaitFor(() => form.Width > size.Width && form.Height > size.Height && form.Location.Y < 30, "the window to be maximized");
            Ui.Mouse(page, "MouseDoubleClick", 200, 10);
            // Restore must bring back the expected 1366 × 768 size and move the top edge below
            // y=30.
            Ui.WaitFor(() => form.Size == new Size(1366, 768) && form.Location.Y > 30, "the window to be restored");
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
            // The expected message means "debugging tool files missing". It is returned while
            // front_end/inspector.html is absent, and an empty file is enough to get an empty
            // result.
            Assert.Equal("调试工具文件缺失", form.OpenDevTool());
            Directory.CreateDirectory(frontEnd);
            File.WriteAllText(Path.Combine(frontEnd, "inspector.html"), "");
            Assert.Equal("", form.OpenDevTool());
            // The folder is removed again so that other tests find no front_end folder.
            Directory.Delete(frontEnd, true);

            form.ShowMessageInJs("保存成功", "success");
            // The text and type are expected inside a webApi_message call with showClose set to
            // true, as read from the browser's first child control.
            Assert.Contains("webApi_message({showClose: true,message: '保存成功',type: 'success'})", Ui.BrowserText());
            Ui.Exit(form);
        });
    }
}

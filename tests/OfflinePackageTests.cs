/*
 * Follows how the main window chooses what to load. On a first start with the router up, it loads
 * loadAddress online and unpacks the package into a folder named by its md5. It also logs a
 * success report, stores the setting in the cache and deletes other package folders. A later start
 * with the router unreachable loads index.html from that folder. With neither router nor cache it
 * opens a default site with the no-network panel, and it skips a package on disk when online is
 * forced or the folder lacks css, js or img.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraveFen;
using Xunit;

public class OfflinePackageTests
{
    [Fact]
    public void The_first_start_loads_online_and_unpacks_the_package_and_the_next_start_loads_it_offline()
    {
        Router.Use();
        ClientFiles.ClearCache();
        ClientFiles.ClearOfflinePackage();
        // This package folder does not match the current md5 and is expected to be removed once
        // the new one is in place.
        var older = Directory.CreateDirectory(Path.Combine(ClientFiles.OfflinePackage, "older")).FullName;
        // This is the same request the window makes, so the test knows which md5, loadAddress and
        // downloadUrl to expect.
        var app = new RequestApi().GetApplicationInfoList().vos.Single().lightApplicationInfos.Single();
        var package = Path.Combine(ClientFiles.OfflinePackage, app.md5);

        Ui.Run(() =>
        {
            var form = Ui.OpenMainWindow();
            Assert.Equal(app.loadAddress, FrmMainWeb.Blink.Url);
            Assert.True(FrmMainWeb.Blink.IsLoadingSucceeded);
            Assert.Contains("示例客户端 离线包", Ui.BrowserText());
            // 解压、上报、缓存之后清除旧的离线包
            Ui.WaitFor(() => !Directory.Exists(older), "older packages to be deleted");
            Ui.Exit(form);
        });
        Assert.True(File.Exists(Path.Combine(package, "index.html")));
        Assert.True(new[] { "css", "js", "img" }.All(d => Directory.Exists(Path.Combine(package, d))));
        // Only folders remain at the top level, so the downloaded zip is not left beside them.
        Assert.Empty(Directory.GetFiles(ClientFiles.OfflinePackage));
        Assert.Contains(app.md5, CSharePrimaryAbility.GetCacheInfo(BraveFen.AppContext.settingJsonKey));
        // The reportLog line may arrive after the window has closed, so the file is polled until
        // it holds the md5, the download URL and the success text.
        Ui.Run(() => Ui.WaitFor(() => File.Exists(Router.LogFile) && File.ReadAllText(Router.LogFile).Contains("\"md5\":\"" + app.md5 + "\",\"url\":\"" + app.downloadUrl + "\",\"errorContext\":\"解压成功\""), "the reportLog line"));

        // 替代服务停了，下次启动从磁盘加载离线包
        WebApiUtil.openUrl = Router.ClosedUrl;
        // Reloading the cache from disk makes the second start depend only on what the first one
        // saved.
        CacheUtil.LoadDataSetFromLocal();
        Ui.Run(() =>
        {
            var form = Ui.OpenMainWindow();
            // The URL points to index.html inside the folder named by the md5.
            Assert.EndsWith("index.html", FrmMainWeb.Blink.Url);
            Assert.Contains(app.md5, FrmMainWeb.Blink.Url);
            Assert.True(FrmMainWeb.Blink.IsLoadingSucceeded);
            Assert.Contains("示例客户端 离线包", Ui.BrowserText());
            Ui.Exit(form);
        });
        // The unpacked package is kept after an offline start.
        Assert.True(Directory.Exists(package));
    }

    [Fact]
    public void Without_the_router_or_a_cache_the_default_settings_are_used_and_the_no_network_panel_shows()
    {
        WebApiUtil.openUrl = Router.ClosedUrl;
        ClientFiles.ClearCache();
        File.Delete(ClientFiles.Log);
        Ui.Run(() =>
        {
            var form = Ui.OpenMainWindow();
            Assert.StartsWith("https://uc.webportal.example/netc-pc-web-offline/", FrmMainWeb.Blink.Url);
            Assert.False(FrmMainWeb.Blink.IsLoadingSucceeded);
            // panel1, label1 and btnOK are the no-network panel, its message and its button.
            Assert.True(Ui.Find<Panel>(form, "panel1").Visible);
            Assert.Equal("无网络，请先设置网络~", Ui.Find<Label>(form, "label1").Text);
            Assert.True(Ui.Find<Control>(form, "btnOK").Visible);
            Ui.Exit(form);
        });
        // The failed request is written to the log under GetHttpWebResponse.
        Assert.Contains("GetHttpWebResponse", File.ReadAllText(ClientFiles.Log));
    }

    [Fact]
    public void A_package_on_disk_is_loaded_only_when_intact_and_online_is_not_forced()
    {
        Router.Use();
        // intact gets index.html and the css, js and img folders; broken gets only index.html.
        var intact = Path.Combine(ClientFiles.OfflinePackage, "intact");
        foreach (var folder in new[] { "css", "js", "img" })
        {
            Directory.CreateDirectory(Path.Combine(intact, folder));
        }
        File.WriteAllText(Path.Combine(intact, "index.html"), "<title>intact</title>");
        var broken = Directory.CreateDirectory(Path.Combine(ClientFiles.OfflinePackage, "broken")).FullName;
        File.WriteAllText(Path.Combine(broken, "index.html"), "<title>broken</title>");

        // Each case gives one reason to stay online, either forced online with an intact package
        // or not forced with a broken one, and both must load OnlineSite.
        foreach (var setting in new[] { "forceOnlineH5:true,md5:'intact'", "forceOnlineH5:false,md5:'broken'" })
        {
            ClientFiles.ClearCache();
            // Each setting has one comma: parts[0] is the forceOnlineH5 pair and parts[1] the md5
            // pair, spliced into the cached setting.
            var parts = setting.Split(',');
            CSharePrimaryAbility.SaveCacheInfo(BraveFen.AppContext.settingJsonKey, "{" + parts[0] +
                ",vos:[{lightApplicationInfos:[{downloadUrl:'http://127.0.0.1:9/none.zip'," + parts[1] + ",loadAddress:'" + ClientFiles.OnlineSite + "'}]}]}");
            Ui.Run(() =>
            {
                var form = Ui.OpenMainWindow();
                Assert.Equal(ClientFiles.OnlineSite, FrmMainWeb.Blink.Url);
                Ui.Exit(form);
            });
        }
    }
}

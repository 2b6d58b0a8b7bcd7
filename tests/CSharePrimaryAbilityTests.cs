/*
 * Checks the static abilities the page calls. The app id and cache values must survive a reload
 * from disk and be lost when the cache is cleared. The default printer follows the system's until
 * one is chosen. CheckSystemUpdate must set or clear AppContext.IsNewVersion depending on
 * APP_VERSION.
 */
using System.Drawing.Printing;
using System.Linq;
using BraveFen;
using Newtonsoft.Json.Linq;
using Xunit;

public class CSharePrimaryAbilityTests
{
    [Fact]
    public void GetAppId_gives_a_dashed_19_character_id_that_the_cache_keeps()
    {
        ClientFiles.ClearCache();
        var id = CSharePrimaryAbility.GetAppId();
        // Four groups of four uppercase letters or digits joined by dashes, 19 characters in all.
        Assert.Matches("^[0-9A-Z]{4}(-[0-9A-Z]{4}){3}$", id);
        // Reloading the cache from disk must give back the same id, so GetAppId persists it;
        // clearing the cache then yields a new one.
        CacheUtil.LoadDataSetFromLocal();
        Assert.Equal(id, CSharePrimaryAbility.GetAppId());
        ClientFiles.ClearCache();
        Assert.NotEqual(id, CSharePrimaryAbility.GetAppId());
    }

    [Fact]
    public void Cache_info_is_kept_on_disk_and_the_version_number_is_shown()
    {
        ClientFiles.ClearCache();
        CSharePrimaryAbility.SaveCacheInfo("printCount", "3");
        // SaveCacheScalar alone does not reach disk: after the reload its key reads back as an
        // empty string, not null.
        CacheUtil.SaveCacheScalar("unsaved", "x");
        CacheUtil.LoadDataSetFromLocal();
        Assert.Equal("3", CSharePrimaryAbility.GetCacheInfo("printCount"));
        Assert.Equal("", CSharePrimaryAbility.GetCacheInfo("unsaved"));
        Assert.Equal("V1.21.0318.01", CSharePrimaryAbility.GetVersionNo());
    }

    [Fact]
    public void Printers_are_listed_and_the_default_is_the_chosen_one_else_the_systems()
    {
        ClientFiles.ClearCache();
        Assert.Contains(PrintedPdf.Printer, JArray.Parse(CSharePrimaryAbility.GetPrintList()).Select(p => (string)p["printerName"]));
        // A new PrinterSettings holds the system default printer, which is used until
        // SetDefaultPrinter chooses another.
        Assert.Equal(new PrinterSettings().PrinterName, CSharePrimaryAbility.GetDefaultPrinter());
        Assert.True(CSharePrimaryAbility.SetDefaultPrinter(PrintedPdf.Printer));
        Assert.Equal(PrintedPdf.Printer, CSharePrimaryAbility.GetDefaultPrinter());
    }

    [Fact]
    public void CheckSystemUpdate_marks_a_newer_unforced_version_and_clears_the_mark_otherwise()
    {
        Router.Use();
        var version = BraveFen.AppContext.APP_VERSION;
        try
        {
            // IsNewVersion looks at the main window: its statics are made on the UI thread
            Ui.Run(() => BraveFen.AppContext.IsNewVersion = false);
            // Starting from false, only this call can turn the flag on; Ui.WaitFor polls because
            // the change may come after the call returns.
            CSharePrimaryAbility.CheckSystemUpdate();
            Ui.Run(() => Ui.WaitFor(() => BraveFen.AppContext.IsNewVersion, "IsNewVersion to be set"));

            // A high version such as 9.99 must clear the flag that the first check set.
            BraveFen.AppContext.APP_VERSION = "9.99.0101.01";
            CSharePrimaryAbility.CheckSystemUpdate();
            Ui.Run(() => Ui.WaitFor(() => !BraveFen.AppContext.IsNewVersion, "IsNewVersion to be cleared"));

            // 版本号按数字比较：1.9 比 1.22 旧
            BraveFen.AppContext.APP_VERSION = "1.9.0101.01";
            CSharePrimaryAbility.CheckSystemUpdate();
            Ui.Run(() => Ui.WaitFor(() => BraveFen.AppContext.IsNewVersion, "IsNewVersion to be set for 1.9"));
        }
        finally
        {
            // APP_VERSION is shared static state, so it is put back even when an assertion fails.
            BraveFen.AppContext.APP_VERSION = version;
        }
    }
}

/*
 * Opens the main window and calls the page-facing methods on FrmMainWeb.Blink.GlobalObject cast to
 * JsFunctions, the object the page script reaches. It checks the printer list, the app id, a
 * preview, Excel import, templates, the offline flag and window sizing. The workbook is written
 * before the window opens so ImportExcel has a file to read.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraveFen;
using BraveFen.BussinessFacade;
using Newtonsoft.Json.Linq;
using Xunit;

public class BridgeTests
{
    [Fact]
    public void The_page_reaches_the_abilities_through_the_browsers_GlobalObject()
    {
        Router.Use();
        ClientFiles.UseOnlineSite();
        var workbook = Path.Combine(Path.GetTempPath(), "bridge.xls");
        var table = new DataTable();
        table.Columns.Add("单号");
        table.Columns.Add("件数", typeof(int));
        table.Rows.Add("YD1", 2);
        ExcelUtil.DataTableToExcel(workbook, table);

        Ui.Run(() =>
        {
            var form = Ui.OpenMainWindow();
            var page = (JsFunctions)FrmMainWeb.Blink.GlobalObject;

            Assert.Contains("{\"printerName\":\"" + PrintedPdf.Printer + "\",\"local\":\"1\"}", page.GetPrintList());
            var id = page.GetAppId();
            // 19 characters are four groups of four plus three dashes, and a second call must
            // return the same id.
            Assert.Equal(19, id.Length);
            Assert.Equal(id, page.GetAppId());

            var preview = page.PrintPreview("[{type:1,x:10,y:20,lineLength:50}]", "{}", "A4");
            Assert.StartsWith("data:image/png;base64,", preview);
            using (var image = new Bitmap(new MemoryStream(Convert.FromBase64String(preview.Substring(preview.IndexOf(',') + 1)))))
            {
                Assert.Equal(new Size(800, 1100), image.Size);
                // Pixel 132 is 35 mm at 96 dpi, the middle of the line from 10 to 60 mm; y 20 mm
                // is 75.6 px, so the ink may be on row 75 or 76.
                Assert.True(image.GetPixel(132, 75).A > 0 || image.GetPixel(132, 76).A > 0);
            }

            // The int cell comes back as the string "2".
            Assert.Equal("[{\"单号\":\"YD1\",\"件数\":\"2\"}]", page.ImportExcel(workbook));

            Assert.Single(JArray.Parse(page.GetTemplates("210")));
            Assert.Equal("210", BraveFen.AppContext.TemplateInfoList.Single().templateType);

            Assert.False(page.isOffline());
            page.IsLoginForm = false;
            Assert.False(Ui.Find<Control>(form, "pic_setting_proxy").Visible);
            page.SetWindowSize();
            Assert.Equal(new Size(1366, 768), form.Size);
            Ui.Exit(form);
        });
    }
}

/*
 * Drives PrintUtil's print calls through a real CUPS queue and checks the PDF that comes out.
 * PrintedPdf.Of runs each print, waits for the new file, and returns its page count, text and
 * pdfinfo output. The tests expect an empty string back from a successful print and a message
 * string when printing is refused.
 */
using System.Collections.Generic;
using PrintUtil;
using Xunit;

/// <summary>
/// Printing through CUPS to the CUPS-PDF queue that .ci/run adds.
/// </summary>
public class PrintTests
{
    /// <summary>
    /// The ${no} placeholder appears in two of the three elements, and the tests expect it to be
    /// filled from the no key of the data argument. For example, {no:'YD20240001'} must produce the
    /// text 'No. YD20240001'.
    /// </summary>
    private const string Template = "[{type:0,x:5,y:5,field:'No. ${no}',fontSize:12},{type:1,x:5,y:20,lineLength:80},{type:2,x:5,y:25,width:60,height:15,field:'${no}'}]";

    [Fact]
    public void Print_writes_one_page_with_the_filled_fields()
    {
        string result = null;
        var pdf = PrintedPdf.Of(() => result = PrintUtil.PrintUtil.Print(PrintedPdf.Printer, Template, "{no:'YD20240001'}"));
        Assert.Equal("", result);
        Assert.Equal(1, pdf.Item1);
        Assert.Contains("No. YD20240001", pdf.Item2);

        // 136Stub 与 136 用同一纸张：100 x 136 mm
        pdf = PrintedPdf.Of(() => result = PrintUtil.PrintUtil.Print(PrintedPdf.Printer, Template, "{no:'YD20240002'}", "136Stub"));
        // At 72 pt per 25.4 mm, 100 mm is about 283 pt and 136 mm is about 385 pt. This check
        // reads pdfinfo's output in Item3, not the page text.
        Assert.Contains("Page size:       283 x 385 pts", pdf.Item3);
    }

    [Fact]
    public void Print_refuses_a_blank_or_unknown_printer()
    {
        // A whitespace-only name gets the "default printer not set" message, while a non-empty
        // unknown name gets "does not exist". Print_New returns that same message even with an
        // empty item list.
        Assert.Equal("未设置默认打印机", PrintUtil.PrintUtil.Print(" ", Template, "{}"));
        Assert.Equal("您设置的默认打印机不存在", PrintUtil.PrintUtil.Print("NoSuchPrinter", Template, "{}"));
        Assert.Equal("您设置的默认打印机不存在", PrintUtil.PrintUtil.Print_New(new List<PrintInfoModel>(), "NoSuchPrinter"));
    }

    [Fact]
    public void Print_New_prints_one_page_per_item()
    {
        // Two items share one template but carry different data. They must come out as a single
        // PDF with one page per item, so both numbers appear in its text.
        var items = new List<PrintInfoModel>
        {
            new PrintInfoModel { templateText = Template, templateData = "{no:'YD1'}" },
            new PrintInfoModel { templateText = Template, templateData = "{no:'YD2'}" },
        };
        string result = null;
        var pdf = PrintedPdf.Of(() => result = PrintUtil.PrintUtil.Print_New(items, PrintedPdf.Printer));
        Assert.Equal("", result);
        Assert.Equal(2, pdf.Item1);
        Assert.Contains("No. YD1", pdf.Item2);
        Assert.Contains("No. YD2", pdf.Item2);
    }

    [Fact]
    public void PrintYdAndTag_prints_a_tag_per_parcel_in_each_layout()
    {
        // Pages:3 in the data is what the assertions below expect to turn into three tags, one
        // page each.
        const string tag = "{YDCode:'YD9',Pages:3,securityYDCode:'YD9K7',sjCompany:'ACME',serverWay:'Door',sjQH:'021',sjPeople:'Li',sjAddress:'Road 1'}";
        // Each resource ID selects a layout. All three layouts must give three pages, but the
        // number pattern is only looked for outside R093.
        foreach (var resourceID in new[] { "R092", "R093", "R001" })
        {
            var pdf = PrintedPdf.Of(() => PrintUtil.PrintUtil.PrintYdAndTag(tag, resourceID));
            Assert.Equal(3, pdf.Item1);
            if (resourceID != "R093")
            {
                // Tag numbers follow code-index-total-. With Pages 3, the first tag is YD9-1-3-
                // and the last is YD9-3-3-.
                Assert.Contains("YD9-1-3-", pdf.Item2);
                Assert.Contains("YD9-3-3-", pdf.Item2);
            }
        }
    }
}

/*
 * Pins the texts and numbers that LogisticsYDPrintNewModel derives from its string fields. It also
 * checks which of them LocalPrintModel writes when serialised to JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PrintUtil;
using Xunit;

public class PrintModelTests
{
    [Fact]
    public void isHDText_follows_receiptFlag_then_isHD()
    {
        // receiptFlag 10 alone gives 回单原件. With isHD true, 30 gives 回单图片 and 20 gives 回单原件, while
        // 20 with isHD false gives the empty string.
        Assert.Equal("回单原件", new LogisticsYDPrintNewModel { receiptFlag = "10" }.isHDText);
        Assert.Equal("回单图片", new LogisticsYDPrintNewModel { receiptFlag = "30", isHD = "true" }.isHDText);
        Assert.Equal("回单原件", new LogisticsYDPrintNewModel { receiptFlag = "20", isHD = "true" }.isHDText);
        Assert.Equal("", new LogisticsYDPrintNewModel { receiptFlag = "20", isHD = "false" }.isHDText);
    }

    [Fact]
    public void Sizes_come_from_a_set_value_else_from_sizeList()
    {
        var model = new LogisticsYDPrintNewModel
        {
            sizeList = new List<SizeInfo>
            {
                new SizeInfo { Len = "10", Width = "20", Height = "30", Number = "1" },
                new SizeInfo { Len = "40", Width = "50", Height = "60", Number = "2" },
            },
            size2 = "set",
            size3 = "kept",
        };
        // SizeText joins each entry as Len*Width*Height*Number, separated by commas. size1 is the
        // first entry's text, the explicitly set size2 and size3 are kept, and size8, with no
        // eighth entry, stays null.
        Assert.Equal("10*20*30*1,40*50*60*2", model.SizeText);
        Assert.Equal("10*20*30*1", model.size1);
        Assert.Equal("set", model.size2);
        Assert.Equal("kept", model.size3);
        Assert.Null(model.size8);
        // An empty list gives null, not an empty string.
        Assert.Null(new LogisticsYDPrintNewModel { sizeList = new List<SizeInfo>() }.SizeText);
    }

    [Fact]
    public void Status_texts_and_numeric_views()
    {
        Assert.Equal("已上传", new LogisticsYDPrintNewModel { ydStatus = "1" }.yyStatusText);
        // yyStatus alone does not give 已上传; the uploaded text follows ydStatus.
        Assert.Equal("未上传", new LogisticsYDPrintNewModel { yyStatus = "1" }.yyStatusText);
        Assert.Equal("已打印", new LogisticsYDPrintNewModel { type = "是" }.PrintStatus);
        Assert.Equal("未打印", new LogisticsYDPrintNewModel { type = "否" }.PrintStatus);

        var model = new LogisticsYDPrintNewModel { count = "12", weight = "1.5", totalCost = "abc" };
        Assert.Equal(12, model.intCount);
        Assert.Equal(1.5, model.doubleWeight);
        // Text that does not parse, such as abc, gives 0.
        Assert.Equal(0, model.doubletotalCost);
    }

    [Fact]
    public void LocalPrintModel_serialises_its_derived_fields_but_not_the_ignored_ones()
    {
        // isHDText is derived from receiptFlag 30 yet still written, while PrintStatus and
        // SizeText are left out even though type is set.
        var json = JsonConvert.SerializeObject(new LocalPrintModel { receiptFlag = "30", TagCode = "T1", type = "是" });
        Assert.Contains("\"isHDText\":\"回单图片\"", json);
        Assert.Contains("\"TagCode\":\"T1\"", json);
        Assert.DoesNotContain("PrintStatus", json);
        Assert.DoesNotContain("SizeText", json);
    }
}

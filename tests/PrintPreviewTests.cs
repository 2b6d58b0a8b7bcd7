/*
 * Renders print directive lists with PrintUtil.PrintPreview and checks the result through pixels.
 * It covers canvas size per template type, text filling and layout, lines, barcodes, images,
 * circles and the error text for a list that does not parse. Positions are given in millimetres
 * and converted with Px. InkNear, InkBounds and Same then test for ink at a spot, the box around
 * all ink, or exact equality of two renderings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using PrintUtil;
using Xunit;

/// <summary>
/// PrintPreview draws on a transparent canvas at 96 dpi, in millimetres: ink is any pixel with alpha.
/// Text is compared between renderings, since libgdiplus here places text in pixels.
/// </summary>
public class PrintPreviewTests
{
    /// <summary>
    /// LockBits in Format32bppArgb gives four bytes per pixel, so each int packs one pixel with
    /// alpha in its top byte; the buffer holds width times height of them.
    /// </summary>
    private static int[] Pixels(Bitmap b)
    {
        var data = b.LockBits(new Rectangle(Point.Empty, b.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
        var pixels = new int[b.Width * b.Height];
        Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
        b.UnlockBits(data);
        return pixels;
    }

    private static Bitmap Preview(string directives, string data = "{}")
    {
        return (Bitmap)PrintUtil.PrintUtil.PrintPreview(directives, data);
    }

    /// <summary>
    /// Converts millimetres to pixels at 96 dpi: 10 mm is 37.8, rounded to 38, and 35 mm is 132.3,
    /// rounded to 132.
    /// </summary>
    private static int Px(float mm)
    {
        return (int)Math.Round(mm * 96 / 25.4);
    }

    /// <summary>
    /// Ink at the point or one pixel away horizontally or vertically counts, so a one-pixel
    /// rounding difference does not fail a check.
    /// </summary>
    private static bool InkNear(Bitmap b, float xMm, float yMm)
    {
        int x = Px(xMm), y = Px(yMm);
        return Enumerable.Range(-1, 3).Any(d => b.GetPixel(x + d, y).A > 0 || b.GetPixel(x, y + d).A > 0);
    }

    /// <summary>
    /// Pixel index i sits at column i % Width and row i / Width. The smallest and largest ink
    /// indexes give the top and bottom rows, the column minimum and maximum give left and right,
    /// and the +1 makes right and bottom exclusive. With a width of 800, index 1605 is row 2,
    /// column 5.
    /// </summary>
    private static Rectangle InkBounds(Bitmap b)
    {
        var pixels = Pixels(b);
        // Shifting the packed pixel right by 24 leaves its alpha, and any nonzero value is ink.
        var ink = Enumerable.Range(0, pixels.Length).Where(i => (pixels[i] >> 24) != 0).ToList();
        Assert.NotEmpty(ink);
        int left = ink.Min(i => i % b.Width), top = ink.Min() / b.Width;
        return Rectangle.FromLTRB(left, top, ink.Max(i => i % b.Width) + 1, ink.Max() / b.Width + 1);
    }

    private static bool Same(Bitmap a, Bitmap b)
    {
        return Pixels(a).SequenceEqual(Pixels(b));
    }

    [Fact]
    public void The_canvas_size_follows_the_template_type()
    {
        var sizes = new Dictionary<string, Size>
        {
            { "210", new Size(380, 850) }, { "136", new Size(380, 650) }, { "136Stub", new Size(380, 650) },
            { "A4", new Size(800, 1100) }, { "A4Stub", new Size(800, 1100) }, { "CaiNiao", new Size(350, 650) },
            { "oneCopy", new Size(380, 650) }, { "oneCopySub", new Size(380, 650) }, { "unknown", new Size(380, 850) },
        };
        foreach (var size in sizes)
        {
            // An unknown template type gets the same 380 by 850 canvas as 210.
            Assert.Equal(size.Value, PrintUtil.PrintUtil.PrintPreview("[]", "{}", size.Key).Size);
        }
    }

    [Fact]
    public void Text_fields_are_filled_from_the_data_trimmed_cut_and_the_remark_rule_applied()
    {
        // Each pair renders a templated field against its expected plain text; identical pixels
        // prove ${} substitution, trimming of trimChars and cutting to maxLength.
        Assert.True(Same(Preview("[{type:0,x:5,y:5,field:'收件人：${name}'}]", "{name:'Zhang'}"), Preview("[{type:0,x:5,y:5,field:'收件人：Zhang'}]")));
        Assert.True(Same(Preview("[{type:0,x:5,y:5,field:'${code}',trimChars:'*'}]", "{code:'**AB12**'}"), Preview("[{type:0,x:5,y:5,field:'AB12'}]")));
        Assert.True(Same(Preview("[{type:0,x:5,y:5,field:'ABCDEF',maxLength:3}]"), Preview("[{type:0,x:5,y:5,field:'ABC'}]")));
        // 以"备注"开头的文本固定为 12 号字
        Assert.True(Same(Preview("[{type:0,x:5,y:5,field:'备注：易碎'}]"), Preview("[{type:0,x:5,y:5,field:'备注：易碎',fontSize:12}]")));
        // The same text without the 备注 prefix renders differently at 12, so 12 is not the default
        // size.
        Assert.False(Same(Preview("[{type:0,x:5,y:5,field:'说明：易碎'}]"), Preview("[{type:0,x:5,y:5,field:'说明：易碎',fontSize:12}]")));
    }

    [Fact]
    public void Text_is_placed_by_its_alignment_and_laid_out_wrapped_or_vertical()
    {
        Func<string, Rectangle> aligned = align => InkBounds(Preview("[{type:0,x:5,y:5,width:60,height:40,field:'ABC',align:'" + align + "'}]"));
        Rectangle left = aligned("TopLeft"), center = aligned("TopCenter"), right = aligned("TopRight");
        // Moving the alignment from left to right and from top to bottom must shift the ink box
        // the same way within the 60 by 40 mm area.
        Assert.True(left.X < center.X && center.X < right.X);
        Rectangle middle = aligned("MiddleLeft"), bottom = aligned("BottomLeft");
        Assert.True(left.Y < middle.Y && middle.Y < bottom.Y);

        const string text = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        var line = InkBounds(Preview("[{type:0,x:5,y:5,width:10,field:'" + text + "'}]"));
        var wrapped = InkBounds(Preview("[{type:0,x:5,y:5,width:10,wrap:true,field:'" + text + "'}]"));
        // In a 10 mm width, the wrapped text must be more than three single lines tall and
        // narrower than the unwrapped line.
        Assert.True(wrapped.Height > 3 * line.Height && wrapped.Width < line.Width);
        var vertical = InkBounds(Preview("[{type:0,x:5,y:5,vertical:true,field:'ABCD'}]"));
        // Vertical text stacks the four letters, so the ink is more than twice as tall as it is
        // wide.
        Assert.True(vertical.Height > 2 * vertical.Width);
    }

    [Fact]
    public void Lines_are_drawn_with_their_spans_and_dashes()
    {
        var across = Preview("[{type:1,x:10,y:20,lineLength:50,lineSpan:[10]}]");
        // The line runs from x 10 to 60 mm at y 20, and lineSpan 10 adds a second one at y 30. So
        // at 35 mm there is ink on both rows, none at y 25 between them and none past the end at
        // 65 mm.
        Assert.True(InkNear(across, 35, 20) && InkNear(across, 35, 30));
        Assert.False(InkNear(across, 35, 25) || InkNear(across, 65, 20));

        var down = Preview("[{type:1,x:10,y:20,lineLength:50,vertical:true,lineSpan:[15]}]");
        // Drawn vertically, the line runs from y 20 to 70 mm and lineSpan 15 puts the second one
        // at x 25. There is no ink at x 17 between them or at y 75 past the end.
        Assert.True(InkNear(down, 10, 45) && InkNear(down, 25, 45));
        Assert.False(InkNear(down, 17, 45) || InkNear(down, 10, 75));

        var dashed = Preview("[{type:1,x:10,y:20,lineLength:50,lineWidth:1,dashStyle:'Dash'}]");
        // The pixels along the row of a dashed 50 mm line must include both inked and empty ones.
        var row = Enumerable.Range(Px(10), Px(50)).Select(x => dashed.GetPixel(x, Px(20)).A > 0).ToList();
        Assert.Contains(true, row);
        Assert.Contains(false, row);
    }

    [Fact]
    public void A_barcode_fills_its_box_and_a_caption_is_added()
    {
        var bare = Preview("[{type:2,x:10,y:20,width:60,height:15,field:'${no}'}]", "{no:'YD123456'}");
        var bars = InkBounds(bare);
        // The bars stay inside the 60 by 15 mm box at (10, 20) within one pixel: left at least 37,
        // right at most 266, top at least 75 and bottom at most 133.
        Assert.True(bars.Left >= Px(10) - 1 && bars.Right <= Px(70) + 1 && bars.Top >= Px(20) - 1 && bars.Bottom <= Px(35) + 1);
        // The bars must also cover more than 40 mm, or 151 px, of the width and at least 56 px of
        // the height.
        Assert.True(bars.Width > Px(40) && bars.Height >= Px(15) - 1);

        var captioned = Preview("[{type:2,x:10,y:20,width:60,height:15,field:'${no}',barcodeField:''}]", "{no:'YD123456'}");
        // Adding barcodeField, even empty, must change the rendering.
        Assert.False(Same(bare, captioned));
    }

    [Fact]
    public void Images_come_from_a_data_uri_and_plain_text_becomes_a_black_label()
    {
        string uri;
        using (var red = new Bitmap(4, 4))
        using (var stream = new MemoryStream())
        {
            Graphics.FromImage(red).Clear(Color.Red);
            red.Save(stream, ImageFormat.Png);
            uri = "data:image/png;base64," + Convert.ToBase64String(stream.ToArray());
        }
        var image = Preview("[{type:3,x:10,y:10,width:20,height:20,field:'${img}'}]", "{img:'" + uri + "'}");
        // The 4 px red image is stretched over the 20 mm box from 10 to 30 mm, so its middle at 20
        // mm is red and 35 mm, or 132 px, is bare.
        Assert.Equal(Color.Red.ToArgb(), image.GetPixel(Px(20), Px(20)).ToArgb());
        Assert.Equal(0, image.GetPixel(Px(35), Px(20)).A);

        var label = Preview("[{type:3,x:10,y:10,width:20,height:20,field:'到付'}]");
        // Text that is not a data URI is drawn as a black label, and the point (11, 29) mm lies
        // just inside the box's lower-left corner.
        Assert.Equal(Color.Black.ToArgb(), label.GetPixel(Px(11), Px(29)).ToArgb());

        // 主机名较长、路径里有中文的地址不是图片网址，很快画成标注
        var url = Task.Run(() => Preview("[{type:3,x:10,y:10,width:20,height:20,field:'http://img.example-logistics-company-images-server.com/logo图.png'}]"));
        Assert.True(url.Wait(TimeSpan.FromSeconds(10)));
        Assert.Equal(Color.Black.ToArgb(), url.Result.GetPixel(Px(11), Px(29)).ToArgb());
    }

    [Fact]
    public void A_circle_is_a_ring_of_its_diameter()
    {
        var circle = Preview("[{type:4,x:10,y:10,diameter:20}]");
        // Placed at (10, 10) with diameter 20, the ring is centred on (20, 20), so ink is expected
        // at the four points 10 mm away and none at the centre.
        Assert.True(InkNear(circle, 20, 10) && InkNear(circle, 10, 20) && InkNear(circle, 30, 20) && InkNear(circle, 20, 30));
        Assert.False(InkNear(circle, 20, 20));
    }

    [Fact]
    public void A_directive_list_that_does_not_parse_is_refused()
    {
        using (var canvas = new Bitmap(10, 10))
        using (var g = Graphics.FromImage(canvas))
        {
            Assert.Equal("模板指令不正确", PrintDirectiveUtil.ExcuteDirective(g, "not a directive list", "{}"));
            // An empty but valid list returns the empty string.
            Assert.Equal("", PrintDirectiveUtil.ExcuteDirective(g, "[]", "{}"));
        }
    }
}

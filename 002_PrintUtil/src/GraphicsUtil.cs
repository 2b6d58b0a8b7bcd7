/*
 * Provides Graphics extension methods that draw lines, circles, text, images and Code 128
 * barcodes, mostly in black, in whatever page unit the caller's Graphics uses. Private helpers
 * measure strings with MeasureString to place text, turning an area width or height into an x or y
 * offset. A zero or negative area size leaves the position unchanged. Wrapped text is first split
 * into lines that fit the width and then limited to as many rows as fit the height. Fonts are
 * passed in by callers and are not disposed here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using GenCode128;

namespace PrintUtil
{
    /// <summary>
    ///     绘图工具
    /// </summary>
    internal static class GraphicsUtil
    {
        private static readonly Pen _pen = new Pen(Color.Black, 0.2F);

        /// <summary>
        ///     创建线条
        /// </summary>
        private static Pen CreatePen(float width)
        {
            if (width == 0.2)
            {
                return _pen;
            }
            return new Pen(Color.Black, width);
        }

        /// <summary>
        ///     绘制水平线条 可分段绘制
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="lineLength"></param>
        /// <param name="lineWidth"></param>
        /// <param name="dashStyle"></param>
        /// <param name="dashPattern"></param>
        /// <param name="spans"></param>
        public static void DrawStraightLines(this Graphics g, float x, float y, float lineLength,
            float lineWidth = 0.2f, DashStyle dashStyle = DashStyle.Solid, float[] dashPattern = null,
            params float[] spans)
        {
            var pen = CreatePen(lineWidth);
            pen.DashStyle = dashStyle;
            if (dashStyle != DashStyle.Solid)
            {
                // Non-solid styles need a dash pattern; when none is given, dashes and gaps of 5
                // pen widths alternate.
                pen.DashPattern = dashPattern ?? new[] {5f, 5f};
            }

            // The first line is always drawn at y; each span then adds one more parallel line of
            // the same length.
            g.DrawLine(pen, x, y, x + lineLength, y);

            if ((spans != null) && (spans.Length >= 1))
            {
                // Offsets accumulate, so y=10 with spans {5, 7} draws lines at y 10, 15 and 22.
                foreach (var item in spans)
                {
                    y += item;
                    g.DrawLine(pen, x, y, x + lineLength, y);
                }
            }
        }

        /// <summary>
        ///     绘制垂直线条 可分段绘制
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="lineLength"></param>
        /// <param name="lineWidth"></param>
        /// <param name="dashStyle"></param>
        /// <param name="dashPattern"></param>
        /// <param name="columnWidths"></param>
        public static void DrawVerticalLines(this Graphics g, float x, float y, float lineLength,
            float lineWidth = 0.2f, DashStyle dashStyle = DashStyle.Solid, float[] dashPattern = null,
            params float[] columnWidths)
        {
            var pen = CreatePen(lineWidth);
            pen.DashStyle = dashStyle;

            if (dashStyle != DashStyle.Solid)
            {
                pen.DashPattern = dashPattern ?? new[] {5f, 5f};
            }

            g.DrawLine(pen, x, y, x, y + lineLength);

            if ((columnWidths != null) && (columnWidths.Length >= 1))
            {
                // Column widths accumulate on x the same way, so x=0 with {20, 30} draws vertical
                // lines at 0, 20 and 50.
                foreach (var item in columnWidths)
                {
                    x += item;
                    g.DrawLine(pen, x, y, x, y + lineLength);
                }
            }
        }

        /// <summary>
        ///     绘制圆形 + 文字
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="diameter"></param>
        /// <param name="font"></param>
        /// <param name="text"></param>
        /// <param name="lineWidth"></param>
        public static void DrawCircle(this Graphics g, float x, float y, float diameter, Font font, string text,
            float lineWidth = 0.5f)
        {
            var pen = CreatePen(lineWidth);
            // The ellipse's bounding box starts at (x, y), so the circle's centre is at x +
            // diameter/2, y + diameter/2.
            g.DrawEllipse(pen, x, y, diameter, diameter);
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }

            var size = g.MeasureString(text, font);

            // The text is centred in the bounding square from its measured size. For example,
            // diameter 10 and text 4 wide by 3 high starts it at x+3, y+3.5. Text larger than the
            // circle gets negative offsets and spreads evenly past both sides.
            DrawText(g, x + (diameter - size.Width) / 2, y + (diameter - size.Height) / 2, text, font);
        }

        /// <summary>
        ///     绘制文本
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        public static void DrawText(this Graphics g, float x, float y, string text, Font font)
        {
            g.DrawString(text, font, Brushes.Black, x, y);
        }

        /// <summary>
        ///     绘制文本 + 对齐
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="areaWidth"></param>
        /// <param name="areaHeight"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="align"></param>
        /// <param name="brush"></param>
        public static void DrawText(this Graphics g, float x, float y, float areaWidth, float areaHeight, string text,
            Font font, ContentAlignment align, Brush brush = null)
        {
            // TopLeft, and any alignment not listed, leaves (x, y) unchanged. Vertical centring
            // measures the single character "国" rather than the text, so one line is centred
            // whatever its content.
            switch (align)
            {
                case ContentAlignment.TopCenter:
                    x += g.GetHorizontalCenterPoint(text, areaWidth, font);
                    break;
                case ContentAlignment.TopRight:
                    // Right and bottom alignment shift the position only when the text fits inside
                    // the area; wider or taller text stays anchored at x or y.
                    x = g.GetAlignRightPointX(x, areaWidth, text, font);
                    break;
                case ContentAlignment.MiddleLeft:
                    y += g.GetVerticalCenterPoint("国", areaHeight, font);
                    break;
                case ContentAlignment.MiddleCenter:
                    x += g.GetHorizontalCenterPoint(text, areaWidth, font);
                    y += g.GetVerticalCenterPoint("国", areaHeight, font);
                    break;
                case ContentAlignment.MiddleRight:
                    x = g.GetAlignRightPointX(x, areaWidth, text, font);
                    y += g.GetVerticalCenterPoint("国", areaHeight, font);
                    break;
                case ContentAlignment.BottomLeft:
                    y = g.GetAlignBottomPointY(y, areaHeight, text, font);
                    break;
                case ContentAlignment.BottomCenter:
                    x += g.GetHorizontalCenterPoint(text, areaWidth, font);
                    y = g.GetAlignBottomPointY(y, areaHeight, text, font);
                    break;
                case ContentAlignment.BottomRight:
                    x = g.GetAlignRightPointX(x, areaWidth, text, font);
                    y = g.GetAlignBottomPointY(y, areaHeight, text, font);
                    break;
            }

            // With no brush given the text is black; DrawTextInWhiteBrush passes white so its text
            // shows on the filled background.
            if (brush == null)
            {
                brush = Brushes.Black;
            }
            g.DrawString(text, font, brush, x, y);
        }

        /// <summary>
        ///     绘制文本 + 竖排
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="areaWidth"></param>
        /// <param name="areaHeight"></param>
        /// <param name="textHeight"></param>
        public static void DrawTextInVertical(this Graphics g, float x, float y, string text, Font font,
            float areaWidth = 0, float areaHeight = 0, float textHeight = 0)
        {
            if (areaWidth > 0)
            {
                // Horizontal centring uses the width of one "国" because each row of a vertical
                // column holds a single character.
                x += g.GetHorizontalCenterPoint("国", areaWidth, font);
            }

            if (areaHeight > 0)
            {
                // The whole string is measured here; GetVerticalCenterPoint counts one row per
                // character, each textHeight tall when that is set.
                y += g.GetVerticalCenterPoint(text, areaHeight, font, textHeight);
            }

            // Characters go top to bottom, one per row. Each step is textHeight when positive,
            // otherwise that character's measured height.
            foreach (var item in text)
            {
                g.DrawString(item + "", font, Brushes.Black, x, y);
                y += textHeight > 0 ? textHeight : g.MeasureString(item + "", font).Height;
            }
        }

        /// <summary>
        ///     绘制文本 + 黑色背景 + 白色文字
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="text"></param>
        /// <param name="areaWidth"></param>
        /// <param name="areaHeight"></param>
        /// <param name="font"></param>
        public static void DrawTextInWhiteBrush(this Graphics g, float x, float y, string text, float areaWidth,
            float areaHeight, Font font)
        {
            // The rectangle must be filled before the text is drawn, because filling afterwards
            // would cover the white text.
            g.FillRectangle(Brushes.Black, x, y, areaWidth, areaHeight);
            g.DrawText(x, y, areaWidth, areaHeight, text, font, ContentAlignment.MiddleCenter, Brushes.White);
        }

        /// <summary>
        ///     绘制文本 + 自动换行
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="areaWidth"></param>
        /// <param name="areaHeight"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="textHeight"></param>
        public static void DrawTextInWrap(this Graphics g, float x, float y,
            float areaWidth, float areaHeight, string text, Font font, float textHeight = 0)
        {
            // Lines come from CRLF breaks plus splitting by width; blank paragraphs are dropped,
            // and with no lines nothing is drawn.
            var lines = SplitTextToLines(g, areaWidth, text, font);
            if (!lines.HasItem())
            {
                return;
            }

            // The row limit is measured from the first line only and applies to all lines. For
            // example, areaHeight 10 with 3.5-high rows prints at most 2 lines. A height of zero
            // allows up to 999 lines.
            var canPrintCount = GetPrintableRowCount(g, lines[0], font, areaHeight);
            for (var i = 0; i < lines.Count; i++)
            {
                if (i >= canPrintCount)
                {
                    return;
                }

                // Without a fixed textHeight, line i is drawn at y + i times its own measured
                // height less 0.8, which packs lines closer than MeasureString's padded height.
                var newTextHeight = textHeight;
                if (textHeight <= 0)
                {
                    newTextHeight = g.MeasureString(lines[i], font).Height - 0.8f;
                }

                g.DrawString(lines[i], font, Brushes.Black, x, y + newTextHeight*i);
            }
        }

        /// <summary>
        ///     绘制图片
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="img"></param>
        public static void DrawImage(this Graphics g, float x, float y, float width, float height, Image img)
        {
            // A non-positive width or height draws the image at its own size. Otherwise it is
            // stretched to fill the rectangle, ignoring its aspect ratio.
            if (width <= 0 || height <= 0)
            {
                g.DrawImage(img, x, y);
                return;
            }

            g.DrawImage(img, new RectangleF(x, y, width, height));
        }

        /// <summary>
        ///     绘制条形码
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="codeBarWidth"></param>
        /// <param name="codeBarHeight"></param>
        /// <param name="code"></param>
        /// <param name="font"></param>
        /// <param name="codeText"></param>
        public static void DrawBarcode(this Graphics g, float x, float y, float codeBarWidth,
            float codeBarHeight, string code, Font font, string codeText = "")
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return;
            }
            // Bars are rendered only for codes of two or more characters; a single character skips
            // the bars but can still get a caption. The generated bitmap is stretched to the given
            // width and height and then disposed.
            if (code.Length > 1)
            {
                var img = Code128Rendering.MakeBarcodeImage(code, 1, true);
                g.DrawImage(img, x, y, codeBarWidth, codeBarHeight);
                img.Dispose();
            }

            // Caption rules: null codeText means no caption, and empty or whitespace repeats the
            // code itself. Any other value is printed as given, centred under the bars at y +
            // codeBarHeight.
            if (codeText == null)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(codeText))
            {
                codeText = code;
            }
            g.DrawText(x + g.GetHorizontalCenterPoint(codeText, codeBarWidth, font), y + codeBarHeight, codeText, font);
        }

        /// <summary>
        ///     获取一个被设置的Graphics
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static Graphics GetGraphics(Image img)
        {
            // The caller owns the returned Graphics and must dispose it. It uses high-quality
            // smoothing and compositing and antialiased text.
            Graphics g = Graphics.FromImage(img);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.CompositingQuality = CompositingQuality.HighQuality;

            g.InterpolationMode = InterpolationMode.Default;

            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            return g;
        }

        /// <summary>
        ///     集合是否有元素
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool HasItem(this IEnumerable<object> list)
        {
            // A null sequence and an empty sequence both count as having no items.
            return list != null && list.Any();
        }

        #region private

        /// <summary>
        ///     获取区域能打印几行文字
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="areaHeight"></param>
        /// <returns></returns>
        private static int GetPrintableRowCount(Graphics g, string text, Font font, float areaHeight)
        {
            if (areaHeight <= 0)
            {
                // 999 stands for "no limit" when no height is given.
                return 999;
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                // Blank text is measured as "国" so that a row always has a real height.
                text = "国";
            }
            var rowHeight = g.MeasureString(text, font).Height;
            // Floor keeps whole rows only; for example, 10 / 3.5 = 2.86 becomes 2.
            return Convert.ToInt32(Math.Floor(areaHeight/rowHeight));
        }

        /// <summary>
        ///     垂直居中
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="areaHeight"></param>
        /// <param name="font"></param>
        /// <param name="textHeight">0:使用文字默认高度</param>
        /// <returns></returns>
        private static float GetVerticalCenterPoint(this Graphics g,
            string text, float areaHeight, Font font, float textHeight = 0)
        {
            if (areaHeight <= 0)
            {
                return 0;
            }
            var measuredHeight = g.MeasureString(text, font).Height;

            float offsetHeight = 0;
            // Multi-character text with a fixed textHeight takes textHeight per character, minus
            // the last row's surplus over the measured height. For example, 3 characters with
            // textHeight 5 and measured height 4 give a total of 15 - 1 = 14, so an area of 20
            // yields an offset of 3.
            if ((text.Length > 1) && (textHeight > 0))
            {
                offsetHeight = textHeight > measuredHeight ? textHeight - measuredHeight : 0;
            }
            else
            {
                // Otherwise each character counts as the full measured height of the string, so
                // reference text such as "国" gives exactly one row.
                textHeight = measuredHeight;
            }

            var totalHeight = textHeight*text.Length - offsetHeight;
            // Content taller than the area is top-aligned rather than given a negative offset.
            if (areaHeight < totalHeight)
            {
                return 0;
            }

            return (areaHeight - totalHeight)/2;
        }

        /// <summary>
        ///     水平居中
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="areaWidth"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private static float GetHorizontalCenterPoint(this Graphics g,
            string text, float areaWidth, Font font)
        {
            // Empty text, no area width, or text wider than the area all give offset 0. Otherwise
            // the offset is half the spare width; for example, area 30 and text 10 give 10.
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            if (areaWidth <= 0)
            {
                return 0;
            }
            var width = g.MeasureString(text, font).Width;
            if (areaWidth < width)
            {
                return 0;
            }
            return (areaWidth - width)/2;
        }

        /// <summary>
        ///     右对齐的X坐标
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="areaWidth"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private static float GetAlignRightPointX(this Graphics g, float x, float areaWidth, string text, Font font)
        {
            var strWidth = g.MeasureString(text, font).Width;
            if (strWidth < areaWidth)
            {
                x = x + areaWidth - strWidth;
            }
            return x;
        }

        /// <summary>
        ///     底部对齐的Y坐标
        /// </summary>
        /// <param name="g"></param>
        /// <param name="y"></param>
        /// <param name="areaHeight"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private static float GetAlignBottomPointY(this Graphics g, float y, float areaHeight, string text, Font font)
        {
            var strHeight = g.MeasureString(text, font).Height;
            if (strHeight < areaHeight)
            {
                y = y + areaHeight - strHeight;
            }
            return y;
        }

        /// <summary>
        ///     按区域宽度分割文本成行
        /// </summary>
        /// <param name="g"></param>
        /// <param name="areaWidth"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private static List<string> SplitTextToLines(Graphics g, float areaWidth, string text, Font font)
        {
            var lines = new List<string>();
            if (string.IsNullOrEmpty(text))
            {
                return lines;
            }

            // Only CRLF counts as an explicit break; a lone LF stays inside its paragraph and is
            // measured with it.
            var childList = text.Split(new[] {"\r\n"}, StringSplitOptions.None);
            foreach (var target in childList.Where(child => !string.IsNullOrWhiteSpace(child)))
            {
                var remaining = target;
                int count;
                do
                {
                    // Each pass takes as many characters as fit. With no area width, the 999 cap
                    // is clamped to the remaining length, so the whole paragraph becomes one line.
                    count = Math.Min(GetPrintableRowCharCount(g, remaining, font, areaWidth), remaining.Length);
                    var line = remaining.Substring(0, count);
                    lines.Add(line);
                    // The loop stops once the rest is blank or nothing fits. If not even the first
                    // character fits, count is 0, an empty line is added and the rest of that
                    // paragraph is not emitted.
                    remaining = remaining.Substring(count, remaining.Length - count);
                } while ((count > 0) && !string.IsNullOrWhiteSpace(remaining));
            }
            return lines;
        }

        /// <summary>
        ///     获取给定文本能打印几个字符
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="areaWidth"></param>
        /// <returns></returns>
        private static int GetPrintableRowCharCount(Graphics g, string text, Font font, float areaWidth)
        {
            if (areaWidth <= 0)
            {
                // 999 means no width limit, and -1 marks blank text.
                return 999;
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                return -1;
            }
            var canPrintCount = 0;
            // Prefixes grow one character at a time until the first one whose width reaches the
            // area, giving the longest prefix narrower than areaWidth. For example, area 20 with
            // prefix widths 6, 12, 18, 24 returns 3.
            for (var i = 0; i < text.Length; i++)
            {
                var line = text.Substring(0, i + 1);
                if (g.MeasureString(line, font).Width >= areaWidth)
                {
                    break;
                }
                canPrintCount++;
            }
            return canPrintCount;
        }

        #endregion
    }
}

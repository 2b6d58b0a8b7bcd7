/*
 * Renders print directives and tag layouts either to a preview bitmap or to a printer.
 * PrintPreview, Print and Print_New all pass a directive string and JSON data to
 * PrintDirectiveUtil.ExcuteDirective, drawing on a Bitmap or on each page of a PrintDocument whose
 * paper size comes from SetPrinterPageSize. PrintYdAndTag parses JSON into a TagPrintModel and
 * stores it in the static tagPrintModel. It then starts a job whose PrintPage handler reads that
 * field and the static pageIndex counter, so both must be set before Print runs. The word-wrap
 * helpers measure text with the page Graphics to fit an address into a fixed box.
 */
using GenCode128;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;

namespace PrintUtil
{
    /// <summary>
    /// The string-returning print methods return an empty string on success and a Chinese message
    /// otherwise. The static fields pageIndex and tagPrintModel are shared by every tag job in the
    /// process.
    /// </summary>
    public static class PrintUtil
    {
        /// <summary>
        /// 打印预览
        /// </summary>
        public static Image PrintPreview(string directives, string dataJson, string templateType = "210")
        {
            Image image = null;

            // Bitmap sizes are in pixels. "210" and any unknown type give 380x850. Both 136 types
            // and both oneCopy types give 380x650, the A4 types give 800x1100, and the remaining
            // listed type gives 350x650.
            switch (templateType)
            {
                case "210":
                    image = new Bitmap(380, 850);
                    break;

                case "136":
                case "136Stub":
                    image = new Bitmap(380, 650);
                    break;

                case "A4":
                case "A4Stub":
                    image = new Bitmap(800, 1100);
                    break;

                case "CaiNiao":
                    image = new Bitmap(350, 650);
                    break;
                case "oneCopy":
                case "oneCopySub":
                    image = new Bitmap(380, 650);
                    break;
                default:
                    image = new Bitmap(380, 850);
                    break;
            }

            // The bitmap is fully drawn before it is returned. The caller owns the Image and
            // should dispose it.
            PrintDirectiveUtil.ExcuteDirective(GraphicsUtil.GetGraphics(image), directives, dataJson);

            return image;
        }

        /// <summary>
        /// 获取资源图片
        /// </summary>
        /// <param name="imgName">名称</param>
        public static Image GetResourceImage(string imgName)
        {
            // The manifest resource name is built as assembly name, then "Images.", then imgName.
            // For an assembly named PrintUtil and imgName "a.png", this gives
            // "PrintUtil.Images.a.png".
            string imagePath = string.Format("{0}.{1}",
                      System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                      string.Format("Images.{0}", imgName));

            // GetManifestResourceStream returns null when no embedded resource has exactly this
            // name, which leads to the null return below.
            var picturestream = Assembly.GetExecutingAssembly().GetManifestResourceStream(imagePath);

            if (picturestream != null)
            {
                // The stream is not disposed because Image.FromStream needs its source stream to
                // stay open for the image's lifetime.
                return Image.FromStream(picturestream);
            }

            return null;
        }

        /// <summary>
        /// 打印
        /// </summary>
        public static string Print(string printerName, string directives, string dataJson, string templateType = "210")
        {
            var result = "";

            if (string.IsNullOrWhiteSpace(printerName))
            {
                result = "未设置默认打印机";
            }

            else if (!PrinterSettings.InstalledPrinters.Cast<string>().Contains(printerName))
            {
                result = "您设置的默认打印机不存在";
            }

            // A blank name gives its own message before the installed-printer lookup.
            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }

            try
            {
                // The handler never sets HasMorePages, which defaults to false, so this job prints
                // exactly one page.
                PrintDocument printDocument = new PrintDocument();

                printDocument.PrintPage += new PrintPageEventHandler((sender, e) =>
                {
                    PrintDirectiveUtil.ExcuteDirective(e.Graphics, directives, dataJson);
                });
                SetPrinterPageSize(printDocument, templateType);
                printDocument.PrinterSettings.PrinterName = printerName;
                // StandardPrintController prints without the default progress dialog that
                // PrintDocument otherwise shows.
                printDocument.PrintController = new StandardPrintController();

                printDocument.Print();

                // Here result is still the empty string, which callers read as success.
                return result;
            }
            catch (Exception)
            {
                // Any exception raised while building or sending the job is reduced to one generic
                // message, and its details are dropped.
                return "打印失败";
            }
        }

        /// <summary>
        /// 设置运单眉头模板大小
        /// </summary>
        private static void SetPrinterPageSize(PrintDocument printDocument, string printTemplate = "210")
        {
            // Zero margins make the page's margin bounds equal its full paper bounds.
            printDocument.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);

            //寄件商城订单自动下单 A4 打印模板加入
            switch (printTemplate)
            {
                case "210":
                    // Paper dimensions are in hundredths of an inch. For example, 100 mm becomes
                    // 394 and 210 mm becomes 827.
                    printDocument.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Elroren210", ConvertMmToInch(100), ConvertMmToInch(210));
                    break;
                case "136":
                case "136Stub":
                    printDocument.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Elroren136", ConvertMmToInch(100), ConvertMmToInch(136));
                    break;
                case "A4":
                case "A4Stub":
                    printDocument.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("ElrorenA4", ConvertMmToInch(210), ConvertMmToInch(297));
                    break;
                case "CaiNiao":
                    printDocument.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("CaiNiao", ConvertMmToInch(100), ConvertMmToInch(180));
                    break;
                case "oneCopy":
                case "oneCopySub":
                    printDocument.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("ElrorenCopy", ConvertMmToInch(100), ConvertMmToInch(130));
                    // Template types not listed here keep the printer's default paper size.
                    break;
            }
        }

        /// <summary>
        /// 毫米转换英寸
        /// </summary>
        private static int ConvertMmToInch(int mm)
        {
            // For example, 136 mm gives 136 / 25.4 * 100 = 535.43, which Convert.ToInt32 rounds to
            // 535. Exact halves round to even.
            return Convert.ToInt32((mm / 25.4) * 100);
        }

        /// <summary>
        /// 打印
        /// </summary>
        public static string Print_New(List<PrintInfoModel> printDataList, string printerName, string templateType = "210")
        {
            var result = "";

            if (string.IsNullOrWhiteSpace(printerName))
            {
                result = "未设置默认打印机";
            }

            else if (!PrinterSettings.InstalledPrinters.Cast<string>().Contains(printerName))
            {
                result = "您设置的默认打印机不存在";
            }

            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }

            try
            {
                PrintDocument printDocument = new PrintDocument();

                // This counter is local to each call and captured by the lambda, so separate
                // Print_New jobs do not share it, unlike the static pageIndex used by tag
                // printing.
                var pageIndex = 0;

                printDocument.PrintPage += new PrintPageEventHandler((sender, e) =>
                {
                    var graphics = e.Graphics;

                    // Skip(pageIndex).Take(1).First() selects the item at position pageIndex.
                    // First throws if the list is empty.
                    var currItem = printDataList.Skip(pageIndex).Take(1).First();
                    PrintDirectiveUtil.ExcuteDirective(graphics, currItem.templateText, currItem.templateData);

                    pageIndex++;

                    // For example, with 3 items, pages use indexes 0, 1 and 2. After the third
                    // page pageIndex is 3, so HasMorePages becomes false and the job ends.
                    e.HasMorePages = pageIndex < printDataList.Count;
                });

                SetPrinterPageSize(printDocument, templateType);
                printDocument.PrinterSettings.PrinterName = printerName;
                printDocument.PrintController = new StandardPrintController();

                printDocument.Print();

                return result;
            }
            catch (Exception)
            {
                return "打印失败";
            }
        }

        #region 打印云打+标签
        /// <summary>
        /// Prints parcel tags on the first installed printer whose name contains "elroren"
        /// (case-insensitive). It silently does nothing if there is no such printer or the data
        /// does not parse.
        /// </summary>
        public static void PrintYdAndTag(string data, string resourceID)
        {
            TagPrintModel tagModel = new TagPrintModel();
            // The match is a case-insensitive substring test. The first hit in InstalledPrinters
            // order wins.
            var printerName = PrinterSettings.InstalledPrinters.Cast<string>().FirstOrDefault(p => p.ToLower().Contains("elroren"));
            if (string.IsNullOrEmpty(printerName))
            {
                return;
            }
            PrintDocument printDocument = new PrintDocument();
            printDocument.PrintPage += new PrintPageEventHandler(PrintDoc_PrintPageTag);
            // "092" is tested before "093", so an ID containing both gets the address layout. The
            // removal with a new delegate works because delegates to the same static method
            // compare equal.
            if (resourceID.Contains("092"))
            {
                printDocument.PrintPage -= new PrintPageEventHandler(PrintDoc_PrintPageTag);
                printDocument.PrintPage += new PrintPageEventHandler(PrintDoc_PrintPageTag_Address);
            }
            else if (resourceID.Contains("093"))
            {
                printDocument.PrintPage -= new PrintPageEventHandler(PrintDoc_PrintPageTag);
                printDocument.PrintPage += new PrintPageEventHandler(PrintDoc_PrintPageTag_Barcode);
            }
            printDocument.PrinterSettings.PrinterName = printerName;

            try
            {
                // JObject.Parse throws unless the data is a JSON object, which lands in the catch.
                // ToObject maps properties by name, and a missing Pages stays 0.
                JToken jtok = JObject.Parse(data);
                tagModel = jtok.ToObject<TagPrintModel>();

                // The PrintPage handlers take no model argument; they read this static field, so
                // it must be assigned before Print is called.
                tagPrintModel = tagModel;
                printDocument.Print();
            }
            catch (Exception)
            {
                // 中途失败时页码留在中间，下一次从第一页开始
                pageIndex = 1;
            }


        }

        /// <summary>
        /// Tag page number, starting at 1. Each handler resets it to 1 after the last page, and a
        /// failed job resets it too, so the next job starts over.
        /// </summary>
        private static int pageIndex = 1;
        private static TagPrintModel tagPrintModel = new TagPrintModel();
        #region 标签

        /// <summary>
        /// 打印标签
        /// </summary>
        private static void PrintDoc_PrintPageTag(object sender, PrintPageEventArgs e)
        {
            var g = e.Graphics;
            g.PageUnit = GraphicsUnit.Millimeter;
            // When Pages is 0 or less, nothing is drawn and HasMorePages becomes false, ending the
            // job after one page.
            if (pageIndex <= tagPrintModel.Pages)
            {
                //设置需要打印的内容
                //1 派货点部
                string securityYDCodeFirst = GetSecurityCode(tagPrintModel.securityYDCode, tagPrintModel.YDCode, pageIndex);
                // The placeholders put the page number before the page count. For YDCode "Y1",
                // Pages 3, page 2 and security "X2", this gives "Y1-2-3-X2". The caption drops the
                // security part, giving "Y1-2-3-".
                string sendDepotCode = string.Format("{0}-{2}-{1}-{3}", tagPrintModel.YDCode, tagPrintModel.Pages.ToString(), pageIndex.ToString(), securityYDCodeFirst);
                string sendDepotCaption = string.Format("{0}-{2}-{1}-", tagPrintModel.YDCode, tagPrintModel.Pages.ToString(), pageIndex.ToString());
                #region 派件Lable标签

                //条码
                Image barcodeImage = GenCode128.Code128Rendering.MakeBarcodeImage(sendDepotCode, 1, true);
                // All coordinates are millimetres because PageUnit was set above. The barcode is
                // scaled to a 78 by 12 mm box.
                g.DrawImage(barcodeImage, 3, 10, 78, 12);
                barcodeImage.Dispose();
                DrawTagString(g, 10, 23, sendDepotCaption, 16, FontStyle.Bold, "宋体");
                DrawTagString(g, 3, 30, "派货点部:", 14, FontStyle.Regular, "宋体");
                DrawTagString(g, 25, 30, "", 14, FontStyle.Bold, "宋体");

                DrawTagString(g, 3, 36, "收件公司:", 14, FontStyle.Regular, "宋体");
                DrawTagString(g, 25, 36, tagPrintModel.sjCompany, 14, FontStyle.Bold, "宋体");

                DrawTagString(g, 3, 42, "服务方式:", 14, FontStyle.Regular, "宋体");
                DrawTagString(g, 25, 42, tagPrintModel.serverWay, 14, FontStyle.Bold, "宋体");

                DrawTagString(g, 47, 42, "目的区号:", 14, FontStyle.Regular, "宋体");
                DrawTagString(g, 69, 42, tagPrintModel.sjQH, 14, FontStyle.Bold, "宋体");

                DrawTagString(g, 3, 48, "打印时间:", 8, FontStyle.Regular, "宋体");
                DrawTagString(g, 25, 48, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 8, FontStyle.Bold, "宋体");
                #endregion
                pageIndex = pageIndex + 1;
            }
            // pageIndex has already moved to the next page. With Pages 3, after page 3 it is 4, so
            // HasMorePages is false and the reset below readies the counter for the next job.
            e.HasMorePages = pageIndex <= tagPrintModel.Pages;
            if (pageIndex > tagPrintModel.Pages)
            { pageIndex = 1; }
        }

        /// <summary>
        /// 打印标签
        /// </summary>
        private static void PrintDoc_PrintPageTag_Barcode(object sender, PrintPageEventArgs e)
        {
            var g = e.Graphics;
            g.PageUnit = GraphicsUnit.Millimeter;
            if (pageIndex <= tagPrintModel.Pages)
            {
                //设置需要打印的内容
                //1 派货点部
                string securityYDCodeFirst = GetSecurityCode(tagPrintModel.securityYDCode, tagPrintModel.YDCode, pageIndex);
                string sendDepotCode = string.Format("{0}-{2}-{1}-{3}", tagPrintModel.YDCode, tagPrintModel.Pages.ToString(), pageIndex.ToString(), securityYDCodeFirst);

                #region 派件Lable标签
                //条码
                Image barcodeImage = GenCode128.Code128Rendering.MakeBarcodeImage(sendDepotCode, 1, true);
                // This layout prints only the barcode, placed lower on the tag at y = 20 mm since
                // no caption sits above it.
                g.DrawImage(barcodeImage, 3, 20, 78, 12);
                barcodeImage.Dispose();
                #endregion
                pageIndex = pageIndex + 1;
            }
            e.HasMorePages = pageIndex <= tagPrintModel.Pages;
            if (pageIndex > tagPrintModel.Pages)
            { pageIndex = 1; }
        }

        /// <summary>
        /// 打印标签
        /// </summary>
        private static void PrintDoc_PrintPageTag_Address(object sender, PrintPageEventArgs e)
        {
            var g = e.Graphics;
            g.PageUnit = GraphicsUnit.Millimeter;
            if (pageIndex <= tagPrintModel.Pages)
            {
                //设置需要打印的内容
                //1 派货点部
                string securityYDCodeFirst = GetSecurityCode(tagPrintModel.securityYDCode, tagPrintModel.YDCode, pageIndex);
                string sendDepotCode = string.Format("{0}-{2}-{1}-{3}", tagPrintModel.YDCode, tagPrintModel.Pages.ToString(), pageIndex.ToString(), securityYDCodeFirst);
                string sendDepotCaption = string.Format("{0}-{2}-{1}-", tagPrintModel.YDCode, tagPrintModel.Pages.ToString(), pageIndex.ToString());

                //条码
                Image barcodeImage = GenCode128.Code128Rendering.MakeBarcodeImage(sendDepotCode, 1, true);
                g.DrawImage(barcodeImage, 3, 6, 78, 12);
                barcodeImage.Dispose();
                DrawTagString(g, 10, 20, sendDepotCaption, 16, FontStyle.Bold, "宋体");

                DrawTagString(g, 3, 27, "服务方式:", 12, FontStyle.Regular, "宋体");
                DrawTagString(g, 25, 27, tagPrintModel.serverWay, 12, FontStyle.Bold, "宋体");

                DrawTagString(g, 3, 32, "收件人:", 12, FontStyle.Regular, "宋体");
                DrawTagString(g, 25, 32, tagPrintModel.sjPeople, 12, FontStyle.Bold, "宋体");

                DrawTagString(g, 3, 37, "收件地址:", 12, FontStyle.Regular, "宋体");
                Font fontText = new Font("宋体", 12, FontStyle.Bold);
                // The address is wrapped into a 56 by 12 mm box starting at (25, 37). Lines that
                // do not fit the box height are not drawn.
                g.DrawWordWrapText(25, 37, 56, 12, tagPrintModel.sjAddress, fontText);
                fontText.Dispose();

                DrawTagString(g, 3, 48, "打印时间:", 8, FontStyle.Regular, "宋体");
                DrawTagString(g, 25, 48, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 8, FontStyle.Bold, "宋体");

                pageIndex = pageIndex + 1;
            }
            e.HasMorePages = pageIndex <= tagPrintModel.Pages;
            if (pageIndex > tagPrintModel.Pages)
            { pageIndex = 1; }
        }

        /// <summary>
        /// Removes ydcode's length from the front of securityCode and, unless ydcode contains "KY"
        /// in any case, appends the page number. For example, securityCode "AB12Q" with ydcode
        /// "AB12" on page 2 gives "Q2". The result is empty when securityCode is empty or does not
        /// contain ydcode.
        /// </summary>
        private static string GetSecurityCode(string securityCode, string ydcode, int pageIndex)
        {
            try
            {
                string SecurityCodeYD = "";
                if (!string.IsNullOrEmpty(securityCode) && securityCode.IndexOf(ydcode) >= 0)
                {
                    // Codes containing "KY" keep the same suffix on every page, without a page
                    // number.
                    if (ydcode.ToUpper().Contains("KY"))
                    {
                        SecurityCodeYD = securityCode.Substring(ydcode.Length);
                    }
                    else
                    {
                        SecurityCodeYD = securityCode.Substring(ydcode.Length) + pageIndex.ToString();
                    }
                }
                return SecurityCodeYD;
            }
            catch (Exception)
            {
                // Exceptions, for example from IndexOf with a null ydcode or from Substring, give
                // an empty security part instead of stopping the tag.
                return "";
            }
        }

        /// <summary>
        /// 打印字符串
        /// </summary>
        private static void DrawTagString(Graphics g, float x, float y, string printString, float fontSize, FontStyle fontStyle = FontStyle.Regular, string familyName = "黑体")
        {
            // Font size is in points whatever the Graphics PageUnit is. A new font is created and
            // disposed on every call.
            Font printerFont = new Font(familyName, fontSize, fontStyle);
            g.DrawString(printString, printerFont, Brushes.Black, x, y);
            printerFont.Dispose();
        }

        /// <summary>
        /// 画多行文字
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">起始位置</param>
        /// <param name="y">起始位置</param>
        /// <param name="areaWidth">文字区域宽度</param>
        /// <param name="areaHeight">文字区域高度</param>
        /// <param name="text">要绘制的文字</param>
        /// <param name="font">文字字体</param>
        public static void DrawWordWrapText(this Graphics g, float x, float y, float areaWidth, float areaHeight, string text, Font font)
        {
            // Lines are split by measuring with this same Graphics, so widths use its current
            // PageUnit, which is millimetres on tag pages.
            var textLines = SplitTextToLines(g, areaWidth, text, font);

            if (!GraphicsUtil.HasItem(textLines))
            {
                return;
            }

            //获取能打印的行数
            var canPrintRowCount = GetPrintableRowCount(g, textLines[0], font, areaHeight);

            // The row limit is computed from the first line's height only. For example, if a line
            // measures 4.5 units, an areaHeight of 12 allows floor(2.67) = 2 rows, and any later
            // lines are dropped.
            for (int i = 0; i < textLines.Count; i++)
            {
                if (i >= canPrintRowCount)
                {
                    break;
                }

                var textHeight = g.MeasureString(textLines[i], font).Height;

                // Each row is placed one measured line height, minus 0.8 units, below the previous
                // one, which pulls rows slightly closer than MeasureString's height.
                g.DrawString(textLines[i], font, Brushes.Black, x, y + (textHeight - 0.8f) * i);
            }
        }

        /// <summary>
        /// 分割打印文字到行
        /// </summary>
        public static List<string> SplitTextToLines(this Graphics g, float areaWidth, string text, Font font)
        {
            var result = new List<string>();

            if (string.IsNullOrEmpty(text))
            {
                return result;
            }

            // Only CRLF counts as a paragraph break, so a lone LF stays inside a line. Blank and
            // whitespace-only paragraphs are skipped.
            var lineArray = text.Split(new[] { "\r\n" }, StringSplitOptions.None).Where(l => !string.IsNullOrWhiteSpace(l));

            foreach (var line in lineArray)
            {
                var currLine = line;
                int rowPrintCharCount = 0;

                do
                {
                    // Each pass takes the longest prefix that still fits areaWidth and adds it as
                    // a row. The remainder is then wrapped again until it is blank.
                    rowPrintCharCount = GetRowPrintCharCount(g, currLine, font, areaWidth);

                    result.Add(currLine.Substring(0, (rowPrintCharCount)));

                    currLine = currLine.Substring(rowPrintCharCount, currLine.Length - rowPrintCharCount); //移除已经打印的部分

                } while (rowPrintCharCount > 0 && !string.IsNullOrWhiteSpace(currLine));
            }

            return result;
        }

        /// <summary>
        /// 计算当前行能打印的字符数
        /// </summary>
        private static int GetRowPrintCharCount(Graphics g, string text, Font font, float areaWidth)
        {
            // SplitTextToLines only passes non-blank text here, so the -1 result is not reached
            // from there.
            if (string.IsNullOrWhiteSpace(text))
            {
                return -1;
            }

            var rowCharCount = 0;

            for (int i = 0; i < text.Length; i++)
            {
                var currStr = text.Substring(0, i + 1);
                // Prefixes are measured one character longer each time until one reaches
                // areaWidth. For example, if 10 characters measure 54 and 11 measure 57 against a
                // width of 56, the result is 10.
                if (g.MeasureString(currStr, font).Width >= areaWidth)
                {
                    break;
                }
                else
                {
                    rowCharCount++;
                }
            }

            return rowCharCount;
        }

        /// <summary>
        /// 计算区域内能打印的行数
        /// </summary>
        public static int GetPrintableRowCount(Graphics g, string text, Font font, float areaHeight)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                // A single CJK character is measured in place of blank text so the row height is
                // never zero.
                text = "中";
            }

            var textHeight = g.MeasureString(text, font).Height;

            // The result is rounded down, so a partial row never counts. For example, a height of
            // 12 with 5-unit rows gives floor(2.4) = 2.
            return Convert.ToInt32(Math.Floor((areaHeight / textHeight)));
        }

        #endregion
        #endregion
    }

    /// <summary>
    /// Holds the JSON-parsed data for one tag job. PrintYdAndTag fills it, and the static handlers
    /// read it page by page.
    /// </summary>
    public class TagPrintModel
    {
        /// <summary>
        /// 云单号
        /// </summary>
        public string YDCode
        {
            get;
            set;
        }
        /// <summary>
        /// 收件公司
        /// </summary>
        public string sjCompany
        {
            get; set;
        }
        /// <summary>
        /// 服务方式
        /// </summary>
        public string serverWay
        {
            get; set;
        }
        /// <summary>
        /// 所属部
        /// </summary>
        public string BelongStation
        {
            get; set;
        }
        /// <summary>
        /// 包裹数
        /// </summary>
        public int Pages
        {
            // Sets how many tag pages the handlers print, numbered 1 through Pages.
            get; set;
        }
        /// <summary>
        /// 收件人地址
        /// </summary>
        public string sjAddress
        {
            get; set;
        }
        /// <summary>
        /// 收件区号
        /// </summary>
        public string sjQH
        {
            get; set;
        }
        /// <summary>
        /// 安全码
        /// </summary>
        public string securityYDCode
        {
            // Passed to GetSecurityCode, which strips YDCode's length from its front to build the
            // barcode suffix.
            get; set; }
        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string sjPeople
        {
            get; set;
        }
    }
}

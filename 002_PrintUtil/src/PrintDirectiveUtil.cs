/*
 * Renders a JSON print template onto a Graphics in millimetres, filling placeholders from a
 * separate JSON data object. The template is deserialized into DirectiveModel objects and drawn in
 * list order, so later directives paint over earlier ones. Each directive is dispatched by its
 * type to a private drawer, which resolves its text through GetParameterText and calls the
 * matching GraphicsUtil extension. Fonts created along the way are disposed by the drawer. A
 * failure inside one directive is swallowed so the rest still print, while an unreadable template
 * returns an error message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrintUtil
{
    public class PrintDirectiveUtil
    {
        /// <summary>
        /// 根据json数据模板进行绘图
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="directiveJson"></param>
        /// <param name="dataJson"></param>
        public static string ExcuteDirective(Graphics g, string directiveJson, string dataJson)
        {
            //设置打印单位
            g.PageUnit = GraphicsUnit.Millimeter;
            try
            {
                // A template of JSON null gives a null list, which throws below and also returns
                // the error message.
                var directiveList = JsonConvert.DeserializeObject<List<DirectiveModel>>(directiveJson);

                directiveList.ForEach(directive => { ExcuteDirective(g, directive, dataJson); });

                // An empty string signals success.
                return "";
            }
            catch (Exception)
            {
                return "模板指令不正确";
            }
        }


        #region private
        private static void ExcuteDirective(Graphics g, DirectiveModel directive, string dataJson)
        {
            try
            {
                // Unknown types throw and, like any drawer failure, are swallowed below, so one
                // bad directive drops only itself.
                switch (directive.type)
                {
                    case TypeEnum.text:
                        DrawText(g, directive, dataJson);
                        break;
                    case TypeEnum.line:
                        DrawLine(g, directive);
                        break;
                    case TypeEnum.barcode:
                        DrawBarcode(g, directive, dataJson);//条形码
                        break;
                    case TypeEnum.image:
                        DrawImage(g, directive, dataJson);
                        break;
                    case TypeEnum.circle:
                        DrawCircle(g, directive, dataJson);//圆
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("指令不存在");
                }
            }
            catch (Exception)
            {
            }
        }

        private static void DrawText(Graphics g, DirectiveModel directive, string dataJson)
        {
            //获取需要打印的文字
            var text = GetParameterText(directive.field, directive.trimChars, dataJson);

            //对文本进行截取length的值
            if ((directive.maxLength > 0) && (text.Length > directive.maxLength))
            {
                text = text.Substring(0, directive.maxLength);
            }

            //创建字体
            var font = CreateFont(directive);

            //将备注字体固定为小四号字体
            if ((!string.IsNullOrEmpty(text)) && (text.Length >= 2) && (text.Substring(0, 2) == "备注"))
            {
                // This rewrites fontSize on the directive object itself, so the size 12 stays on
                // that model instance.
                directive.fontSize = 12;
                font.Dispose();
                font = new Font(directive.fontFamily, directive.fontSize, directive.fontStyle);
            }

            //绘制文本
            if (directive.wrap)
            {
                g.DrawTextInWrap(directive.x, directive.y, directive.width,
                    directive.height, text, font, directive.textHeight);
            }
            else if (directive.vertical)
            {
                g.DrawTextInVertical(directive.x, directive.y, text, font, directive.width, directive.height,
                    directive.textHeight);
            }
            else
            {
                g.DrawText(directive.x, directive.y, directive.width, directive.height, text, font, directive.align);
            }
            font.Dispose();
        }

        private static void DrawImage(Graphics g, DirectiveModel directive, string dataJson)
        {
            var str = GetParameterText(directive.field, directive.trimChars, dataJson);


            // Sources are tried in order: an http(s) URL, a data URI, the built-in "icon-receive"
            // name, a file under the startup folder, and finally plain text drawn as a
            // white-on-black label.
            string urlPattern = @"^https?:\/\/([a-zA-Z0-9_-]+(\.[a-zA-Z0-9_-]+)*\.?)?(:\d+)?(\/((\.)?(\?)?=?&?[a-zA-Z0-9_-](\?)?)*)*$";
            string dataUriPattern = @"^\s*data:([a-z]+\/[a-z0-9-+.]+(;[a-z-]+=[a-z0-9-]+)?)?(;base64)?,([a-z0-9!$&',()*+;=\-._~:@\/?%\s]*?)\s*$";

            Image img = null;

            try
            {
                if (Regex.IsMatch(str, urlPattern)) //判断是否为图片的url
                {
                    using (var response = WebRequest.Create(str).GetResponse())
                    {
                        var stream = response.GetResponseStream();
                        if (stream == null)
                        {
                            return;
                        }
                        // 图片在使用期间需要数据流保持打开，先读到内存里
                        var memory = new MemoryStream();
                        stream.CopyTo(memory);
                        img = Image.FromStream(memory);
                    }
                }
                else if (Regex.IsMatch(str, dataUriPattern, RegexOptions.IgnoreCase))
                {
                    //判断是否是base64
                    img = CommonUtil.Base64ToImage(str.Substring(str.IndexOf(',') + 1).Trim());
                }
                else if (str == "icon-receive")
                {
                    img = Image.FromFile(Path.Combine(Application.StartupPath, "Images/icon-receive.png"));
                }
                else if (IsFileInStartupPath(str))
                {
                    //判断是路径
                    img = Image.FromFile(Path.Combine(Application.StartupPath, str));
                }
                else
                {
                    //文本  作为标注使用
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        var font = CreateFont(directive);
                        g.DrawTextInWhiteBrush(directive.x, directive.y, str, directive.width, directive.height, font);
                        font.Dispose();
                    }
                }

                // The image is disposed right after drawing; the text-label branch leaves img null
                // and skips this step.
                if (img != null)
                {
                    g.DrawImage(directive.x, directive.y, directive.width, directive.height, img);
                    img.Dispose();
                }
            }
            catch (Exception)
            {
            }

        }

        private static void DrawLine(Graphics g, DirectiveModel directive)
        {
            // An unset (0) or negative line width falls back to 0.2.
            var lineWidth = directive.lineWidth > 0 ? directive.lineWidth : 0.2f;
            if (directive.vertical)
            {
                //竖线
                g.DrawVerticalLines(directive.x, directive.y, directive.lineLength, lineWidth,
                    directive.dashStyle, directive.dashPattern, directive.lineSpan);
            }
            else
            {
                // lineSpan supplies successive offsets, so one directive can draw several parallel
                // lines.
                g.DrawStraightLines(directive.x, directive.y, directive.lineLength, lineWidth,
                    directive.dashStyle, directive.dashPattern, directive.lineSpan);
            }
        }

        private static void DrawCircle(Graphics g, DirectiveModel directive, string dataJson)
        {
            //获取需要打印的文字
            var text = GetParameterText(directive.field, directive.trimChars, dataJson);

            //创建字体
            var font = CreateFont(directive);

            // Circles default to a 0.5 outline width when none is set.
            var lineWidth = directive.lineWidth > 0 ? directive.lineWidth : 0.5f;
            g.DrawCircle(directive.x, directive.y, directive.diameter, font, text, lineWidth);
            font.Dispose();
        }

        private static void DrawBarcode(Graphics g, DirectiveModel directive, string dataJson)
        {
            //获取需要打印的字
            var parameterText = GetParameterText(directive.field, directive.trimChars, dataJson);

            //获取标注
            string codeText = null;
            // Without a barcodeField there is no caption. A field that resolves to blank makes
            // GraphicsUtil print the code itself as the caption.
            if (directive.barcodeField != null)
            {
                codeText = GetParameterText(directive.barcodeField, directive.trimChars, dataJson);
            }

            var font = CreateFont(directive);
            g.DrawBarcode(directive.x, directive.y, directive.width, directive.height, parameterText, font, codeText);
            font.Dispose();
        }

        /// <summary>
        ///     获取绑定参数真实 如果参数没有配置则返回指令中的参数
        /// </summary>
        /// <param name="field"></param>
        /// <param name="trimChars"></param>
        /// <param name="dataJson"></param>
        /// <returns></returns>
        private static string GetParameterText(string field, string trimChars, string dataJson)
        {
            // field is a template in which each ${key} is replaced by the top-level data value of
            // that key; for example, "No.${id}" with {"id":12} becomes "No.12". Keys missing from
            // the data leave their placeholder as written.
            var text = field;

            try
            {
                if (!string.IsNullOrWhiteSpace(dataJson))
                {
                    var dynamicObj = JsonConvert.DeserializeObject<JObject>(dataJson);
                    var matches = new Regex("\\${(.*?)\\}").Matches(field);
                    foreach (Match match in matches)
                    {
                        //字段 去匹配数据中的键名
                        var colName = match.Groups[1].Value;
                        var value = dynamicObj[colName];
                        if (value != null)
                        {
                            text = text.Replace(match.Groups[0].Value, value.As<string>());
                        }
                    }
                }

                // A null trimChars skips trimming; an empty string makes Trim remove whitespace
                // instead.
                if (trimChars != null)
                {
                    text = text.Trim(trimChars.ToCharArray());
                }

                return text;
            }
            catch (Exception)
            {
                // On any failure, such as malformed data JSON, the text substituted so far is
                // returned untrimmed.
                return text;
            }
        }

        private static Font CreateFont(DirectiveModel directive)
        {
            // Each call creates a new Font that the caller must dispose.
            return new Font(directive.fontFamily, directive.fontSize, directive.fontStyle);
        }

        private static bool IsFileInStartupPath(string relativePath)
        {
            try
            {
                var basePath = Path.GetFullPath(Application.StartupPath);
                // The prefix ends with a separator, so a sibling folder whose name merely starts
                // the same, such as App versus AppData, does not count as inside.
                var prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString())
                    ? basePath
                    : basePath + Path.DirectorySeparatorChar;
                var fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
                // Relative segments are resolved before the comparison, so "../x.png" falls
                // outside the startup folder and returns false; the file must also exist. Invalid
                // path text throws and returns false.
                return fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && File.Exists(fullPath);
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}

using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrintUtil
{
    /// <summary>
    /// One drawing step read from the template JSON list; which members matter depends on type.
    /// Coordinates and sizes are in millimetres, because the page unit is set before drawing.
    /// Members left out of the JSON stay 0, null or false, and a 0 width, height, lineWidth or
    /// textHeight means "use the default" in the drawing code.
    /// </summary>
    public class DirectiveModel
    {
        #region 公共属性

        /// <summary>
        /// 类型 1：文本；2：直线；3：条形码；4：图片
        /// </summary>
        public TypeEnum type { get; set; }

        /// <summary>
        /// 页眉绘画点X坐标
        /// </summary>
        public float x { get; set; }

        /// <summary>
        /// 页眉绘画点Y坐标
        /// </summary>
        public float y { get; set; }

        /// <summary>
        /// 数据源取值字段
        /// </summary>
        public string field { get; set; }

        /// <summary>
        /// null或者空代表不trim
        /// </summary>
        public string trimChars { get; set; }

        #endregion

        #region 文本属性

        /// <summary>
        /// 行高，[0则使用默认文本高度]，[行高 小于 文本高度 忽略此参数，使用文本高度]
        /// </summary>
        public float textHeight { get; set; }

        /// <summary>
        /// 对齐方式 默认左上，可视化选择
        /// </summary>
        public ContentAlignment align { get; set; }

        /// <summary>
        /// 打印的最大长度
        /// </summary>
        public int maxLength { get; set; }

        #endregion

        #region 文本/图片/条形码 属性

        /// <summary>
        /// 区域宽度
        /// </summary>
        public float width { get; set; }

        /// <summary>
        /// 区域高度（按照字符大小而定，不允许调整）
        /// </summary>
        public float height { get; set; }

        /// <summary>
        /// 是否自动换行打印 + 指定区域大小
        /// </summary>
        public bool wrap { get; set; }

        #endregion

        #region 文本/圆 属性

        /// <summary>
        /// Font used when the template gives no fontFamily.
        /// </summary>
        private string _fontFamily = "微软雅黑";

        /// <summary>
        /// 字体名称 Arial,宋体,新宋体..
        /// </summary>
        public string fontFamily
        {
            get { return _fontFamily; }
            set { _fontFamily = value; }
        }

        /// <summary>
        /// Default size, in points (the Font constructor's default unit), used when the template
        /// gives no fontSize.
        /// </summary>
        private float _fontSize = 7;

        /// <summary>
        /// 字体大小
        /// </summary>
        public float fontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }


        /// <summary>
        /// 字体样式 regular常规 italic斜体 bold加黑 默认regular
        /// </summary>
        public FontStyle fontStyle { get; set; }


        #endregion

        #region 直线属性

        /// <summary>
        /// 直线线宽
        /// </summary>
        public float lineWidth { get; set; }

        /// <summary>
        /// 直线长度倍数
        /// </summary>
        public float[] lineSpan { get; set; }

        /// <summary>
        /// 直线长度
        /// </summary>
        public float lineLength { get; set; }

        /// <summary>
        /// 线型 默认细实线
        /// </summary>
        public DashStyle dashStyle { get; set; }

        /// <summary>
        /// 虚线样式式 { 5, 1 }虚线 线长1，间距5  ||||||
        /// </summary>
        public float[] dashPattern { get; set; }

        /// <summary>
        /// For lines this draws vertical segments. For text it stacks one character per row, but
        /// only when wrap is false.
        /// </summary>
        public bool vertical { get; set; }

        #endregion

        #region 圆属性

        /// <summary>
        /// 直径
        /// </summary>
        public float diameter { get; set; }

        /// <summary>
        /// 条形码上方的标注字段
        /// </summary>
        public string barcodeField { get; set; }

        #endregion
    }
}

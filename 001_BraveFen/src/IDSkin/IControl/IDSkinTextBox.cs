/*
 * Wraps a DSkin text box inside a rounded, bordered DSkin user control, and adds regex validation
 * shown through the border colour, a watermark, auto-complete and padding-based layout. The inner
 * box is created lazily by the InnertTextBox getter, which routes its text, key and focus events
 * to validation and to the wrapper's own events. Most appearance properties store a value in a
 * field and copy it onto the inner box. InnerValidation paints the border and sets a tooltip; it
 * runs on every edit and focus change with blank text allowed, and through Validation with blank
 * text checked unless Nullable is set. The file ends with a static class of process-wide settings
 * and cached data shared through static fields.
 */
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections.Generic;


namespace IDSkin.IControl
{
    public partial class IDSkinTextBox : DSkin.Controls.DSkinUserControl
    {


        /// <summary>
        /// Off by default, so InnerValidation only sets the focus-based border colour and never
        /// runs RegexExpression until Isregex is set.
        /// </summary>
        private bool _isregex;

        private TextType _textType;

        private bool _borderVisible = true;

        private bool _multiline;

        /// <summary>
        /// '\0' is the WinForms value meaning no masking character.
        /// </summary>
        private char _passwordChar = '\0';

        /// <summary>
        /// Backing field for the lazily built inner box; it stays null until the InnertTextBox
        /// getter first runs, and the getter rebuilds it if it has been disposed.
        /// </summary>
        private DSkinTextBox _innertTextBox;

        /// <summary>
        /// Off by default, which leaves the inner box's AutoCompleteMode at None even when
        /// AutoCompleteData holds entries.
        /// </summary>
        private bool _isAutoCompleteData;

        /// <summary>
        /// 正则表达式
        /// </summary>
        private string _regexExpression = "";

        /// <summary>
        /// 正则名称
        /// </summary>
        private string _regexName = "";

        /// <summary>
        /// Starting background for both the wrapper and the inner box; the constructor copies it to
        /// BackColor, and OnLayeredPaint restores it whenever the control is enabled.
        /// </summary>
        private Color _baseColor = Color.White;

        /// <summary>
        /// Space between the wrapper's edges and the inner box, used by SetTextBoxSize: 6 + 6
        /// pixels come off the width, and 3 + 3 come off the height only in multiline mode.
        /// </summary>
        private Padding _textPadding = new Padding(6, 3, 6, 3);

        /// <summary>
        /// Applied to the inner box when it is created and again whenever TextFont is set.
        /// </summary>
        private System.Drawing.Font _textFont = new System.Drawing.Font("微软雅黑", 9f);

        private Color _textForeColor = Color.Black;

        /// <summary>
        /// 水印文字
        /// </summary>
        private string _waterText = "";
        /// <summary>
        /// 正则验证失败时边框颜色
        /// </summary>
        public Color _regexErrorColor = Color.FromArgb(150, 255, 0, 0);

        /// <summary>
        /// 水印文本颜色
        /// </summary>
        public Color _waterColor = Color.FromArgb(170, 170, 170);

        /// <summary>
        /// 水印文本字体
        /// </summary>
        private Font _waterFont = new Font("微软雅黑", 9f);

        /// <summary>
        /// 水印文字偏移位置
        /// </summary>
        private Point _waterTextOffset = new Point(0, 0);

        /// <summary>
        /// 文本框获取焦点时边框颜色
        /// </summary>
        private Color _focusedBorderColor = Color.FromArgb(220, 218, 226);

        /// <summary>
        /// 文本框失去焦点时边框颜色
        /// </summary>
        private Color _unfocusedBorderColor = Color.FromArgb(220, 218, 226);
        /// <summary>
        /// Created in InitializeComponent; InnerValidation attaches its error text to the inner box
        /// rather than to this control, so the message shows while hovering over the typing area.
        /// </summary>
        private DSkinToolTip dSkinToolTip1;
        /// <summary>
        /// Empty, not null, by default; the setter accepts null and then leaves the inner box's
        /// previous completion source in place.
        /// </summary>
        public string[] _autoCompleteData = new string[] { };

        /// <summary>
        /// 是否启用正则判断
        /// </summary>
        [Description("是否启用正则判断")]
        public bool Isregex
        {
            get
            {
                return this._isregex;
            }
            set
            {
                this._isregex = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public IDSkinTextBox()
        {
            // InitializeComponent must come first so the tooltip and component container exist
            // before the inner box is built and its handlers can run validation.
            this.InitializeComponent();
            this.BackColor = _baseColor;
            // Radius 6 gives rounded corners; the border starts in the unfocused colour and
            // changes only through validation and focus loss.
            this.DuiBackgroundRender.RenderBorders = true;
            this.DuiBackgroundRender.Radius = 6;
            this.DuiBackgroundRender.BorderColor = this.UnFocusedBorderColor;
            // Reading InnertTextBox here triggers its lazy creation, so the inner box exists and
            // is parented before the first sizing.
            this.Controls.Add(this.InnertTextBox);
            this.Text = "";
            this.Refresh();
            this.SetTextBoxSize();
            this.SizeChanged += (s, e) =>
            {
                this.SetTextBoxSize();
            };
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Chooses the background before the base class paints: a fixed light grey (245, 245, 245)
        /// while disabled, otherwise BaseColor, applied to the wrapper and the inner box alike so
        /// the two match.
        /// </summary>
        protected override void OnLayeredPaint(PaintEventArgs e)
        {
            if (!this.Enabled)
            {
                this.BackColor = Color.FromArgb(245, 245, 245);
                this.InnertTextBox.BackColor = Color.FromArgb(245, 245, 245);

            }
            else
            {

                this.BackColor = BaseColor;
                this.InnertTextBox.BackColor = BaseColor;
            }
            base.OnLayeredPaint(e);

        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Calls the paint hook directly so the grey or base colours are swapped in as soon as
            // Enabled changes, before the base raises EnabledChanged.
            OnLayeredPaint(null);
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// 是否显示边框
        /// </summary>
        [Description("是否显示边框")]
        public bool BorderVisible
        {
            get
            {
                return this._borderVisible;
            }
            set
            {
                this._borderVisible = value;
                // Only toggles whether the border is drawn; the border colour itself is set by the
                // validation and focus handlers.
                this.DuiBackgroundRender.RenderBorders = value;
            }
        }
        /// <summary>
        /// Text被自定义修改时触发,例如通过设置Text=''更改
        /// </summary>
        public EventHandler CustomTextChanged { get; set; } = null;

        /// <summary>
        /// Passes straight through to the inner box, so the limit is held there and no copy is kept
        /// in this class.
        /// </summary>
        [Description("是否为只读")]
        public int MaxLength
        {
            get
            {

                return this.InnertTextBox.MaxLength;
            }
            set
            {
                this.InnertTextBox.MaxLength = value;
            }
        }

        [Description("是否为只读")]
        public bool ReadOnly
        {
            get
            {

                return this.InnertTextBox.ReadOnly;
            }
            set
            {
                this.InnertTextBox.ReadOnly = value;
            }
        }

        /// <summary>
        /// 正则表达式
        /// </summary>
        [Description("正则表达式")]
        public string RegexExpression
        {
            get
            {
                return this._regexExpression;
            }
            set
            {
                // Read on each validation pass as a .NET pattern matched against the trimmed text;
                // an empty pattern matches every string, so validation passes until a pattern is
                // set.
                this._regexExpression = value;
            }
        }

        /// <summary>
        /// 正则名称
        /// </summary>
        [Description("正则名称")]
        public string RegexName
        {
            get
            {
                return this._regexName;
            }
            set
            {
                // Used only to fill the error tooltip; for example, RegexName "电话" gives
                // 提示：[电话]验证错误.
                this._regexName = value;
            }
        }

        public TextType TextType
        {
            get
            {
                return this._textType;
            }
            set
            {
                this._textType = value;
            }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        [Description("背景色")]
        public Color BaseColor
        {
            get
            {
                return this._baseColor;
            }
            set
            {
                try
                {
                    // The chained assignment sets BackColor first, so if the control rejects the
                    // colour, _baseColor keeps its old value and only the inner box falls back to
                    // white.
                    _baseColor = this.BackColor = value;
                    this.InnertTextBox.BackColor = _baseColor;
                }
                catch
                {
                    this.InnertTextBox.BackColor = Color.White;
                }
                // Repaints so the layered background picks up the new colour at once.
                this.Refresh();
            }
        }

        /// <summary>
        /// 文本内容
        /// </summary>
        [Description("文本内容")]
        public string TextInfo
        {
            get
            {
                // Alias of Text, so setting it also raises CustomTextChanged.
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// 文本内容
        /// </summary>
        [Description("文本内容")]
        public override string Text
        {
            get
            {
                // The wrapper keeps no text of its own; every read comes from the inner box.
                return this.InnertTextBox.Text;
            }
            set
            {
                this.InnertTextBox.Text = value;
                // When the value differs, the inner TextChanged has already run validation and
                // raised InnertTextChanged by this point. CustomTextChanged is then raised for
                // every set through this property, even one with the same text, but typing does
                // not reach it.
                if (CustomTextChanged != null)
                {
                    CustomTextChanged(this, EventArgs.Empty);
                }
            }
        }

        public Padding TextPadding
        {
            get
            {
                return this._textPadding;
            }
            set
            {
                this._textPadding = value;
                // Re-lays the inner box immediately so the new padding takes effect without
                // waiting for a resize.
                this.SetTextBoxSize();
            }
        }

        /// <summary>
        /// 文本字体
        /// </summary>
        [Description("文本字体")]
        public Font TextFont
        {
            get
            {
                return this._textFont;
            }
            set
            {
                this._textFont = value;
                this.InnertTextBox.Font = _textFont;
                // A new font can change the height of a single-line box, so the layout is
                // recomputed to centre it vertically again.
                this.SetTextBoxSize();
            }
        }

        /// <summary>
        /// 文本字体颜色
        /// </summary>
        [Description("文本字体颜色")]
        public Color TextForeColor
        {
            get
            {
                return this._textForeColor;
            }
            set
            {
                this._textForeColor = value;
                this.InnertTextBox.ForeColor = _textForeColor;
            }
        }

        /// <summary>
        /// 水印文字内容
        /// </summary>
        [Description("水印文字内容")]
        public string WaterText
        {
            get
            {
                return _waterText;
            }
            set
            {
                _waterText = value;
                // The inner box draws the watermark; the field only remembers the value for the
                // getter and for re-creating the box.
                InnertTextBox.WaterText = _waterText;
            }
        }

        /// <summary>
        /// 正则验证失败边框颜色
        /// </summary>
        [Description("正则验证失败边框颜色")]
        public Color RegexErrorColor
        {
            get
            {
                return _regexErrorColor;
            }
            set
            {
                // Applied only by InnerValidation, on a failed match or when the text is the word
                // null.
                _regexErrorColor = value;
            }
        }

        /// <summary>
        /// 水印文本颜色
        /// </summary>
        [Description("水印文本颜色")]
        public Color WaterColor
        {
            get
            {
                return _waterColor;
            }
            set
            {
                _waterColor = value;
                InnertTextBox.WaterColor = _waterColor;
            }
        }

        /// <summary>
        /// 水印文本字体
        /// </summary>
        [Description("水印文本字体")]
        public Font WaterFont
        {
            get
            {
                return _waterFont;
            }
            set
            {
                _waterFont = value;
                InnertTextBox.WaterFont = _waterFont;
            }
        }

        /// <summary>
        /// 水印文字偏移位置
        /// </summary>
        [Description("水印文字偏移位置")]
        public Point WaterTextOffset
        {
            get
            {
                return _waterTextOffset;
            }
            set
            {
                _waterTextOffset = value;
                InnertTextBox.WaterTextOffset = _waterTextOffset;
            }
        }

        /// <summary>
        /// 文本框获取焦点时边框颜色
        /// </summary>
        [Description("文本框获取焦点时边框颜色")]
        public Color FocusedBorderColor
        {
            get
            {
                return _focusedBorderColor;
            }
            set
            {
                // Shown only through InnerValidation, which runs on GotFocus; while
                // IsValidateForbidden is true the border therefore stays unchanged when the box
                // gains focus.
                _focusedBorderColor = value;
            }
        }

        /// <summary>
        /// 文本框失去焦点时边框颜色
        /// </summary>
        [Description("文本框获失去取焦点时边框颜色")]
        public Color UnFocusedBorderColor
        {
            get
            {
                return _unfocusedBorderColor;
            }
            set
            {
                // Used for the constructor's initial border and set directly by the LostFocus
                // handler, so it applies on blur even when validation is disabled. A later change
                // does not repaint until one of those runs.
                _unfocusedBorderColor = value;
            }
        }

        /// <summary>
        /// 是否多行
        /// </summary>
        [Description("是否多行")]
        public bool Multiline
        {
            get
            {
                return this._multiline;
            }
            set
            {
                this._multiline = value;
                this.InnertTextBox.Multiline = this._multiline;
                // Multiline makes SetTextBoxSize stretch the height as well, so the layout runs
                // after the inner box has switched mode.
                this.SetTextBoxSize();
            }
        }

        /// <summary>
        /// 设置或获取密码遮罩字符
        /// </summary>
        [Description("设置或获取密码遮罩字符")]
        public char PasswordChar
        {
            get
            {
                return this._passwordChar;
            }
            set
            {
                this._passwordChar = value;
                // '\0' turns masking off; any other character masks every character typed into the
                // inner box.
                this.InnertTextBox.PasswordChar = this._passwordChar;
            }
        }

        /// <summary>
        /// Lays out the inner box before the base raises SizeChanged, so handlers of that event
        /// find it already placed.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            this.SetTextBoxSize();
            base.OnSizeChanged(e);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            try
            {
                // Keeps the inner box matching the wrapper's background, falling back to white if
                // the inner box rejects the colour.
                InnertTextBox.BackColor = this.BackColor;
            }
            catch
            {

                this.InnertTextBox.BackColor = Color.White;
            }
            base.OnBackColorChanged(e);
        }


        /// <summary>
        /// 内部TextBox对象
        /// </summary>
        public DSkinTextBox InnertTextBox
        {
            get
            {
                // A missing or disposed box is replaced by a fresh one with all handlers attached
                // again; only the constructor adds the box to Controls.
                if (this._innertTextBox == null || this._innertTextBox.IsDisposed)
                {
                    this._innertTextBox = new DSkinTextBox();

                    //无边框
                    this._innertTextBox.BorderStyle = BorderStyle.None;

                    // _innertTextBox is already assigned, so the Text setter's own read of
                    // InnertTextBox returns this new box instead of recursing. The text is cleared
                    // before any TextChanged handler is attached, so no validation runs, although
                    // CustomTextChanged is raised if a handler is already subscribed.
                    this.Text = "";
                    this._innertTextBox.Text = this.Text;
                    this._innertTextBox.Font = this.TextFont;
                    // Set to white first, then overwritten below with BaseColor unless that
                    // assignment throws.
                    this._innertTextBox.BackColor = Color.White;
                    this._innertTextBox.ForeColor = this.TextForeColor;
                    this._innertTextBox.WaterText = this.WaterText;
                    this._innertTextBox.WaterFont = this.WaterFont;
                    this._innertTextBox.WaterColor = this.WaterColor;
                    this._innertTextBox.Multiline = this.Multiline;
                    this._innertTextBox.AutoCompleteMode = IsAutoCompleteData ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
                    try
                    {
                        this._innertTextBox.BackColor = BaseColor;
                    }
                    catch
                    {
                        this._innertTextBox.BackColor = Color.White;
                    }
                    // Validation runs before the public event, so InnertTextChanged handlers see
                    // the border and tooltip already updated for the new text.
                    this._innertTextBox.TextChanged += (s, e) =>
                    {
                        this.SetToolTip();
                        this.OnInnertTextChanged(e);
                    };
                    // The same KeyPressEventArgs object is forwarded, so a handler that sets
                    // Handled suppresses the character in the inner box.
                    this._innertTextBox.KeyPress += (s, e) =>
                    {
                        this.OnInnertTextKeyPress(e);
                    };
                    // Gaining focus runs validation, which also switches the border to
                    // FocusedBorderColor.
                    this._innertTextBox.GotFocus += (s, e) =>
                    {
                        this.SetToolTip();
                    };
                    this._innertTextBox.TextChanged += (s, e) =>
                    {
                    };
                    this._innertTextBox.LostFocus += (s, e) =>
                    {
                        // Sets the unfocused colour first and then validates; a failed match or
                        // the word null then overrides it with RegexErrorColor.
                        this.DuiBackgroundRender.BorderColor = this.UnFocusedBorderColor;
                        this.SetToolTip();
                    };
                }
                return this._innertTextBox;
            }
        }

        private void SetToolTip() 
        {
            // Validates with blank text allowed, the mode used for live edits and focus changes.
            InnerValidation(false);
        }

        /// <summary>
        /// 是否自动补全数据
        /// </summary>
        public bool IsAutoCompleteData
        {
            get
            {
                return _isAutoCompleteData;
            }
            set
            {
                _isAutoCompleteData = value;
                // Only switches the mode; suggestions come from the custom source that
                // AutoCompleteData fills, so both must be set.
                InnertTextBox.AutoCompleteMode = _isAutoCompleteData ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
            }
        }

        public string[] AutoCompleteData
        {
            get
            {
                return _autoCompleteData;
            }
            set
            {
                _autoCompleteData = value;
                if (_autoCompleteData != null)
                {
                    // Each set builds a new collection from the array in order, keeping
                    // duplicates, and replaces the inner box's source outright; for example,
                    // {"a","ab"} gives two suggestions for the prefix a.
                    InnertTextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    AutoCompleteStringCollection c = new AutoCompleteStringCollection();
                    for (int i = 0; i < _autoCompleteData.Length; i++)
                    {
                        c.Add(_autoCompleteData[i]);
                    }

                    InnertTextBox.AutoCompleteCustomSource = c;
                }
            }
        }

        /// <summary>
        /// 设置内部textBox大小位置
        /// 根据：TextPadding属性
        /// </summary>
        private void SetTextBoxSize()
        {
            // In multiline mode the inner box fills the padded area in both directions; otherwise
            // only the width is set and the box keeps its own height.
            if (this.InnertTextBox.Multiline)
            {
                this.InnertTextBox.Width = this.Width - this._textPadding.Left - this._textPadding.Right;
                this.InnertTextBox.Height = this.Height - this._textPadding.Top - this._textPadding.Bottom;
            }
            else
            {
                this.InnertTextBox.Width = this.Width - this._textPadding.Left - this._textPadding.Right;
            }
            // Centres the inner box. With Width 200, Height 30, the default padding and an inner
            // height of 20, the width becomes 188 and Location is (100 - 94, 15 - 10) = (6, 5).
            // Integer division can move an odd difference by one pixel.
            this.InnertTextBox.Location = new Point(this.Width / 2 - this.InnertTextBox.Width / 2, this.Height / 2 - this.InnertTextBox.Height / 2);
        }

        /// <summary>
        /// 内部TextBox的TextChanged事件
        /// </summary>
        public event EventHandler<EventArgs> InnertTextChanged;
        /// <summary>
        /// 自定义事件
        /// </summary>
        /// <param name="e"></param>
        public void OnInnertTextChanged(EventArgs e)
        {
            // Public, so callers can raise the event as well; it does nothing when no handler is
            // attached.
            if (InnertTextChanged != null)
            {
                InnertTextChanged(this, e);
            }
        }


        /// <summary>
        /// 内部TextBox的KeyPress事件
        /// </summary>
        public event EventHandler<KeyPressEventArgs> InnertTextKeyPress;
        /// <summary>
        /// 自定义事件
        /// </summary>
        /// <param name="e"></param>
        private void OnInnertTextKeyPress(KeyPressEventArgs e)
        {
            if (InnertTextKeyPress != null)
            {
                InnertTextKeyPress(this, e);
            }
        }

        /// <summary>
        /// 根据正则表格验证
        /// </summary>
        /// <returns></returns>
        private bool InnerValidation(bool emptyValidate)
        {
            bool isValid = true;
            // Returns true and leaves the border untouched while validation is disabled.
            if (IsValidateForbidden) return isValid;
            // Any text that trims to the word null in any letter case, such as " NULL ", is
            // rejected with the error border regardless of Isregex and emptyValidate, and the
            // tooltip is left as it was.
            if (Text.ToLower().Trim() == "null")
            {
                this.DuiBackgroundRender.BorderColor = RegexErrorColor;
                return false;
            }
            // Resets the border to the focus-based colour before the regex check, so an earlier
            // error colour clears once the text no longer fails.
            DuiBackgroundRender.BorderColor = _innertTextBox.Focused ? FocusedBorderColor : UnFocusedBorderColor;
            if (Isregex)
            {
                // When emptyValidate is false, blank or whitespace-only text passes and keeps the
                // focused or unfocused border.
                if (!emptyValidate && string.IsNullOrWhiteSpace(_innertTextBox.Text))
                {
                    return isValid;
                }
                // With emptyValidate true, blank text reaches this match: the pattern ^\d+$
                // rejects "", while an empty pattern accepts it. Surrounding spaces are trimmed
                // first, so " 12 " matches ^\d+$.
                if (Regex.IsMatch(_innertTextBox.Text.Trim(), RegexExpression))
                {
                    DuiBackgroundRender.BorderColor = _innertTextBox.Focused ? FocusedBorderColor : UnFocusedBorderColor;
                    // Replaces any earlier error message with empty text.
                    this.dSkinToolTip1.SetToolTip(_innertTextBox, "");
                }
                else
                {
                    this.dSkinToolTip1.SetToolTip(_innertTextBox, string.Format("提示：[{0}]验证错误", RegexName));
                    DuiBackgroundRender.BorderColor = RegexErrorColor;
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// exe外部验证,外部触发
        /// </summary>
        /// <returns></returns>
        public bool Validation()
        {
            // Disabled controls always pass.
            if (!this.Enabled)
            {
                return true;
            }
            else
            {
                // Blank text is checked against the pattern unless Nullable is true. With the
                // default Nullable false, an empty field fails whenever Isregex is on and the
                // pattern rejects an empty string.
                return this.InnerValidation(!Nullable);
            }

        }

        /// <summary>
        /// 禁用验证
        /// </summary>
        public bool IsValidateForbidden { get; set; } = false;

        /// <summary>
        /// 验证时是否允许为空
        /// </summary>
        [Description("验证时是否允许为空")]
        public bool Nullable { get; set; } = false;
    }
}

namespace BraveFen
{
    /// <summary>
    /// Process-wide state held in static fields and properties, shared by every part of the program
    /// that reads them.
    /// </summary>
    public static class AppContext
    {

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public static BraveFen.Models.OfflinePackage packageModel;

        private static bool _isNewVersion = false;

        public static List<TemplateInfo> TemplateInfoList { get; set; }

        /// <summary>
        /// 相同值会导致主窗口多次打开
        /// </summary>
        public static bool IsNewVersion
        {
            get => _isNewVersion;
            // Whatever the current value or the state of the main window, the field ends up
            // holding the value passed in.
            set
            {
                if (FrmMainWeb.Instance != null && _isNewVersion != value)
                {
                    _isNewVersion = value;
                }
                _isNewVersion = value;
            }
        }

        public static string APP_VERSION = "1.21.0318.01";

        /// <summary>
        /// Location of the update list, held in a plain static field so it can be replaced at run
        /// time.
        /// </summary>
        public static string updateXml = "http://ver1.webportal.example/data/Upgrade/SvrUpdateList.xml";
        public static string openHost = "";
        /// <summary>
        /// Null means no proxy has been set.
        /// </summary>
        public static Core.Models.Proxy MyProxy = null;


        //旧系统之前登录时保存的数据
        public static Dictionary<string, string> LoginCacheData = null;

        /// <summary>
        /// Starts empty; settingJsonKey below holds a fixed name that goes with it.
        /// </summary>
        public static string settingJson = "";

        public static string settingJsonKey = "settingJsonKey";

        /// <summary>
        /// Built-in JSON holding an updateTime number, a vos list of areas whose
        /// lightApplicationInfos entries each describe a menu item and its offline package, and a
        /// forceOnlineH5 flag set to false.
        /// </summary>
        public static string default_settingJson = "{\"updateTime\":1647330300003,\"vos\":[{\"areaCode\":\"A3001\",\"areaName\":\"主窗口\",\"lightApplicationInfos\":[{\"menuName\":\"主菜单\",\"menuCode\":\"M3001\",\"applicationCode\":\"H5-PC-WEB\",\"menuIcon\":\"https://api.appservice.example/router/download/eam_light_app_code/icon/8t20ed387b0dcc46689fca0c36d475703e\",\"smallIcon\":\"\",\"menuBackground\":\"\",\"menuContent\":\"\",\"routePath\":\"\",\"accessMode\":0,\"versionNumber\":\"v1.0.1\",\"loadAddress\":\"https://uc.webportal.example/netc-pc-web-offline/20220315094320_a2e0e32_ae7071c\",\"downloadUrl\":\"https://uc.webportal.example/netc-pc-web-offline/20220315094320_a2e0e32_ae7071c/netc-pc-web-offline.zip\",\"menuCustomParam\":\"\",\"customParam\":\"\",\"releaseInfo\":\"\",\"releaseType\":2,\"customizedType\":0,\"loginType\":0,\"internalStaffType\":0,\"customerCodeType\":0,\"md5\":\"ae7071c\",\"dependentVersion\":\"\",\"sort\":1,\"versionConfigId\":29,\"accessOfflinePackage\":1,\"maxMenuCount\":1}]}],\"forceOnlineH5\":false}";
    }
}

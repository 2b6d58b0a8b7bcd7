// 替身（stand-in）：DSkin 皮肤库的控件。每个类型派生自最接近的 Windows Forms 控件，
// 有对应 Windows Forms 属性的由它驱动，其余只保存。
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DSkin.Controls
{
    public class DSkinBaseControl : Control
    {
        public DSkinBaseControl()
        {
            Borders = new DSkinBorders();
        }

        public DSkinBorders Borders { get; private set; }

        /// <summary>
        /// 直接界面控件（浏览器）即普通子控件
        /// </summary>
        public ControlCollection DUIControls
        {
            get { return Controls; }
        }

        /// <summary>
        /// 直接界面控件画在本控件里，鼠标由本控件收到；替身里它们是子窗口，
        /// 把它们和它们里面的控件收到的鼠标事件按本控件的坐标转交给本控件
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            PassMouseOn(e.Control);
        }

        private void PassMouseOn(Control element)
        {
            element.MouseDown += (s, e) => OnMouseDown(ToThis(s, e));
            element.MouseMove += (s, e) => OnMouseMove(ToThis(s, e));
            element.MouseUp += (s, e) => OnMouseUp(ToThis(s, e));
            element.MouseDoubleClick += (s, e) => OnMouseDoubleClick(ToThis(s, e));
            foreach (Control child in element.Controls)
            {
                PassMouseOn(child);
            }
        }

        private MouseEventArgs ToThis(object sender, MouseEventArgs e)
        {
            var location = PointToClient(((Control)sender).PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, location.X, location.Y, e.Delta);
        }
    }

    public class DSkinBorders
    {
        public Color AllColor { get; set; }
        public int AllWidth { get; set; }
        public Color TopColor { get; set; }
        public int TopWidth { get; set; }
        public Color BottomColor { get; set; }
        public int BottomWidth { get; set; }
        public Color LeftColor { get; set; }
        public int LeftWidth { get; set; }
        public Color RightColor { get; set; }
        public int RightWidth { get; set; }
    }

    public class DSkinTextBox : TextBox
    {
        /// <summary>
        /// 水印：文本为空时显示在文本框里的标签
        /// </summary>
        private readonly Label _water = new Label { AutoSize = true, ForeColor = Color.DarkGray, BackColor = SystemColors.Window, Visible = false };

        public DSkinTextBox()
        {
            DuiBackgroundRender = new DuiBackgroundRender(this);
            _water.Click += (s, e) => Focus();
            Controls.Add(_water);
        }

        public bool BitmapCache { get; set; }

        public Color TransparencyKey { get; set; }

        public string WaterText
        {
            get { return _water.Text; }
            set { _water.Text = value; ShowWater(); }
        }

        public Font WaterFont
        {
            get { return _water.Font; }
            set { _water.Font = value; }
        }

        public Color WaterColor
        {
            get { return _water.ForeColor; }
            set { _water.ForeColor = value; }
        }

        public Point WaterTextOffset
        {
            get { return _water.Location; }
            set { _water.Location = value; }
        }

        public Color FocusedBorderColor { get; set; }

        public Color HoverBorderColor { get; set; }

        public DuiBackgroundRender DuiBackgroundRender { get; private set; }

        protected override void OnTextChanged(System.EventArgs e)
        {
            ShowWater();
            base.OnTextChanged(e);
        }

        private void ShowWater()
        {
            _water.Visible = TextLength == 0 && !string.IsNullOrEmpty(_water.Text);
        }
    }

    public class DSkinButton : Button
    {
        /// <summary>
        /// 底色即按钮的背景色
        /// </summary>
        public Color BaseColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public Color ButtonBorderColor { get; set; }
        public int ButtonBorderWidth { get; set; }
        public Color HoverColor { get; set; }
        public Image HoverImage { get; set; }
        public Image NormalImage { get; set; }
        public Color PressColor { get; set; }
        public Image PressedImage { get; set; }
        public int Radius { get; set; }
        public bool ShowButtonBorder { get; set; }
        public int TextPadding { get; set; }
    }

    public class DSkinPictureBox : PictureBox
    {
        private Image[] _images;

        /// <summary>
        /// 图片组，未设置 Image 时显示第一张
        /// </summary>
        public Image[] Images
        {
            get { return _images; }
            set
            {
                _images = value;
                if (Image == null && value != null && value.Length > 0)
                {
                    Image = value[0];
                }
            }
        }
    }

    public class DSkinPanel : Panel
    {
        public Image RightBottom { get; set; }
    }

    public class DSkinLabel : Label
    {
    }

    public class DSkinToolTip : ToolTip
    {
        public DSkinToolTip(IContainer cont) : base(cont)
        {
            // 设计器打开了 OwnerDraw 却没有 Draw 处理，这里按普通提示框绘制
            Draw += (s, e) =>
            {
                e.DrawBackground();
                e.DrawBorder();
                e.DrawText();
            };
        }

        public TextRenderingHint TextRenderingHint { get; set; }
    }

    public class DSkinUserControl : UserControl
    {
        public DSkinUserControl()
        {
            DuiBackgroundRender = new DuiBackgroundRender(this);
        }

        public DuiBackgroundRender DuiBackgroundRender { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            OnLayeredPaint(e);
        }

        /// <summary>
        /// 绘制边框；e 为 null 时只让派生类更新状态
        /// </summary>
        protected virtual void OnLayeredPaint(PaintEventArgs e)
        {
            if (e == null || !DuiBackgroundRender.RenderBorders)
            {
                return;
            }
            using (var pen = new Pen(DuiBackgroundRender.BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}

// 替身（stand-in）：DSkin 皮肤库的背景/边框绘制设置。只保存项目用到的值，改动时重绘所属控件。
using System.Drawing;
using System.Windows.Forms;

namespace DSkin
{
    public class DuiBackgroundRender
    {
        private readonly Control _owner;
        private Color _borderColor;
        private bool _renderBorders;

        public DuiBackgroundRender(Control owner)
        {
            _owner = owner;
        }

        public int Radius { get; set; }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; _owner.Invalidate(); }
        }

        public bool RenderBorders
        {
            get { return _renderBorders; }
            set { _renderBorders = value; _owner.Invalidate(); }
        }
    }
}

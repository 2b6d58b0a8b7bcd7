/*
 * Shows a modal prompt with OK and Cancel buttons, or only OK when the cancel button is hidden,
 * and returns the button's DialogResult. Each static ShowQuery or ShowInfo overload builds a fresh
 * form, sets its message, caption, button texts or height, shows it with ShowDialog and disposes
 * it when the call returns. The two click handlers set DialogResult, which ends the modal loop and
 * becomes the return value. The constructor overrides several designer values after
 * InitializeComponent has run.
 */
using System;
using System.Windows.Forms;
using DSkin.Forms;
using PrintUtil;

namespace BraveFen
{
    /// <summary>
    /// 提示框
    /// </summary>
    public class FrmMessageBox : DSkinForm
    {
        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinLabel lblMessage;
        private DSkin.Controls.DSkinButton btnOK;
        private DSkin.Controls.DSkinButton btnCancel;

        public FrmMessageBox()
        {
            // InitializeComponent must run first, because the lines below overwrite its values,
            // such as White back colour, shown shadow and designer border style.
            InitializeComponent();

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ShowSystemButtons = false;
            this.ShowInTaskbar = false;
            this.ShowIcon = false;
            this.ShowShadow = false;

            this.BackColor = System.Drawing.Color.Transparent;
            this.CaptionBackColors = null;

            // Replaces the designer's MiddleCenter, so text begins at the top-left of the label,
            // which is 323×56 at the designer's size and grows with the window's height.
            lblMessage.TextAlign = System.Drawing.ContentAlignment.TopLeft;
        }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message { set { lblMessage.Text = value; } }

        /// <summary>
        /// 显示提示窗体（只有"确认"和"取消"按钮）
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowQuery(string message)
        {
            // The object initializer runs after the constructor, so Message is applied after the
            // label exists and the TopLeft alignment is set.
            var frm = new FrmMessageBox()
            {
                Message = message
            };

            using (frm)
            {
                // ShowDialog blocks until DialogResult is set; the using block then disposes the
                // form before the result is returned.
                return frm.ShowDialog();
            }
        }

        /// <summary>
        /// 显示提示窗体（只有"确认"和"取消"按钮）
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public static DialogResult ShowQuery(string message, string caption)
        {
            var frm = new FrmMessageBox()
            {
                Message = message,
                Text = caption
            };

            using (frm)
            {
                return frm.ShowDialog();
            }
        }

        /// <summary>
        /// 显示提示窗体（只有"确认"和"取消"按钮）
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        /// <param name="height">对话框高度</param>
        /// <returns></returns>
        public static DialogResult ShowQuery(string message, string caption, int height)
        {
            // Height replaces the outer height from the designer's 360×160 client size.
            // Bottom-anchored buttons move with it, and the label, anchored top and bottom,
            // stretches.
            var frm = new FrmMessageBox()
            {
                Message = message,
                Text = caption,
                Height = height
            };

            using (frm)
            {
                return frm.ShowDialog();
            }
        }

        /// <summary>
        /// 显示提示窗体（按钮文本可自己定义）
        /// </summary>
        public static DialogResult ShowQuery(string message, string caption, string btnOkTxt = null, string btnCancelTxt = null)
        {
            // A call with only message and caption binds to the two-argument ShowQuery, because C#
            // prefers an overload that needs no defaulted parameters. This one runs only when a
            // button text or null is passed.
            var frm = new FrmMessageBox()
            {
                Message = message,
                Text = caption,
            };

            // A null text keeps the designer's default label, while an empty string blanks the
            // button.
            if (btnOkTxt != null)
            {
                frm.btnOK.Text = btnOkTxt;
            }
            if (btnCancelTxt != null)
            {
                frm.btnCancel.Text = btnCancelTxt;
            }

            using (frm)
            {
                return frm.ShowDialog();
            }
        }

        public static DialogResult ShowInfo(string message, string caption = "提示")
        {
            var frm = new FrmMessageBox();
            // Hiding Cancel leaves OK as the only button, so the usual result is OK.
            frm.btnCancel.Visible = false;
            frm.Text = caption;
            frm.Message = message;
            using (frm)
            {
                return frm.ShowDialog();
            }
        }

        public static DialogResult ShowInfo(string message, string caption, string btnOkTxt = null, int height = 0)
        {
            var frm = new FrmMessageBox();
            frm.btnCancel.Visible = false;
            frm.Text = caption;
            frm.Message = message;
            if (btnOkTxt != null)
            {
                frm.btnOK.Text = btnOkTxt;
            }
            // Zero or a negative height keeps the designer size. For example, ShowInfo(m, c, null,
            // 0) shows at 360×160 client size.
            if (height > 0)
            {
                frm.Height = height;
            }
            using (frm)
            {
                return frm.ShowDialog();
            }
        }

        #region 事件
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel also has DialogResult Cancel in the designer and is the form's
            // CancelButton, so Escape gives the same result.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK's designer DialogResult is None, so this handler is what closes the dialog
            // with OK.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region 方法

        private void FrmMessageBoxNew_Load(object sender, EventArgs e)
        {
            // The border colour is set on Load, after the designer and constructor have run.
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMessageBox));
            this.lblMessage = new DSkin.Controls.DSkinLabel();
            this.btnOK = new DSkin.Controls.DSkinButton();
            this.btnCancel = new DSkin.Controls.DSkinButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblMessage.AutoSize = false;
            this.lblMessage.Location = new System.Drawing.Point(20, 50);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(323, 56);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnOK.BaseColor = System.Drawing.Color.FromArgb(115, 82, 191);
            this.btnOK.ButtonBorderColor = System.Drawing.Color.FromArgb(115, 82, 191);
            this.btnOK.ButtonBorderWidth = 1;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.HoverColor = System.Drawing.Color.Empty;
            this.btnOK.HoverImage = null;
            this.btnOK.Location = new System.Drawing.Point(271, 117);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalImage = null;
            this.btnOK.PressColor = System.Drawing.Color.FromArgb(115, 82, 191);
            this.btnOK.PressedImage = null;
            this.btnOK.Radius = 10;
            this.btnOK.ShowButtonBorder = true;
            this.btnOK.Size = new System.Drawing.Size(72, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.TextPadding = 0;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnCancel.BaseColor = System.Drawing.Color.White;
            this.btnCancel.ButtonBorderWidth = 1;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.HoverColor = System.Drawing.Color.Empty;
            this.btnCancel.HoverImage = null;
            this.btnCancel.Location = new System.Drawing.Point(180, 117);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = null;
            this.btnCancel.PressColor = System.Drawing.Color.Empty;
            this.btnCancel.PressedImage = null;
            this.btnCancel.Radius = 10;
            this.btnCancel.ShowButtonBorder = true;
            this.btnCancel.Size = new System.Drawing.Size(72, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.TextPadding = 0;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmMessageBox
            // 
            this.AnimationType = (DSkin.Forms.AnimationTypes)5;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.CaptionHeight = 40;
            this.CaptionOffset = new System.Drawing.Point(12, 8);
            this.ClientSize = new System.Drawing.Size(360, 160);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblMessage);
            this.DuiBackgroundRender.Radius = 6;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.IconRectangle = new System.Drawing.Rectangle(10, 12, 19, 19);
            this.IsLayeredWindowForm = false;
            this.Name = "FrmMessageBox";
            this.Load += new System.EventHandler(this.FrmMessageBoxNew_Load);
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemMenu = true;
            this.Text = "";
            this.ResumeLayout(false);
        }
    }
}

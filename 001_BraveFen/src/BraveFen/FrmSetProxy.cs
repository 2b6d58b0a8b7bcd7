/*
 * Edits proxy settings, saves them and applies them to the main window. Load copies
 * AppContext.MyProxy into the fields. Both the test button and the confirm button call Test, which
 * builds a Proxy from the fields, makes it current, writes it to the login cache and calls
 * FrmMainWeb.Instance.SetProxy(true); only confirm then closes the form with OK. SetState writes a
 * success or failure message into labResult. The static Instance holds the most recently
 * constructed form, so other code can reach SetState. The ShowQuery helpers open FrmMessageBox,
 * not this form.
 */
using System;
using System.Windows.Forms;
using DSkin.Forms;
using PrintUtil;

namespace BraveFen
{
    /// <summary>
    /// 代理设置
    /// </summary>
    public class FrmSetProxy : DSkinForm
    {
        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinButton dSkinButton1;
        private System.Windows.Forms.Label label1;
        private DSkin.Controls.DSkinPictureBox picClose;
        private DSkin.Controls.DSkinTextBox txtProxy_Address;
        private DSkin.Controls.DSkinTextBox txtProxy_Port;
        private DSkin.Controls.DSkinTextBox txtProxy_UserName;
        private DSkin.Controls.DSkinTextBox txtProxy_Password;
        private System.Windows.Forms.CheckBox chkUseProxy;
        private DSkin.Controls.DSkinTextBox txtProxy_Domain;
        private DSkin.Controls.DSkinButton btnTest;
        private System.Windows.Forms.Label labResult;
        /// <summary>
        /// Set in every constructor, so a newer form replaces the older reference.
        /// </summary>
        private static FrmSetProxy _instance;

        /// <summary>
        /// 最近打开的代理设置窗口
        /// </summary>
        public static FrmSetProxy Instance
        {
            get { return _instance; }
        }

        public FrmSetProxy()
        {
            // This is assigned before InitializeComponent, so Instance already points here while
            // the controls are still being created.
            _instance = this;
            InitializeComponent();

            // This overrides the designer's FormBorderStyle.None. The system buttons are hidden,
            // so picClose is the visible way to close.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ShowSystemButtons = false;
            this.ShowInTaskbar = false;
            this.ShowIcon = false;
            this.IsLayeredWindowForm = false;
            this.ShowShadow = false;

            this.BackColor = System.Drawing.Color.Transparent;
            this.CaptionBackColors = null;
        }

        private void FrmSetProxy_Load(object sender, EventArgs e)
        {
            // With no current proxy, every field stays empty and shows its watermark, and the box
            // stays unchecked.
            if (AppContext.MyProxy != null)
            {
                // Only ProxyType "1" checks the box; "0" or any other value leaves it unchecked.
                chkUseProxy.Checked = AppContext.MyProxy.ProxyType == "1";
                txtProxy_Address.Text = AppContext.MyProxy.ProxyUrl;
                txtProxy_Password.Text = AppContext.MyProxy.ProxyPassword;
                txtProxy_Port.Text = AppContext.MyProxy.ProxyPort;
                txtProxy_UserName.Text = AppContext.MyProxy.ProxyUsername;
                this.txtProxy_Domain.Text = AppContext.MyProxy.ProxyDomain;
            }
        }

        /// <summary>
        /// 显示提示窗体（只有"确认"和"取消"按钮）
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowQuery(string message)
        {
            // This creates an FrmMessageBox and behaves the same as FrmMessageBox.ShowQuery with
            // the same arguments.
            var frm = new FrmMessageBox()
            {
                Message = message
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
        /// 显示提示窗体
        /// </summary>
        public static DialogResult ShowQuery(string message, string caption, string btnOkTxt = null, string btnCancelTxt = null)
        {
            // This forwards all four arguments, so null button texts keep FrmMessageBox's
            // defaults.
            return FrmMessageBox.ShowQuery(message, caption, btnOkTxt, btnCancelTxt);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void FrmMessageBoxNew_Load(object sender, EventArgs e)
        {
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it without
            // saving.
            this.DialogResult = DialogResult.Cancel;
        }

        private void dSkinButton1_Click(object sender, EventArgs e)
        {
            // The settings are saved and applied before closing. If Test throws, DialogResult is
            // never set and the form stays open.
            Test();
            this.DialogResult = DialogResult.OK;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // This runs the same save-and-apply path as confirm but leaves the form open, so the
            // result can be shown in labResult.
            Test();
        }

        /// <summary>
        /// Builds a proxy from the fields, makes it current, stores it in the login cache under
        /// "ProxyInfo" and applies it to the main window, in that order. Address, port and domain are
        /// only trimmed, so an empty port is stored as "".
        /// </summary>
        private void Test()
        {
            var proxy = new BraveFen.Core.Models.Proxy();
            proxy.ProxyUrl = this.txtProxy_Address.Text.Trim();
            proxy.ProxyPort = this.txtProxy_Port.Text.Trim();
            proxy.ProxyDomain = this.txtProxy_Domain.Text.Trim();
            // Text that is blank after trimming becomes null, not ""; for example "  " gives null
            // and " bob " gives "bob".
            proxy.ProxyUsername = string.IsNullOrEmpty(this.txtProxy_UserName.Text.Trim()) ? null : this.txtProxy_UserName.Text.Trim();
            proxy.ProxyPassword = string.IsNullOrEmpty(this.txtProxy_Password.Text.Trim()) ? null : this.txtProxy_Password.Text.Trim();
            // An unchecked box still saves the address, port and credentials, with type "0"; Load
            // reads back only "1" as checked.
            proxy.ProxyType = chkUseProxy.Checked ? "1" : "0";
            // The proxy is made current before it is cached and applied.
            AppContext.MyProxy = proxy;

            AppContext.LoginCacheData["ProxyInfo"] = AppUtil.Serialize(proxy);
            // The cache dictionary is passed by ref, so the helper may replace
            // AppContext.LoginCacheData itself.
            AppUtil.GetOrSetLastLoginCacheData(ref AppContext.LoginCacheData, true);

            FrmMainWeb.Instance.SetProxy(true);
        }

        /// <summary>
        /// 显示测试结果（重新加载页面是否成功）
        /// </summary>
        public void SetState(bool isSucceeded)
        {
            // labResult is empty until the first call; AutoSize lets it widen to fit either
            // message.
            labResult.ForeColor = isSucceeded ? System.Drawing.Color.Green : System.Drawing.Color.Red;
            labResult.Text = isSucceeded ? "连接成功" : "连接失败，请检查代理设置";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The confirm button spans the address-to-port width. labResult sits under the domain row
        /// at zero width until SetState fills it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetProxy));
            this.dSkinButton1 = new DSkin.Controls.DSkinButton();
            this.label1 = new System.Windows.Forms.Label();
            this.picClose = new DSkin.Controls.DSkinPictureBox();
            this.txtProxy_Address = new DSkin.Controls.DSkinTextBox();
            this.txtProxy_Port = new DSkin.Controls.DSkinTextBox();
            this.txtProxy_UserName = new DSkin.Controls.DSkinTextBox();
            this.txtProxy_Password = new DSkin.Controls.DSkinTextBox();
            this.chkUseProxy = new System.Windows.Forms.CheckBox();
            this.txtProxy_Domain = new DSkin.Controls.DSkinTextBox();
            this.btnTest = new DSkin.Controls.DSkinButton();
            this.labResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dSkinButton1
            // 
            this.dSkinButton1.BaseColor = System.Drawing.Color.FromArgb(131, 101, 246);
            this.dSkinButton1.ButtonBorderColor = System.Drawing.Color.FromArgb(131, 101, 246);
            this.dSkinButton1.ButtonBorderWidth = 1;
            this.dSkinButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dSkinButton1.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinButton1.ForeColor = System.Drawing.Color.White;
            this.dSkinButton1.HoverColor = System.Drawing.Color.Empty;
            this.dSkinButton1.HoverImage = null;
            this.dSkinButton1.Location = new System.Drawing.Point(95, 279);
            this.dSkinButton1.Name = "dSkinButton1";
            this.dSkinButton1.NormalImage = null;
            this.dSkinButton1.PressColor = System.Drawing.Color.FromArgb(131, 101, 246);
            this.dSkinButton1.PressedImage = null;
            this.dSkinButton1.Radius = 10;
            this.dSkinButton1.ShowButtonBorder = true;
            this.dSkinButton1.Size = new System.Drawing.Size(404, 32);
            this.dSkinButton1.TabIndex = 9;
            this.dSkinButton1.Text = "确定";
            this.dSkinButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dSkinButton1.TextPadding = 0;
            this.dSkinButton1.Click += new System.EventHandler(this.dSkinButton1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 15);
            this.label1.TabIndex = 10;
            this.label1.Text = "通讯设置";
            // 
            // picClose
            // 
            this.picClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picClose.Image = BraveFen.Properties.Resources.window_close;
            this.picClose.Images = new System.Drawing.Image[] { BraveFen.Properties.Resources.window_close };
            this.picClose.Location = new System.Drawing.Point(577, 9);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(14, 14);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picClose.TabIndex = 11;
            this.picClose.Text = "dSkinPictureBox1";
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // txtProxy_Address
            // 
            this.txtProxy_Address.BitmapCache = false;
            this.txtProxy_Address.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProxy_Address.DuiBackgroundRender.Radius = 8;
            this.txtProxy_Address.FocusedBorderColor = System.Drawing.Color.Black;
            this.txtProxy_Address.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtProxy_Address.HoverBorderColor = System.Drawing.Color.Black;
            this.txtProxy_Address.Location = new System.Drawing.Point(95, 57);
            this.txtProxy_Address.Name = "txtProxy_Address";
            this.txtProxy_Address.Size = new System.Drawing.Size(228, 28);
            this.txtProxy_Address.TabIndex = 3;
            this.txtProxy_Address.TransparencyKey = System.Drawing.Color.Empty;
            this.txtProxy_Address.WaterFont = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtProxy_Address.WaterText = "请输入地址";
            this.txtProxy_Address.WaterTextOffset = new System.Drawing.Point(5, 5);
            // 
            // txtProxy_Port
            // 
            this.txtProxy_Port.BitmapCache = false;
            this.txtProxy_Port.FocusedBorderColor = System.Drawing.Color.Black;
            this.txtProxy_Port.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtProxy_Port.HoverBorderColor = System.Drawing.Color.Black;
            this.txtProxy_Port.Location = new System.Drawing.Point(339, 57);
            this.txtProxy_Port.Name = "txtProxy_Port";
            this.txtProxy_Port.Size = new System.Drawing.Size(160, 28);
            this.txtProxy_Port.TabIndex = 4;
            this.txtProxy_Port.TransparencyKey = System.Drawing.Color.Empty;
            this.txtProxy_Port.WaterFont = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtProxy_Port.WaterText = "请输入端口";
            this.txtProxy_Port.WaterTextOffset = new System.Drawing.Point(5, 5);
            // 
            // txtProxy_UserName
            // 
            this.txtProxy_UserName.BitmapCache = false;
            this.txtProxy_UserName.FocusedBorderColor = System.Drawing.Color.Black;
            this.txtProxy_UserName.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtProxy_UserName.HoverBorderColor = System.Drawing.Color.Black;
            this.txtProxy_UserName.Location = new System.Drawing.Point(95, 111);
            this.txtProxy_UserName.Name = "txtProxy_UserName";
            this.txtProxy_UserName.Size = new System.Drawing.Size(404, 28);
            this.txtProxy_UserName.TabIndex = 5;
            this.txtProxy_UserName.TransparencyKey = System.Drawing.Color.Empty;
            this.txtProxy_UserName.WaterFont = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtProxy_UserName.WaterText = "请输入用户名";
            this.txtProxy_UserName.WaterTextOffset = new System.Drawing.Point(5, 5);
            // 
            // txtProxy_Password
            // 
            this.txtProxy_Password.BitmapCache = false;
            this.txtProxy_Password.FocusedBorderColor = System.Drawing.Color.Black;
            this.txtProxy_Password.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtProxy_Password.HoverBorderColor = System.Drawing.Color.Black;
            this.txtProxy_Password.Location = new System.Drawing.Point(95, 164);
            this.txtProxy_Password.Name = "txtProxy_Password";
            this.txtProxy_Password.PasswordChar = '*';
            this.txtProxy_Password.Size = new System.Drawing.Size(404, 28);
            this.txtProxy_Password.TabIndex = 6;
            this.txtProxy_Password.TransparencyKey = System.Drawing.Color.Empty;
            this.txtProxy_Password.WaterFont = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtProxy_Password.WaterText = "请输入密码";
            this.txtProxy_Password.WaterTextOffset = new System.Drawing.Point(5, 5);
            // 
            // chkUseProxy
            // 
            this.chkUseProxy.AutoSize = true;
            this.chkUseProxy.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkUseProxy.Location = new System.Drawing.Point(339, 219);
            this.chkUseProxy.Name = "chkUseProxy";
            this.chkUseProxy.Size = new System.Drawing.Size(89, 19);
            this.chkUseProxy.TabIndex = 13;
            this.chkUseProxy.Text = "使用代理";
            this.chkUseProxy.UseVisualStyleBackColor = true;
            // 
            // txtProxy_Domain
            // 
            this.txtProxy_Domain.BitmapCache = false;
            this.txtProxy_Domain.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtProxy_Domain.Location = new System.Drawing.Point(95, 214);
            this.txtProxy_Domain.Name = "txtProxy_Domain";
            this.txtProxy_Domain.Size = new System.Drawing.Size(228, 28);
            this.txtProxy_Domain.TabIndex = 12;
            this.txtProxy_Domain.TransparencyKey = System.Drawing.Color.Empty;
            this.txtProxy_Domain.WaterFont = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtProxy_Domain.WaterText = "请输入域";
            this.txtProxy_Domain.WaterTextOffset = new System.Drawing.Point(5, 5);
            // 
            // btnTest
            // 
            this.btnTest.BaseColor = System.Drawing.Color.FromArgb(131, 101, 246);
            this.btnTest.ButtonBorderColor = System.Drawing.Color.FromArgb(131, 101, 246);
            this.btnTest.ButtonBorderWidth = 1;
            this.btnTest.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnTest.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnTest.ForeColor = System.Drawing.Color.White;
            this.btnTest.HoverColor = System.Drawing.Color.Empty;
            this.btnTest.HoverImage = null;
            this.btnTest.Location = new System.Drawing.Point(427, 209);
            this.btnTest.Name = "btnTest";
            this.btnTest.NormalImage = null;
            this.btnTest.PressColor = System.Drawing.Color.FromArgb(131, 101, 246);
            this.btnTest.PressedImage = null;
            this.btnTest.Radius = 10;
            this.btnTest.ShowButtonBorder = true;
            this.btnTest.Size = new System.Drawing.Size(72, 32);
            this.btnTest.TabIndex = 14;
            this.btnTest.Text = "测试";
            this.btnTest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTest.TextPadding = 0;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // labResult
            // 
            this.labResult.AutoSize = true;
            this.labResult.Location = new System.Drawing.Point(93, 251);
            this.labResult.Name = "labResult";
            this.labResult.Size = new System.Drawing.Size(0, 15);
            this.labResult.TabIndex = 15;
            // 
            // FrmSetProxy
            // 
            this.AnimationType = (DSkin.Forms.AnimationTypes)5;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.CaptionHeight = 40;
            this.CaptionOffset = new System.Drawing.Point(12, 8);
            this.ClientSize = new System.Drawing.Size(599, 345);
            this.Controls.Add(this.labResult);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.chkUseProxy);
            this.Controls.Add(this.txtProxy_Domain);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dSkinButton1);
            this.Controls.Add(this.txtProxy_Password);
            this.Controls.Add(this.txtProxy_UserName);
            this.Controls.Add(this.txtProxy_Port);
            this.Controls.Add(this.txtProxy_Address);
            this.DuiBackgroundRender.Radius = 6;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.IconRectangle = new System.Drawing.Rectangle(10, 12, 19, 19);
            this.Name = "FrmSetProxy";
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemMenu = true;
            this.Text = "";
            this.Load += new System.EventHandler(this.FrmSetProxy_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

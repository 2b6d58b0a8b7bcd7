namespace BraveFen
{
    partial class FrmMainWeb
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainWeb));
            this.dSkinBaseControl1 = new DSkin.Controls.DSkinBaseControl();
            this.duiPicBg = new DSkin.DirectUI.DuiPictureBox();
            this.duiLblBg = new DSkin.DirectUI.DuiLabel();
            this.contextMenuStripIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiShowForm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExitApp = new System.Windows.Forms.ToolStripMenuItem();
            this.lblVersion = new System.Windows.Forms.Label();
            this.dSkinTextBox1 = new DSkin.Controls.DSkinTextBox();
            this.dSkinButton1 = new DSkin.Controls.DSkinButton();
            this.picClose = new DSkin.Controls.DSkinPictureBox();
            this.picRefresh = new DSkin.Controls.DSkinPictureBox();
            this.picMinimize = new DSkin.Controls.DSkinPictureBox();
            this.pic_setting_proxy = new DSkin.Controls.DSkinPictureBox();
            this.pnlStart = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnOK = new DSkin.Controls.DSkinButton();
            this.loadingPic = new DSkin.Controls.DSkinPictureBox();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.contextMenuStripIcon.SuspendLayout();
            this.pnlStart.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dSkinBaseControl1
            // 
            this.dSkinBaseControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dSkinBaseControl1.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.dSkinBaseControl1.Borders.AllWidth = 0;
            this.dSkinBaseControl1.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.dSkinBaseControl1.Borders.BottomWidth = 0;
            this.dSkinBaseControl1.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.dSkinBaseControl1.Borders.LeftWidth = 0;
            this.dSkinBaseControl1.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.dSkinBaseControl1.Borders.RightWidth = 0;
            this.dSkinBaseControl1.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.dSkinBaseControl1.Borders.TopWidth = 0;
            this.dSkinBaseControl1.Location = new System.Drawing.Point(0, 0);
            this.dSkinBaseControl1.Name = "dSkinBaseControl1";
            this.dSkinBaseControl1.Size = new System.Drawing.Size(960, 600);
            this.dSkinBaseControl1.TabIndex = 0;
            this.dSkinBaseControl1.Text = "dSkinBaseControl1";
            // 
            // duiPicBg
            // 
            this.duiPicBg.AutoSize = false;
            this.duiPicBg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiPicBg.Images = null;
            this.duiPicBg.Location = new System.Drawing.Point(0, 0);
            this.duiPicBg.Name = "duiPicBg";
            this.duiPicBg.Size = new System.Drawing.Size(100, 100);
            this.duiPicBg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // duiLblBg
            // 
            this.duiLblBg.AutoSize = true;
            this.duiLblBg.DesignModeCanResize = false;
            this.duiLblBg.EffectValue = 0;
            this.duiLblBg.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.duiLblBg.ForeColor = System.Drawing.Color.White;
            this.duiLblBg.Location = new System.Drawing.Point(125, 228);
            this.duiLblBg.Name = "duiLblBg";
            this.duiLblBg.Size = new System.Drawing.Size(140, 22);
            this.duiLblBg.Text = "打印组件正在启动...";
            this.duiLblBg.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // contextMenuStripIcon
            // 
            this.contextMenuStripIcon.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShowForm,
            this.tsmiExitApp});
            this.contextMenuStripIcon.Name = "contextMenuStripIcon";
            this.contextMenuStripIcon.Size = new System.Drawing.Size(139, 52);
            // 
            // tsmiShowForm
            // 
            this.tsmiShowForm.Name = "tsmiShowForm";
            this.tsmiShowForm.Size = new System.Drawing.Size(138, 24);
            this.tsmiShowForm.Text = "显示界面";
            // 
            // tsmiExitApp
            // 
            this.tsmiExitApp.Name = "tsmiExitApp";
            this.tsmiExitApp.Size = new System.Drawing.Size(138, 24);
            this.tsmiExitApp.Text = "退 出";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(23, 17);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(0, 15);
            this.lblVersion.TabIndex = 6;
            // 
            // dSkinTextBox1
            // 
            this.dSkinTextBox1.BitmapCache = false;
            this.dSkinTextBox1.Font = new System.Drawing.Font("宋体", 14F);
            this.dSkinTextBox1.Location = new System.Drawing.Point(118, 15);
            this.dSkinTextBox1.Name = "dSkinTextBox1";
            this.dSkinTextBox1.Size = new System.Drawing.Size(439, 34);
            this.dSkinTextBox1.TabIndex = 7;
            this.dSkinTextBox1.TransparencyKey = System.Drawing.Color.Empty;
            this.dSkinTextBox1.Visible = false;
            this.dSkinTextBox1.WaterFont = new System.Drawing.Font("宋体", 14F);
            this.dSkinTextBox1.WaterText = "";
            this.dSkinTextBox1.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.dSkinTextBox1.TextChanged += new System.EventHandler(this.dSkinTextBox1_TextChanged);
            // 
            // dSkinButton1
            // 
            this.dSkinButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dSkinButton1.BaseColor = System.Drawing.Color.White;
            this.dSkinButton1.ButtonBorderWidth = 1;
            this.dSkinButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dSkinButton1.HoverColor = System.Drawing.Color.Empty;
            this.dSkinButton1.HoverImage = null;
            this.dSkinButton1.Location = new System.Drawing.Point(0, 0);
            this.dSkinButton1.Name = "dSkinButton1";
            this.dSkinButton1.NormalImage = null;
            this.dSkinButton1.PressColor = System.Drawing.Color.Empty;
            this.dSkinButton1.PressedImage = null;
            this.dSkinButton1.Radius = 10;
            this.dSkinButton1.ShowButtonBorder = true;
            this.dSkinButton1.Size = new System.Drawing.Size(57, 27);
            this.dSkinButton1.TabIndex = 8;
            this.dSkinButton1.Text = "F12";
            this.dSkinButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dSkinButton1.TextPadding = 0;
            this.dSkinButton1.Visible = false;
            this.dSkinButton1.Click += new System.EventHandler(this.dSkinButton1_Click);
            // 
            // picClose
            // 
            this.picClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picClose.Image = global::BraveFen.Properties.Resources.window_close;
            this.picClose.Images = new System.Drawing.Image[] {
        global::BraveFen.Properties.Resources.window_close};
            this.picClose.Location = new System.Drawing.Point(928, 10);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(12, 12);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picClose.TabIndex = 10;
            this.picClose.Text = "dSkinPictureBox1";
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // picRefresh
            // 
            this.picRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picRefresh.Image = global::BraveFen.Properties.Resources.window_refresh1;
            this.picRefresh.Images = new System.Drawing.Image[] {
        global::BraveFen.Properties.Resources.window_refresh1};
            this.picRefresh.Location = new System.Drawing.Point(864, 10);
            this.picRefresh.Name = "picRefresh";
            this.picRefresh.Size = new System.Drawing.Size(12, 12);
            this.picRefresh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picRefresh.TabIndex = 11;
            this.picRefresh.Text = "dSkinPictureBox1";
            this.picRefresh.Click += new System.EventHandler(this.picRefresh_Click);
            // 
            // picMinimize
            // 
            this.picMinimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picMinimize.Image = global::BraveFen.Properties.Resources.window_minimize;
            this.picMinimize.Images = new System.Drawing.Image[] {
        global::BraveFen.Properties.Resources.window_minimize};
            this.picMinimize.Location = new System.Drawing.Point(896, 10);
            this.picMinimize.Name = "picMinimize";
            this.picMinimize.Size = new System.Drawing.Size(12, 12);
            this.picMinimize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picMinimize.TabIndex = 12;
            this.picMinimize.Text = "dSkinPictureBox1";
            this.picMinimize.Click += new System.EventHandler(this.picMinimize_Click);
            // 
            // pic_setting_proxy
            // 
            this.pic_setting_proxy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_setting_proxy.Image = global::BraveFen.Properties.Resources.setting_proxy;
            this.pic_setting_proxy.Images = new System.Drawing.Image[] {
        global::BraveFen.Properties.Resources.setting_proxy};
            this.pic_setting_proxy.Location = new System.Drawing.Point(832, 10);
            this.pic_setting_proxy.Name = "pic_setting_proxy";
            this.pic_setting_proxy.Size = new System.Drawing.Size(12, 12);
            this.pic_setting_proxy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_setting_proxy.TabIndex = 13;
            this.pic_setting_proxy.Text = "dSkinPictureBox1";
            this.pic_setting_proxy.Click += new System.EventHandler(this.pic_setting_proxy_Click);
            // 
            // pnlStart
            // 
            this.pnlStart.BackColor = System.Drawing.Color.White;
            this.pnlStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlStart.BackgroundImage")));
            this.pnlStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlStart.Controls.Add(this.panel2);
            this.pnlStart.Location = new System.Drawing.Point(0, 0);
            this.pnlStart.Margin = new System.Windows.Forms.Padding(4);
            this.pnlStart.Name = "pnlStart";
            this.pnlStart.Size = new System.Drawing.Size(960, 600);
            this.pnlStart.TabIndex = 14;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(134)))), ((int)(((byte)(105)))), ((int)(((byte)(246)))));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 595);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(960, 5);
            this.panel2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(960, 600);
            this.panel1.TabIndex = 15;
            this.panel1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(400, 334);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "无网络，请先设置网络~";
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.Location = new System.Drawing.Point(400, 168);
            this.panel3.Margin = new System.Windows.Forms.Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(160, 160);
            this.panel3.TabIndex = 0;
            this.panel3.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(101)))), ((int)(((byte)(246)))));
            this.btnOK.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(101)))), ((int)(((byte)(246)))));
            this.btnOK.ButtonBorderWidth = 1;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.HoverColor = System.Drawing.Color.Empty;
            this.btnOK.HoverImage = null;
            this.btnOK.Location = new System.Drawing.Point(413, 369);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalImage = null;
            this.btnOK.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(101)))), ((int)(((byte)(246)))));
            this.btnOK.PressedImage = null;
            this.btnOK.Radius = 10;
            this.btnOK.ShowButtonBorder = true;
            this.btnOK.Size = new System.Drawing.Size(113, 35);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "设置网络";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.TextPadding = 0;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // loadingPic
            // 
            this.loadingPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.loadingPic.Image = global::BraveFen.Properties.Resources.loading;
            this.loadingPic.Images = new System.Drawing.Image[] {
        global::BraveFen.Properties.Resources.loading};
            this.loadingPic.Location = new System.Drawing.Point(400, 188);
            this.loadingPic.Name = "loadingPic";
            this.loadingPic.Size = new System.Drawing.Size(165, 135);
            this.loadingPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.loadingPic.TabIndex = 14;
            this.loadingPic.Text = "dSkinPictureBox1";
            this.loadingPic.Visible = false;
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.BackgroundImage = global::BraveFen.Properties.Resources.btn_bg;
            this.dSkinPanel1.Location = new System.Drawing.Point(797, 0);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(165, 32);
            this.dSkinPanel1.TabIndex = 2;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // FrmMainWeb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ClientSize = new System.Drawing.Size(960, 600);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dSkinButton1);
            this.Controls.Add(this.loadingPic);
            this.Controls.Add(this.picMinimize);
            this.Controls.Add(this.picRefresh);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.pic_setting_proxy);
            this.Controls.Add(this.dSkinPanel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dSkinTextBox1);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.dSkinBaseControl1);
            this.Controls.Add(this.pnlStart);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMainWeb";
            this.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ShowSystemButtons = false;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainWeb_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMainWeb_FormClosed);
            this.SizeChanged += new System.EventHandler(this.FrmMainWeb_SizeChanged);
            this.contextMenuStripIcon.ResumeLayout(false);
            this.pnlStart.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DSkin.Controls.DSkinBaseControl dSkinBaseControl1;
        private DSkin.DirectUI.DuiPictureBox duiPicBg;
        private DSkin.DirectUI.DuiLabel duiLblBg;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripIcon;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowForm;
        private System.Windows.Forms.ToolStripMenuItem tsmiExitApp;
        private System.Windows.Forms.Label lblVersion;
        private DSkin.Controls.DSkinTextBox dSkinTextBox1;
        private DSkin.Controls.DSkinButton dSkinButton1;
        private DSkin.Controls.DSkinPictureBox picClose;
        private DSkin.Controls.DSkinPictureBox picRefresh;
        private DSkin.Controls.DSkinPictureBox picMinimize;
        private DSkin.Controls.DSkinPictureBox pic_setting_proxy;
        private System.Windows.Forms.Panel pnlStart;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private DSkin.Controls.DSkinButton btnOK;
        private DSkin.Controls.DSkinPictureBox loadingPic;
        private DSkin.Controls.DSkinPanel dSkinPanel1;
    }
}

namespace GameManager
{
    partial class MainView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuNotify;
        private System.Windows.Forms.ToolStripMenuItem item显示;
        private System.Windows.Forms.ToolStripMenuItem item退出;
        private System.Windows.Forms.Button 登录;
        private System.Windows.Forms.Button 注册;
        private System.Windows.Forms.Label labname;
        private System.Windows.Forms.Label labstatus;
        private System.Windows.Forms.PictureBox pictureusericon;
        private System.Windows.Forms.PictureBox pictureclockicon;
        private System.Windows.Forms.Button 注销;
        private System.Windows.Forms.Label lab_version;
        private System.Windows.Forms.Button 后台;
        private System.Windows.Forms.Panel panel_GameList;
        private System.Windows.Forms.WebBrowser wB_statistics;
        private System.Windows.Forms.ComboBox cB_winMode;
        private System.Windows.Forms.Button btn_shengji;
        private System.Windows.Forms.Label lab_Exptime;
        private System.Windows.Forms.PictureBox pB_CustomLogo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.item显示 = new System.Windows.Forms.ToolStripMenuItem();
            this.item退出 = new System.Windows.Forms.ToolStripMenuItem();
            this.登录 = new System.Windows.Forms.Button();
            this.注册 = new System.Windows.Forms.Button();
            this.labname = new System.Windows.Forms.Label();
            this.labstatus = new System.Windows.Forms.Label();
            this.pictureusericon = new System.Windows.Forms.PictureBox();
            this.pictureclockicon = new System.Windows.Forms.PictureBox();
            this.注销 = new System.Windows.Forms.Button();
            this.lab_version = new System.Windows.Forms.Label();
            this.后台 = new System.Windows.Forms.Button();
            this.panel_GameList = new System.Windows.Forms.Panel();
            this.wB_statistics = new System.Windows.Forms.WebBrowser();
            this.cB_winMode = new System.Windows.Forms.ComboBox();
            this.btn_shengji = new System.Windows.Forms.Button();
            this.lab_Exptime = new System.Windows.Forms.Label();
            this.pB_CustomLogo = new System.Windows.Forms.PictureBox();
            this.contextMenuNotify.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureusericon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureclockicon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_CustomLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuNotify;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.notifyIcon1.Text = "聚会乐";
            this.notifyIcon1.Visible = true;
            // 
            // contextMenuNotify
            // 
            this.contextMenuNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.item显示,
            this.item退出});
            this.contextMenuNotify.Name = "contextMenuNotify";
            this.contextMenuNotify.ShowCheckMargin = true;
            this.contextMenuNotify.ShowImageMargin = false;
            this.contextMenuNotify.Size = new System.Drawing.Size(101, 48);
            // 
            // item显示
            // 
            this.item显示.Name = "item显示";
            this.item显示.Size = new System.Drawing.Size(100, 22);
            this.item显示.Text = "显示";
            this.item显示.Click += new System.EventHandler(this.item显示_Click);
            // 
            // item退出
            // 
            this.item退出.Name = "item退出";
            this.item退出.Size = new System.Drawing.Size(100, 22);
            this.item退出.Text = "退出";
            this.item退出.Click += new System.EventHandler(this.item退出_Click);
            // 
            // 登录
            // 
            this.登录.BackColor = System.Drawing.Color.Transparent;
            this.登录.BackgroundImage = global::GameManager.Properties.Resources.main_login;
            this.登录.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.登录.FlatAppearance.BorderSize = 0;
            this.登录.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.登录.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.登录.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.登录.Location = new System.Drawing.Point(753, 28);
            this.登录.Margin = new System.Windows.Forms.Padding(4);
            this.登录.Name = "登录";
            this.登录.Size = new System.Drawing.Size(99, 36);
            this.登录.TabIndex = 5;
            this.登录.UseVisualStyleBackColor = false;
            this.登录.Click += new System.EventHandler(this.登录_Click);
            // 
            // 注册
            // 
            this.注册.BackColor = System.Drawing.Color.Transparent;
            this.注册.BackgroundImage = global::GameManager.Properties.Resources.main_assign;
            this.注册.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.注册.FlatAppearance.BorderSize = 0;
            this.注册.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.注册.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.注册.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.注册.Location = new System.Drawing.Point(856, 28);
            this.注册.Margin = new System.Windows.Forms.Padding(0);
            this.注册.Name = "注册";
            this.注册.Size = new System.Drawing.Size(99, 36);
            this.注册.TabIndex = 6;
            this.注册.UseVisualStyleBackColor = false;
            this.注册.Click += new System.EventHandler(this.注册_Click);
            // 
            // labname
            // 
            this.labname.AutoSize = true;
            this.labname.BackColor = System.Drawing.Color.Transparent;
            this.labname.ForeColor = System.Drawing.Color.Yellow;
            this.labname.Location = new System.Drawing.Point(216, 20);
            this.labname.Name = "labname";
            this.labname.Size = new System.Drawing.Size(56, 16);
            this.labname.TabIndex = 17;
            this.labname.Text = "聚会乐";
            this.labname.Visible = false;
            // 
            // labstatus
            // 
            this.labstatus.AutoSize = true;
            this.labstatus.BackColor = System.Drawing.Color.Transparent;
            this.labstatus.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labstatus.ForeColor = System.Drawing.Color.Yellow;
            this.labstatus.Location = new System.Drawing.Point(216, 20);
            this.labstatus.Name = "labstatus";
            this.labstatus.Size = new System.Drawing.Size(56, 16);
            this.labstatus.TabIndex = 18;
            this.labstatus.Text = "免费版";
            this.labstatus.Visible = false;
            // 
            // pictureusericon
            // 
            this.pictureusericon.BackColor = System.Drawing.Color.Transparent;
            this.pictureusericon.Image = global::GameManager.Properties.Resources.main_usericon;
            this.pictureusericon.Location = new System.Drawing.Point(183, 13);
            this.pictureusericon.Name = "pictureusericon";
            this.pictureusericon.Size = new System.Drawing.Size(25, 25);
            this.pictureusericon.TabIndex = 19;
            this.pictureusericon.TabStop = false;
            this.pictureusericon.Visible = false;
            // 
            // pictureclockicon
            // 
            this.pictureclockicon.BackColor = System.Drawing.Color.Transparent;
            this.pictureclockicon.Image = global::GameManager.Properties.Resources.main_clockicon;
            this.pictureclockicon.Location = new System.Drawing.Point(183, 44);
            this.pictureclockicon.Name = "pictureclockicon";
            this.pictureclockicon.Size = new System.Drawing.Size(25, 25);
            this.pictureclockicon.TabIndex = 20;
            this.pictureclockicon.TabStop = false;
            this.pictureclockicon.Visible = false;
            // 
            // 注销
            // 
            this.注销.Location = new System.Drawing.Point(880, 28);
            this.注销.Name = "注销";
            this.注销.Size = new System.Drawing.Size(75, 30);
            this.注销.TabIndex = 21;
            this.注销.Text = "注销";
            this.注销.UseVisualStyleBackColor = true;
            this.注销.Visible = false;
            this.注销.Click += new System.EventHandler(this.注销_Click);
            // 
            // lab_version
            // 
            this.lab_version.AutoSize = true;
            this.lab_version.Font = new System.Drawing.Font("宋体", 10F);
            this.lab_version.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lab_version.Location = new System.Drawing.Point(772, 636);
            this.lab_version.MaximumSize = new System.Drawing.Size(200, 0);
            this.lab_version.MinimumSize = new System.Drawing.Size(200, 0);
            this.lab_version.Name = "lab_version";
            this.lab_version.Size = new System.Drawing.Size(200, 14);
            this.lab_version.TabIndex = 22;
            this.lab_version.Text = "当前版本：1.0.0.0";
            this.lab_version.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // 后台
            // 
            this.后台.Location = new System.Drawing.Point(741, 28);
            this.后台.Name = "后台";
            this.后台.Size = new System.Drawing.Size(112, 30);
            this.后台.TabIndex = 23;
            this.后台.Text = "应用设置后台";
            this.后台.UseVisualStyleBackColor = true;
            this.后台.Visible = false;
            this.后台.Click += new System.EventHandler(this.后台_Click);
            // 
            // panel_GameList
            // 
            this.panel_GameList.AutoScroll = true;
            this.panel_GameList.BackColor = System.Drawing.Color.White;
            this.panel_GameList.Location = new System.Drawing.Point(12, 95);
            this.panel_GameList.Name = "panel_GameList";
            this.panel_GameList.Size = new System.Drawing.Size(960, 527);
            this.panel_GameList.TabIndex = 24;
            this.panel_GameList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel_GameList_MouseClick);
            this.panel_GameList.MouseEnter += new System.EventHandler(this.panel_GameList_MouseEnter);
            // 
            // wB_statistics
            // 
            this.wB_statistics.Location = new System.Drawing.Point(12, 630);
            this.wB_statistics.MinimumSize = new System.Drawing.Size(20, 20);
            this.wB_statistics.Name = "wB_statistics";
            this.wB_statistics.Size = new System.Drawing.Size(20, 20);
            this.wB_statistics.TabIndex = 25;
            this.wB_statistics.Url = new System.Uri("http://fast.partyhub.example/tongji.html", System.UriKind.Absolute);
            this.wB_statistics.Visible = false;
            // 
            // cB_winMode
            // 
            this.cB_winMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_winMode.FormattingEnabled = true;
            this.cB_winMode.Items.AddRange(new object[] {
            "全屏模式",
            "窗口模式1920*1080",
            "窗口模式1440*900",
            "窗口模式1366*768",
            "窗口模式1280*720",
            "窗口模式1024*768"});
            this.cB_winMode.Location = new System.Drawing.Point(561, 28);
            this.cB_winMode.Name = "cB_winMode";
            this.cB_winMode.Size = new System.Drawing.Size(161, 24);
            this.cB_winMode.TabIndex = 26;
            this.cB_winMode.SelectedIndexChanged += new System.EventHandler(this.cB_winMode_SelectedIndexChanged);
            this.cB_winMode.Visible = false;
            // 
            // btn_shengji
            // 
            this.btn_shengji.Enabled = false;
            this.btn_shengji.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_shengji.Location = new System.Drawing.Point(217, 46);
            this.btn_shengji.Name = "btn_shengji";
            this.btn_shengji.Size = new System.Drawing.Size(75, 23);
            this.btn_shengji.TabIndex = 27;
            this.btn_shengji.Text = "升级";
            this.btn_shengji.UseVisualStyleBackColor = true;
            this.btn_shengji.Visible = false;
            this.btn_shengji.Click += new System.EventHandler(this.btn_shengji_Click);
            // 
            // lab_Exptime
            // 
            this.lab_Exptime.AutoSize = true;
            this.lab_Exptime.BackColor = System.Drawing.Color.Transparent;
            this.lab_Exptime.ForeColor = System.Drawing.Color.Yellow;
            this.lab_Exptime.Location = new System.Drawing.Point(216, 48);
            this.lab_Exptime.Name = "lab_Exptime";
            this.lab_Exptime.Size = new System.Drawing.Size(72, 16);
            this.lab_Exptime.TabIndex = 28;
            this.lab_Exptime.Text = "到期时间";
            this.lab_Exptime.Visible = false;
            // 
            // pB_CustomLogo
            // 
            this.pB_CustomLogo.BackColor = System.Drawing.Color.Transparent;
            this.pB_CustomLogo.Image = global::GameManager.Properties.Resources.fentatorlogo;
            this.pB_CustomLogo.Location = new System.Drawing.Point(1, 2);
            this.pB_CustomLogo.Name = "pB_CustomLogo";
            this.pB_CustomLogo.Size = new System.Drawing.Size(176, 78);
            this.pB_CustomLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pB_CustomLogo.TabIndex = 0;
            this.pB_CustomLogo.TabStop = false;
            this.pB_CustomLogo.Visible = false;
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::GameManager.Properties.Resources.main_bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.pB_CustomLogo);
            this.Controls.Add(this.pictureusericon);
            this.Controls.Add(this.lab_Exptime);
            this.Controls.Add(this.btn_shengji);
            this.Controls.Add(this.cB_winMode);
            this.Controls.Add(this.wB_statistics);
            this.Controls.Add(this.panel_GameList);
            this.Controls.Add(this.后台);
            this.Controls.Add(this.lab_version);
            this.Controls.Add(this.注销);
            this.Controls.Add(this.pictureclockicon);
            this.Controls.Add(this.labstatus);
            this.Controls.Add(this.labname);
            this.Controls.Add(this.注册);
            this.Controls.Add(this.登录);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "MainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "聚会乐";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainView_FormClosing);
            this.Load += new System.EventHandler(this.MainView_Load);
            this.contextMenuNotify.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureusericon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureclockicon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pB_CustomLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

namespace GameManager
{
    partial class LoginView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lab_account;
        private System.Windows.Forms.Label lab_password;
        private System.Windows.Forms.TextBox tB_account;
        private System.Windows.Forms.TextBox tB_password;
        private System.Windows.Forms.CheckBox cB_rember;
        private System.Windows.Forms.CheckBox cB_autolog;
        private System.Windows.Forms.Button btn_login;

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
            this.lab_account = new System.Windows.Forms.Label();
            this.lab_password = new System.Windows.Forms.Label();
            this.tB_account = new System.Windows.Forms.TextBox();
            this.tB_password = new System.Windows.Forms.TextBox();
            this.cB_rember = new System.Windows.Forms.CheckBox();
            this.cB_autolog = new System.Windows.Forms.CheckBox();
            this.btn_login = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lab_account
            // 
            this.lab_account.AutoSize = true;
            this.lab_account.Location = new System.Drawing.Point(30, 33);
            this.lab_account.Name = "lab_account";
            this.lab_account.Text = "账号";
            // 
            // lab_password
            // 
            this.lab_password.AutoSize = true;
            this.lab_password.Location = new System.Drawing.Point(30, 73);
            this.lab_password.Name = "lab_password";
            this.lab_password.Text = "密码";
            // 
            // tB_account
            // 
            this.tB_account.Location = new System.Drawing.Point(90, 30);
            this.tB_account.Name = "tB_account";
            this.tB_account.Size = new System.Drawing.Size(200, 26);
            this.tB_account.TabIndex = 0;
            // 
            // tB_password
            // 
            this.tB_password.Location = new System.Drawing.Point(90, 70);
            this.tB_password.Name = "tB_password";
            this.tB_password.Size = new System.Drawing.Size(200, 26);
            this.tB_password.TabIndex = 1;
            this.tB_password.UseSystemPasswordChar = true;
            // 
            // cB_rember
            // 
            this.cB_rember.AutoSize = true;
            this.cB_rember.Location = new System.Drawing.Point(90, 110);
            this.cB_rember.Name = "cB_rember";
            this.cB_rember.TabIndex = 2;
            this.cB_rember.Text = "记住密码";
            // 
            // cB_autolog
            // 
            this.cB_autolog.AutoSize = true;
            this.cB_autolog.Location = new System.Drawing.Point(200, 110);
            this.cB_autolog.Name = "cB_autolog";
            this.cB_autolog.TabIndex = 3;
            this.cB_autolog.Text = "自动登录";
            // 
            // btn_login
            // 
            this.btn_login.Location = new System.Drawing.Point(90, 150);
            this.btn_login.Name = "btn_login";
            this.btn_login.Size = new System.Drawing.Size(200, 34);
            this.btn_login.TabIndex = 4;
            this.btn_login.Text = "登录";
            this.btn_login.Click += new System.EventHandler(this.btn_login_Click);
            // 
            // LoginView
            // 
            this.AcceptButton = this.btn_login;
            this.ClientSize = new System.Drawing.Size(340, 210);
            this.Controls.Add(this.lab_account);
            this.Controls.Add(this.lab_password);
            this.Controls.Add(this.tB_account);
            this.Controls.Add(this.tB_password);
            this.Controls.Add(this.cB_rember);
            this.Controls.Add(this.cB_autolog);
            this.Controls.Add(this.btn_login);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginView";
            this.Text = "登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * A login dialog. Once both fields are filled and AutoLoginClass.autoLoginAction accepts them, it
 * writes the account, password and both check boxes into Games\config.xml. It then calls
 * login_back on the owning MainView and closes. setInitData and setInitStatus let the caller
 * prefill the form before showing it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace GameManager
{
    /// <summary>
    /// 登录页
    /// </summary>
    public partial class LoginView : Form
    {
        public LoginView()
        {
            InitializeComponent();
        }

        public void setInitData(string account, string password)
        {
            tB_account.Text = account;
            tB_password.Text = password;
        }

        public void setInitStatus(bool rember, bool autolog)
        {
            cB_rember.Checked = rember;
            cB_autolog.Checked = autolog;
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            // Only empty text is refused; whitespace counts as input.
            if (tB_account.Text == "" || tB_password.Text == "")
            {
                MessageBox.Show("请输入账号和密码");
                return;
            }

            // On a false result, the dialog stays open with the entered text, and nothing is
            // written.
            if (!AutoLoginClass.autoLoginAction(tB_account.Text, tB_password.Text))
                return;

            // 保存到 MainView 读取的 Games\config.xml
            string filePath = Path.Combine(Environment.CurrentDirectory, "Games", "config.xml");
            XmlDocument xmldocument = new XmlDocument();
            xmldocument.Load(filePath);
            // The file must already hold a game root element with all four children. A missing
            // child gives null, and the assignment below throws.
            XmlNode game = xmldocument.SelectSingleNode("game");
            game["ACCOUNT"].InnerText = tB_account.Text;
            game["PASSCODE"].InnerText = tB_password.Text;
            game["REMBER"].InnerText = cB_rember.Checked ? "1" : "0";
            game["AUTOLOG"].InnerText = cB_autolog.Checked ? "1" : "0";
            xmldocument.Save(filePath);

            ((MainView)Owner).login_back();
            Close();
        }
    }
}

/*
 * Main window logic: on load it checks for a connection, then either starts the application
 * updater and stops there, or checks game resources, tries auto-login from Games\config.xml and
 * builds one tile per game. A successful login (login_back) shows the account widgets and starts a
 * refresh loop that polls the server for user counts while 登录 stays hidden. Tile clicks share one
 * isAppClicked flag: tiles with a bthover overlay download a zip through the shared
 * BackgroundWorker and unzip it, and unzipFileCompleted clears the flag; other tiles launch an exe
 * chosen by WindowsMode, open a WebView or launch a VR exe.
 */
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DZip;


namespace GameManager
{
    public partial class MainView : Form, IDzipInterface
    {
        /// <summary>
        /// Re-entry guard for tile clicks, set at the start of Pic_Click. It is cleared on each
        /// launch path, on a download error or in unzipFileCompleted. While it stays true, every
        /// tile click returns at once.
        /// </summary>
        bool isAppClicked = false;
        /// <summary>
        /// Created once in loadGameList and handed to every tile's updateing call; its DoWork
        /// handler expects e.Argument to be the tile's XMLData.
        /// </summary>
        BackgroundWorker m_BackgroundWorker;
        public AutoUpdate myAutoUpdate;
        public AutoUpdateGames myAutoUpdateGames;
        /// <summary>
        /// Held in a field so the 20-second update timer keeps a live reference for as long as the
        /// form exists.
        /// </summary>
        System.Threading.Timer updateTimer;
        /// <summary>
        /// Scroll value last written by panel_GameList_MouseWheel. Its start value of -1 means no
        /// wheel scroll has happened yet, so the bottom check cannot match at first.
        /// </summary>
        int lastRightPanelVerticalScrollValue = -1;
        /// <summary>
        /// Must equal one of the cB_winMode item strings exactly, because Pic_Click picks the game
        /// exe by string comparison. The default matches item 0.
        /// </summary>
        public string WindowsMode = "全屏模式";

        /// <summary>
        /// Returns true when Windows reports an internet connection; the connection flags in the
        /// out value are ignored by every caller here.
        /// </summary>
        [DllImport("wininet")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);


        /// <summary>
        ///构造函数
        /// </summary>
        public MainView()
        {
            InitializeComponent();
            // Lets code running off the UI thread, such as the refresh loop reading 登录.Visible,
            // touch controls without raising the cross-thread exception.
            CheckForIllegalCrossThreadCalls = false;

            // Wired in code rather than in the designer; the handler does its own scrolling of the
            // game panel.
            panel_GameList.MouseWheel += new MouseEventHandler(panel_GameList_MouseWheel);

            
        }


        /// <summary>
        ///退出
        /// </summary>
        private void item退出_Click(object sender, EventArgs e)
        {
            // Closing the forms raises MainView_FormClosing, which ends the whole process.
            Application.Exit();
        }
        /// <summary>
        ///显示
        /// </summary>
        private void item显示_Click(object sender, EventArgs e)
        {
            // Only restores a minimized window; it does not call Show or bring the form to the
            // front.
            WindowState = FormWindowState.Normal;
        }

       /// <summary>
       /// 初始加载
       /// </summary>
        private void MainView_Load(object sender, EventArgs e)
        {
            int Desc = 0;
            // With no connection, the form closes before any update, login or list work starts.
            // The Close raises FormClosing, which exits the process.
            bool conn = InternetGetConnectedState(out Desc, 0);
            if (conn == false)
            {
                MessageBox.Show("无法连接，请检查网络");
                this.Close();
                return;
            }



            // Shows the assembly's product version in place of the designer's placeholder text.
            lab_version.Text = "当前版本："+Application.ProductVersion;



            //更新
            myAutoUpdate = new AutoUpdate();
            // When an application update is pending, update.exe is started from the startup folder
            // and polling is scheduled. The early return skips the resource check, auto-login and
            // the game list, so the panel stays empty.
            if (myAutoUpdate.checkUpdate())
            {
                //更新程序
                登录.Visible = false;
                Process process = new Process();
                process.StartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, "update.exe");
                try
                {
                    process.Start();
                    // Close only releases this Process object's handle; the updater keeps running.
                    process.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("启动应用程序时出错！原因：" + ex.Message);
                }

                //每20秒执行更新
                TimerCallback timerDelegate = new TimerCallback(myAutoUpdate.startUpdate);
                // First callback after 3000 ms, then every 20000 ms, on a thread-pool thread with
                // a null state argument.
                updateTimer = new System.Threading.Timer(timerDelegate, null, 3000, 20000);

                return;
            }


            //资源更新
            myAutoUpdateGames = new AutoUpdateGames();
            // Has to run before loadGameList, which iterates myAutoUpdateGames.xmlNodeList.
            myAutoUpdateGames.checkUpdate();

            // Setting the index raises SelectedIndexChanged, so WindowsMode is set to item 0,
            // "全屏模式".
            cB_winMode.SelectedIndex = 0;

            //自动登录
            autoLogin();

            //加在游戏列表
            loadGameList();
        }



        /// <summary>
        /// 登陆
        /// </summary>
        private void 登录_Click(object sender, EventArgs e)
        {
            int Desc = 0;
            // Same connectivity test as in Load, but failing it only cancels this click.
            bool conn = InternetGetConnectedState(out Desc, 0);
            if (conn == false)
            {
                MessageBox.Show("无法连接，请检查网络");
                return;
            }

            toLogin();
        }


        /// <summary>
        /// 跳转到登陆页
        /// </summary>
        private void toLogin()
        {
            // Reads config.xml from CurrentDirectory\Games, not StartupPath. SelectNodes("game")
            // on the document matches only a root element named game, so nodeList[0] is that root.
            // Any other root name, or a missing REMBER, ACCOUNT, PASSCODE or AUTOLOG child, makes
            // the accesses below throw, and nothing here catches it.
            XmlDocument myDocument = new XmlDocument();

            // 打开需要读取的文件config.xml
            string XMLPATH = System.Environment.CurrentDirectory;
            XMLPATH +=  @"\Games\config.xml";
            Console.WriteLine(XMLPATH);
            myDocument.Load(XMLPATH);

            // 选定需要进行操作的节点，"game"
            XmlNodeList nodeList = myDocument.SelectNodes("game");

            // 创建登陆界面对象
            LoginView vc = new LoginView();
            vc.Owner = this;

            // Saved credentials are filled in only when REMBER is exactly "1"; both checkbox
            // states below also count only "1" as checked.
            if (nodeList[0].SelectSingleNode("REMBER").InnerText == "1")
            {
                vc.setInitData(nodeList[0].SelectSingleNode("ACCOUNT").InnerText, nodeList[0].SelectSingleNode("PASSCODE").InnerText);
            }

            vc.setInitStatus(nodeList[0].SelectSingleNode("REMBER").InnerText == "1", nodeList[0].SelectSingleNode("AUTOLOG").InnerText == "1");

            vc.StartPosition = FormStartPosition.CenterParent;
            // Modal: this method returns only after the login dialog closes.
            vc.ShowDialog(this);

        }
        /// <summary>
        /// 跳转到注册页
        /// </summary>
        private void 注册_Click(object sender, EventArgs e)
        {
            //注册
            String url = @"http://www.partyhub.example";
            
            // For a Win32Exception, a message appears only when ErrorCode equals the one listed
            // value; any other Win32 error code ends the click with no message. Any other
            // exception shows its message.
            try
            {
                Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception ec)
            {
                if (ec.ErrorCode == -2147467259){
                    MessageBox.Show(ec.Message);
                }
             }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
            
        }


        /// <summary>
        /// 游戏列表的方法
        /// </summary>
        #region 
        /// <summary>
        /// 鼠标
        /// </summary>
        private void pictureBox_MouseEnter(object sender, EventArgs e)
        {
            // Raises the tile 4 px on enter, and MouseLeave lowers it 4 px, so the two events must
            // stay paired. For example, a tile at Y=100 moves to 96 and then back to 100.
            DPictureBox pb = (DPictureBox)sender;
            pb.SetBounds(pb.Location.X, pb.Location.Y - 4, pb.Width, pb.Height);
            // The hover overlay appears only on tiles that have one and are not mid-download.
            if (pb.bthover != null && !pb.onloading)
            {
                if(!pb.bthover.Visible)
                    pb.bthover.Visible = true;
            }
        }

        private void pictureBox_MouseLeave(object sender, EventArgs e)
        {
            DPictureBox pb = (DPictureBox)sender;
            // Hides the overlay even while the tile is downloading, unlike the enter handler.
            pb.SetBounds(pb.Location.X, pb.Location.Y + 4, pb.Width, pb.Height);
            if (pb.bthover != null)
            {
                if (pb.bthover.Visible)
                    pb.bthover.Visible = false;
            }
        }

        #endregion


        /// <summary>
        /// 大厅处理
        /// </summary>
        #region 
        /// <summary>
        /// 登录成功
        /// </summary>
        public void login_back()
        {
            // Runs after a successful auto-login. It swaps the logged-out buttons for the account
            // widgets and fills them from the UserInfos singleton, with a layout branch chosen by
            // status.
            Console.WriteLine("登录成功");
            登录.Visible = false;
            登录.Enabled = false;

            注册.Visible = false;
            注册.Enabled = false;

            注销.Visible = true;
            注销.Enabled = true;

            后台.Visible = true;
            后台.Enabled = true;

            labname.Visible = true;
            labname.Enabled = true;

            pictureclockicon.Visible = true;
            pictureusericon.Visible = true;
            labstatus.Visible = true;
            pB_CustomLogo.Visible = true;

            cB_winMode.Visible = true;

            //显示人数
            labname.Text = UserInfos.getInstance().name;

            // Layout rule for all branches: labstatus sits at 240 + labname.Width and the upgrade
            // button at 218 + lab_Exptime.Width. For example, a name label 56 px wide puts
            // labstatus at x=296.
            if (UserInfos.getInstance().status == "免费版")
            {
                labstatus.Text = UserInfos.getInstance().status + "：" + UserInfos.getInstance().cPeople + "/" + UserInfos.getInstance().tPeople + "人";
                btn_shengji.Visible = true;
                btn_shengji.Enabled = true;

                btn_shengji.Left = 218 + lab_Exptime.Width;
                labstatus.Left = 240 + labname.Width;

                lab_Exptime.Text = "到期时间：--";
                lab_Exptime.Visible = true;
                // Repeats the earlier assignment after the expiry text has been set, so the button
                // position follows that text's width.
                btn_shengji.Left = 218 + lab_Exptime.Width;
                
            }
            else if (UserInfos.getInstance().status == "企业版")
            {
                // 企业版 shows a fixed 10000-person limit in place of tPeople and hides the upgrade
                // button.
                labstatus.Text = "企业版：" + UserInfos.getInstance().cPeople + "/10000人";
                btn_shengji.Visible = false;
                btn_shengji.Enabled = false;

                lab_Exptime.Text = "到期时间：" + UserInfos.getInstance().dtime;
                lab_Exptime.Visible = true;
                labstatus.Left = 240 + labname.Width;
               
            }
            else
            { 
                // Any other status looks like 免费版 but shows the real expiry time from dtime.
                labstatus.Text = UserInfos.getInstance().status + "：" + UserInfos.getInstance().cPeople + "/" + UserInfos.getInstance().tPeople + "人";
                btn_shengji.Visible = true;
                btn_shengji.Enabled = true;

                labstatus.Left = 240 + labname.Width;

                lab_Exptime.Text = "到期时间：" + UserInfos.getInstance().dtime;
                lab_Exptime.Visible = true;
                btn_shengji.Left = 218 + lab_Exptime.Width;
                
            }

            //VIP专版定制
            if (UserInfos.getInstance().appName != "0")
            {
                Text = UserInfos.getInstance().appName;

            }

            if (UserInfos.getInstance().logoAdd == "0")
            {
                pB_CustomLogo.Image = GameManager.Properties.Resources.fentatorlogo;
            }
            else
            {
                Image image = null;
                try
                {
                    WebRequest wReq = WebRequest.Create(new Uri(UserInfos.getInstance().logoAdd));
                    WebResponse wRes = wReq.GetResponse();
                    Stream s = wRes.GetResponseStream();

                    image = Image.FromStream(s);
                    pB_CustomLogo.Image = image;
                    image.Save(System.IO.Path.Combine(Application.StartupPath, "Assets", "userlogo.png"));
                }
                catch (Exception ep)
                {
                    MessageBox.Show("加载LOGO时出错！原因：" + ep.Message);
                }
                
            }


            //自动刷新人数
            Thread t = new Thread(() =>
            {
                Thread.Sleep(3 * 1000);  //3s
                autoRefreshPeople();
            });
            t.Start();
            
        }

        /// <summary>
        /// 注销
        /// </summary>
        private void 注销_Click(object sender, EventArgs e)
        {
            // Reverses login_back. Making 登录 visible again is what stops the refresh loop at its
            // next check.
            登录.Visible = true;
            登录.Enabled = true;

            注册.Visible = true;
            注册.Enabled = true;

            注销.Visible = false;
            注销.Enabled = false;

            后台.Visible = false;
            后台.Enabled = false;

            pictureclockicon.Visible = false;
            pictureusericon.Visible = false;
            labstatus.Visible = false;
            labname.Visible = false;

            btn_shengji.Visible = false;
            btn_shengji.Enabled = false;
            lab_Exptime.Visible = false;

            pB_CustomLogo.Visible = false;

            cB_winMode.Visible = false;

            UserInfos.getInstance().loginOut();

        }

        /// <summary>
        /// 自动登录
        /// </summary>
        private void autoLogin()
        {

            //读取的文件夹的路径  
            string filePath = Environment.CurrentDirectory;
            // Expects the same config.xml layout as toLogin. It returns quietly when the account
            // or passcode is empty.
            filePath += @"\Games\config.xml";
            Console.WriteLine(filePath);
            //加载xml文件的方法  
            XmlDocument xmldocument = new XmlDocument();
            xmldocument.Load(filePath);

            //所有文件的节点  
            XmlNodeList nodeList = xmldocument.SelectNodes("game");


            if (nodeList[0].SelectSingleNode("ACCOUNT").InnerText == "" || nodeList[0].SelectSingleNode("PASSCODE").InnerText == "")
            {
                Console.WriteLine("请登录");
                return;
            }

            // Any AUTOLOG value other than "0" triggers auto-login, while toLogin counts only "1"
            // as checked. For example, "2" logs in automatically but shows the box unticked.
            if (nodeList[0].SelectSingleNode("AUTOLOG").InnerText != "0")
            {//0未勾选1勾选
                Console.WriteLine("自动登录");
                
                // Synchronous call during Load. On false nothing is shown and the logged-out
                // layout stays.
                bool isLogin = AutoLoginClass.autoLoginAction(
                    nodeList[0].SelectSingleNode("ACCOUNT").InnerText,
                    nodeList[0].SelectSingleNode("PASSCODE").InnerText);
                if (isLogin)
                {
                    login_back();
                }

            }

        }
        #endregion


        /// <summary>
        /// 加载游戏列表
        /// </summary>
        #region 
        private void loadGameList()
        {
            // The worker and its two handlers are set up once here, so later tile clicks reuse the
            // same instance.
            m_BackgroundWorker = new BackgroundWorker();
            m_BackgroundWorker.DoWork += M_BackgroundWorker_DoWork;
            m_BackgroundWorker.RunWorkerCompleted += M_BackgroundWorker_RunWorkerCompleted;

            // One DPictureBox per XMLData entry, each with the click and hover handlers above.
            foreach (XMLData infoData in myAutoUpdateGames.xmlNodeList)
            {
                DPictureBox pb = new DPictureBox(infoData,panel_GameList);
                panel_GameList.Controls.Add(pb);
                pb.Click += new EventHandler(Pic_Click);
                pb.MouseEnter += new EventHandler(pictureBox_MouseEnter);
                pb.MouseLeave += new EventHandler(pictureBox_MouseLeave);
            }

            
        }
        /// <summary>
        ///  图标点击
        /// </summary>
        private void Pic_Click(object sender, EventArgs e)
        {
            // A second click while one is being handled is dropped.
            if (isAppClicked)
            {
                return;
            }
            isAppClicked = true;

            DPictureBox pb = (DPictureBox)sender;
            XMLData infoData = pb.infoData;

            // Tiles with a bthover overlay take the download path instead of launching. If a
            // download is already running, the click only clears the flag.
            if (pb.bthover != null)
            {
                if (pb.bthover.Visible)
                    pb.bthover.Visible = false;
                if (pb.onloading)
                {
                    isAppClicked = false;
                }
                else
                {
                    // The flag stays set until C_DownloadFileCompleted reports an error or
                    // unzipFileCompleted runs.
                    pb.updateing(m_BackgroundWorker);
                }
            }
            else
            {
                // Launching needs a login. Otherwise the login dialog opens and the click ends.
                if (!UserInfos.getInstance().islogin)
                {
                    //转到登录页
                    toLogin();
                    isAppClicked = false;
                    return;
                }


                // gameType 0 picks the exe from WindowsMode. For example, "窗口模式1440*900" runs
                // Games\<tagstr>\play1440.exe under the startup folder with encryptComputer as the
                // argument. A mode matching no branch leaves FileName empty, so Start throws and
                // the message box shows.
                if (infoData.gameType == 0)//游戏
                {
                    //运行游戏
                    Process process = new Process();
                    if (WindowsMode == "全屏模式")
                        process.StartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, @"Games\" + infoData.tagstr + @"\play.exe");
                    else if (WindowsMode == "窗口模式1920*1080")
                        process.StartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, @"Games\" + infoData.tagstr + @"\play1920.exe");
                    else if (WindowsMode == "窗口模式1440*900")
                        process.StartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, @"Games\" + infoData.tagstr + @"\play1440.exe");
                    else if (WindowsMode == "窗口模式1366*768")
                        process.StartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, @"Games\" + infoData.tagstr + @"\play1366.exe");
                    else if (WindowsMode == "窗口模式1280*720")
                        process.StartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, @"Games\" + infoData.tagstr + @"\play1280.exe");
                    else if (WindowsMode == "窗口模式1024*768")
                        process.StartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, @"Games\" + infoData.tagstr + @"\play1024.exe");
                    process.StartInfo.Arguments = UserInfos.getInstance().encryptComputer;
                    try
                    {
                        process.Start();
                        // WaitForExit blocks the UI thread until the game exits, so the window
                        // does not respond until then.
                        process.WaitForExit();
                        process.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("启动应用程序时出错！原因：" + ex.Message);
                    }

                    isAppClicked = false;
                }
                else if (infoData.gameType != 2)
                {
                    //打开活动页面
                    try
                    {
                        WebView vc = new WebView();
                        vc.initTitleAndUrl(infoData.title, infoData.urlstr);
                        vc.Owner = this;
                        vc.WindowState = FormWindowState.Maximized;
                        vc.StartPosition = FormStartPosition.CenterParent;
                        vc.ShowDialog(this);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("启动网页浏览器时出错！原因：" + ex.Message);
                    }
                    isAppClicked = false;
                }
                else
                {

                    //运行VR游戏
                    Process process = new Process();
                    // gameType 2 always runs play.exe with no arguments and ignores WindowsMode.
                    process.StartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, @"Games\" + infoData.tagstr + @"\play.exe");
                    try
                    {
                        process.Start();
                        process.WaitForExit();
                        process.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("启动应用程序时出错！原因：" + ex.Message);
                    }

                    isAppClicked = false;
                }
            }
        }

        private void M_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Starts an asynchronous download of urlstr to Games\&lt;tagstr&gt;.zip and returns at
        /// once, so the worker finishes before the file arrives. infoData travels as the user state
        /// to C_DownloadFileCompleted.
        /// </summary>
        private void M_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            XMLData infoData = e.Argument as XMLData;

            WebClient wc = new WebClient();
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(C_DownloadFileCompleted);
            wc.DownloadFileAsync(new Uri(infoData.urlstr), System.IO.Path.Combine(Application.StartupPath, @"Games\" + infoData.tagstr + ".zip"), infoData);

        }

        private void C_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // On error, the tile is looked up in DPictureBox.myTable by tagstr and its loading
            // state is cleared along with the click flag.
            XMLData infoData = e.UserState as XMLData;
            if (e.Error != null)
            {
                ((DPictureBox)DPictureBox.myTable[infoData.tagstr]).onloading = false;
                isAppClicked = false;
                return;
            }
            // gameType 0 unpacks jaltevik_lib.zip into the game's folder before unpacking the game
            // zip into Games; gameType 2 unpacks only the game zip. For any other type nothing is
            // unzipped, and the flag is not cleared here.
            if (infoData.gameType == 0)
            {
                UNZip.UnZipLibFile(System.IO.Path.Combine(Application.StartupPath, "jaltevik_lib.zip"), System.IO.Path.Combine(Application.StartupPath, @"Games\" + infoData.tagstr));
                UNZip.UnZipFile(System.IO.Path.Combine(Application.StartupPath, @"Games\" + infoData.tagstr + ".zip"), System.IO.Path.Combine(Application.StartupPath, "Games"), this, infoData.tagstr);
            }
            else if (infoData.gameType == 2)
            {
                UNZip.UnZipFile(System.IO.Path.Combine(Application.StartupPath, @"Games\" + infoData.tagstr + ".zip"), System.IO.Path.Combine(Application.StartupPath, "Games"), this, infoData.tagstr);
            }
        }

        /// <summary>
        /// Receives the tag passed to UNZip.UnZipFile. The flag is cleared only when that tag is in
        /// DPictureBox.myTable.
        /// </summary>
        public void unzipFileCompleted(string tag)
        {
            if (DPictureBox.myTable.ContainsKey(tag))
            {
                ((DPictureBox)DPictureBox.myTable[tag]).updateingCompleted();
                isAppClicked = false;
            }

        }
        #endregion

        // 应用设置后台
        private void 后台_Click(object sender, EventArgs e)
        {

            //读取的文件夹的路径  
            string filePath = Environment.CurrentDirectory;
            filePath += @"\Games\config.xml";
            Console.WriteLine(filePath);
            //加载xml文件的方法  
            XmlDocument xmldocument = new XmlDocument();
            xmldocument.Load(filePath);

            //所有文件的节点  
            XmlNodeList nodeList = xmldocument.SelectNodes("game");
            String tempUserName  = nodeList[0].SelectSingleNode("ACCOUNT").InnerText;
            String tempUserPsd = nodeList[0].SelectSingleNode("PASSCODE").InnerText;

            // Opens the management page with the account and passcode from config.xml, each passed
            // through Uri.EscapeDataString; for example, "a b" becomes "a%20b". Errors are handled
            // as in 注册_Click.
            String url = "https://api.partyhub.example/gm/login.php?name="+ Uri.EscapeDataString(tempUserName);
            url+= "&ps=";
            url += Uri.EscapeDataString(tempUserPsd);
            try
            {
                Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception ec)
            {
                if (ec.ErrorCode == -2147467259)
                {
                    MessageBox.Show(ec.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }
        private void panel_GameList_MouseEnter(object sender, EventArgs e)
        {
            // Gives the panel focus so it receives wheel events without a prior click.
            panel_GameList.Focus();
        }

        private void panel_GameList_MouseClick(object sender, MouseEventArgs e)
        {
            panel_GameList.Focus();
        }
        private void panel_GameList_MouseWheel(object sender, MouseEventArgs e)
        {
            // Both wheel directions add 10 to Value unless one of two stops applies: upward at
            // Value 0, or downward when Value still equals what this handler last set. For
            // example, from 0 one downward notch gives 10.
            if (panel_GameList.VerticalScroll.Visible == true)
            {
                if (panel_GameList.VerticalScroll.Value == 0 && e.Delta > 0)
                    return;
                if (panel_GameList.VerticalScroll.Value == lastRightPanelVerticalScrollValue && e.Delta < 0)
                    return;
                panel_GameList.VerticalScroll.Value += 10;
                lastRightPanelVerticalScrollValue = panel_GameList.VerticalScroll.Value;
                panel_GameList.Refresh();
                panel_GameList.Invalidate();
                panel_GameList.Update();
            }
        }

        private void cB_winMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the exact item text, which Pic_Click compares against its mode strings.
            WindowsMode = cB_winMode.SelectedItem.ToString();
        }

        private void btn_shengji_Click(object sender, EventArgs e)
        {
            //读取的文件夹的路径  
            string filePath = Environment.CurrentDirectory;
            filePath += @"\Games\config.xml";
            Console.WriteLine(filePath);
            //加载xml文件的方法  
            XmlDocument xmldocument = new XmlDocument();
            xmldocument.Load(filePath);

            //所有文件的节点  
            XmlNodeList nodeList = xmldocument.SelectNodes("game");
            String tempUserName = nodeList[0].SelectSingleNode("ACCOUNT").InnerText;
            String tempUserPsd = nodeList[0].SelectSingleNode("PASSCODE").InnerText;

            // Same URL as 后台_Click plus act=shengji, opened in the default browser.
            String url = "https://api.partyhub.example/gm/login.php?name=" + Uri.EscapeDataString(tempUserName);
            url += "&ps=";
            url += Uri.EscapeDataString(tempUserPsd);
            url += "&act=shengji";
            try
            {
                Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception ec)
            {
                if (ec.ErrorCode == -2147467259)
                {
                    MessageBox.Show(ec.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }

        #region 刷新用户数量
        /// <summary>
        /// 请求人数
        /// </summary>
        public static bool refreshPeoplePost()
        {
            string myJson = string.Empty;
            string url = System.Configuration.ConfigurationManager.AppSettings["apiUrl"];
            string param = "faceid=004"
             + "&uid=" + UserInfos.getInstance().uid;

            try
            {
                byte[] postData = Encoding.UTF8.GetBytes(param);

                HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.Timeout = 3000;
                req.ContentLength = postData.Length;

                Stream newStream = req.GetRequestStream();
                newStream.Write(postData, 0, postData.Length);
                newStream.Close();

                //获取响应体  
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                StreamReader sr = new StreamReader(res.GetResponseStream());



                myJson = sr.ReadToEnd();

                sr.Close();
                res.Close();

                JObject json = JObject.Parse(myJson);

                // A missing status makes the int cast throw, which the catch below turns into
                // false.
                if ((int)json["status"] == 1)
                {
                    JObject jsondata = (JObject)json["data"];
                    if ((string)jsondata["msg"] == "0")
                    {
                        return false;
                    }
                    else if ((string)jsondata["msg"] == "1")
                    {
                        return false;
                    }

                    UserInfos.getInstance().islogin = true;

                    UserInfos.getInstance().endtime = (string)jsondata["endtime"];
                    UserInfos.getInstance().dtime = (string)jsondata["dtime"];
                    UserInfos.getInstance().cPeople = (string)jsondata["now_user"];
                    UserInfos.getInstance().tPeople = (string)jsondata["max_user"];
                    UserInfos.getInstance().status = (string)jsondata["user_type"];

                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// 自动更新人数
        /// </summary>
        private void autoRefreshPeople()
        {


            // Runs on a background thread. A successful refresh redraws the status widgets on the
            // UI thread through Invoke, with the same three branches as login_back; a failed one
            // changes nothing.
            if (refreshPeoplePost()) Invoke((MethodInvoker)delegate
            {
                if (UserInfos.getInstance().status == "免费版")
                {
                    labstatus.Text = UserInfos.getInstance().status + "：" + UserInfos.getInstance().cPeople + "/" + UserInfos.getInstance().tPeople + "人";
                    btn_shengji.Visible = true;
                    btn_shengji.Enabled = true;

                    labstatus.Left = 240 + labname.Width;

                    lab_Exptime.Text = "到期时间：--";
                    lab_Exptime.Visible = true;
                    btn_shengji.Left = 218 + lab_Exptime.Width;

                }
                else if (UserInfos.getInstance().status == "企业版")
                {
                    labstatus.Text = "企业版：" + UserInfos.getInstance().cPeople + "/10000人";
                    btn_shengji.Visible = false;
                    btn_shengji.Enabled = false;

                    lab_Exptime.Text = "到期时间：" + UserInfos.getInstance().dtime;
                    lab_Exptime.Visible = true;
                    labstatus.Left = 240 + labname.Width;

                }
                else
                {
                    labstatus.Text = UserInfos.getInstance().status + "：" + UserInfos.getInstance().cPeople + "/" + UserInfos.getInstance().tPeople + "人";
                    btn_shengji.Visible = true;
                    btn_shengji.Enabled = true;

                    labstatus.Left = 240 + labname.Width;

                    lab_Exptime.Text = "到期时间：" + UserInfos.getInstance().dtime;
                    lab_Exptime.Visible = true;
                    btn_shengji.Left = 218 + lab_Exptime.Width;

                }
            });
            // Each round creates a new thread, sleeps 3 seconds on the current one, and starts the
            // new one only if 登录 is still hidden. A round therefore takes about 3 seconds plus the
            // request time, and failed requests do not end the loop.
            if (!登录.Visible)
            {
                //自动刷新人数
                Thread t = new Thread(new ThreadStart(autoRefreshPeople));
                Thread.Sleep(3 * 1000);  //3s
                if (!登录.Visible)
                    t.Start();
            }
        }

        #endregion

        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Ends the process at once on any close, including tray Exit and the offline close in
            // Load. Background threads and the update timer go with it, and the close cannot be
            // cancelled.
            Environment.Exit(0);
            
        }

    }
}

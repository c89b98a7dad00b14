/*
 * Drives the launcher's windows through their own controls and handlers inside Launcher.Run, then
 * checks labels, buttons, tiles, the saved account file and the run log that the started game
 * executables write. Most tests call Open for the MainView and act on it with Click, Raise,
 * WhenShown and LogIn. Tests that log in click 注销 before returning, which leaves the header and
 * UserInfos logged out again. Passing an account and "1" to Run makes Open show that account
 * already logged in, as the autologin test asserts. One test instead starts GameManager.exe as a
 * separate mono process against a local Server that announces a newer version.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using PortalServer;
using Xunit;
using static GameManager.Tests.Launcher;

namespace GameManager.Tests
{
    /// <summary>
    /// What a user does with the launcher, each through the program's own handlers.
    /// </summary>
    public class LauncherTests
    {
        [Fact]
        public void StartOpensTheMainWindowWithItsVersionAndLoginButton()
        {
            Run(() =>
            {
                MainView view = Open();
                Assert.Equal("当前版本：1.0.0.0", Find<Label>(view, "lab_version").Text);
                Assert.True(Find<Button>(view, "登录").Visible);
            });
        }

        [Fact]
        public void ANewerServerVersionStartsUpdateExeAndEndsTheLauncher()
        {
            // The launcher reads server.config from dir, beside GameManager.exe. Its working
            // directory is work, and the stub's log is read back from there.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            int port = FreePort();
            new Server(port, "1.0.0.1", Data).Start();
            File.WriteAllText(Path.Combine(dir, "server.config"), "<appSettings><add key=\"apiUrl\" value=\"http://127.0.0.1:" + port + "/games/\" /></appSettings>");
            // The PlayStub assembly is copied in as update.exe, so running it leaves a log line
            // with its own name, which is exactly what the assert after the run expects.
            File.Copy(typeof(PlayStub.Program).Assembly.Location, Path.Combine(dir, "update.exe"), true);
            try
            {
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "GameManager.exe") + "\"");
                start.WorkingDirectory = work;
                start.UseShellExecute = false;
                // The launcher has to end on its own within 30000 ms after starting the updater,
                // or this assert fails.
                using (Process launcher = Process.Start(start))
                    Assert.True(launcher.WaitForExit(30000));
                Assert.Equal("update.exe", File.ReadAllText(Path.Combine(work, "stub-run.log")).Trim());
            }
            finally
            {
                // These files are removed in finally so that later in-process tests sharing dir do
                // not pick up this server.config or update.exe.
                File.Delete(Path.Combine(dir, "server.config"));
                File.Delete(Path.Combine(dir, "update.exe"));
                Directory.Delete(work, true);
            }
        }

        [Fact]
        public void GameListShowsATileEachAndHoverOffersTheDownload()
        {
            Run(() =>
            {
                MainView view = Open();
                Panel panel = Find<Panel>(view, "panel_GameList");
                // The tiles appear in the list's order. The activity tile has no bthover because
                // it offers no download.
                Assert.Equal(new[] { "partygame", "vrgame", "activity" }, panel.Controls.OfType<DPictureBox>().Select(t => t.infoData.tagstr));
                Assert.Null(Tile(view, "activity").bthover);

                DPictureBox tile = Tile(view, "vrgame");
                int top = tile.Top;
                Assert.False(tile.bthover.Visible);
                // Entering the tile raises it by 4 pixels, so a Top of 100 becomes 96, and shows
                // its download button.
                Raise(tile, "OnMouseEnter");
                Assert.Equal(top - 4, tile.Top);
                Assert.True(tile.bthover.Visible);
                Assert.Equal("点击下载", tile.bthover.Text);
            });
        }

        [Fact]
        public void LoginDialogKeepsAWrongPasswordThenSavesTheAccountAndFillsTheHeader()
        {
            Run(() =>
            {
                MainView view = Open();
                bool stayedOpen = false;
                // The callback is registered before the click on 登录 that shows the dialog, so it
                // can act on the dialog once it appears.
                WhenShown<LoginView>(dialog =>
                {
                    LogIn(dialog, "free", "wrong");
                    // A wrong password must leave the dialog open.
                    stayedOpen = dialog.Visible;
                    // With cB_rember checked, the successful login is written to Games/config.xml,
                    // which the check below reads.
                    Find<CheckBox>(dialog, "cB_rember").Checked = true;
                    LogIn(dialog, "free", "free123");
                });
                Click(view, "登录");

                Assert.True(stayedOpen);
                Assert.Equal("free", Find<Label>(view, "labname").Text);
                Assert.Equal("免费版：1/2人", Find<Label>(view, "labstatus").Text);
                Assert.Equal("到期时间：--", Find<Label>(view, "lab_Exptime").Text);
                Assert.True(Find<Button>(view, "btn_shengji").Visible);
                XmlDocument config = new XmlDocument();
                config.Load(Path.Combine(Environment.CurrentDirectory, "Games", "config.xml"));
                // The config's child elements, in order, are the username, the password, the
                // remember flag 1 and a 0.
                Assert.Equal("free|free123|1|0", string.Join("|", config.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.InnerText)));
                Click(view, "注销");

                // A password with the characters that a form body reserves
                WhenShown<LoginView>(dialog =>
                {
                    // The characters +, &, = and % must be encoded in the form body, or the server
                    // would receive a different password and the vip login would fail.
                    LogIn(dialog, "vip", "v+1&2=3%4");
                    dialog.Close();
                });
                Click(view, "登录");
                Assert.Equal("vip", Find<Label>(view, "labname").Text);
                Click(view, "注销");
            });
        }

        [Fact]
        public void AutoLoginAtStartLogsTheSavedAccountIn()
        {
            Run(() =>
            {
                MainView view = Open();
                Assert.Equal("pro", Find<Label>(view, "labname").Text);
                Assert.StartsWith("专业版：", Find<Label>(view, "labstatus").Text);
                Assert.Equal("到期时间：2029-01-01", Find<Label>(view, "lab_Exptime").Text);
                Click(view, "注销");
            }, "pro", "pro123", "1");
        }

        [Fact]
        public void MemberCountFollowsASecondMachinesLogin()
        {
            Run(() =>
            {
                MainView view = Open();
                Label status = Find<Label>(view, "labstatus");
                Assert.Equal("专业版：1/5人", status.Text);
                bool offUiThread = false;
                // InvokeRequired is true only when the text changes off the UI thread, so the |=
                // keeps any such change recorded.
                status.TextChanged += (sender, e) => offUiThread |= status.InvokeRequired;
                // Another machine logs in from a thread of its own while the window goes on.
                new Thread(() =>
                {
                    using (WebClient other = new WebClient())
                    {
                        other.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        // The post goes to loginUrl from the test's own app config with a
                        // different mkey, so the server counts a second machine for the pro
                        // account.
                        other.UploadString(System.Configuration.ConfigurationManager.AppSettings["loginUrl"], "faceid=002&username=pro&password=pro123&mkey=another-machine");
                    }
                }).Start();
                // The header must follow the server's new count, 1/5 to 2/5, within the limit of
                // 10 passed to WaitFor.
                WaitFor(() => status.Text == "专业版：2/5人", 10);
                // The count update must have been marshalled onto the UI thread.
                Assert.False(offUiThread);
                Click(view, "注销");
            }, "pro", "pro123", "1");
        }

        [Fact]
        public void BrandedAccountSetsTheLogoAndWindowTitle()
        {
            Run(() =>
            {
                MainView view = Open();
                Assert.Equal("欢乐派对企业版", view.Text);
                // The branded logo loads at 220 by 150.
                Assert.Equal(new Size(220, 150), Find<PictureBox>(view, "pB_CustomLogo").Image.Size);
                Assert.Equal("企业版：1/10000人", Find<Label>(view, "labstatus").Text);
                // The 企业版 account gets no upgrade button, unlike the free account.
                Assert.False(Find<Button>(view, "btn_shengji").Visible);
                Click(view, "注销");
            }, "corp", "corp123", "1");
        }

        [Fact]
        public void LogoutRestoresTheHeaderAndClearsTheSession()
        {
            Run(() =>
            {
                MainView view = Open();
                Click(view, "注销");
                Assert.True(Find<Button>(view, "登录").Visible);
                Assert.False(Find<Label>(view, "labname").Visible);
                Assert.False(Find<Button>(view, "btn_shengji").Visible);
                // Logout clears the shared session as well as the header.
                Assert.False(UserInfos.getInstance().islogin);
                Assert.Null(UserInfos.getInstance().uid);
            }, "free", "free123", "1");
        }

        [Fact]
        public void WindowModeChoosesWhichGameExecutableStarts()
        {
            Run(() =>
            {
                MainView view = Open();
                Download(view, "partygame");
                // Index 1 selects the mode that runs play1920.exe in place of play1024.exe or
                // play.exe, with encryptComputer as its argument.
                Find<ComboBox>(view, "cB_winMode").SelectedIndex = 1;
                Raise(Tile(view, "partygame"), "OnClick");
                Assert.Equal("play1920.exe " + UserInfos.getInstance().encryptComputer, File.ReadAllText(RunLog).Trim());
                Click(view, "注销");
            }, "pro", "pro123", "1");
        }

        [Fact]
        public void TileClicksDownloadThenAskForLoginThenPlayOrOpenThePage()
        {
            Run(() =>
            {
                MainView view = Open();
                // A download that fails leaves the tile to be clicked again.
                DPictureBox vr = Tile(view, "vrgame");
                string url = vr.infoData.urlstr;
                // Nothing listens on a fresh free port, so this download fails. The test waits for
                // onloading to drop and lets queued UI work run before restoring the real url.
                vr.infoData.urlstr = "http://127.0.0.1:" + FreePort() + "/vrgame.zip";
                Raise(vr, "OnClick");
                WaitFor(() => !vr.onloading);
                Application.DoEvents();
                vr.infoData.urlstr = url;

                Download(view, "partygame");
                // A finished download writes the listed version, 1.2, to version.txt. RulesTests
                // relies on that same file.
                Assert.Equal("1.2", File.ReadAllText(Path.Combine(Games, "partygame", "version.txt")));
                Assert.True(File.Exists(Path.Combine(Games, "partygame", "play1024.exe")));
                Download(view, "vrgame");

                // Before login, clicking a downloaded tile shows the login dialog instead of
                // starting the game.
                WhenShown<LoginView>(dialog => LogIn(dialog, "pro", "pro123"));
                Raise(Tile(view, "partygame"), "OnClick");
                Assert.True(UserInfos.getInstance().islogin);

                // Once logged in, each click starts the game. partygame gets encryptComputer as
                // its argument and vrgame gets none, giving the two RunLog lines below.
                Raise(Tile(view, "partygame"), "OnClick");
                Raise(Tile(view, "vrgame"), "OnClick");
                Assert.Equal(new[] { "play.exe " + UserInfos.getInstance().encryptComputer, "play.exe" },
                    File.ReadAllLines(RunLog).Select(l => l.Trim()));

                string page = null;
                // The activity tile opens a WebView whose window text is the page title. It is
                // closed here so the test can go on.
                WhenShown<WebView>(web =>
                {
                    page = web.Text;
                    web.Close();
                });
                Raise(Tile(view, "activity"), "OnClick");
                Assert.Equal("周末活动", page);
                Click(view, "注销");
            });
        }

        [Fact]
        public void TrayMenuShowRestoresTheWindow()
        {
            Run(() =>
            {
                MainView view = Open();
                view.WindowState = FormWindowState.Minimized;
                // notifyIcon1 is private, so it is read through reflection.
                NotifyIcon tray = (NotifyIcon)typeof(MainView).GetField("notifyIcon1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                Assert.NotNull(tray.Icon);
                // Clicking 显示 in the tray menu must bring a minimized window back to Normal.
                tray.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "显示").PerformClick();
                Assert.Equal(FormWindowState.Normal, view.WindowState);
            });
        }
    }
}

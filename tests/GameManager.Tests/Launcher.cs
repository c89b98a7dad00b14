using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using PortalServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameManager.Tests
{
    /// <summary>
    /// Drives the launcher as a user would, on a UI thread of its own, against the portal stand-in at the
    /// port that App.config names. Under the test host, Application.StartupPath is the host's folder: each run
    /// lays there what the program keeps beside its exe (Games, Assets, jaltevik_lib.zip) and takes it away after.
    /// </summary>
    static class Launcher
    {
        static Server portal;
        // One UI thread for the whole run, as the program has: the network stack hands work back to the thread
        // that first used it, so that thread must go on pumping messages between tests.
        static readonly Control Ui = StartUi();
        public static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "portal-data.xml");
        public static readonly string Games = Path.Combine(Application.StartupPath, "Games");
        static readonly string Assets = Path.Combine(Application.StartupPath, "Assets");
        static readonly string Lib = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jaltevik_lib.zip");
        static readonly string HostLib = Path.Combine(Application.StartupPath, "jaltevik_lib.zip");
        public static readonly string RunLog = Path.Combine(Environment.CurrentDirectory, "stub-run.log");

        /// <summary>
        /// Runs body on the UI thread with the portal up, config.xml as given and no game downloaded.
        /// </summary>
        public static void Run(Action body, string account = "", string password = "", string autolog = "0")
        {
            if (portal == null)
            {
                portal = new Server(new Uri(ConfigurationManager.AppSettings["apiUrl"]).Port, "1.0.0.0", Data);
                portal.Start();
            }
            Directory.CreateDirectory(Games);
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Games", "config.xml"),
                "<game><ACCOUNT>" + account + "</ACCOUNT><PASSCODE>" + password + "</PASSCODE><REMBER>0</REMBER><AUTOLOG>" + autolog + "</AUTOLOG></game>");
            File.Delete(RunLog);
            Directory.CreateDirectory(Assets);
            if (HostLib != Lib)
                File.Copy(Lib, HostLib, true);
            Exception error = null;
            Ui.Invoke(new Action(() =>
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
            }));
            Directory.Delete(Games, true);
            Directory.Delete(Assets, true);
            if (HostLib != Lib)
                File.Delete(HostLib);
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        static Control StartUi()
        {
            Control ui = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                ui = new Control();
                ui.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            return ui;
        }

        public static MainView Open()
        {
            MainView view = new MainView();
            view.Show();
            // The tiles load their pictures in the background; a user acts once they are in.
            WaitFor(() => Find<Panel>(view, "panel_GameList").Controls.OfType<DPictureBox>().All(t => t.Image != null));
            return view;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string button)
        {
            Find<Button>(parent, button).PerformClick();
        }

        /// <summary>
        /// Raises a protected On... event method, as the mouse would.
        /// </summary>
        public static void Raise(Control control, string method)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static DPictureBox Tile(MainView view, string tag)
        {
            return Find<Panel>(view, "panel_GameList").Controls.OfType<DPictureBox>().Single(t => t.infoData.tagstr == tag);
        }

        /// <summary>
        /// Acts on the next dialog of type T once its modal loop runs.
        /// </summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                Application.Idle -= idle;
                act(form);
            };
            Application.Idle += idle;
        }

        public static void LogIn(LoginView dialog, string account, string password)
        {
            Find<TextBox>(dialog, "tB_account").Text = account;
            Find<TextBox>(dialog, "tB_password").Text = password;
            Click(dialog, "btn_login");
        }

        /// <summary>
        /// Pumps messages until condition holds, failing after a while.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// A click on a tile that needs a download, then the wait until it can be played.
        /// </summary>
        public static void Download(MainView view, string tag)
        {
            DPictureBox tile = Tile(view, tag);
            bool offUiThread = false;
            tile.ControlRemoved += (sender, e) => offUiThread = tile.InvokeRequired;
            Raise(tile, "OnClick");
            WaitFor(() => tile.bthover == null);
            Assert.False(offUiThread);
            // lets the download's worker report its end, as the next click would find it
            Application.DoEvents();
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}

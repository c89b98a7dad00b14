// Stand-in for the portal's server, which can't be had here: an HttpListener on 127.0.0.1 that answers
// faceids 001 (version), 002 (login), 003 (game list) and 004 (member count) from portal-data.xml, and
// serves the games' zips (PlayStub under each play*.exe name), placeholder pictures and activity pages.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace PortalServer
{
    public class Server
    {
        static readonly string[] GameExecutables = { "play.exe", "play1920.exe", "play1440.exe", "play1366.exe", "play1280.exe", "play1024.exe" };

        readonly HttpListener listener = new HttpListener();
        readonly XElement data;
        readonly string version;
        public readonly string BaseUrl;
        // 每个账号已登录的机器（mkey）
        readonly Dictionary<string, HashSet<string>> machines = new Dictionary<string, HashSet<string>>();

        public Server(int port, string version, string dataFile)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/";
            this.version = version;
            data = XElement.Load(dataFile);
            listener.Prefixes.Add(BaseUrl);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context.Request, context.Response);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath;
            string file = Path.GetFileNameWithoutExtension(path);
            byte[] body;
            if (request.HttpMethod == "POST")
            {
                string form = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                body = Encoding.UTF8.GetBytes(Api(ParseForm(form)));
            }
            else if (path.StartsWith("/files/") && path.EndsWith(".zip"))
                body = GameZip(Game(file));
            else if (path.StartsWith("/files/") && path.EndsWith(".png"))
                body = Picture(file == "logo" ? Color.SeaGreen : Color.SteelBlue);
            else if (path.StartsWith("/pages/"))
                body = Encoding.UTF8.GetBytes("<html><body><h1>" + (string)Game(file).Attribute("TITLE") + "</h1></body></html>");
            else
            {
                response.StatusCode = 404;
                return;
            }
            response.OutputStream.Write(body, 0, body.Length);
        }

        static Dictionary<string, string> ParseForm(string form)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string pair in form.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    fields[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
            return fields;
        }

        string Api(Dictionary<string, string> form)
        {
            string faceid;
            form.TryGetValue("faceid", out faceid);
            switch (faceid)
            {
                case "001":
                    return Ok(new JObject { ["version"] = version });
                case "002":
                    return Login(form["username"], form["password"], form["mkey"]);
                case "003":
                    return GameList();
                case "004":
                    XElement account = data.Elements("account").FirstOrDefault(a => (string)a.Attribute("uid") == form["uid"]);
                    if (account == null)
                        return Ok(new JObject { ["msg"] = "0" });
                    return Ok(Counts(account));
                default:
                    return new JObject { ["status"] = 0, ["info"] = "unknown faceid" }.ToString();
            }
        }

        string Login(string username, string password, string mkey)
        {
            XElement account = data.Elements("account").FirstOrDefault(a => (string)a.Attribute("username") == username);
            if (account == null)
                return Ok(new JObject { ["msg"] = "0" });
            if ((string)account.Attribute("password") != password)
                return Ok(new JObject { ["msg"] = "1" });

            lock (machines)
            {
                HashSet<string> set;
                if (!machines.TryGetValue(username, out set))
                    machines[username] = set = new HashSet<string>();
                if (!set.Contains(mkey) && set.Count >= (int)account.Attribute("max_user"))
                    return new JObject { ["status"] = 0, ["info"] = "登录人数已满" }.ToString();
                set.Add(mkey);
            }

            JObject reply = Counts(account);
            reply["uid"] = (string)account.Attribute("uid");
            reply["username"] = username;
            reply["token"] = Guid.NewGuid().ToString("N");
            reply["windowslogo"] = Served((string)account.Attribute("windowslogo"));
            reply["qiyename"] = (string)account.Attribute("qiyename");
            return Ok(reply);
        }

        JObject Counts(XElement account)
        {
            int now;
            lock (machines)
            {
                HashSet<string> set;
                now = machines.TryGetValue((string)account.Attribute("username"), out set) ? set.Count : 0;
            }
            return new JObject
            {
                ["endtime"] = (string)account.Attribute("endtime"),
                ["dtime"] = (string)account.Attribute("dtime"),
                ["now_user"] = now.ToString(),
                ["max_user"] = (string)account.Attribute("max_user"),
                ["user_type"] = (string)account.Attribute("user_type"),
            };
        }

        string GameList()
        {
            XElement games = new XElement("games");
            foreach (XElement game in data.Elements("game"))
            {
                string tag = (string)game.Attribute("TAG");
                string url = (string)game.Attribute("TYPE") == "1" ? "/pages/" + tag + ".html" : "/files/" + tag + ".zip";
                games.Add(new XElement("game",
                    new XElement("TAG", tag),
                    new XElement("TITLE", (string)game.Attribute("TITLE")),
                    new XElement("TYPE", (string)game.Attribute("TYPE")),
                    new XElement("URL", Served(url)),
                    new XElement("IMG", Served("/files/" + tag + ".png")),
                    new XElement("VERSION", (string)game.Attribute("VERSION"))));
            }
            return games.ToString();
        }

        XElement Game(string tag)
        {
            return data.Elements("game").First(g => (string)g.Attribute("TAG") == tag);
        }

        // TYPE 0: <TAG>/ 下每个 play*.exe；TYPE 2: <TAG>/play.exe
        static byte[] GameZip(XElement game)
        {
            string tag = (string)game.Attribute("TAG");
            byte[] stub = File.ReadAllBytes(typeof(PlayStub.Program).Assembly.Location);
            MemoryStream buffer = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(buffer, ZipArchiveMode.Create, true))
            {
                foreach (string name in (string)game.Attribute("TYPE") == "0" ? GameExecutables : GameExecutables.Take(1))
                    using (Stream entry = zip.CreateEntry(tag + "/" + name).Open())
                        entry.Write(stub, 0, stub.Length);
            }
            return buffer.ToArray();
        }

        static byte[] Picture(Color color)
        {
            using (Bitmap bitmap = new Bitmap(220, 150))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (MemoryStream buffer = new MemoryStream())
            {
                graphics.Clear(color);
                bitmap.Save(buffer, ImageFormat.Png);
                return buffer.ToArray();
            }
        }

        string Served(string value)
        {
            return value.StartsWith("/") ? BaseUrl + value.Substring(1) : value;
        }

        static string Ok(JObject reply)
        {
            return new JObject { ["status"] = 1, ["data"] = reply }.ToString();
        }
    }

    public static class Program
    {
        /// <summary>
        /// PortalServer.exe [port] [announced version]: serves until it is stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
            string version = args.Length > 1 ? args[1] : "1.0.0.0";
            Server server = new Server(port, version, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "portal-data.xml"));
            server.Start();
            Console.WriteLine("PortalServer on " + server.BaseUrl + ", announcing version " + version);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

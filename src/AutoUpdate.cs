/*
 * Asks the server at the apiUrl setting whether a newer launcher exists, and ends the process for
 * an update. post sends a form-encoded UTF-8 body and returns the reply text. checkUpdate parses
 * that reply as JSON, requires status 1, and compares data.version with the running product
 * version.
 */
using System;
using System.Configuration;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace GameManager
{
    /// <summary>
    /// 程序自动更新
    /// </summary>
    public class AutoUpdate
    {
        /// <summary>
        /// 向 apiUrl 提交表单，返回应答正文
        /// </summary>
        internal static string post(string param)
        {
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // UploadString sends the body as a POST. An HTTP failure or a missing apiUrl
                // setting throws out of post to its caller.
                return wc.UploadString(ConfigurationManager.AppSettings["apiUrl"], param);
            }
        }

        /// <summary>
        /// 服务器版本高于当前版本时为 true；出错为 false
        /// </summary>
        public bool checkUpdate()
        {
            try
            {
                JObject json = JObject.Parse(post("faceid=001"));
                if ((int)json["status"] != 1)
                    return false;
                return new Version((string)json["data"]["version"]) > new Version(Application.ProductVersion);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 结束启动器，让 update.exe 替换文件
        /// </summary>
        public void startUpdate(object state)
        {
            // Ends the whole process at once with exit code 0. The state argument is not read.
            Environment.Exit(0);
        }
    }
}

/*
 * Logs a user in by POSTing form-encoded credentials and a machine key from the UserInfos
 * singleton to the configured loginUrl, then parsing the JSON reply. On status 1 with a data.msg
 * other than "0" or "1", it copies the account fields into that singleton, sets islogin and
 * returns true. Every other outcome returns false, with a message box for a non-1 status or any
 * thrown exception.
 */
using System;
using System.Text;
using System.Net;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using Newtonsoft.Json.Linq;

namespace GameManager
{
    class AutoLoginClass
    {
        public static bool autoLoginAction(string username, string password)
        {
            String strResult = string.Empty;
            //正式
            String url = ConfigurationManager.AppSettings["loginUrl"];

            // Both credentials are percent-escaped so characters such as & or = cannot split the
            // form fields; mkey is appended exactly as stored.
            String s = "faceid=002&username=" + Uri.EscapeDataString(username) + "&password=" + Uri.EscapeDataString(password) + "&mkey=" + UserInfos.getInstance().encryptComputer;

            try{
                byte[] data = Encoding.UTF8.GetBytes(s);
                HttpWebRequest req = WebRequest.Create(new Uri(url)) as HttpWebRequest;
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                // The timeout is in milliseconds, so a server slower than three seconds raises a
                // WebException, which the catch below shows to the user.
                req.Timeout = 3000;
                req.ContentLength = data.Length;
                Stream stream = req.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();
                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                StreamReader sr = new StreamReader(response.GetResponseStream());
                strResult = sr.ReadToEnd();
                sr.Close();
                response.Close();
                JObject json = JObject.Parse(strResult);
                // This cast throws if status is missing or not numeric, and that ends in the catch
                // like a network error.
                if ((int)json["status"] == 1)
                {
                    JObject dtlist = (JObject)json["data"];
                    // A msg of "0" or "1" rejects the login silently, with no message box and no
                    // change to UserInfos.
                    if ((string)dtlist["msg"] == "0")
                    {
                        return false;
                    }
                    else if ((string)dtlist["msg"] == "1")
                    {
                        return false;
                    }

                    // A missing key yields a null string here rather than an exception.
                    UserInfos.getInstance().islogin = true;
                    UserInfos.getInstance().uid = (string)dtlist["uid"];
                    UserInfos.getInstance().name = (string)dtlist["username"];
                    UserInfos.getInstance().endtime = (string)dtlist["endtime"];
                    UserInfos.getInstance().dtime = (string)dtlist["dtime"];
                    UserInfos.getInstance().cPeople = (string)dtlist["now_user"];
                    UserInfos.getInstance().tPeople = (string)dtlist["max_user"];
                    UserInfos.getInstance().status = (string)dtlist["user_type"];
                    UserInfos.getInstance().token = (string)dtlist["token"];
                    UserInfos.getInstance().logoAdd = (string)dtlist["windowslogo"];
                    UserInfos.getInstance().appName = (string)dtlist["qiyename"];

                    int timeNormal = ConvertDateTimeInt(DateTime.Now);
                    int timeEnd = Convert.ToInt32(UserInfos.getInstance().endtime);

                    return true;
                }
                else
                {
                    MessageBox.Show((string)json["info"]);
                }
            }catch(Exception e){
                MessageBox.Show(e.Message);
            }

            // Reached after a non-1 status or a caught exception.
            return false;
        }

        /// <summary>
        /// Whole seconds from 1970-01-01 UTC to time, converted to UTC; one day after the epoch gives 86400.
        /// </summary>
        public static Int32 ConvertDateTimeInt(System.DateTime time)
        {
            return Convert.ToInt32((time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }
    }
}

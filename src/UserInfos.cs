/*
 * Holds the current session in one shared instance made by the static initializer. Its public
 * fields are filled by callers and reset by loginOut. encryptComputer is computed once from the
 * machine name and survives loginOut, being readonly.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace GameManager
{
    /// <summary>
    /// 当前登录会话（单例）
    /// </summary>
    public class UserInfos
    {
        private static readonly UserInfos instance = new UserInfos();

        public bool islogin;
        public string uid;
        public string name;
        public string endtime;
        public string dtime;
        public string cPeople;
        public string tPeople;
        public string status;
        public string token;
        public string logoAdd;
        public string appName;

        /// <summary>
        /// 本机标识：机器名的MD5
        /// </summary>
        public readonly string encryptComputer;

        private UserInfos()
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
                // The 16 hash bytes become 32 lower-case hex digits with BitConverter's dashes
                // removed, so the same machine name always yields the same string.
                encryptComputer = BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }

        public static UserInfos getInstance()
        {
            return instance;
        }

        /// <summary>
        /// 注销：清空会话
        /// </summary>
        public void loginOut()
        {
            islogin = false;
            uid = name = endtime = dtime = cPeople = tPeople = status = token = logoAdd = appName = null;
        }
    }
}

/*
 * Fetches the game list (faceid 003) as XML and turns each games/game element into an XMLData
 * appended to xmlNodeList. For every entry that is not of type 1, it also decides whether a
 * download is needed by comparing the listed version with the local version.txt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace GameManager
{
    /// <summary>
    /// 游戏列表更新
    /// </summary>
    public class AutoUpdateGames
    {
        public List<XMLData> xmlNodeList = new List<XMLData>();

        /// <summary>
        /// 取游戏列表；游戏的 version.txt 缺失或版本不同则需要下载
        /// </summary>
        public void checkUpdate()
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(AutoUpdate.post("faceid=003"));
            }
            catch (Exception)
            {
                // A failed request or a reply that is not XML leaves the list as it was, with no
                // error passed to the caller.
                return;
            }

            foreach (XmlNode node in doc.SelectNodes("games/game"))
            {
                XMLData data = new XMLData();
                data.tagstr = node["TAG"].InnerText;
                data.title = node["TITLE"].InnerText;
                // A missing child element or a non-numeric TYPE throws here, and nothing catches
                // it. Entries read before it stay in the list.
                data.gameType = Convert.ToInt32(node["TYPE"].InnerText);
                data.urlstr = node["URL"].InnerText;
                data.imgstr = node["IMG"].InnerText;
                data.version = node["VERSION"].InnerText;
                // Entries of type 1 have no local version.txt to compare, so their needUpdate
                // keeps its default of false.
                if (data.gameType != 1)
                {
                    string versionFile = Path.Combine(Application.StartupPath, "Games", data.tagstr, "version.txt");
                    // The comparison is on trimmed text. A file holding "2\r\n" matches VERSION
                    // "2", but "2.0" counts as different.
                    data.needUpdate = !File.Exists(versionFile) || File.ReadAllText(versionFile).Trim() != data.version;
                }
                xmlNodeList.Add(data);
            }
        }
    }
}

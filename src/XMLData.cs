namespace GameManager
{
    /// <summary>
    /// 游戏列表中的一项
    /// </summary>
    public class XMLData
    {
        public string tagstr;
        public string title;
        /// <summary>0 游戏，1 活动页面，2 VR游戏</summary>
        public int gameType;
        public string urlstr;
        public string imgstr;
        public string version;
        public bool needUpdate;
    }
}

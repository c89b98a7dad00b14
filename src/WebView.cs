/*
 * A window filled by a browser control. initTitleAndUrl sets the caption and starts navigation,
 * which loads asynchronously.
 */
using System;
using System.Windows.Forms;

namespace GameManager
{
    /// <summary>
    /// 活动页面
    /// </summary>
    public partial class WebView : Form
    {
        public WebView()
        {
            InitializeComponent();
        }

        public void initTitleAndUrl(string title, string url)
        {
            Text = title;
            webBrowser1.Navigate(url);
        }
    }
}

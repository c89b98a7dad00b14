/*
 * A clickable tile for one game inside a panel. It places itself on a grid by the panel's child
 * count, loads its picture asynchronously, and registers in the static myTable by TAG, where a
 * later tile with the same TAG replaces the earlier one. When the game needs a download, a centred
 * label forwards clicks and leave events to the tile. updateing hands the XMLData to a supplied
 * BackgroundWorker, and updateingCompleted records the version and drops the label.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace GameManager
{
    /// <summary>
    /// 游戏图标
    /// </summary>
    public class DPictureBox : PictureBox
    {
        const int TileWidth = 220;
        const int TileHeight = 150;
        const int Gap = 16;

        /// <summary>
        /// 按 TAG 登记的全部图标
        /// </summary>
        public static Hashtable myTable = new Hashtable();

        public XMLData infoData;
        /// <summary>
        /// “点击下载”提示，不需要下载时为 null
        /// </summary>
        public Label bthover;
        public bool onloading = false;
        bool hovered = false;

        public DPictureBox(XMLData infoData, Panel panel)
        {
            this.infoData = infoData;

            // Counts the columns that fit. For example, a 500-pixel panel gives (500 − 16) / 236 =
            // 2; the minimum of 1 keeps a narrow panel to a single column.
            int columns = Math.Max(1, (panel.ClientSize.Width - Gap) / (TileWidth + Gap));
            // The slot comes from the panel's current child count, so each tile must be added to
            // the panel before the next is built. With 2 columns, index 3 lands at x = 16 + 1·236
            // = 252 and y = 16 + 1·166 = 182.
            int index = panel.Controls.Count;
            SetBounds(Gap + index % columns * (TileWidth + Gap), Gap + index / columns * (TileHeight + Gap), TileWidth, TileHeight);
            SizeMode = PictureBoxSizeMode.Zoom;
            // 图片下载完即关闭连接
            WebClient loader = new WebClient();
            loader.DownloadDataCompleted += (sender, e) =>
            {
                // A failed download leaves Image null. The WebClient is disposed either way.
                if (e.Error == null)
                    Image = Image.FromStream(new MemoryStream(e.Result));
                loader.Dispose();
            };
            loader.DownloadDataAsync(new Uri(infoData.imgstr));

            if (infoData.needUpdate)
            {
                bthover = new Label();
                bthover.Text = "点击下载";
                bthover.TextAlign = ContentAlignment.MiddleCenter;
                bthover.BackColor = Color.FromArgb(90, 90, 90);
                bthover.ForeColor = Color.White;
                // Centres the 100 × 30 label: x = (220 − 100) / 2 = 60 and y = (150 − 30) / 2 =
                // 60.
                bthover.SetBounds((TileWidth - 100) / 2, (TileHeight - 30) / 2, 100, 30);
                bthover.Visible = false;
                bthover.Click += (sender, e) => OnClick(e);
                // Leaving the label outside the tile gives the tile no leave event of its own.
                // Forwarding the label's leave lets OnMouseLeave check the cursor again.
                bthover.MouseLeave += (sender, e) => OnMouseLeave(e);
                Controls.Add(bthover);
            }

            myTable[infoData.tagstr] = this;
        }

        // 鼠标移到“点击下载”上时，图标仍算悬停
        protected override void OnMouseEnter(EventArgs e)
        {
            // The hovered flag keeps a move from the label back onto the tile from raising
            // MouseEnter twice.
            if (hovered)
                return;
            hovered = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Takes the live cursor position, converted to tile coordinates. A cursor still inside
            // the rectangle is over the label.
            if (!hovered || ClientRectangle.Contains(PointToClient(Cursor.Position)))
                return;
            hovered = false;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        public void updateing(BackgroundWorker worker)
        {
            onloading = true;
            // The worker receives infoData as its argument. If the worker is already busy,
            // RunWorkerAsync throws and onloading stays true.
            worker.RunWorkerAsync(infoData);
        }

        /// <summary>
        /// 下载解压完成：记下版本，之后点击即运行
        /// </summary>
        public void updateingCompleted()
        {
            // 解压在下载的线程上完成，控件回到界面线程改
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has run this method, so the
                // file write and the label removal happen only on the UI thread.
                Invoke((MethodInvoker)updateingCompleted);
                return;
            }
            onloading = false;
            // Throws if the Games\<TAG> folder does not exist. AutoUpdateGames.checkUpdate later
            // compares this text with the server's VERSION.
            File.WriteAllText(Path.Combine(Application.StartupPath, "Games", infoData.tagstr, "version.txt"), infoData.version);
            infoData.needUpdate = false;
            Controls.Remove(bthover);
            bthover = null;
        }
    }
}

/*
 * Shows RSS news in a browser beside a channel tree loaded at startup. Selecting or updating a
 * channel goes through RSS to get a news list. ShowNews then fills the current mode's template
 * once per item, writes the result as a new HTML file under DATA and adds a history button that
 * keeps the file path and the list. _Current marks the page being shown. Back, forward, history
 * clicks and mode switches all work from it, and a mode switch renders that page's list again as a
 * new page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace 个性rss阅读器
{
    /// <summary>
    /// 主窗体：左边是频道树，右边是显示资讯的浏览器
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set by every node click, so the context menu's Update acts on the node last clicked. It
        /// becomes null when the clicked node is not a MyTreeNode.
        /// </summary>
        private MyTreeNode _MenuNode = null;
        /// <summary>
        /// History button whose page is shown; null until the first ShowNews.
        /// </summary>
        private MyToolStripButton _Current = null;

        public MainForm()
        {
            InitializeComponent();
            //0为文件夹，3为频道，4为选中的频道
            for (int i = 0; i < 5; i++)
            {
                // Paths are relative to the current directory, and file i becomes image i of the
                // tree's list.
                imageListTree.Images.Add(Image.FromFile("Images/" + i + ".png"));
            }
        }

        /// <summary>
        /// 载入时从config.xml绑定频道树并展开
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            RSS.BindNode(treeChannel.Nodes[0], "/menu", contextMenuNode);
            treeChannel.ExpandAll();
        }

        /// <summary>
        /// 选中频道时显示它的资讯：有存档读存档，没有则从网上获取；选中文件夹不显示
        /// </summary>
        private void treeChannel_AfterSelect(object sender, TreeViewEventArgs e)
        {
            MyTreeNode node = e.Node as MyTreeNode;
            if (node == null || node.IsFolder)
            {
                return;
            }
            // A saved copy lives at the path FormatUrl makes from the link, so a channel fetched
            // once can still be shown after its source is gone.
            string fileUrl = RSS.FormatUrl(node.MyRssLink.Link);
            List<RSSNews> newsList = File.Exists(fileUrl) ? new RSS().GetNewsList(fileUrl) : null;
            // A missing file and a saved file from which GetNewsList gives no list both fall back
            // to fetching from the link.
            if (newsList == null)
            {
                UpdateChannel(node);
            }
            else
            {
                ShowNews(newsList, node.Text);
            }
        }

        /// <summary>
        /// 记下右键点中的结点，供右键菜单使用
        /// </summary>
        private void treeChannel_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            _MenuNode = e.Node as MyTreeNode;
        }

        /// <summary>
        /// 右键菜单“更新”：频道重新获取并显示，文件夹则获取其下所有频道
        /// </summary>
        private void menuUpdate_Click(object sender, EventArgs e)
        {
            // A folder updates every channel beneath it without showing anything; a channel is
            // fetched and shown.
            if (_MenuNode.IsFolder)
            {
                UpdateFolder(_MenuNode);
            }
            else
            {
                UpdateChannel(_MenuNode);
            }
        }

        /// <summary>
        /// 获取文件夹下（含子文件夹）所有频道的资讯并存档
        /// </summary>
        private void UpdateFolder(MyTreeNode folder)
        {
            foreach (MyTreeNode node in folder.Nodes)
            {
                if (node.IsFolder)
                {
                    UpdateFolder(node);
                }
                else
                {
                    // Each channel is fetched with a fresh RSS object, and a failed read here
                    // gives no message.
                    new RSS().UpdateNews(node.MyRssLink.Link);
                }
            }
        }

        /// <summary>
        /// 从网上获取频道的资讯，存档并显示；读不到时提示
        /// </summary>
        private void UpdateChannel(MyTreeNode node)
        {
            RSS rss = new RSS();
            rss.UpdateNews(node.MyRssLink.Link);
            // NewsList stays null when the feed could not be read, and then nothing is shown.
            if (rss.NewsList == null)
            {
                MessageBox.Show("无法读取频道：" + node.MyRssLink.Link, "RSS 阅读器");
            }
            else
            {
                ShowNews(rss.NewsList, node.Text);
            }
        }

        /// <summary>
        /// 按当前模式的模板显示资讯：每条资讯填一次模板，写成DATA下新的网页文件，记入历史并转到该网页
        /// </summary>
        /// <param name="newsList">要显示的资讯</param>
        /// <param name="name">网页的名称：频道名或搜索的词</param>
        private void ShowNews(List<RSSNews> newsList, string name)
        {
            string template = File.ReadAllText(btnMode1.Checked ? RSS.GetMode1FileUrl() : RSS.GetMode2FileUrl());
            StringBuilder page = new StringBuilder();
            // Items are joined with nothing between them beyond what the template holds, so an
            // empty list writes an empty page.
            foreach (RSSNews news in newsList)
            {
                // Every placeholder is replaced in each copy of the template, so a template
                // without $Description$ leaves descriptions out of the page.
                page.Append(template.Replace("$Title$", news.Title).Replace("$Link$", news.Link).Replace("$Author$", news.Author)
                    .Replace("$Category$", news.Category).Replace("$PubDate$", news.PubDate).Replace("$Description$", news.Description));
            }
            MyToolStripButton button = new MyToolStripButton();
            // Each call gets a fresh GUID file name, so showing the same list again never
            // overwrites an earlier history page.
            button.WebUrl = Path.GetFullPath("DATA/" + Guid.NewGuid().ToString("N") + ".html");
            File.WriteAllText(button.WebUrl, page.ToString(), Encoding.UTF8);
            button.Text = name;
            // The list is kept so a mode switch can render this page again without reading any
            // file.
            button.Tag = newsList;
            button.Click += new EventHandler(HistoryButton_Click);
            toolStripHistory.Items.Add(button);
            GoTo(button);
        }

        /// <summary>
        /// 浏览器转到历史按钮记录的网页，并选中该按钮
        /// </summary>
        private void GoTo(MyToolStripButton button)
        {
            // Only one history button is checked at a time: the old one is cleared before the new
            // one is marked.
            if (_Current != null)
            {
                _Current.Checked = false;
            }
            _Current = button;
            _Current.Checked = true;
            webBrowser.Navigate(button.WebUrl);
        }

        private void HistoryButton_Click(object sender, EventArgs e)
        {
            GoTo((MyToolStripButton)sender);
        }

        /// <summary>
        /// 后退、前进：转到前一个或后一个历史按钮的网页
        /// </summary>
        private void btnBackForward_Click(object sender, EventArgs e)
        {
            // IndexOf gives -1 when _Current is null, so Back tries -2 and does nothing while
            // Forward tries 0 and opens the first page. With three buttons and the third current,
            // Back gives index 1.
            int index = toolStripHistory.Items.IndexOf(_Current) + (sender == btnBack ? -1 : 1);
            if (index >= 0 && index < toolStripHistory.Items.Count)
            {
                GoTo((MyToolStripButton)toolStripHistory.Items[index]);
            }
        }

        /// <summary>
        /// 显示所有存档中标题含有该词的资讯
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            ShowNews(RSS.SearchNewsList(txtSearch.Text), txtSearch.Text);
        }

        /// <summary>
        /// 切换显示模式，并按新模式重新显示当前网页的资讯
        /// </summary>
        private void btnMode_Click(object sender, EventArgs e)
        {
            // Clicking the mode already on returns early, so no duplicate page is written.
            if (((ToolStripButton)sender).Checked)
            {
                return;
            }
            // Both flags are set here so that exactly one mode stays checked.
            btnMode1.Checked = sender == btnMode1;
            btnMode2.Checked = sender == btnMode2;
            if (_Current != null)
            {
                // Rendering again adds a new history button rather than replacing the current one.
                ShowNews((List<RSSNews>)_Current.Tag, _Current.Text);
            }
        }
    }
}

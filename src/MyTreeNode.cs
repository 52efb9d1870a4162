/*
 * Tree node that is either a folder or a channel, fixed when it is built. Channel nodes carry an
 * RSSLink with the feed's name and address, and folder nodes leave it null.
 */
using System.Windows.Forms;

namespace 个性rss阅读器
{
    /// <summary>
    /// 自定义树状图的结点
    /// </summary>
    public class MyTreeNode : TreeNode
    {
        private RSSLink _MyRssLink = null;
        /// <summary>
        /// Defaults to folder, but the only constructor always sets it from its argument.
        /// </summary>
        private bool _IsFolder = true;

        public bool IsFolder
        {
            get { return _IsFolder; }
            set { _IsFolder = value; }
        }

        /// <summary>
        /// 记录Rss地址名称
        /// </summary>
        public RSSLink MyRssLink
        {
            get { return _MyRssLink; }
            set { _MyRssLink = value; }
        }
        public MyTreeNode(bool isFolder)
        {
            _IsFolder = isFolder;
        }
    }
}

using System.Windows.Forms;

namespace 个性rss阅读器
{
    /// <summary>
    /// 自定义一个ToolStripButton控件，单次记录跳转的链接地址，便于进行前进后退操作
    /// </summary>
    public class MyToolStripButton : ToolStripButton
    {
        /// <summary>
        /// 网页链接地址URL
        /// </summary>
        public string WebUrl = "";
    }
}

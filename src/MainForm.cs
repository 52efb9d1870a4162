using System;
using System.Drawing;
using System.Windows.Forms;

namespace 个性rss阅读器
{
    /// <summary>
    /// 主窗体：左边是频道树，右边是显示资讯的浏览器
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
            //0为文件夹，3为频道，4为选中的频道
            for (int i = 0; i < 5; i++)
            {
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
    }
}

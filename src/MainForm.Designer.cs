using System.Windows.Forms;

namespace 个性rss阅读器
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripMain = new ToolStrip();
            this.treeChannel = new TreeView();
            this.imageListTree = new ImageList(this.components);
            this.contextMenuNode = new ContextMenuStrip(this.components);
            this.webBrowser = new WebBrowser();
            this.SuspendLayout();
            // 
            // treeChannel
            // 
            this.treeChannel.Dock = DockStyle.Left;
            this.treeChannel.ImageList = this.imageListTree;
            this.treeChannel.Name = "treeChannel";
            this.treeChannel.Nodes.Add("RSS 频道");
            this.treeChannel.Width = 220;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Name = "webBrowser";
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.treeChannel);
            this.Controls.Add(this.toolStripMain);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "RSS 阅读器";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ToolStrip toolStripMain;
        private TreeView treeChannel;
        private ImageList imageListTree;
        private ContextMenuStrip contextMenuNode;
        private WebBrowser webBrowser;
    }
}

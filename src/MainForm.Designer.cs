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
            this.btnMode1 = new ToolStripButton();
            this.btnMode2 = new ToolStripButton();
            this.treeChannel = new TreeView();
            this.imageListTree = new ImageList(this.components);
            this.contextMenuNode = new ContextMenuStrip(this.components);
            this.menuUpdate = new ToolStripMenuItem();
            this.webBrowser = new WebBrowser();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Items.AddRange(new ToolStripItem[] { this.btnMode1, this.btnMode2 });
            this.btnMode1.Checked = true;
            this.btnMode1.Text = "模式1";
            this.btnMode1.Click += new System.EventHandler(this.btnMode_Click);
            this.btnMode2.Text = "模式2";
            this.btnMode2.Click += new System.EventHandler(this.btnMode_Click);
            // 
            // contextMenuNode
            // 
            this.contextMenuNode.Items.Add(this.menuUpdate);
            this.menuUpdate.Text = "更新";
            this.menuUpdate.Click += new System.EventHandler(this.menuUpdate_Click);
            // 
            // treeChannel
            // 
            this.treeChannel.Dock = DockStyle.Left;
            this.treeChannel.ImageList = this.imageListTree;
            this.treeChannel.Name = "treeChannel";
            this.treeChannel.Nodes.Add("RSS 频道");
            this.treeChannel.Width = 220;
            this.treeChannel.AfterSelect += new TreeViewEventHandler(this.treeChannel_AfterSelect);
            this.treeChannel.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeChannel_NodeMouseClick);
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
        private ToolStripButton btnMode1;
        private ToolStripButton btnMode2;
        private ToolStripMenuItem menuUpdate;
        private TreeView treeChannel;
        private ImageList imageListTree;
        private ContextMenuStrip contextMenuNode;
        private WebBrowser webBrowser;
    }
}

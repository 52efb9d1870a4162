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
            this.btnBack = new ToolStripButton();
            this.btnForward = new ToolStripButton();
            this.btnMode1 = new ToolStripButton();
            this.btnMode2 = new ToolStripButton();
            this.txtSearch = new ToolStripTextBox();
            this.btnSearch = new ToolStripButton();
            this.toolStripHistory = new ToolStrip();
            this.treeChannel = new TreeView();
            this.imageListTree = new ImageList(this.components);
            this.contextMenuNode = new ContextMenuStrip(this.components);
            this.menuUpdate = new ToolStripMenuItem();
            this.webBrowser = new WebBrowser();
            this.SuspendLayout();
            // toolStripMain
            this.toolStripMain.Items.AddRange(new ToolStripItem[] { this.btnBack, this.btnForward, new ToolStripSeparator(),
                this.btnMode1, this.btnMode2, new ToolStripSeparator(), this.txtSearch, this.btnSearch });
            this.btnBack.Text = "后退";
            this.btnBack.Click += new System.EventHandler(this.btnBackForward_Click);
            this.btnForward.Text = "前进";
            this.btnForward.Click += new System.EventHandler(this.btnBackForward_Click);
            this.btnMode1.Checked = true;
            this.btnMode1.Text = "模式1";
            this.btnMode1.Click += new System.EventHandler(this.btnMode_Click);
            this.btnMode2.Text = "模式2";
            this.btnMode2.Click += new System.EventHandler(this.btnMode_Click);
            this.txtSearch.TextBox.MinimumSize = new System.Drawing.Size(120, 0);
            this.btnSearch.Text = "搜索";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // contextMenuNode
            this.contextMenuNode.Items.Add(this.menuUpdate);
            this.menuUpdate.Text = "更新";
            this.menuUpdate.Click += new System.EventHandler(this.menuUpdate_Click);
            // treeChannel
            this.treeChannel.Dock = DockStyle.Left;
            this.treeChannel.ImageList = this.imageListTree;
            this.treeChannel.Nodes.Add("RSS 频道");
            this.treeChannel.Width = 220;
            this.treeChannel.AfterSelect += new TreeViewEventHandler(this.treeChannel_AfterSelect);
            this.treeChannel.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeChannel_NodeMouseClick);
            // webBrowser
            this.webBrowser.Dock = DockStyle.Fill;
            // MainForm
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.treeChannel);
            this.Controls.Add(this.toolStripHistory);
            this.Controls.Add(this.toolStripMain);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "RSS 阅读器";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal ToolStrip toolStripMain;
        internal ToolStripButton btnBack;
        internal ToolStripButton btnForward;
        internal ToolStripButton btnMode1;
        internal ToolStripButton btnMode2;
        internal ToolStripTextBox txtSearch;
        internal ToolStripButton btnSearch;
        internal ToolStrip toolStripHistory;
        internal TreeView treeChannel;
        internal ImageList imageListTree;
        internal ContextMenuStrip contextMenuNode;
        internal ToolStripMenuItem menuUpdate;
        internal WebBrowser webBrowser;
    }
}

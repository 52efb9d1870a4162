using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace 个性rss阅读器
{
    /// <summary>
    /// 通过程序自己创建的主窗体测试各项功能，在测试输出目录中写config.xml和本地的RSS文件
    /// </summary>
    public class MainFormTests
    {
        private int _Messages = 0;

        public MainFormTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            if (Directory.Exists("DATA"))
            {
                Directory.Delete("DATA", true);
            }
            Directory.CreateDirectory("DATA");
        }

        internal static string Feed(string name, params string[] items)
        {
            File.WriteAllText(name, "<rss><channel>" + string.Concat(items) + "</channel></rss>");
            return Path.GetFullPath(name);
        }

        internal static string Item(string title, string description)
        {
            return "<item><title>" + title + "</title><link>http://example.com/" + title + "</link>"
                + (description == null ? "" : "<description>" + description + "</description>") + "</item>";
        }

        private static string Channel(string name, string link)
        {
            return "<channel><name>" + name + "</name><link>" + link + "</link></channel>";
        }

        private MainForm ShowForm(string menu)
        {
            File.WriteAllText(RSS.GetMenuFileUrl(), "<menu>" + menu + "</menu>");
            MainForm form = new MainForm();
            //关掉弹出的消息框并计数，免得测试停在那里
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    _Messages++;
                    open.Close();
                }
            };
            timer.Start();
            form.Disposed += delegate { timer.Dispose(); };
            form.Show();
            return form;
        }

        private static TreeView Tree(Form form)
        {
            return (TreeView)form.Controls.Find("treeChannel", true)[0];
        }

        private static ToolStripItem Button(Form form, string text)
        {
            return ((ToolStrip)form.Controls.Find("toolStripMain", true)[0]).Items.Cast<ToolStripItem>().First(i => i.Text == text);
        }

        /// <summary>
        /// 执行操作，返回它在DATA下新写的网页，没有则为null
        /// </summary>
        private static string NewPage(Action action)
        {
            string[] before = Directory.GetFiles("DATA", "*.html");
            action();
            string[] added = Directory.GetFiles("DATA", "*.html").Except(before).ToArray();
            return added.Length == 0 ? null : File.ReadAllText(added.Single());
        }

        /// <summary>
        /// 在结点上右键后点“更新”
        /// </summary>
        private static void UpdateFromMenu(TreeView tree, TreeNode node)
        {
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0) });
            node.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "更新").PerformClick();
        }

        [Fact]
        public void LoadBindsNestedFoldersAndChannels()
        {
            using (MainForm form = ShowForm("<folder name=\"外层\"><folder name=\"内层\">" + Channel("甲", "a.xml") + "</folder></folder>" + Channel("乙", "b.xml")))
            {
                TreeNode root = Tree(form).Nodes[0];
                MyTreeNode outer = (MyTreeNode)root.Nodes[0];
                MyTreeNode channel = (MyTreeNode)outer.Nodes[0].Nodes[0];
                Assert.Equal(new[] { "外层", "乙" }, new[] { outer.Text, root.Nodes[1].Text });
                Assert.True(outer.IsFolder);
                Assert.Equal("内层", outer.Nodes[0].Text);
                Assert.False(channel.IsFolder);
                Assert.Equal("甲", channel.Text);
                Assert.Equal("a.xml", channel.MyRssLink.Link);
                Assert.Equal("b.xml", ((MyTreeNode)root.Nodes[1]).MyRssLink.Link);
            }
        }

        [Fact]
        public void SelectingChannelShowsItsNewsThenTheSavedCopy()
        {
            string link = Feed("read.xml", Item("第一条", "内容一"), Item("第二条", "内容二"));
            using (MainForm form = ShowForm("<folder name=\"文件夹\">" + Channel("频道", link) + "</folder>"))
            {
                TreeNode folder = Tree(form).Nodes[0].Nodes[0];
                string page = NewPage(() => Tree(form).SelectedNode = folder.Nodes[0]);
                Assert.True(page.IndexOf("第一条") < page.IndexOf("第二条") && page.IndexOf("第一条") >= 0);
                Assert.DoesNotContain("内容一", page);

                File.Delete(link);
                Assert.Null(NewPage(() => Tree(form).SelectedNode = folder));
                Assert.Contains("第二条", NewPage(() => Tree(form).SelectedNode = folder.Nodes[0]));
            }
        }

        [Fact]
        public void UpdateFetchesChannelAnewAndSavesEveryChannelUnderFolder()
        {
            string a = Feed("a.xml", Item("旧", null));
            string b = Feed("b.xml", Item("乙", null));
            using (MainForm form = ShowForm("<folder name=\"外层\">" + Channel("甲", a) + "<folder name=\"内层\">" + Channel("乙", b) + "</folder></folder>"))
            {
                TreeNode outer = Tree(form).Nodes[0].Nodes[0];
                Assert.Null(NewPage(() => UpdateFromMenu(Tree(form), outer)));
                Assert.True(File.Exists(RSS.FormatUrl(a)) && File.Exists(RSS.FormatUrl(b)));

                Feed("a.xml", Item("新", null));
                Assert.Contains("新", NewPage(() => UpdateFromMenu(Tree(form), outer.Nodes[1])));
            }
        }

        [Fact]
        public void Mode2ShowsDescriptionOrTitleWhenThereIsNone()
        {
            string link = Feed("mode.xml", Item("有描述", "描述正文"), Item("无描述", null));
            using (MainForm form = ShowForm(Channel("频道", link)))
            {
                Tree(form).SelectedNode = Tree(form).Nodes[0].Nodes[0];
                string page = NewPage(() => Button(form, "模式2").PerformClick());
                Assert.Contains("<div>描述正文</div>", page);
                Assert.Contains("<div>无描述</div>", page);
                Assert.True(((ToolStripButton)Button(form, "模式2")).Checked);
                Assert.DoesNotContain("描述正文", NewPage(() => Button(form, "模式1").PerformClick()));
            }
        }

        [Fact]
        public void UnreadableLinkGivesMessageAndNoPage()
        {
            using (MainForm form = ShowForm(Channel("坏", Path.GetFullPath("missing.xml"))))
            {
                Assert.Null(NewPage(() => Tree(form).SelectedNode = Tree(form).Nodes[0].Nodes[0]));
                Assert.Equal(1, _Messages);
            }
        }
    }
}

/*
 * Drives a real MainForm through its event handlers against feed and menu files written into the
 * test's base directory. Each test starts from an empty DATA folder. NewPage compares the HTML
 * files there before and after an action to find the page it wrote. A timer on each form closes
 * and counts every other open form, so message boxes do not block the run. Tests run one at a time
 * because they share the current directory and these files.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 个性rss阅读器
{
    /// <summary>
    /// 通过程序创建的主窗体测试各项功能；显示的网页从DATA下新写的文件读出
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// Counts the forms closed by the ShowForm timer; read by the test that expects a message.
        /// </summary>
        private int _Messages = 0;

        public MainFormTests()
        {
            // Relative paths used by both the tests and the program then resolve against the test
            // output folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            if (Directory.Exists("DATA"))
            {
                Directory.Delete("DATA", true);
            }
            Directory.CreateDirectory("DATA");
        }

        internal static string Feed(string name, string items)
        {
            // Items go straight inside channel; the full path returned is what channel links use.
            File.WriteAllText(name, "<rss><channel>" + items + "</channel></rss>");
            return Path.GetFullPath(name);
        }

        internal static string Item(string title, string description = null)
        {
            // Leaving out the description lets tests check what is shown in its place.
            return "<item><title>" + title + "</title>" + (description == null ? "" : "<description>" + description + "</description>") + "</item>";
        }

        private static string Channel(string name, string link)
        {
            return "<channel><name>" + name + "</name><link>" + link + "</link></channel>";
        }

        private MainForm ShowForm(string menu)
        {
            // The menu file must exist before the form is shown, since Load binds the tree from
            // it.
            File.WriteAllText(RSS.GetMenuFileUrl(), "<menu>" + menu + "</menu>");
            MainForm form = new MainForm();
            //关掉弹出的消息框并计数，免得测试停在那里
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // ToList copies the open forms first, because closing one changes
                // Application.OpenForms during the loop.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    _Messages++;
                    open.Close();
                }
            };
            timer.Start();
            // The timer lives as long as the form and is disposed with it.
            form.Disposed += delegate { timer.Dispose(); };
            form.Show();
            return form;
        }

        /// <summary>
        /// 执行操作，返回它在DATA下新写的网页，没有则为null
        /// </summary>
        private static string NewPage(Action action)
        {
            string[] before = Directory.GetFiles("DATA", "*.html");
            action();
            string[] added = Directory.GetFiles("DATA", "*.html").Except(before).ToArray();
            // Single throws if the action wrote more than one page, so each call also checks that
            // at most one new page appeared.
            return added.Length == 0 ? null : File.ReadAllText(added.Single());
        }

        private static void UpdateFromMenu(MainForm form, TreeNode node)
        {
            // OnNodeMouseClick is protected, so reflection raises NodeMouseClick as a right click
            // would, setting the form's menu node before the first item of the node's menu is
            // clicked.
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form.treeChannel, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0) });
            node.ContextMenuStrip.Items[0].PerformClick();
        }

        [Fact]
        public void LoadBindsNestedFoldersAndChannels()
        {
            //启动画面刚建好就关闭
            new SplashScreen(new System.Drawing.Bitmap(1, 1)).Close();
            using (MainForm form = ShowForm("<folder name=\"外层\"><folder name=\"内层\">" + Channel("甲", "a.xml") + "</folder></folder>" + Channel("乙", "b.xml")))
            {
                TreeNode root = form.treeChannel.Nodes[0];
                // Root, then 外层, then 内层, then channel 甲, while 乙 sits beside 外层 at the top level.
                MyTreeNode channel = (MyTreeNode)root.Nodes[0].Nodes[0].Nodes[0];
                Assert.Equal(new[] { "外层", "内层", "甲", "乙" }, new[] { root.Nodes[0].Text, root.Nodes[0].Nodes[0].Text, channel.Text, root.Nodes[1].Text });
                Assert.True(((MyTreeNode)root.Nodes[0]).IsFolder && !channel.IsFolder);
                Assert.Equal("a.xml", channel.MyRssLink.Link);
                Assert.Equal("b.xml", ((MyTreeNode)root.Nodes[1]).MyRssLink.Link);
            }
        }

        [Fact]
        public void SelectingChannelShowsItsNewsThenTheSavedCopyOrAMessage()
        {
            string link = Feed("read.xml", Item("A1", "D1") + Item("A2"));
            using (MainForm form = ShowForm("<folder name=\"F\">" + Channel("C", link) + Channel("X", "missing.xml") + "</folder>"))
            {
                TreeNode folder = form.treeChannel.Nodes[0].Nodes[0];
                string page = NewPage(() => form.treeChannel.SelectedNode = folder.Nodes[0]);
                // The mode 1 page lists the items in feed order on separate lines and leaves out
                // descriptions.
                Assert.Matches("A1.*\n.*A2", page);
                Assert.DoesNotContain("D1", page);

                // With the source gone, only the saved copy under DATA can supply the channel.
                File.Delete(link);
                // Selecting a folder writes no page.
                Assert.Null(NewPage(() => form.treeChannel.SelectedNode = folder));
                Assert.Contains("A2", NewPage(() => form.treeChannel.SelectedNode = folder.Nodes[0]));
                // missing.xml cannot be read, so no page is written and exactly one message is
                // closed by the timer.
                Assert.Null(NewPage(() => form.treeChannel.SelectedNode = folder.Nodes[1]));
                Assert.Equal(1, _Messages);
            }
        }

        [Fact]
        public void UpdateFetchesChannelAnewAndSavesEveryChannelUnderFolder()
        {
            string a = Feed("a.xml", Item("Old"));
            string b = Feed("b.xml", Item("B"));
            using (MainForm form = ShowForm("<folder name=\"F\">" + Channel("A", a) + "<folder name=\"G\">" + Channel("B", b) + "</folder></folder>"))
            {
                TreeNode folder = form.treeChannel.Nodes[0].Nodes[0];
                // Updating a folder saves each channel, including the one in nested folder G, but
                // writes no page.
                Assert.Null(NewPage(() => UpdateFromMenu(form, folder)));
                Assert.True(File.Exists(RSS.FormatUrl(a)) && File.Exists(RSS.FormatUrl(b)));

                // Rewriting the feed checks that Update fetches again instead of reusing the saved
                // copy.
                Feed("a.xml", Item("New"));
                Assert.Contains("New", NewPage(() => UpdateFromMenu(form, folder.Nodes[1])));
            }
        }

        [Fact]
        public void Mode2ShowsDescriptionOrTitleWhenThereIsNone()
        {
            using (MainForm form = ShowForm(Channel("C", Feed("mode.xml", Item("A1", "D1") + Item("A2")))))
            {
                // Selecting writes a mode 1 page that becomes current, so the mode click below
                // renders it again.
                form.treeChannel.SelectedNode = form.treeChannel.Nodes[0].Nodes[0];
                string page = NewPage(() => form.btnMode2.PerformClick());
                // In mode 2 each item shows its description, or its title when it has none, inside
                // a div.
                Assert.Contains("<div>D1</div>", page);
                Assert.Contains("<div>A2</div>", page);
                Assert.DoesNotContain("D1", NewPage(() => form.btnMode1.PerformClick()));
            }
        }

        [Fact]
        public void SearchShowsSavedNewsWhoseTitleHasTheWord()
        {
            // News saved beforehand lets the search find items from channels that are not in the
            // menu, which is empty here.
            new RSS().UpdateNews(Feed("s1.xml", Item("苹果新闻") + Item("香蕉")));
            new RSS().UpdateNews(Feed("s2.xml", Item("青苹果")));
            using (MainForm form = ShowForm(""))
            {
                form.txtSearch.Text = "苹果";
                string page = NewPage(() => form.btnSearch.PerformClick());
                Assert.True(page.Contains("苹果新闻") && page.Contains("青苹果") && !page.Contains("香蕉"));
                form.txtSearch.Text = "梨";
                // With no match a page is still written, only empty.
                Assert.Equal("", NewPage(() => form.btnSearch.PerformClick()));
            }
        }

        [Fact]
        public void BackAndForwardGoThroughShownPagesWithoutAddingButtons()
        {
            using (MainForm form = ShowForm(Channel("C1", Feed("h1.xml", Item("A1"))) + Channel("C2", Feed("h2.xml", Item("A2")))))
            {
                form.treeChannel.SelectedNode = form.treeChannel.Nodes[0].Nodes[0];
                form.treeChannel.SelectedNode = form.treeChannel.Nodes[0].Nodes[1];
                form.txtSearch.Text = "A";
                form.btnSearch.PerformClick();
                // Three pages: two channel selections and a search, in that order.
                MyToolStripButton[] history = form.toolStripHistory.Items.Cast<MyToolStripButton>().ToArray();
                Assert.Equal(new[] { "C1", "C2", "A" }, history.Select(b => b.Text));

                // From page A, two Backs reach C1; Forward then moves to C2.
                form.btnBack.PerformClick();
                form.btnBack.PerformClick();
                Assert.True(history[0].Checked && !history[2].Checked);
                Assert.Contains("A1", File.ReadAllText(history[0].WebUrl));
                form.btnForward.PerformClick();
                Assert.True(history[1].Checked && !history[0].Checked);
                history[2].PerformClick();
                Assert.True(history[2].Checked && !history[1].Checked);
                // Moving through the history reuses the existing buttons and never adds one.
                Assert.Equal(3, form.toolStripHistory.Items.Count);
            }
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace 个性rss阅读器
{
    /// <summary>
    /// 通过程序自己创建的主窗体测试各项功能，在测试输出目录中写config.xml
    /// </summary>
    public class MainFormTests
    {
        public MainFormTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Directory.CreateDirectory("DATA");
        }

        private static void WriteConfig(string menu)
        {
            File.WriteAllText(RSS.GetMenuFileUrl(), "<menu>" + menu + "</menu>");
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void LoadBindsNestedFoldersAndChannels()
        {
            WriteConfig("<folder name=\"外层\"><folder name=\"内层\"><channel><name>甲</name><link>a.xml</link></channel></folder></folder>"
                + "<channel><name>乙</name><link>b.xml</link></channel>");
            using (MainForm form = new MainForm())
            {
                form.Show();
                TreeNode root = Find<TreeView>(form, "treeChannel").Nodes[0];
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
    }
}

using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 个性rss阅读器
{
    /// <summary>
    /// 读取资讯和存档的规则
    /// </summary>
    public class RSSTests
    {
        public RSSTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Directory.CreateDirectory("DATA");
        }

        [Fact]
        public void UpdateNewsReadsItemsAndSavesThemUnderTheFormattedName()
        {
            Assert.Equal("DATA/examplecomrssx=120.dat", RSS.FormatUrl("http://example.com/rss?x=1%20"));

            string link = MainFormTests.Feed("rules.xml",
                "<item><title>标题</title><link>http://example.com/1</link><author>作者</author><category>类别</category>"
                + "<pubDate>Mon, 01 Jan 2024</pubDate><description>描述</description></item>",
                MainFormTests.Item("只有标题", null));
            RSS rss = new RSS();
            rss.UpdateNews(link);
            RSSNews first = rss.NewsList[0];
            Assert.Equal(new[] { "标题", "http://example.com/1", "作者", "类别", "Mon, 01 Jan 2024", "描述" },
                new[] { first.Title, first.Link, first.Author, first.Category, first.PubDate, first.Description });
            Assert.Equal("只有标题", rss.NewsList[1].Description);

            RSSNews saved = new RSS().GetNewsList(RSS.FormatUrl(link))[0];
            Assert.Equal(new[] { "标题", "作者", "描述" }, new[] { saved.Title, saved.Author, saved.Description });
        }

        [Fact]
        public void UpdateNewsLeavesNoListAndNoFileForUnreadableFeed()
        {
            string link = MainFormTests.Feed("broken.xml", "<item><title>未闭合");
            RSS rss = new RSS();
            rss.UpdateNews(link);
            Assert.Null(rss.NewsList);
            Assert.False(File.Exists(RSS.FormatUrl(link)));
        }
    }
}

/*
 * Checks how RSS names saved copies, maps the fields of feed items, saves and reloads them, and
 * handles a feed that cannot be read.
 */
using System;
using System.IO;
using Xunit;

namespace 个性rss阅读器
{
    /// <summary>
    /// 读取资讯和存档的规则
    /// </summary>
    public class RSSTests
    {
        [Fact]
        public void UpdateNewsReadsAndSavesItemsOrLeavesNoListForUnreadableFeed()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Directory.CreateDirectory("DATA");
            // As the expected value shows, the scheme and characters such as '.', '/', '?' and '%'
            // are dropped while letters, digits and '=' stay, and the name is placed under DATA
            // with a .dat ending.
            Assert.Equal("DATA/examplecomrssx=120.dat", RSS.FormatUrl("http://example.com/rss?x=1%20"));

            string link = MainFormTests.Feed("rules.xml", "<item><title>T</title><link>L</link><author>A</author><category>C</category>"
                + "<pubDate>P</pubDate><description>D</description></item>" + MainFormTests.Item("T2"));
            RSS rss = new RSS();
            rss.UpdateNews(link);
            RSSNews news = rss.NewsList[0];
            // An item without a description gets its title there, so the second item's description
            // reads T2.
            Assert.Equal("T L A C P D T2", string.Join(" ", news.Title, news.Link, news.Author, news.Category, news.PubDate, news.Description, rss.NewsList[1].Description));
            news = new RSS().GetNewsList(RSS.FormatUrl(link))[0];
            // The saved copy reloads with all six fields intact.
            Assert.Equal("T L A C P D", string.Join(" ", news.Title, news.Link, news.Author, news.Category, news.PubDate, news.Description));

            link = MainFormTests.Feed("broken.xml", "<item>");
            rss = new RSS();
            rss.UpdateNews(link);
            // A broken feed leaves NewsList null and writes no saved copy.
            Assert.True(rss.NewsList == null && !File.Exists(RSS.FormatUrl(link)));
        }
    }
}

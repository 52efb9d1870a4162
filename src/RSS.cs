using System;
using System.Collections.Generic;
using System.Xml;

namespace 个性rss阅读器
{
    public class RSS
    {
        /// <summary>
        /// Null until UpdateNews succeeds, and set back to null whenever fetching, parsing or
        /// saving throws, so callers must check it before use.
        /// </summary>
        private List<RSSNews> _NewsList=null;

        public List<RSSNews> NewsList
        {
            get { return _NewsList; }
            set { _NewsList = value; }
        }

        /// <summary>
        /// 获取Rss的资讯
        /// </summary>
        /// <param name="LinkUrl">Rss的链接地地</param>
        public void UpdateNews(string LinkUrl)
        {
            object sync = new object();

            lock (sync)
            {
                XmlDocument doc;
                XmlNodeList nodelist;

                try
                {
                    doc = new XmlDocument();
                    doc.XmlResolver = null;
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Parse;
                    settings.XmlResolver = null;
                    // LinkUrl is passed straight to XmlReader.Create, so it may be a web address
                    // or a local file path.
                    using (XmlReader reader = XmlReader.Create(LinkUrl, settings))
                    {
                        doc.Load(reader);
                    }
                    // Matches item elements at any depth that have no namespace; a feed with none
                    // gives an empty list, which is still saved.
                    nodelist = doc.SelectNodes("//item");
                    _NewsList = new List<RSSNews>();

                    foreach (XmlNode node in nodelist)
                    {
                        RSSNews News = new RSSNews();

                        // Each child is optional, and a missing one keeps RSSNews's empty-string
                        // default. The indexer returns only the first child element with that
                        // name, so with two category elements only the first is kept.
                        if (node["author"] != null)
                            News.Author = node["author"].InnerText;

                        if (node["category"] != null)
                            News.Category = node["category"].InnerText;

                        if (node["title"] != null)
                            News.Title = node["title"].InnerText;

                        // Without a description the title is used in its place, so Description is
                        // empty only when both elements are missing.
                        if (node["description"] != null)
                            News.Description = node["description"].InnerText;
                        else
                            News.Description = News.Title;

                        if (node["link"] != null)
                            News.Link = node["link"].InnerText;

                        if (node["pubDate"] != null)
                            News.PubDate = node["pubDate"].InnerText;

                        _NewsList.Add(News);
                    }

                    //更新数据文件
                    SaveNews(FormatUrl(LinkUrl));
                }
                catch (Exception)
                {
                    // Any exception, such as a network error, bad XML or a missing DATA folder
                    // during the save, discards the partly built list.
                    _NewsList = null;
                }



            }
        }

        /// <summary>
        /// FormatUrl
        /// 格式化URL,目的是保存文件的命名不能有的符号
        /// </summary>
        /// <param name="FileUrl">文件URl地址</param>
        /// <returns>格式化后的URL地址</returns>
        public static string FormatUrl(string FileUrl)
        {
            // The removals run in this order on the whole string. For example, feeds/a.xml becomes
            // feedsaxml and then DATA/feedsaxml.dat. Only http is removed, so an https address
            // keeps its s: https: becomes s: and then s. Characters not listed, such as = or &,
            // stay in the name.
            FileUrl = FileUrl.Replace("%", "");
            FileUrl = FileUrl.Replace("?", "");
            FileUrl = FileUrl.Replace("/", "");
            FileUrl = FileUrl.Replace(".", "");
            FileUrl = FileUrl.Replace("http", "");
            FileUrl = FileUrl.Replace(":", "");

            FileUrl = "DATA/" + FileUrl + ".dat";
            return FileUrl;
        }

        /// <summary>
        /// 保存Rss的资讯到data文件夹中
        /// </summary>
        /// <param name="FileUrl">文件的ＲＵＬ地址</param>
        public void SaveNews(string FileUrl)
        {
            // FileMode.Create truncates an existing cache or creates a new one. It throws before
            // the try if DATA is missing, and that exception reaches UpdateNews's catch. _NewsList
            // must be non-null here; UpdateNews calls this only after filling it.
            System.IO.FileStream filestream = new System.IO.FileStream(FileUrl, System.IO.FileMode.Create);
            List<RSSNews> tempList = new List<RSSNews>();

            foreach (RSSNews rssnews in _NewsList)
            {
                tempList.Add(rssnews);
            }

            try
            {
                System.Xml.Serialization.XmlSerializer formatter = new System.Xml.Serialization.XmlSerializer(typeof(List<RSSNews>));
                // XmlSerializer writes each RSSNews through its public read/write properties, and
                // reading back depends on that same shape. The Serializable attribute plays no
                // part here.
                formatter.Serialize(filestream, tempList);
            }
            catch (InvalidOperationException e)
            {
                // Only serializer errors are caught and shown. Other I/O errors reach the caller,
                // and the stream is closed in either case.
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            finally
            {
                filestream.Close();
            }
        }

        /// <summary>
        /// 获取序列化文件中的资讯信息
        /// </summary>
        /// <param name="url">存档的文件路径</param>
        /// <returns>List<RSSNews>对象</returns>
        public List<RSSNews> GetNewsList(string url)
        {
            // FileMode.Open throws on a missing file before the try is entered, so the caller gets
            // an exception rather than null.
            System.IO.FileStream filestream = new System.IO.FileStream(url, System.IO.FileMode.Open);
            List<RSSNews> newsList = new List<RSSNews>();

            try
            {
                System.Xml.Serialization.XmlSerializer formatter = new System.Xml.Serialization.XmlSerializer(typeof(List<RSSNews>));
                newsList = (List<RSSNews>)formatter.Deserialize(filestream);
                return newsList;
            }
            catch (InvalidOperationException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                // Null here means the file exists but its contents are not a list that
                // XmlSerializer can read.
                return null;
            }
            finally
            {
                filestream.Close();
            }
        }

        /// <summary>
        /// 获取菜单数据文件读取的URL
        /// </summary>
        /// <returns>URL地址</returns>
        public static string GetMenuFileUrl()
        {
            // A relative name, so it resolves against the process's current directory, as do the
            // two template names below.
            return "config.xml";
        }

        /// <summary>
        /// 获取模板1的URL
        /// </summary>
        /// <returns>URL</returns>
        public static string GetMode1FileUrl()
        {
            return "Mode1.html";
        }

        /// <summary>
        /// 获取模板2的URL
        /// </summary>
        /// <returns>URL</returns>
        public static string GetMode2FileUrl()
        {
            return "Mode2.html";
        }

        /// <summary>
        /// 绑定TreeView数据
        /// </summary>
        /// <param name="Node">绑定数据的UI控件</param>
        /// <param name="Xpath">XPath路径</param>
        /// <param name="ContextMenuStrip">一个Navbar的相关属性</param>
        public static void BindNode(System.Windows.Forms.TreeNode Node, string Xpath, System.Windows.Forms.ContextMenuStrip ContextMenuStrip)
        {
            // The menu file is loaded again on every call, including each recursive one, so a tree
            // with three folders reads config.xml four times.
            XmlDocument doc = new XmlDocument();
            doc.Load(GetMenuFileUrl());

            XmlNodeList list;
            // Xpath must address exactly one element, and appending /folder selects its direct
            // folder children. For example, with //menu and two folders, the recursion uses
            // //menu/folder[1] and //menu/folder[2]. XPath positions start at 1, hence the
            // pre-increment.
            string XpathTmp = Xpath + "/folder";

            //data bind folder.
            list = doc.SelectNodes(XpathTmp);
            {
                int n = 0;
                foreach (XmlNode xmlnode in list)
                {
                    MyTreeNode newNode = new MyTreeNode(true);
                    // Folders need a name attribute, and channels need name and link child
                    // elements. A missing one throws NullReferenceException out of BindNode and
                    // leaves the nodes added so far in place.
                    newNode.Text = xmlnode.Attributes["name"].Value;
                    newNode.ContextMenuStrip = ContextMenuStrip;
                    // Only ImageIndex is set for folders, so their selected image falls back to
                    // the TreeView's SelectedImageIndex, while channels use images 3 and 4.
                    newNode.ImageIndex = 0;   //folder
                    Node.Nodes.Add(newNode);
                    //递归调用自身
                    BindNode(newNode, XpathTmp + "[" + ++n + "]", ContextMenuStrip);
                }

            }

            // Channels are added after all folders at the same level, whatever their order in the
            // file.
            XpathTmp = Xpath + "/channel";
            //data bind Channel 
            list = doc.SelectNodes(XpathTmp);

            //RSSLink链接地址结构nenxml格式
            //<channel>
            //    <name>显示标题</name>
            //    <link>真实链接</link>
            //</channel>

            foreach (XmlNode xmlnode in list)
            {
                MyTreeNode newNode = new MyTreeNode(false);

                newNode.MyRssLink = new RSSLink();
                newNode.MyRssLink.Name = xmlnode["name"].InnerText;
                newNode.MyRssLink.Link = xmlnode["link"].InnerText;

                newNode.Text = xmlnode["name"].InnerText;
                newNode.ImageIndex = 3;
                newNode.SelectedImageIndex = 4;
                newNode.ContextMenuStrip = ContextMenuStrip;
                Node.Nodes.Add(newNode);

            }
        }

        public static List<RSSNews> SearchNewsList(string word)
        {
            List<RSSNews> newsList = new List<RSSNews>();
            try
            {
                string[] fileList = System.IO.Directory.GetFiles("DATA", "*.dat");
                foreach (string fileUrl in fileList)
                {
                    System.IO.FileStream filestream = new System.IO.FileStream(fileUrl, System.IO.FileMode.Open);
                    try
                    {
                        System.Xml.Serialization.XmlSerializer formatter = new System.Xml.Serialization.XmlSerializer(typeof(List<RSSNews>));
                        List<RSSNews> tempNewList = (List<RSSNews>)formatter.Deserialize(filestream);

                        foreach (RSSNews News in tempNewList)
                        {
                            if (News.Title.IndexOf(word) >= 0)
                            {
                                newsList.Add(News);
                            }
                        }

                    }
                    catch (InvalidOperationException e)
                    {
                        System.Windows.Forms.MessageBox.Show(e.Message);
                    }
                    finally
                    {
                        filestream.Close();
                    }
                }
                return newsList;
            }
            catch (Exception)
            {
                return newsList;
            }
        }
    }

    /// <summary>
    /// 用来保存资讯链接的结构．
    /// </summary>
    public class RSSLink
    {
        /// <summary>
        /// Both stay null until set; BindNode fills them from a channel's name and link elements.
        /// </summary>
        private string _Name;
        private string _Link;
        /// <summary>
        ///读取一个连接的名称
        /// </summary>
        public string Name
        {
            get { return _Name; }

            set { _Name = value; }
        }
        /// <summary>
        /// "用于取出或保存一个指向Rss的链接，用字符串"形式存储
        /// </summary>
        public string Link
        {
            get { return _Link; }
            set { _Link = value; }
        }
    }
}

/*
 * Data holder for one feed item, filled by RSS.UpdateNews and written to and read back from the
 * DATA cache files by XmlSerializer. Every field starts as an empty string, so an item that lacks
 * some elements still serializes, and Title can be searched without null checks.
 */
using System;

namespace 个性rss阅读器
{
    /// <summary>
    /// XmlSerializer does not use this attribute; it relies on the public parameterless constructor
    /// and the public read/write properties.
    /// </summary>
    [Serializable]
    public class RSSNews
    {
        private string _Title = "";
        private string _Link = "";
        private string _Author="";
        private string _Category="";
        private string _PubDate="";
        private string _Description = "";

        /// <summary>
        ///标题
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        /// <summary>
        ///连接地址
        /// </summary>
        public string Link
        {
            get { return _Link; }
            set { _Link = value; }

        }
        /// <summary>
        ///发表的作者
        /// </summary>
        public string Author
        {
            get { return _Author; }
            set { _Author = value; }

        }
        /// <summary>
        ///资讯类别
        /// </summary>
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
        /// <summary>
        ///发表的时间
        /// </summary>
        public string PubDate
        {
            get { return _PubDate; }
            set { _PubDate = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}

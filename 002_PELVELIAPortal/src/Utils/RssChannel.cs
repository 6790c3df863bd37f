/*
 * Channel data of an RSS feed together with its items; the properties follow the channel elements
 * of the RSS 2.0 format.
 */
using System;
using System.Collections.Generic;

namespace PELVELIA.Portal.Utils
{
    public class RssChannel
    {
        public string Title { get; set; }

        public string Link { get; set; }

        public string Description { get; set; }

        public string Language { get; set; }

        public DateTime PubDate { get; set; }

        /// <summary>
        /// Per RSS, PubDate is when the channel content was published, and LastBuildDate is when
        /// the channel last changed.
        /// </summary>
        public DateTime LastBuildDate { get; set; }

        public string Generator { get; set; }

        /// <summary>
        /// Minutes a reader may cache the feed.
        /// </summary>
        public int Ttl { get; set; }

        public IList<RssItem> RssItems { get; set; } = new List<RssItem>();
    }
}

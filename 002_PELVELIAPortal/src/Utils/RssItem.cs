/*
 * One entry of an RSS channel, with the item elements of the RSS format.
 */
using System;

namespace PELVELIA.Portal.Utils
{
    public class RssItem
    {
        public string Title { get; set; }

        public string Link { get; set; }

        public string Description { get; set; }

        public string Author { get; set; }

        public DateTime PubDate { get; set; }

        public string Category { get; set; }
    }
}

/*
 * Shapes a search-engine JSON response into items with a title, link, snippet and page map of
 * metadata. Request, NextPage and CseThumbnail have no members, so only the count of such entries
 * is kept when the response is read. Metatag.Date picks one display date from whichever metadata
 * field is present.
 */
using Velteno.Utils;
using System;
using System.Collections.Generic;

namespace Velteno.Models.SearchEngine
{
    public class Url
    {
        public string type { get; set; }
        public string template { get; set; }

    }

    public class GoogleSearchResponse
    {
        public Queries queries { get; set; }
        public Context context { get; set; }
        public List<Item> items { get; set; }
    }

    public class Item
    {
        public string title { get; set; }
        public string link { get; set; }
        public string snippet { get; set; }
        public Pagemap pagemap { get; set; }
    }

    /// <summary>
    /// Empty types: when read by Newtonsoft.Json, the fields of these objects are dropped and only
    /// the list entries remain.
    /// </summary>
    public class Request { }
    public class NextPage { }
    public class CseThumbnail { }

    public class Queries
    {
        public List<Request> request { get; set; }
        public List<NextPage> nextPage { get; set; }
    }

    public class Context
    {
        public string title { get; set; }
    }

    public class Contactpoint
    {
        public string url { get; set; }
    }

    public class Metatag
    {
        public string viewport { get; set; }
        public string mobileoptimized { get; set; }
        public string owner { get; set; }
        public DateTime? published_date { get; set; }
        public DateTime? last_revision { get; set; }
        public string last_updated { get; set; }
        public string published_time { get; set; }

        /// <summary>
        /// Checks the fields in a fixed order: last_updated as given, then published_time parsed,
        /// then published_date, then last_revision, then the current local date. Each fallback is
        /// formatted as "MMM dd, yyyy" under the current culture.
        /// </summary>
        public string Date
        {
            get
            {
                if (last_updated != null)
                {
                    // Returned as the raw string, so its format can differ from the other
                    // branches.
                    return last_updated;
                }
                else if (published_time != null)
                {
                    DateTime result;
                    // The result of TryParse is ignored. An unparsable string leaves result at
                    // DateTime's default value, and that default date is what gets formatted.
                    DateTime.TryParse(published_time, out result);
                    return result.ToString("MMM dd, yyyy");
                }
                else if (published_date != null)
                {
                    return published_date?.ToString("MMM dd, yyyy");
                }
                else if (last_revision != null)
                {
                    return last_revision?.ToString("MMM dd, yyyy");
                }
                else
                {
                    return System.DateTime.Now.ToString("MMM dd, yyyy");
                }
            }
        }
    }

    public class Organization
    {
        public string telephone { get; set; }
    }

    public class CseImage
    {
        public string src { get; set; }
    }

    public class Pagemap
    {
        public List<Contactpoint> contactpoint { get; set; }
        public List<Metatag> metatags { get; set; }
        public List<Organization> organization { get; set; }
        public List<CseThumbnail> cse_thumbnail { get; set; }
        public List<CseImage> cse_image { get; set; }
    }
}

// Stands in for SharePoint: site collections are kept in memory, by URL, for the life of the process.
using System;
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        readonly string url;

        // Opening a URL that has no site collection yet makes an empty one.
        public SPSite(string requestUrl)
        {
            url = requestUrl;
            SPWeb rootWeb;
            if (!SPContentDatabase.Sites.TryGetValue(url, out rootWeb))
                SPContentDatabase.Sites[url] = rootWeb = new SPWeb(url);
            RootWeb = rootWeb;
        }

        public SPWeb RootWeb { get; private set; }

        public void Delete()
        {
            SPContentDatabase.Sites.Remove(url);
        }

        public void Dispose()
        {
        }
    }
}

namespace Microsoft.SharePoint.Administration
{
    public static class SPContentDatabase
    {
        // Each site collection's root web, by the site's URL.
        internal static readonly Dictionary<string, SPWeb> Sites = new Dictionary<string, SPWeb>();
    }
}

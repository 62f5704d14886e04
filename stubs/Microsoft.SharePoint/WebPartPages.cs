// Stands in for SharePoint: web parts, and the manager that keeps them on a page in memory.
using System;
using System.Collections.Generic;

namespace Microsoft.SharePoint.WebPartPages
{
    public class WebPart : System.Web.UI.WebControls.WebParts.WebPart
    {
    }

    public class PageViewerWebPart : WebPart
    {
    }

    public class SPLimitedWebPartManager : IDisposable
    {
        readonly SPFile page;

        internal SPLimitedWebPartManager(SPFile page)
        {
            this.page = page;
        }

        public ICollection<WebPart> WebParts
        {
            get { return page.WebParts.Keys; }
        }

        public string GetZoneID(WebPart webPart)
        {
            return page.WebParts[webPart];
        }

        // The page must be checked out; a part with no ID gets one.
        public void AddWebPart(WebPart webPart, string zoneId, int zoneIndex)
        {
            if (!page.IsCheckedOut)
                throw new SPException(page.Url + " must be checked out to add a web part.");
            if (string.IsNullOrEmpty(webPart.ID))
                webPart.ID = "g_" + Guid.NewGuid().ToString().Replace('-', '_');
            page.WebParts.Add(webPart, zoneId);
        }

        public void Dispose()
        {
        }
    }
}

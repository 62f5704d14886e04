// Stands in for SharePoint: a root web and what it holds, kept in memory.
using System;
using System.IO;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint.WebPartPages;

namespace Microsoft.SharePoint
{
    public class SPWeb : IDisposable
    {
        internal SPWeb(string url)
        {
            Url = url;
            ContentTypes = new SPContentTypeCollection();
            ContentTypes.Add(new SPContentType(new SPContentTypeId("0x01"), "Item"));
            Fields = new SPFieldCollection();
            Lists = new SPListCollection();
            Files = new SPFileCollection(this);
        }

        public string Url { get; private set; }

        // Only root webs are kept, and a root web has no parent.
        public SPWeb ParentWeb
        {
            get { return null; }
        }

        public SPContentTypeCollection ContentTypes { get; private set; }

        // A root web has only its own content types.
        public SPContentTypeCollection AvailableContentTypes
        {
            get { return ContentTypes; }
        }

        public SPFieldCollection Fields { get; private set; }

        public SPListCollection Lists { get; private set; }

        public SPFileCollection Files { get; private set; }

        // A URL that starts with this web's Url, made server-relative; any other is left as it is.
        internal string ServerRelative(string url)
        {
            return url.StartsWith(Url) ? url.Substring(Url.Length) : url;
        }

        // Takes "<Url>/Lists/X" or the server-relative "/Lists/X".
        public SPList GetList(string strUrl)
        {
            string path = ServerRelative(strUrl);
            foreach (SPList list in Lists)
                if (path == "/Lists/" + list.Title)
                    return list;
            throw new FileNotFoundException("There is no list at " + strUrl);
        }

        public SPFile GetFile(string strUrl)
        {
            return Files.Find(strUrl) ?? new SPFile(Files, strUrl);
        }

        // Changes are kept in memory as they are made, so nothing is left to save.
        public void Update()
        {
        }

        public SPLimitedWebPartManager GetLimitedWebPartManager(string strUrl, PersonalizationScope toShow)
        {
            return new SPLimitedWebPartManager(Files.Find(strUrl));
        }

        public void Dispose()
        {
        }
    }
}

// Stands in for SharePoint: a web's files, kept in memory, with check-out and check-in.
using System;
using System.Collections.Generic;
using Microsoft.SharePoint.WebPartPages;

namespace Microsoft.SharePoint
{
    public class SPException : Exception
    {
        public SPException(string message)
            : base(message)
        {
        }
    }

    public class SPFile
    {
        readonly SPFileCollection files;

        // The web parts on the page, each with its zone.
        internal readonly Dictionary<WebPart, string> WebParts = new Dictionary<WebPart, string>();

        internal SPFile(SPFileCollection files, string url)
        {
            this.files = files;
            Url = files.SiteRelative(url);
        }

        // Site-relative, such as "Pages/ViewCustomer.aspx".
        public string Url { get; private set; }

        public bool Exists
        {
            get { return files.Find(Url) == this; }
        }

        public bool IsCheckedOut { get; private set; }

        public string CheckInComment { get; private set; }

        public void CheckOut()
        {
            if (IsCheckedOut)
                throw new SPException(Url + " is already checked out.");
            IsCheckedOut = true;
        }

        public void CheckIn(string comment)
        {
            if (!IsCheckedOut)
                throw new SPException(Url + " is not checked out.");
            IsCheckedOut = false;
            CheckInComment = comment;
        }

        public void Delete()
        {
            files.Delete(Url);
        }
    }

    public class SPFileCollection
    {
        readonly SPWeb web;
        readonly Dictionary<string, SPFile> files = new Dictionary<string, SPFile>(StringComparer.OrdinalIgnoreCase);

        internal SPFileCollection(SPWeb web)
        {
            this.web = web;
        }

        // With or without a leading "/" or the web's Url, a URL names the same file.
        internal string SiteRelative(string url)
        {
            return web.ServerRelative(url).TrimStart('/');
        }

        internal SPFile Find(string url)
        {
            SPFile file;
            files.TryGetValue(SiteRelative(url), out file);
            return file;
        }

        // A new file is left checked out, as in a library that requires check-out, such as Pages.
        public SPFile Add(string urlOfFile, byte[] file, bool overwrite)
        {
            SPFile newFile = new SPFile(this, urlOfFile);
            if (!overwrite && files.ContainsKey(newFile.Url))
                throw new SPException("A file already exists at " + newFile.Url);
            newFile.CheckOut();
            return files[newFile.Url] = newFile;
        }

        public void Delete(string urlOfFile)
        {
            if (!files.Remove(SiteRelative(urlOfFile)))
                throw new SPException("There is no file at " + urlOfFile);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using CAMLDemo.EventReceivers;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Xunit;

namespace Tests
{
    public class CleanupReceiverTests : HostTest, IDisposable
    {
        /// <summary>
        /// The GUID suffix gives each test instance its own feature folder, so no test can read
        /// manifests another test wrote.
        /// </summary>
        readonly string feature = "CleanupTest" + Guid.NewGuid().ToString("N");
        readonly string folder;
        readonly SPWeb web;

        public CleanupReceiverTests()
        {
            // Made with "/", since Mono maps "\" only in paths that exist already.
            folder = SPUtility.GetGenericSetupPath("Template").Replace('\\', '/') + "/FEATURES/" + feature;
            Directory.CreateDirectory(folder);
            // Deleting and reopening gives a fresh, empty root web, since SPSite makes a new one
            // for a URL it does not hold; lists and files from an earlier test are dropped.
            new SPSite("http://cleanup").Delete();
            web = new SPSite("http://cleanup").RootWeb;
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The receivers tell manifests apart by file name: the list tests write lists_manifest.xml
        /// and the module tests write Elements.xml.
        /// </summary>
        void Manifest(string fileName, string elements)
        {
            File.WriteAllText(folder + "/" + fileName,
                "<Elements xmlns=\"http://schemas.microsoft.com/sharepoint/\">" + elements + "</Elements>");
        }

        void AddLists(params string[] titles)
        {
            foreach (string title in titles)
                web.Lists.Add(title, "", SPListTemplateType.GenericList);
        }

        void AddFiles(string[] urls)
        {
            foreach (string url in urls)
                web.Files.Add(url, new byte[0], false);
        }

        bool[] FilesExist(string[] urls)
        {
            return urls.Select(url => web.GetFile(url).Exists).ToArray();
        }

        /// <summary>
        /// Trace: "Lists/Gone" has no list and the entry with only a Title has no Url, so both are
        /// passed over without a throw; Tasks and Links are deleted, and Notes stays because no
        /// manifest names it.
        /// </summary>
        [Fact]
        public void NamedListsAreDeletedPassingOverOnesGoneOrWithoutUrl()
        {
            Manifest("lists_manifest.xml", "<ListInstance Url=\"Lists/Gone\" /><ListInstance Title=\"NoUrl\" />" +
                "<ListInstance Url=\"Lists/Tasks\" /><ListInstance Url=\"Lists/Links\" />");
            AddLists("Tasks", "Links", "Notes");

            new ListCleanupFeatureReceiver().FeatureDeactivating(Properties(web, feature));

            Assert.Equal("Notes", Assert.Single(web.Lists).Title);
        }

        /// <summary>
        /// The feature folder holds no manifest at all, so the receiver finds nothing to delete and
        /// does not throw.
        /// </summary>
        [Fact]
        public void AFeatureWithoutListsManifestDeletesNoList()
        {
            AddLists("Tasks");

            new ListCleanupFeatureReceiver().FeatureDeactivating(Properties(web, feature));

            Assert.Single(web.Lists);
        }

        /// <summary>
        /// Trace: under Url "Pages", a File with Name "b.aspx" deletes Pages/b.aspx and leaves
        /// Pages/a.aspx, so Name wins over Url; c.aspx removes Pages/c.aspx; a Module with no Url
        /// removes d.css at the web root but not Pages/d.css, giving true, false, false, false,
        /// true.
        /// </summary>
        [Fact]
        public void ModuleFilesAreDeletedUnderTheModuleUrlOrAtTheWebRoot()
        {
            Manifest("Elements.xml", "<Module Url=\"Pages\"><File Url=\"a.aspx\" Name=\"b.aspx\" /><File Url=\"c.aspx\" /></Module>" +
                "<Module><File Url=\"d.css\" /></Module>");
            string[] urls = { "Pages/a.aspx", "Pages/b.aspx", "Pages/c.aspx", "d.css", "Pages/d.css" };
            AddFiles(urls);

            new ModuleCleanupFeatureReceiver().FeatureDeactivating(Properties(web, feature));

            Assert.Equal(new[] { true, false, false, false, true }, FilesExist(urls));
        }

        /// <summary>
        /// a.aspx is deleted, and the missing gone.aspx ends the loop before c.aspx is reached, so
        /// Pages/c.aspx survives; no exception reaches the test.
        /// </summary>
        [Fact]
        public void AMissingModuleFileStopsTheCleanupWithoutThrowing()
        {
            Manifest("Elements.xml", "<Module Url=\"Pages\"><File Url=\"a.aspx\" /><File Url=\"gone.aspx\" /><File Url=\"c.aspx\" /></Module>");
            string[] urls = { "Pages/a.aspx", "Pages/c.aspx" };
            AddFiles(urls);

            new ModuleCleanupFeatureReceiver().FeatureDeactivating(Properties(web, feature));

            Assert.Equal(new[] { false, true }, FilesExist(urls));
        }
    }
}

// Plays SharePoint's part: activates the site setup feature on the stand-in, as the host
// would, then opens the site again and prints what activation left. Then it deploys the demo
// feature CAMLDemo, deactivates it through both cleanup receivers and prints what is left.
using System;
using System.Linq;
using CAMLDemo.EventReceivers;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using Project1;

namespace Example
{
    class Program
    {
        static void Main()
        {
            // Each block opens the same URL, and SPSite keeps site collections by URL for the life
            // of the process, so the second block sees the root web that activation changed.
            using (SPSite site = new SPSite("http://something"))
            {
                // The receiver reaches the web through Feature.Parent, so it is given the root
                // web.
                SPFeature feature = new SPFeature { Parent = site.RootWeb };
                new SiteSetupFeature().FeatureActivated(new SPFeatureReceiverProperties { Feature = feature });
            }

            using (SPSite site = new SPSite("http://something"))
            {
                SPWeb web = site.RootWeb;
                // The leading "/" is trimmed when the URL is made site-relative, so this finds
                // "Pages/ViewCustomer.aspx"; the web part manager below is built over the file
                // found at page.Url, so this listing relies on activation having made the page.
                SPFile page = web.GetFile("/Pages/ViewCustomer.aspx");
                Console.WriteLine("Page {0}: exists {1}, checked out {2}, check-in comment \"{3}\"",
                    page.Url, page.Exists, page.IsCheckedOut, page.CheckInComment);
                using (SPLimitedWebPartManager manager = web.GetLimitedWebPartManager(page.Url,
                    System.Web.UI.WebControls.WebParts.PersonalizationScope.Shared))
                    foreach (WebPart part in manager.WebParts)
                        Console.WriteLine("  web part \"{0}\": chrome {1}, zone {2}, ID {3}",
                            part.Title, part.ChromeType, manager.GetZoneID(part), part.ID);

                // The title indexer throws ArgumentException when no list has this title, so this
                // line also relies on activation.
                SPList list = web.Lists["Customer List"];
                Console.WriteLine("List \"{0}\"", list.Title);
                foreach (SPContentType listContentType in list.ContentTypes)
                    Console.WriteLine("  content type {0}", listContentType.Name);

                SPContentType item = web.ContentTypes["Item"];
                SPContentType customer = web.ContentTypes["Customer"];
                // The last value checks parentage: "Item" has id "0x01", so a child id such as
                // "0x0100" followed by 32 hex digits starts with "0x0100" and prints True.
                Console.WriteLine("Content type {0} {1}: child of {2} {3}: {4}", customer.Name, customer.Id,
                    item.Name, item.Id, customer.Id.ToString().StartsWith(item.Id + "00"));
                foreach (SPFieldLink link in customer.FieldLinks)
                    Console.WriteLine("  field link {0}", link.Name);
            }

            // The demo feature names the first two lists and three files; the last of each it does not name.
            string[] lists = { "DemoTasks", "DemoLinks", "DemoNotes" };
            string[] files = { "Pages/DemoPage.aspx", "Pages/DemoWelcome.aspx", "demo.css", "Pages/DemoNotes.aspx" };
            // This is the same site that activation filled; the demo lists and files are added
            // next to its page and list. Files.Add is called with overwrite false, so it throws if
            // one of these URLs already holds a file.
            using (SPSite site = new SPSite("http://something"))
            {
                SPWeb web = site.RootWeb;
                foreach (string title in lists)
                    web.Lists.Add(title, "", SPListTemplateType.GenericList);
                foreach (string url in files)
                    web.Files.Add(url, new byte[0], false);

                // Both receivers get this same object, so each works on the same web and the same
                // feature name.
                SPFeatureReceiverProperties properties = new SPFeatureReceiverProperties
                {
                    Feature = new SPFeature { Parent = web },
                    Definition = new SPFeatureDefinition { DisplayName = "CAMLDemo" }
                };
                new ListCleanupFeatureReceiver().FeatureDeactivating(properties);
                new ModuleCleanupFeatureReceiver().FeatureDeactivating(properties);

                Console.WriteLine("After CAMLDemo is deactivated:");
                // Any is used here because the title indexer would throw on a deleted list and
                // stop the report.
                foreach (string title in lists)
                    Console.WriteLine("  list {0}: {1}", title, web.Lists.Any(list => list.Title == title) ? "still there" : "gone");
                // GetFile makes a detached file when none is found, and that file's Exists is
                // false, so a deleted URL prints "gone" without a throw.
                foreach (string url in files)
                    Console.WriteLine("  file {0}: {1}", url, web.GetFile(url).Exists ? "still there" : "gone");
            }
        }
    }
}

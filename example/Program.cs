// Plays SharePoint's part: activates the site setup feature on the stand-in, as the host
// would, then opens the site again and prints what activation left.
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using Project1;

namespace Example
{
    class Program
    {
        static void Main()
        {
            using (SPSite site = new SPSite("http://something"))
            {
                SPFeature feature = new SPFeature { Parent = site.RootWeb };
                new SiteSetupFeature().FeatureActivated(new SPFeatureReceiverProperties { Feature = feature });
            }

            using (SPSite site = new SPSite("http://something"))
            {
                SPWeb web = site.RootWeb;
                SPFile page = web.GetFile("/Pages/ViewCustomer.aspx");
                Console.WriteLine("Page {0}: exists {1}, checked out {2}, check-in comment \"{3}\"",
                    page.Url, page.Exists, page.IsCheckedOut, page.CheckInComment);
                using (SPLimitedWebPartManager manager = web.GetLimitedWebPartManager(page.Url,
                    System.Web.UI.WebControls.WebParts.PersonalizationScope.Shared))
                    foreach (WebPart part in manager.WebParts)
                        Console.WriteLine("  web part \"{0}\": chrome {1}, zone {2}, ID {3}",
                            part.Title, part.ChromeType, manager.GetZoneID(part), part.ID);

                SPList list = web.Lists["Customer List"];
                Console.WriteLine("List \"{0}\"", list.Title);
                foreach (SPContentType listContentType in list.ContentTypes)
                    Console.WriteLine("  content type {0}", listContentType.Name);

                SPContentType item = web.ContentTypes["Item"];
                SPContentType customer = web.ContentTypes["Customer"];
                Console.WriteLine("Content type {0} {1}: child of {2} {3}: {4}", customer.Name, customer.Id,
                    item.Name, item.Id, customer.Id.ToString().StartsWith(item.Id + "00"));
                foreach (SPFieldLink link in customer.FieldLinks)
                    Console.WriteLine("  field link {0}", link.Name);
            }
        }
    }
}

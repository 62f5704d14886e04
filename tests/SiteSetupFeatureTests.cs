/*
 * These tests run SiteSetupFeature activation on one fixed site URL. The constructor deletes that
 * site, so each test starts from an empty root web. Activate hands the receiver its properties the
 * way the host would, then reopens the site so the test reads what activation left.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using Project1;
using Xunit;

namespace Tests
{
    public class SiteSetupFeatureTests : HostTest
    {
        const string SiteUrl = "http://something";

        public SiteSetupFeatureTests()
        {
            new SPSite(SiteUrl).Delete();
        }

        static SPWeb Activate()
        {
            using (SPSite site = new SPSite(SiteUrl))
                new SiteSetupFeature().FeatureActivated(Properties(site.RootWeb, "SiteSetup"));
            // The reopened site gives back the same root web object, since SPSite looks it up by
            // URL; a test can keep a web from one Activate call and see the next call's changes.
            return new SPSite(SiteUrl).RootWeb;
        }

        [Fact]
        public void ActivationOnAnEmptySiteMakesThePageTheListAndTheContentType()
        {
            SPWeb web = Activate();

            SPFile page = web.GetFile("/Pages/ViewCustomer.aspx");
            Assert.True(page.Exists);
            Assert.False(page.IsCheckedOut);
            // The comment is compared exactly, including its trailing space.
            Assert.Equal("View Customer webpart was added to the page by the setup application. ", page.CheckInComment);
            SPLimitedWebPartManager manager = web.GetLimitedWebPartManager(page.Url, PersonalizationScope.Shared);
            Microsoft.SharePoint.WebPartPages.WebPart part = Assert.Single(manager.WebParts);
            Assert.IsType<PageViewerWebPart>(part);
            Assert.Equal("View Customer", part.Title);
            Assert.Equal(PartChromeType.TitleOnly, part.ChromeType);
            Assert.Equal("header", manager.GetZoneID(part));
            // The "g_" prefix is the form AddWebPart gives to a part that has no ID.
            Assert.StartsWith("g_", part.ID);

            SPContentType customer = web.ContentTypes["Customer"];
            // A child content type's id is its parent's id followed by "00" and a GUID, so "0x01"
            // becomes "0x0100…".
            Assert.StartsWith(web.ContentTypes["Item"].Id + "00", customer.Id.ToString());
            Assert.Equal(new[] { "FirstName", "LastName", "Email" }, customer.FieldLinks.Select(link => link.Name));
            // Assert.Same requires the list to hold the web's own Customer object, not a copy; a
            // new list starts with no content types, so Single leaves Customer as the only one.
            Assert.Same(customer, Assert.Single(web.Lists["Customer List"].ContentTypes));
        }

        /// <summary>
        /// The Customer List is deleted before the second run, so the test shows that the second
        /// activation throws before it makes the list again and before it adds a second Customer
        /// content type.
        /// </summary>
        [Fact]
        public void ActivationAgainFailsAtTheExistingPage()
        {
            SPWeb web = Activate();
            web.Lists["Customer List"].Delete();

            Assert.Throws<SPException>(() => Activate());

            Assert.Empty(web.Lists);
            Assert.Single(web.ContentTypes, contentType => contentType.Name == "Customer");
        }

        [Fact]
        public void ActivationUsesAnExistingCustomerList()
        {
            // A Customer List that already exists is reused: after activation the web still has
            // exactly one list, with the same ID, now holding the Customer content type.
            Guid listId = new SPSite(SiteUrl).RootWeb.Lists.Add("Customer List", "", SPListTemplateType.GenericList);

            SPWeb web = Activate();

            SPList list = Assert.Single(web.Lists);
            Assert.Same(web.Lists[listId], list);
            Assert.Equal("Customer", Assert.Single(list.ContentTypes).Name);
        }
    }
}

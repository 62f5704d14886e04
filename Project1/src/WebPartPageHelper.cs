using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using System.IO;

namespace Project1
{
    class WebPartPageHelper
    {
        /// <summary>
        /// This method adds a blank web part page to the web instance that is passed in.
        /// </summary>
        /// <param name="web">The web where the site should be added to.</param>
        /// <param name="pageUrl">URL where the webpart page should be added. </param>
        /// <returns>SPFile that was created.</returns>
        internal static SPFile CreateBlankWebPartPage(SPWeb web, string pageUrl)
        {
            // The page body is read from a fixed path on the local file system, so this only works
            // on a server where that file exists at that location.
            byte[] fileContent = System.IO.File.ReadAllBytes(@"C:\Program Files\Common Files\Microsoft Shared\web server extensions\12\TEMPLATE\FEATURES\PublishingLayouts\PageLayouts\BlankWebPartPage.aspx");
            // Passing false means an existing file at pageUrl is not overwritten and Add fails
            // instead.
            SPFile page = web.Files.Add(pageUrl, fileContent, false);
            // The new file is checked in at once so that AddWebPartToPage can check it out again.
            page.CheckIn("Page programmtically created by setup application");
            return page;
        }

        /// <summary>
        /// Adds a webpart to the webpart page.
        /// </summary>
        /// <param name="web">Web where the webpart page lives.</param>
        /// <param name="page">The specific page that the webpart is suppose to be added.</param>
        /// <param name="webPart">The actual webpart that we want to add to the page.</param>
        /// <param name="title">The title we want the webpart to be</param>
        /// <param name="zoneID">The 2007 webpart zone the webpart should be added to a specific page.</param>
        /// <param name="zoneIndex">The location of where the webpart should be added to a zone.</param>
        /// <returns>The webpart id.</returns>
        internal static string AddWebPartToPage(SPWeb web, SPFile page, Microsoft.SharePoint.WebPartPages.WebPart webPart, string title, string zoneID, int zoneIndex)
        {        
            // The page must be checked out before the manager can save shared changes; it is
            // checked back in after the part is added.
            page.CheckOut();

            // set the chrome type
            webPart.ChromeType = System.Web.UI.WebControls.WebParts.PartChromeType.TitleOnly;
            // Title is set before adding so the check-in comment below uses it.
            webPart.Title = title;

            // add the webpart
            using (SPLimitedWebPartManager manager = web.GetLimitedWebPartManager(page.Url, System.Web.UI.WebControls.WebParts.PersonalizationScope.Shared))
            {
                // The manager is disposed right after adding, before check-in, so its changes are
                // flushed first.
                manager.AddWebPart(webPart, zoneID, zoneIndex);
            }
            page.CheckIn(webPart.Title + " webpart was added to the page by the setup application. ");

            // The ID is read after AddWebPart so it reflects the part as placed on the page.
            return webPart.ID;
        }
    }
}

using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using System.Web.UI.WebControls.WebParts;

namespace Project1
{ 
    public class SiteSetupFeature : SPFeatureReceiver
    {
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {

            string pageName = "ViewCustomer.aspx";
            string pageUrl = "/Pages/" + pageName;

            // Both SPSite and the root SPWeb are disposed by these using blocks, so no SharePoint
            // object from them may be kept past this method.
            using (SPSite site = new SPSite("http://something")) // find the root web
            {
                using (SPWeb web = site.RootWeb)
                {
                    // Every step runs in order: a failure stops later steps, leaves earlier ones in
                    // place, and makes activation fail.

                    // create blank webpart page
                    SPFile viewCustomerPage = WebPartPageHelper.CreateBlankWebPartPage(web, pageUrl);

                    // add page viewer web part
                    WebPartPageHelper.AddWebPartToPage(web, viewCustomerPage, new PageViewerWebPart(), "View Customer", "header", 1);

                    // create customer list
                    SPList customerList = SPListHelper.CreateSPList(web, "Customer List", "blah blah", SPListTemplateType.GenericList);

                    // create content type and columns
                    SPContentTypeHelper helper = new SPContentTypeHelper();
                    // The content type is created on the root web, where the list lives too.
                    SPContentType contentType = helper.CreateContentType(web, "Customer");

                    // add content types to the list
                    customerList.ContentTypes.Add(contentType);
                }
            }

            
        }

        /// <summary>
        /// Deactivation removes nothing, so the page, list and content type stay after the feature
        /// is turned off.
        /// </summary>
        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            
        }

        public override void FeatureInstalled(SPFeatureReceiverProperties properties)
        {
            
        }

        public override void FeatureUninstalling(SPFeatureReceiverProperties properties)
        {
            
        }
    }
}

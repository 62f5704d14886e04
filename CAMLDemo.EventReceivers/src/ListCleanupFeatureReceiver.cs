/*
 * When a web-scoped feature is deactivated, reads the list manifest from the feature's template
 * folder and deletes each list instance it declares from the web. FeatureDeactivating builds the
 * manifest path and hands it, with the web, to DeleteLists; the other overrides do nothing.
 */
namespace CAMLDemo.EventReceivers
{
    using Microsoft.SharePoint.Utilities;
    using System;
    using System.IO;
    using System.Linq;
    using System.Security.Permissions;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;
    using System.Xml.Linq;

    /// <summary>
    /// Feature receiver class which removes list instances when the feature is de-activated
    /// </summary>
    public class ListCleanupFeatureReceiver : SPFeatureReceiver
    {
        #region SPFeatureReceiver members

        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
        }

        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            // The feature's parent is cast to SPWeb, so this receiver only supports web-scoped
            // features; that web belongs to the caller and is not disposed here.
            SPWeb currentSite = (SPWeb)properties.Feature.Parent;
            // The folder name comes from the definition's display name, so a feature named Demo
            // resolves to TEMPLATE\FEATURES\Demo\lists_manifest.xml under the setup path.
            string elementsPath = string.Format(@"{0}\FEATURES\{1}\lists_manifest.xml",
                SPUtility.GetGenericSetupPath("Template"),
                properties.Definition.DisplayName);
            DeleteLists(currentSite, elementsPath);


        }

        public override void FeatureInstalled(SPFeatureReceiverProperties properties)
        {
        }

        public override void FeatureUninstalling(SPFeatureReceiverProperties properties)
        {
        }

        #endregion

        #region Private Methods
        private void DeleteLists(SPWeb currentSite, string elementsPath)
        {
            // Any exception other than the per-list one below, such as a missing manifest, is
            // caught here and stops further deletions while deactivation still completes.
            try
            {
                XDocument document = XDocument.Load(elementsPath);
                XNamespace sharePointNamespace = "http://schemas.microsoft.com/sharepoint/";
                // Only top-level ListInstance elements in the SharePoint namespace are read; a
                // missing Url attribute yields null, which string.Format renders as empty.
                var listInstances = from listInstance in document.Root.Elements(sharePointNamespace + "ListInstance")
                                    select new
                                    {
                                        ListUrl = listInstance.Attributes("Url").Any() ? listInstance.Attribute("Url").Value : null,
                                    };
                foreach (var listInstance in listInstances)
                {
                    // A list that no longer exists throws FileNotFoundException, which is ignored
                    // so the remaining lists are still deleted.
                    try
                    {
                        var list = currentSite.GetList(string.Format("{0}/{1}", currentSite.Url, listInstance.ListUrl));
                        list.Delete();
                    }
                    catch (FileNotFoundException) { }
                }
                currentSite.Update();
            }
            catch
            { }
        }
        #endregion
    }
}

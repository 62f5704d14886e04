/*
 * When a web-scoped feature is deactivated, reads Elements.xml from the feature's template folder
 * and deletes the files its Module elements placed in the web. FeatureDeactivating builds the
 * path, DeleteFeatureFiles reads each module's Url and File children, and DeleteModuleFiles
 * removes those files one at a time; the other overrides are empty.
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
    using System.Collections.Generic;

    /// <summary>
    /// Feature receiver class which removes module files when the feature is deactivated
    /// </summary>
    public class ModuleCleanupFeatureReceiver : SPFeatureReceiver
    {
        #region SPFeatureReceiver members

        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
        }

        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            // The feature's parent is cast to SPWeb, so this receiver only works for web-scoped
            // features; that web belongs to the caller and is not disposed here.
            SPWeb currentSite = (SPWeb)properties.Feature.Parent;
            // The folder name comes from the definition's display name, so a feature named Demo
            // gives TEMPLATE\FEATURES\Demo\Elements.xml under the setup path.
            string elementsPath = string.Format(@"{0}\FEATURES\{1}\Elements.xml",
                SPUtility.GetGenericSetupPath("Template"),
                properties.Definition.DisplayName);
            DeleteFeatureFiles(currentSite, elementsPath);

        }

        public override void FeatureInstalled(SPFeatureReceiverProperties properties)
        {
        }

        public override void FeatureUninstalling(SPFeatureReceiverProperties properties)
        {
        }

        #endregion

        #region Private Methods
        private void DeleteFeatureFiles(SPWeb currentSite, string elementsPath)
        {
            // Any exception here or in DeleteModuleFiles, such as a missing file or a failed
            // delete, is caught and ends the loop, so files after the failing one stay in place
            // while deactivation continues.
            try
            {
                XDocument document = XDocument.Load(elementsPath);
                XNamespace sharePointNamespace = "http://schemas.microsoft.com/sharepoint/";
                var modules = from module in document.Root.Elements(sharePointNamespace + "Module")
                              select new
                              {
                                  // A module without a Url attribute gets null, which sends
                                  // DeleteModuleFiles down its web-root branch.
                                  ModuleUrl = module.Attributes("Url").Any() ? module.Attribute("Url").Value : null,
                                  Files = module.Elements(sharePointNamespace + "File")
                              };
                foreach (var module in modules)
                {
                    DeleteModuleFiles(module.ModuleUrl, module.Files, currentSite);
                }
            }
            catch
            { }
        }

        private void DeleteModuleFiles(string moduleUrl, IEnumerable<XElement> fileList, SPWeb currentSite)
        {
            foreach (var file in fileList)
            {
                // Name is preferred over Url; a File element with neither throws
                // NullReferenceException, which the caller's handler catches.
                string fileName = file.Attributes("Name").Any() ? file.Attribute("Name").Value : file.Attribute("Url").Value;
                // With module Url Style Library and file a.css, Style Library/a.css is deleted;
                // without a module Url the name is deleted from the web's Files collection.
                if (!string.IsNullOrEmpty(moduleUrl))
                    currentSite.GetFile(string.Format("{0}/{1}", moduleUrl, fileName)).Delete();
                else
                    currentSite.Files.Delete(fileName);
            }
        }
        #endregion
    }
}

using System;
using Microsoft.SharePoint;

namespace Project1
{ 
    class SPListHelper
    {
        /// <summary>
        /// Method that creates SPList.
        /// </summary>
        /// <param name="web">Web object where the list should be created.</param>
        /// <param name="listName">Name of the list to be created.</param>
        /// <param name="listDescription">Short description of the list</param>
        /// <param name="listTemplateType">A generic list template type.</param>
        /// <returns>SPList</returns>
        internal static SPList CreateSPList(SPWeb web, string listName, string listDescription, SPListTemplateType listTemplateType)
        {
            // The list is looked up first and only created when lookup fails, so running this
            // twice reuses the existing list instead of adding a duplicate.
            SPList list;
            try
            {
                list = web.Lists[listName];
            }
            catch
            {
                // Any exception from the indexer is treated as "not found"; the list is then
                // reloaded by its new Guid so the caller gets a live SPList.
                Guid listGuid = web.Lists.Add(listName, listDescription, listTemplateType);
                list = web.Lists[listGuid];
            }
            return list;
        }

        /// <summary>
        /// Fields added here go straight onto the list, not through a content type.
        /// </summary>
        private void AddFieldToList(SPList spList, string fieldName, SPFieldType fieldType, bool required)
        {
            spList.Fields.Add(fieldName, fieldType, required);
        }
    }
}

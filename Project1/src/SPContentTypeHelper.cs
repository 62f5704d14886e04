using System.Collections.Generic;
using Microsoft.SharePoint;

namespace Project1
{
    class SPContentTypeHelper
    {
        /// <summary>
        /// Create a content type 
        /// </summary>
        /// <param name="web">Web object.</param>
        /// <param name="contentTypeName">Name of the content type.</param>
        /// <returns>SPContentType</returns>
        public SPContentType CreateContentType(SPWeb web, string contentTypeName)
        {
            //make a new child content type of Item that we will customize
            SPContentType parent = web.AvailableContentTypes["Item"];
            // The content type is added to the web and then reread by Id, so later FieldLinks
            // changes act on the stored instance.
            SPContentType ct = new SPContentType(parent, web.ContentTypes, contentTypeName);
            web.ContentTypes.Add(ct);
            ct = web.ContentTypes[ct.Id];

            // create the fields
            List<SPField> columns = new List<SPField>();
            // Each SPField is built against web.Fields under the given name and added to it.
            columns.Add(CreateSPField(web, "FirstName"));
            columns.Add(CreateSPField(web, "LastName"));
            columns.Add(CreateSPField(web, "Email"));
            
            // add cols to content type
            AddMultipleColumnsToContentType(ct, columns);
            
            return ct;
        }

        /// <summary>
        /// Update is called once after all links are added, saving the three columns together.
        /// </summary>
        private void AddMultipleColumnsToContentType(SPContentType contentType, List<SPField> columns)
        {
            foreach (SPField column in columns)
                contentType.FieldLinks.Add(new SPFieldLink(column));

            contentType.Update();
        }

        private SPField CreateSPField(SPWeb web, string columnName)
        {
            // This constructor uses only the collection and name; no type or required flag is set.
            SPField column = new SPField(web.Fields, columnName);
            web.Fields.Add(column);
            return column;
        }
    }
}

// Stands in for SharePoint: content types, fields and field links, kept in memory.
using System;
using System.Linq;

namespace Microsoft.SharePoint
{
    // Compared by value: a child's id is its parent's id, "00" and a new GUID.
    public struct SPContentTypeId
    {
        readonly string id;

        internal SPContentTypeId(string id)
        {
            this.id = id;
        }

        public override string ToString()
        {
            return id;
        }
    }

    public class SPContentType
    {
        internal SPContentType(SPContentTypeId id, string name)
        {
            Id = id;
            Name = name;
            FieldLinks = new SPFieldLinkCollection();
        }

        public SPContentType(SPContentType parentContentType, SPContentTypeCollection parentCollection, string name)
            : this(new SPContentTypeId(parentContentType.Id + "00" + Guid.NewGuid().ToString("N")), name)
        {
        }

        public SPContentTypeId Id { get; private set; }

        public string Name { get; private set; }

        public SPFieldLinkCollection FieldLinks { get; private set; }

        // Field links are kept as they are added, so nothing is left to save.
        public void Update()
        {
        }
    }

    public class SPContentTypeCollection : SPBaseCollection<SPContentType>
    {
        // null when there is none, as in SharePoint.
        public SPContentType this[string name]
        {
            get { return Items.Find(ct => ct.Name == name); }
        }

        public SPContentType this[SPContentTypeId id]
        {
            get { return Items.Find(ct => ct.Id.Equals(id)); }
        }

        public SPContentType Add(SPContentType contentType)
        {
            Items.Add(contentType);
            return contentType;
        }
    }

    public enum SPFieldType
    {
        Text
    }

    public class SPField
    {
        // The field does not add itself to the collection.
        public SPField(SPFieldCollection fields, string fieldName)
        {
            Fields = fields;
            Name = fieldName;
        }

        internal SPFieldCollection Fields { get; private set; }

        internal string Name { get; private set; }
    }

    public class SPFieldCollection : SPBaseCollection<SPField>
    {
        public string Add(string strDisplayName, SPFieldType type, bool bRequired)
        {
            return Add(new SPField(this, strDisplayName));
        }

        public string Add(SPField field)
        {
            Items.Add(field);
            return field.Name;
        }
    }

    public class SPFieldLink
    {
        // A link can only be made to a field that its collection holds.
        public SPFieldLink(SPField field)
        {
            if (!field.Fields.Contains(field))
                throw new SPException("There is no field " + field.Name);
            Name = field.Name;
        }

        public string Name { get; private set; }
    }

    public class SPFieldLinkCollection : SPBaseCollection<SPFieldLink>
    {
        public SPFieldLink this[string name]
        {
            get { return Items.Find(link => link.Name == name); }
        }

        public void Add(SPFieldLink fieldLink)
        {
            Items.Add(fieldLink);
        }
    }
}

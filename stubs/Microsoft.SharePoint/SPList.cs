// Stands in for SharePoint: lists kept in memory. A list's URL is "Lists/" followed by its title.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.SharePoint
{
    public enum SPListTemplateType
    {
        GenericList = 100
    }

    public class SPList
    {
        readonly List<SPList> lists;

        internal SPList(List<SPList> lists, string title)
        {
            this.lists = lists;
            Title = title;
            ID = Guid.NewGuid();
            ContentTypes = new SPContentTypeCollection();
            Fields = new SPFieldCollection();
        }

        internal Guid ID { get; private set; }

        public string Title { get; private set; }

        public SPContentTypeCollection ContentTypes { get; private set; }

        public SPFieldCollection Fields { get; private set; }

        public void Delete()
        {
            lists.Remove(this);
        }
    }

    public class SPListCollection : SPBaseCollection<SPList>
    {
        public SPList this[string strListName]
        {
            get
            {
                SPList list = Items.Find(l => l.Title == strListName);
                if (list == null)
                    throw new ArgumentException("There is no list titled " + strListName);
                return list;
            }
        }

        public SPList this[Guid uniqueID]
        {
            get { return Items.Find(l => l.ID == uniqueID); }
        }

        /// <summary>
        /// The description and template type are ignored here, and a new list starts with no
        /// content types or fields, unlike SharePoint, where a generic list comes with the Item
        /// content type.
        /// </summary>
        public Guid Add(string title, string description, SPListTemplateType templateType)
        {
            SPList list = new SPList(Items, title);
            Items.Add(list);
            return list.ID;
        }
    }

    // What every collection here shares: the items it keeps, in the order they were added.
    public abstract class SPBaseCollection<T> : IEnumerable<T>
    {
        protected readonly List<T> Items = new List<T>();

        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

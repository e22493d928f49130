// Stand-in for Exchange Web Services (see ExchangeService.cs): properties, search filters, views
// with sorting and paging, and property sets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    /// <summary>
    /// Filters and sorts run in memory. Each PropertyDefinition reads its value from the object
    /// through a delegate, which ContainsSubstring and SearchFilterCollection use to test objects
    /// and OrderByCollection uses to sort them, and ToString renders the XML fragments that
    /// ExchangeService prints.
    /// </summary>
    public abstract class PropertyDefinitionBase
    {
        internal abstract object GetValue(object serviceObject);
    }

    public class PropertyDefinition : PropertyDefinitionBase
    {
        readonly string name;
        readonly Func<object, object> read;

        internal PropertyDefinition(string name, Func<object, object> read)
        {
            this.name = name;
            this.read = read;
        }

        internal override object GetValue(object serviceObject) { return read(serviceObject); }

        public override string ToString() { return name; }
    }

    public static class ItemSchema
    {
        public static readonly PropertyDefinition ItemClass = new PropertyDefinition("item:ItemClass", o => ((Item)o).ItemClass);
        public static readonly PropertyDefinition DateTimeReceived = new PropertyDefinition("item:DateTimeReceived", o => ((Item)o).DateTimeReceived);
    }

    public static class FolderSchema
    {
        public static readonly PropertyDefinition DisplayName = new PropertyDefinition("folder:DisplayName", o => ((Folder)o).DisplayName);
    }

    public enum LogicalOperator { And, Or }

    public abstract class SearchFilter
    {
        internal abstract bool IsMatch(object serviceObject);

        public class SearchFilterCollection : SearchFilter
        {
            readonly LogicalOperator logicalOperator;
            readonly List<SearchFilter> filters;

            public SearchFilterCollection(LogicalOperator logicalOperator, params SearchFilter[] searchFilters)
            {
                this.logicalOperator = logicalOperator;
                filters = searchFilters.ToList();
            }

            internal override bool IsMatch(object serviceObject)
            {
                return logicalOperator == LogicalOperator.And ? filters.All(f => f.IsMatch(serviceObject)) : filters.Any(f => f.IsMatch(serviceObject));
            }

            public override string ToString()
            {
                return "<" + logicalOperator + ">" + string.Concat(filters) + "</" + logicalOperator + ">";
            }
        }

        // Matches when the property's text holds the value, ignoring case.
        public class ContainsSubstring : SearchFilter
        {
            readonly PropertyDefinitionBase property;
            readonly string value;

            public ContainsSubstring(PropertyDefinitionBase propertyDefinition, string value)
            {
                property = propertyDefinition;
                this.value = value;
            }

            internal override bool IsMatch(object serviceObject)
            {
                object text = property.GetValue(serviceObject);
                return text != null && text.ToString().IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
            }

            public override string ToString()
            {
                return "<Contains FieldURI=\"" + property + "\" Value=\"" + value + "\" />";
            }
        }
    }

    public enum SortDirection { Ascending, Descending }

    public class OrderByCollection
    {
        readonly List<KeyValuePair<PropertyDefinitionBase, SortDirection>> orders = new List<KeyValuePair<PropertyDefinitionBase, SortDirection>>();

        public void Add(PropertyDefinitionBase propertyDefinition, SortDirection sortDirection)
        {
            orders.Add(new KeyValuePair<PropertyDefinitionBase, SortDirection>(propertyDefinition, sortDirection));
        }

        internal IEnumerable<T> Sort<T>(IEnumerable<T> objects)
        {
            IOrderedEnumerable<T> sorted = null;
            foreach (KeyValuePair<PropertyDefinitionBase, SortDirection> order in orders)
            {
                Func<T, object> key = o => order.Key.GetValue(o);
                if (sorted == null)
                    sorted = order.Value == SortDirection.Ascending ? objects.OrderBy(key) : objects.OrderByDescending(key);
                else
                    sorted = order.Value == SortDirection.Ascending ? sorted.ThenBy(key) : sorted.ThenByDescending(key);
            }
            return sorted ?? objects;
        }
    }

    public enum BasePropertySet { IdOnly, FirstClassProperties }

    public class PropertySet
    {
        /// <summary>
        /// Both arguments are ignored, so Item.Bind returns every property, while the service
        /// returns only those in the set.
        /// </summary>
        public PropertySet(BasePropertySet basePropertySet, params PropertyDefinitionBase[] additionalProperties) { }
    }

    public enum FolderTraversal { Shallow, Deep }

    public class ItemView
    {
        public ItemView(int pageSize, int offset)
        {
            PageSize = pageSize;
            Offset = offset;
            OrderBy = new OrderByCollection();
        }

        /// <summary>
        /// PageSize and Offset are internal here, though public in the API.
        /// </summary>
        internal int PageSize { get; private set; }
        internal int Offset { get; private set; }
        public OrderByCollection OrderBy { get; private set; }
        public PropertySet PropertySet { get; set; }
    }

    public class FolderView
    {
        public FolderView(int pageSize, int offset)
        {
            PageSize = pageSize;
            Offset = offset;
        }

        internal int PageSize { get; private set; }
        internal int Offset { get; private set; }
        public FolderTraversal Traversal { get; set; }
    }
}

// Stand-in for Exchange Web Services (Microsoft.Exchange.WebServices.Data), the members
// 003_BTWLyncIntf calls, over an in-memory mailbox loaded from mailbox.xml beside this assembly:
// <mailbox address> elements hold nested <folder name> elements, which hold <item class received
// [created] conversation> elements with a <from address name/> and <to address name/> children.
// Autodiscover finds the mailbox by its SMTP address; FindFolders and FindItems filter, sort and
// page like the service. Each call prints as "ews> Method(arguments)" on standard output, and with
// tracing on, each request and response also goes to the TraceListener.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    /// <summary>
    /// AutodiscoverUrl has to run first: it loads mailbox.xml into a tree of Folder objects with
    /// sequential ids. FindFolders, FindItems and Item.Bind then search that tree through
    /// Mailbox(), which throws until the tree exists. Each AutodiscoverUrl call reloads the file
    /// and numbers the folders and items again in file order.
    /// </summary>
    public interface ITraceListener
    {
        void Trace(string traceType, string traceMessage);
    }

    [Flags]
    public enum TraceFlags { None = 0, EwsRequest = 1, EwsResponse = 2 }

    public enum WellKnownFolderName { MsgFolderRoot }

    public class ExchangeService
    {
        Folder mailboxRoot;

        public ITraceListener TraceListener { get; set; }
        public TraceFlags TraceFlags { get; set; }
        public bool TraceEnabled { get; set; }

        // Finds the mailbox of the SMTP address; throws when there is none.
        public void AutodiscoverUrl(string emailAddress)
        {
            Request("AutodiscoverUrl", "<GetUserSettingsRequest Mailbox=\"" + emailAddress + "\" />");
            // Unlike the service, which locates Autodiscover over the network and throws
            // AutodiscoverLocalException when it can't, this reads a local file and throws
            // InvalidOperationException.
            XElement data = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailbox.xml"));
            XElement mailbox = data.Elements("mailbox").FirstOrDefault(m => string.Equals((string)m.Attribute("address"), emailAddress, StringComparison.OrdinalIgnoreCase));
            if (mailbox == null)
                throw new InvalidOperationException("The Autodiscover service couldn't be located for " + emailAddress + ".");
            int lastId = 0;
            mailboxRoot = Folder.Load(mailbox, "", ref lastId);
            Respond("<GetUserSettingsResponse ErrorCode=\"NoError\" />");
        }

        public FindFoldersResults FindFolders(WellKnownFolderName parentFolderName, SearchFilter searchFilter, FolderView view)
        {
            Request("FindFolders", "<FindFolder Traversal=\"" + view.Traversal + "\" ParentFolderId=\"" + parentFolderName + "\" Offset=\"" + view.Offset + "\" MaxEntriesReturned=\"" + view.PageSize + "\">" + searchFilter + "</FindFolder>");
            // parentFolderName is ignored here, and the search always starts at the mailbox root,
            // whereas the service searches under the named folder.
            IEnumerable<Folder> folders = view.Traversal == FolderTraversal.Deep ? Mailbox().Descendants() : Mailbox().Folders;
            List<Folder> matches = folders.Where(f => searchFilter == null || searchFilter.IsMatch(f)).ToList();
            FindFoldersResults results = new FindFoldersResults(matches.Skip(view.Offset).Take(view.PageSize), matches.Count, view.Offset + view.PageSize < matches.Count);
            Respond("<FindFolderResponse TotalItemsInView=\"" + results.TotalCount + "\" IncludesLastItemInRange=\"" + !results.MoreAvailable + "\" />");
            return results;
        }

        public FindItemsResults<Item> FindItems(FolderId parentFolderId, SearchFilter searchFilter, ItemView view)
        {
            Request("FindItems", "<FindItem ParentFolderId=\"" + parentFolderId.UniqueId + "\" Offset=\"" + view.Offset + "\" MaxEntriesReturned=\"" + view.PageSize + "\">" + searchFilter + "</FindItem>");
            Folder folder = Mailbox().Descendants().FirstOrDefault(f => f.Id.UniqueId == parentFolderId.UniqueId);
            if (folder == null)
                throw new InvalidOperationException("The specified folder could not be found in the store.");
            List<Item> matches = view.OrderBy.Sort(folder.Items.Where(i => searchFilter == null || searchFilter.IsMatch(i))).ToList();
            FindItemsResults<Item> results = new FindItemsResults<Item>(matches.Skip(view.Offset).Take(view.PageSize), matches.Count, view.Offset + view.PageSize < matches.Count);
            Respond("<FindItemResponse TotalItemsInView=\"" + results.TotalCount + "\" IncludesLastItemInRange=\"" + !results.MoreAvailable + "\" />");
            return results;
        }

        internal Item Bind(ItemId id)
        {
            Request("Bind", "<GetItem ItemId=\"" + id.UniqueId + "\" />");
            // A missing item throws InvalidOperationException here, while the service answers with
            // an error that surfaces as ServiceResponseException.
            Item item = Mailbox().Descendants().SelectMany(f => f.Items).FirstOrDefault(i => i.Id.UniqueId == id.UniqueId);
            if (item == null)
                throw new InvalidOperationException("The specified object was not found in the store.");
            Respond("<GetItemResponse ItemClass=\"" + item.ItemClass + "\" />");
            return item;
        }

        Folder Mailbox()
        {
            if (mailboxRoot == null)
                throw new InvalidOperationException("The Url property on the ExchangeService object must be set.");
            return mailboxRoot;
        }

        void Request(string call, string message)
        {
            Console.Out.WriteLine("ews> " + call + " " + message);
            Console.Out.Flush();
            // The traced messages are short XML fragments, not the SOAP envelopes the service
            // traces.
            if (TraceEnabled && TraceListener != null && (TraceFlags & TraceFlags.EwsRequest) != 0)
                TraceListener.Trace("EwsRequest", message);
        }

        void Respond(string message)
        {
            if (TraceEnabled && TraceListener != null && (TraceFlags & TraceFlags.EwsResponse) != 0)
                TraceListener.Trace("EwsResponse", message);
        }
    }

    public class FolderId
    {
        public FolderId(string uniqueId) { UniqueId = uniqueId; }
        public string UniqueId { get; private set; }
    }

    public class ItemId
    {
        internal ItemId(string uniqueId) { UniqueId = uniqueId; }
        public string UniqueId { get; private set; }
    }

    public class ConversationId
    {
        internal ConversationId(string uniqueId) { UniqueId = uniqueId; }
        public string UniqueId { get; private set; }
        public override string ToString() { return UniqueId; }
    }

    public class Folder
    {
        internal readonly List<Folder> Folders = new List<Folder>();
        internal readonly List<Item> Items = new List<Item>();

        public FolderId Id { get; private set; }
        public string DisplayName { get; private set; }

        internal static Folder Load(XElement data, string displayName, ref int lastId)
        {
            Folder folder = new Folder { Id = new FolderId("folder-" + (++lastId)), DisplayName = displayName };
            foreach (XElement child in data.Elements("folder"))
                folder.Folders.Add(Load(child, (string)child.Attribute("name"), ref lastId));
            foreach (XElement item in data.Elements("item"))
                folder.Items.Add(EmailMessage.Load(item, folder.Id.UniqueId + "-item-" + (folder.Items.Count + 1)));
            return folder;
        }

        // Every folder below this one, parents before their children.
        internal IEnumerable<Folder> Descendants()
        {
            return Folders.SelectMany(f => new[] { f }.Concat(f.Descendants()));
        }
    }

    public class Item
    {
        public ItemId Id { get; internal set; }
        public ConversationId ConversationId { get; internal set; }
        public DateTime DateTimeCreated { get; internal set; }
        /// <summary>
        /// ItemClass and DateTimeReceived are internal fields here, readable only through the
        /// schema properties in filters and sorts, while the API exposes both as public properties.
        /// </summary>
        internal string ItemClass;
        internal DateTime DateTimeReceived;

        // Binds to an item found earlier; all its properties are loaded.
        public static Item Bind(ExchangeService service, ItemId id, PropertySet propertySet)
        {
            return service.Bind(id);
        }
    }

    public class EmailMessage : Item
    {
        public EmailAddress From { get; private set; }
        public EmailAddressCollection ToRecipients { get; private set; }

        internal static EmailMessage Load(XElement data, string id)
        {
            DateTime received = DateTime.Parse((string)data.Attribute("received"), CultureInfo.InvariantCulture);
            return new EmailMessage
            {
                Id = new ItemId(id),
                ItemClass = (string)data.Attribute("class"),
                DateTimeReceived = received,
                DateTimeCreated = data.Attribute("created") == null ? received : DateTime.Parse((string)data.Attribute("created"), CultureInfo.InvariantCulture),
                ConversationId = new ConversationId((string)data.Attribute("conversation") ?? id),
                From = data.Elements("from").Select(EmailAddress.Load).FirstOrDefault(),
                ToRecipients = new EmailAddressCollection(data.Elements("to").Select(EmailAddress.Load)),
            };
        }
    }

    public class EmailAddress
    {
        public string Address { get; private set; }
        public string Name { get; private set; }

        internal static EmailAddress Load(XElement data)
        {
            return new EmailAddress { Address = (string)data.Attribute("address"), Name = (string)data.Attribute("name") };
        }
    }

    public class EmailAddressCollection : IEnumerable<EmailAddress>
    {
        readonly List<EmailAddress> addresses;
        internal EmailAddressCollection(IEnumerable<EmailAddress> addresses) { this.addresses = addresses.ToList(); }
        public IEnumerator<EmailAddress> GetEnumerator() { return addresses.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class FindItemsResults<TItem> : IEnumerable<TItem>
    {
        readonly List<TItem> items;

        internal FindItemsResults(IEnumerable<TItem> items, int totalCount, bool moreAvailable)
        {
            this.items = items.ToList();
            TotalCount = totalCount;
            MoreAvailable = moreAvailable;
        }

        public int TotalCount { get; private set; }
        public bool MoreAvailable { get; private set; }
        public IEnumerator<TItem> GetEnumerator() { return items.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class FindFoldersResults : FindItemsResults<Folder>
    {
        internal FindFoldersResults(IEnumerable<Folder> folders, int totalCount, bool moreAvailable) : base(folders, totalCount, moreAvailable) { }
    }
}

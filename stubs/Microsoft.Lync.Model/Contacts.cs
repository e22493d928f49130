// Stand-in for the Lync client API: contacts, groups and lookup (see LyncClient.cs). lync.xml
// holds <group name> elements of <contact uri name work home mobile> and
// <distributionGroup name email> elements; a contact in several groups is one Contact object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Lync.Model.Group;
using StandIn;

namespace Microsoft.Lync.Model
{
    /// <summary>
    /// The ContactManager constructor builds one URI-keyed table from lync.xml, including the
    /// user's own contact from the self attribute. Group loading, lookups and GetContactByUri all
    /// resolve through Find, so a URI, compared ignoring case, always gives the same Contact
    /// object.
    /// </summary>
    public enum ContactInformationType { DisplayName, ContactEndpoints }

    public enum ContactEndpointType { WorkPhone, MobilePhone, HomePhone }

    public class ContactEndpoint
    {
        internal ContactEndpoint(ContactEndpointType type, string displayName) { Type = type; DisplayName = displayName; }
        public ContactEndpointType Type { get; private set; }
        public string DisplayName { get; private set; }
    }

    public class Contact
    {
        readonly string displayName;
        internal readonly List<object> Endpoints = new List<object>();

        internal Contact(string uri, string displayName)
        {
            Uri = uri;
            this.displayName = displayName;
        }

        public string Uri { get; private set; }

        public object GetContactInformation(ContactInformationType type)
        {
            // Every type other than DisplayName returns a copy of the endpoint list here, while
            // the API returns the information of the type asked for.
            if (type == ContactInformationType.DisplayName)
                return displayName;
            return new List<object>(Endpoints);
        }
    }

    public class ContactSubscription
    {
        readonly List<Contact> contacts = new List<Contact>();
        public IList<Contact> Contacts { get { return contacts; } }
        public void AddContact(Contact contact) { contacts.Add(contact); }
    }

    public class ContactManager
    {
        readonly Dictionary<string, Contact> contacts = new Dictionary<string, Contact>(StringComparer.OrdinalIgnoreCase);
        readonly List<DistributionGroup> distributionGroups = new List<DistributionGroup>();
        readonly GroupCollection groups = new GroupCollection();

        internal ContactManager(XElement data)
        {
            foreach (XElement groupData in data.Elements("group"))
            {
                Microsoft.Lync.Model.Group.Group group = new Microsoft.Lync.Model.Group.Group();
                foreach (XElement contactData in groupData.Elements("contact"))
                {
                    Contact contact = Find((string)contactData.Attribute("uri"), (string)contactData.Attribute("name"));
                    AddEndpoint(contact, ContactEndpointType.WorkPhone, contactData.Attribute("work"));
                    AddEndpoint(contact, ContactEndpointType.HomePhone, contactData.Attribute("home"));
                    AddEndpoint(contact, ContactEndpointType.MobilePhone, contactData.Attribute("mobile"));
                    group.Contacts.Add(contact);
                }
                groups.Groups.Add(group);
            }
            foreach (XElement dg in data.Elements("distributionGroup"))
                distributionGroups.Add(new DistributionGroup((string)dg.Attribute("name"), (string)dg.Attribute("email")));
            Find((string)data.Attribute("self"), (string)data.Attribute("selfName"));
        }

        static void AddEndpoint(Contact contact, ContactEndpointType type, XAttribute number)
        {
            if (number != null)
                contact.Endpoints.Add(new ContactEndpoint(type, number.Value));
        }

        // One Contact object per URI; a URI the client has not seen yet gets a new contact.
        Contact Find(string uri, string displayName)
        {
            lock (contacts)
            {
                Contact contact;
                if (!contacts.TryGetValue(uri, out contact))
                {
                    contact = new Contact(uri, displayName ?? uri);
                    contacts.Add(uri, contact);
                }
                return contact;
            }
        }

        public GroupCollection Groups { get { return groups; } }

        public ContactSubscription CreateSubscription() { return new ContactSubscription(); }

        public Contact GetContactByUri(string uri) { return Find(uri, null); }

        // Finds a contact by SIP URI, by e-mail address (sip:<address>) or by one of its phone
        // numbers, or a distribution group by name or e-mail address. Any other sip: or tel: URI
        // is a new contact; anything else is not found, which EndLookup reports.
        public IAsyncResult BeginLookup(string lookupString, AsyncCallback callback, object state)
        {
            StandInConsole.Print("lync>", "BeginLookup" + StandInConsole.Args(lookupString));
            return AsyncResult.Begin(callback, state, () => Lookup(lookupString));
        }

        object Lookup(string lookupString)
        {
            object found;
            lock (contacts)
            {
                found = contacts.Values.FirstOrDefault(c => string.Equals(c.Uri, lookupString, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.Uri, "sip:" + lookupString, StringComparison.OrdinalIgnoreCase)
                    || c.Endpoints.Cast<ContactEndpoint>().Any(e => Digits(e.DisplayName) == Digits(lookupString) && Digits(lookupString).Length > 0));
            }
            if (found == null)
                found = distributionGroups.FirstOrDefault(g => string.Equals(g.Name, lookupString, StringComparison.OrdinalIgnoreCase) || string.Equals(g.EmailAddress, lookupString, StringComparison.OrdinalIgnoreCase));
            if (found == null && (lookupString.StartsWith("sip:", StringComparison.OrdinalIgnoreCase) || lookupString.StartsWith("tel:", StringComparison.OrdinalIgnoreCase)))
                found = GetContactByUri(lookupString);
            return found;
        }

        public object EndLookup(IAsyncResult result)
        {
            object found = ((AsyncResult)result).Result;
            if (found == null)
                throw new ItemNotFoundException("No contact or group matches the lookup string.");
            return found;
        }

        static string Digits(string text)
        {
            return new string(text.Where(char.IsDigit).ToArray());
        }
    }
}

namespace Microsoft.Lync.Model.Group
{
    public class Group : IEnumerable<Contact>
    {
        internal readonly List<Contact> Contacts = new List<Contact>();
        public IEnumerator<Contact> GetEnumerator() { return Contacts.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GroupCollection : IEnumerable<Group>
    {
        internal readonly List<Group> Groups = new List<Group>();
        public IEnumerator<Group> GetEnumerator() { return Groups.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class DistributionGroup
    {
        internal DistributionGroup(string name, string emailAddress) { Name = name; EmailAddress = emailAddress; }
        public string Name { get; private set; }
        public string EmailAddress { get; private set; }
    }
}

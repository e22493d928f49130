// Stand-in for the Outlook interop assembly (Microsoft.Office.Interop.Outlook): the session, its
// default contacts folder with subfolders, and contact items. The contacts come from a text file:
// the file named by the OUTLOOK_CONTACTS environment variable, else outlook-contacts.txt beside this
// assembly. Without that file, creating the application fails, as it does where Outlook is missing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderContacts
    }

    public interface _Application
    {
        _NameSpace Session { get; }
    }

    public class ApplicationClass : _Application
    {
        private readonly _NameSpace session;

        /// <summary>
        /// One record a line, fields split by '|'; lines starting with '#' are comments.
        ///   contact|first name|last name|home|mobile|business
        ///   folder|name   (the contacts after it go into this subfolder of the contacts folder)
        /// </summary>
        public ApplicationClass()
        {
            string path = Environment.GetEnvironmentVariable("OUTLOOK_CONTACTS");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Path.GetDirectoryName(typeof(ApplicationClass).Assembly.Location), "outlook-contacts.txt");
            }
            if (!File.Exists(path))
            {
                throw new COMException("Outlook is not available: " + path + " is missing.");
            }
            MAPIFolder contacts = new MAPIFolder("Contacts");
            MAPIFolder folder = contacts;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split('|');
                if (fields[0] == "folder")
                {
                    folder = new MAPIFolder(fields[1]);
                    contacts.Folders.Add(folder);
                }
                else if (fields[0] == "contact")
                {
                    folder.Items.Add(new _ContactItem
                    {
                        FirstName = fields[1],
                        LastName = fields[2],
                        HomeTelephoneNumber = fields[3],
                        MobileTelephoneNumber = fields[4],
                        BusinessTelephoneNumber = fields[5]
                    });
                }
            }
            MAPIFolder store = new MAPIFolder("Personal Folders");
            store.Folders.Add(contacts);
            session = new _NameSpace(store, contacts);
        }

        public _NameSpace Session
        {
            get { return session; }
        }
    }

    public class _NameSpace
    {
        private readonly MAPIFolder contacts;

        internal _NameSpace(MAPIFolder store, MAPIFolder contacts)
        {
            Folders = new _Folders();
            Folders.Add(store);
            this.contacts = contacts;
        }

        /// <summary>
        /// The top folders of the session's stores.
        /// </summary>
        public _Folders Folders { get; private set; }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            return contacts;
        }
    }

    public class _Folders : List<MAPIFolder>
    {
    }

    public class _Items : List<_ContactItem>
    {
    }

    public class MAPIFolder
    {
        internal MAPIFolder(string name)
        {
            Name = name;
            Folders = new _Folders();
            Items = new _Items();
        }

        public string Name { get; private set; }

        public _Folders Folders { get; private set; }

        public _Items Items { get; private set; }
    }

    public class _ContactItem
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string HomeTelephoneNumber { get; set; }

        public string MobileTelephoneNumber { get; set; }

        public string BusinessTelephoneNumber { get; set; }
    }
}

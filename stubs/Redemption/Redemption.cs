// Stand-in for the Redemption PST library, a Windows COM component that cannot be had here.
// It holds only the members that RedemptionClass calls. A "PST" file of this stand-in is an XML
// document: <store name password> is the IPM root folder, <folder name type> a folder and
// <item class ...> an item whose attributes are named after the properties read (README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Redemption
{
    public enum rdoStoreType { olStoreDefault }

    public enum rdoSaveAsType { olMSG }

    /// <summary>
    /// Kinds of folder; each number is the DefaultItemType of the folder made.
    /// </summary>
    public enum rdoDefaultFolders { olFolderInbox = 0, olFolderCalendar = 1, olFolderContacts = 2, olFolderTasks = 3, olFolderJournal = 4, olFolderNotes = 5 }

    /// <summary>
    /// A session holds one store file.
    /// </summary>
    public class RDOSession
    {
        RDOPstStore m_objStore;

        /// <summary>
        /// Loads the store file, or creates and writes an empty one when the file is missing.
        /// A store with a password refuses any other password.
        /// </summary>
        public RDOPstStore LogonPstStore(string p_strPath, rdoStoreType p_StoreType, string p_strDisplayName, string p_strPassword, object p_Encryption)
        {
            XDocument xDoc;
            bool blExists = File.Exists(p_strPath);
            if (blExists)
            {
                using (FileStream objStream = File.OpenRead(p_strPath))
                    xDoc = XDocument.Load(objStream, LoadOptions.PreserveWhitespace);
                string strPassword = (string)xDoc.Root.Attribute("password") ?? "";
                if (strPassword != "" && strPassword != p_strPassword)
                    throw new UnauthorizedAccessException("The password of " + p_strPath + " is wrong or missing");
            }
            else
                xDoc = new XDocument(new XElement("store", new XAttribute("name", string.IsNullOrEmpty(p_strDisplayName) ? Path.GetFileName(p_strPath) : p_strDisplayName), new XAttribute("password", p_strPassword ?? "")));
            m_objStore = new RDOPstStore(p_strPath, xDoc, string.IsNullOrEmpty(p_strDisplayName) ? (string)xDoc.Root.Attribute("name") : p_strDisplayName, blExists ? SaveOptions.DisableFormatting : SaveOptions.None);
            if (!blExists)
                m_objStore.Write();
            return m_objStore;
        }

        /// <summary>
        /// Finds a folder by a path like \\Store\Inbox\Work; each segment is an escaped folder name.
        /// </summary>
        public RDOFolder GetFolderFromPath(string p_strPath)
        {
            string[] arrSegments = p_strPath.Substring(2).TrimEnd('\\').Split('\\');
            if (!p_strPath.StartsWith("\\\\") || !string.Equals(arrSegments[0], m_objStore.Name, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("No store for " + p_strPath);
            RDOFolder objFolder = m_objStore.IPMRootFolder;
            foreach (string strSegment in arrSegments.Skip(1))
            {
                objFolder = objFolder.Folders.Cast<RDOFolder>().FirstOrDefault(f => string.Equals(RDOFolder2.Escape(f.Name), strSegment, StringComparison.OrdinalIgnoreCase));
                if (objFolder == null)
                    throw new ArgumentException("No folder for " + p_strPath);
            }
            return objFolder;
        }

        public void Logoff()
        {
            // Logoff here only rewrites the store file. In Redemption, Logoff ends the MAPI
            // session and writes nothing by itself.
            m_objStore.Write();
        }
    }

    public class RDOPstStore
    {
        readonly string m_strPath;
        readonly XDocument m_xDoc;
        readonly SaveOptions m_Layout;

        internal RDOPstStore(string p_strPath, XDocument p_xDoc, string p_strName, SaveOptions p_Layout)
        {
            m_strPath = p_strPath;
            m_xDoc = p_xDoc;
            Name = p_strName;
            m_Layout = p_Layout;
        }

        public string Name { get; private set; }

        public RDOFolder IPMRootFolder => new RDOFolder2(this, m_xDoc.Root);

        /// <summary>
        /// Writes the whole store file; a loaded file keeps its own layout, a new one is indented.
        /// </summary>
        internal void Write()
        {
            File.WriteAllText(m_strPath, m_xDoc.ToString(m_Layout));
        }
    }

    public class RDOFolder
    {
        internal readonly RDOPstStore m_objStore;
        internal readonly XElement m_xFolder;

        internal RDOFolder(RDOPstStore p_objStore, XElement p_xFolder)
        {
            m_objStore = p_objStore;
            m_xFolder = p_xFolder;
        }

        public string Name => (string)m_xFolder.Attribute("name") ?? "";

        public int DefaultItemType => (int?)m_xFolder.Attribute("type") ?? 0;

        public RDOFolders Folders => new RDOFolders(this);

        public RDOItems Items => new RDOItems(this);

        public void Delete()
        {
            m_xFolder.Remove();
            m_objStore.Write();
        }

        public void Save()
        {
            m_objStore.Write();
        }
    }

    public class RDOFolder2 : RDOFolder
    {
        internal RDOFolder2(RDOPstStore p_objStore, XElement p_xFolder) : base(p_objStore, p_xFolder) { }

        /// <summary>
        /// \\ and the store name, then \ and the escaped name of each level below the root.
        /// </summary>
        public string FolderPath
        {
            get
            {
                string strPath = "";
                for (XElement xFolder = m_xFolder; xFolder.Parent != null; xFolder = xFolder.Parent)
                    strPath = "\\" + Escape((string)xFolder.Attribute("name") ?? "") + strPath;
                return "\\\\" + m_objStore.Name + strPath;
            }
        }

        internal static string Escape(string p_strName) => p_strName.Replace("%", "%25").Replace("\\", "%5C").Replace("/", "%2F");
    }

    public class RDOFolders : IEnumerable
    {
        readonly RDOFolder m_objParent;

        internal RDOFolders(RDOFolder p_objParent)
        {
            m_objParent = p_objParent;
        }

        List<RDOFolder> getFolders() => m_objParent.m_xFolder.Elements("folder").Select(x => (RDOFolder)new RDOFolder2(m_objParent.m_objStore, x)).ToList();

        public int Count => m_objParent.m_xFolder.Elements("folder").Count();

        public RDOFolder this[int p_iIndex] => getFolders()[p_iIndex - 1];

        /// <summary>
        /// Walks a copy, so folders may be deleted meanwhile.
        /// </summary>
        public IEnumerator GetEnumerator() => getFolders().GetEnumerator();

        public RDOFolder Add(string p_strName, rdoDefaultFolders p_FolderType)
        {
            // The enum's number is stored as the folder's DefaultItemType in this stub, so Inbox
            // gives 0 and Tasks 3. In Redemption, the rdoDefaultFolders values follow Outlook's
            // default-folder constants (Inbox 6, Calendar 9, Contacts 10, Journal 11, Notes 12,
            // Tasks 13), and these numbers are not item types.
            XElement xFolder = new XElement("folder", new XAttribute("name", p_strName), new XAttribute("type", (int)p_FolderType));
            m_objParent.m_xFolder.Add(xFolder);
            m_objParent.m_objStore.Write();
            return new RDOFolder2(m_objParent.m_objStore, xFolder);
        }
    }

    public class RDOItems
    {
        static readonly string[] s_arrClasses = { "IPM.Note", "IPM.Appointment", "IPM.Contact", "IPM.Task", "IPM.Activity", "IPM.StickyNote" };
        readonly RDOFolder m_objParent;

        internal RDOItems(RDOFolder p_objParent)
        {
            m_objParent = p_objParent;
        }

        public int Count => m_objParent.m_xFolder.Elements("item").Count();

        public RDOMail this[int p_iIndex] => RDOMail.create(m_objParent, m_objParent.m_xFolder.Elements("item").ElementAt(p_iIndex - 1));

        /// <summary>
        /// A new item of the class for the item type; it joins the folder at its Save.
        /// </summary>
        public RDOMail Add(int p_iItemType) => RDOMail.create(m_objParent, new XElement("item", new XAttribute("class", s_arrClasses[p_iItemType])));
    }

    public class RDOMail
    {
        internal XElement m_xItem;
        RDOFolder m_objFolder;
        readonly Dictionary<string, string> m_dicChanged = new Dictionary<string, string>();

        /// <summary>
        /// The object's type follows the item's class.
        /// </summary>
        internal static RDOMail create(RDOFolder p_objFolder, XElement p_xItem)
        {
            string strClass = (string)p_xItem.Attribute("class") ?? "";
            RDOMail objItem = strClass.StartsWith("IPM.Contact") ? new RDOContactItem()
                : strClass.StartsWith("IPM.DistList") ? new RDODistListItem()
                : strClass.StartsWith("IPM.Task") ? new RDOTaskItem()
                : strClass.StartsWith("IPM.Appointment") ? new RDOAppointmentItem()
                : strClass.StartsWith("IPM.StickyNote") ? new RDONoteItem()
                : strClass.StartsWith("IPM.Activity") ? new RDOJournalItem()
                : new RDOMail();
            objItem.m_objFolder = p_objFolder;
            objItem.m_xItem = p_xItem;
            return objItem;
        }

        /// <summary>
        /// A property set on this object and not saved yet, else the attribute; missing reads as "".
        /// </summary>
        protected string get(string p_strName)
        {
            string strValue;
            return m_dicChanged.TryGetValue(p_strName, out strValue) ? strValue : (string)m_xItem.Attribute(p_strName) ?? "";
        }

        protected DateTime getDate(string p_strName)
        {
            string strValue = get(p_strName);
            return strValue == "" ? default(DateTime) : DateTime.Parse(strValue, CultureInfo.InvariantCulture);
        }

        public string MessageClass => get("class");

        public RDOFolder Parent => m_objFolder;

        public string Subject { get => get("Subject"); set => m_dicChanged["Subject"] = value; }

        public string SenderEmailAddress { get => get("SenderEmailAddress"); set => m_dicChanged["SenderEmailAddress"] = value; }

        public DateTime ReceivedTime => getDate("ReceivedTime");

        public string Body => get("Body");

        public string HTMLBody => get("HTMLBody");

        public RDOAttachments Attachments => new RDOAttachments(m_xItem);

        public void CopyTo(RDOFolder p_objFolder)
        {
            p_objFolder.m_xFolder.Add(new XElement(m_xItem));
            p_objFolder.m_objStore.Write();
        }

        /// <summary>
        /// Writes the item alone to a file.
        /// </summary>
        public void SaveAs(string p_strPath, rdoSaveAsType p_SaveAsType)
        {
            // This stub writes the item's XML element, not the Outlook MSG file that Redemption
            // writes for olMSG. A file saved here is readable by this stub's Import but not by
            // Outlook.
            using (FileStream objStream = File.Create(p_strPath))
                m_xItem.Save(objStream);
        }

        /// <summary>
        /// Takes class, properties, attachments and members from a file written by SaveAs.
        /// </summary>
        public void Import(string p_strPath, rdoSaveAsType p_SaveAsType)
        {
            // This stub expects the XML written by its own SaveAs, while Redemption's Import with
            // olMSG reads an Outlook MSG file. The item's class and all of its attributes and
            // child nodes are replaced, and pending Subject or sender changes are dropped.
            XElement xItem;
            using (FileStream objStream = File.OpenRead(p_strPath))
                xItem = XElement.Load(objStream);
            m_xItem.ReplaceAll(xItem.Attributes(), xItem.Nodes());
            m_dicChanged.Clear();
        }

        public void Save()
        {
            foreach (KeyValuePair<string, string> objChange in m_dicChanged)
                m_xItem.SetAttributeValue(objChange.Key, objChange.Value);
            m_dicChanged.Clear();
            if (m_xItem.Parent == null)
                m_objFolder.m_xFolder.Add(m_xItem);
            m_objFolder.m_objStore.Write();
        }
    }

    public class RDOContactItem : RDOMail
    {
        public string FullName => get("FullName");
        public string Email1Address => get("Email1Address");
        public string FileAs => get("FileAs");
    }

    public class RDODistListItem : RDOMail
    {
        public string DLName => get("DLName");
        public int MemberCount => m_xItem.Elements("member").Count();
        public RDOAddressEntries Members => new RDOAddressEntries(m_xItem);
    }

    public class RDOTaskItem : RDOMail
    {
        public string Categories => get("Categories");
        public string Owner => get("Owner");
        public DateTime StartDate => getDate("StartDate");
    }

    public class RDOAppointmentItem : RDOMail
    {
        public string Location => get("Location");
        public DateTime Start => getDate("Start");
    }

    public class RDONoteItem : RDOMail
    {
    }

    public class RDOJournalItem : RDOMail
    {
        public string Type => get("Type");
        public DateTime Start => getDate("Start");
    }

    public class RDOAttachments
    {
        readonly XElement m_xItem;

        internal RDOAttachments(XElement p_xItem)
        {
            m_xItem = p_xItem;
        }

        public int Count => m_xItem.Elements("attachment").Count();

        public RDOAttachment this[int p_iIndex] => new RDOAttachment { FileName = (string)m_xItem.Elements("attachment").ElementAt(p_iIndex - 1).Attribute("FileName") ?? "" };
    }

    public class RDOAttachment
    {
        public string FileName { get; internal set; }
    }

    public class RDOAddressEntries
    {
        readonly XElement m_xItem;

        internal RDOAddressEntries(XElement p_xItem)
        {
            m_xItem = p_xItem;
        }

        public RDOAddressEntry this[int p_iIndex]
        {
            get
            {
                XElement xMember = m_xItem.Elements("member").ElementAt(p_iIndex - 1);
                return new RDOAddressEntry { Name = (string)xMember.Attribute("Name") ?? "", Address = (string)xMember.Attribute("Address") ?? "" };
            }
        }
    }

    public class RDOAddressEntry
    {
        public string Name { get; internal set; }
        public string Address { get; internal set; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Redemption;
using System.IO;
using System.Windows.Forms;
using System.Data;
using log4net;
using System.Security.Cryptography;
using System.Configuration;
using System.Collections.Specialized;


namespace PrinoVex.Migration.Dedupe
{
    public class RedemptionClass
    {
        #region Variables used for merging

        int m_iDup = 0;
        int m_iItm = 0;
        bool m_blDemo;
        bool  p_ChkbxTasks; 
        bool  p_ChkbxCalendar; 
        bool  p_ChkbxJournal; 
        bool  p_ChkbxMails; 
        bool  p_ChkbxNotes; 
        bool  p_ChkbxContacts;
        bool m_rbtAcrossFldr; 

        string m_strSourcePstPath;
        string m_strnwPSTname;
        string m_strFullPSTpath;
         
        ListDictionary m_DupItems;
        ListDictionary m_folderList;
        ListDictionary m_dupFolderList;
        ListDictionary m_lstFldrName;
        
        RDOSession m_SourceSession;
        RDOPstStore m_SourceStore;
        public RDOPstStore m_objDestinationStore;
        public RDOSession m_objDestRDOSession;
        System.Data.DataTable m_DupItemsDataTable;
        private ListDictionary m_fileExists = new ListDictionary();

        public delegate void UpdateCountDGV(int iDupcnt, int iItemcnt);
        public event UpdateCountDGV evntUpdateCount;
        public static  ILog m_objLog4Net = LogManager.GetLogger("DeDupeMainFrmCls");
        #endregion   

        #region Redemption Merge Code
        /// <summary>
        /// This constructor used to active all instantiation
        /// </summary>
        /// <param name="f_ChkbxTasks"></param>
        /// <param name="f_ChkbxCalendar"></param>
        /// <param name="f_ChkbxJournal"></param>
        /// <param name="f_ChkbxMails"></param>
        /// <param name="f_ChkbxNotes"></param>
        /// <param name="f_ChkbxContacts"></param>
        /// <param name="p_blDemo"></param>
        /// <param name="p_rbtAcrossFldr"></param>
        public RedemptionClass(bool f_ChkbxTasks, bool f_ChkbxCalendar, bool f_ChkbxJournal, bool f_ChkbxMails, bool f_ChkbxNotes, bool f_ChkbxContacts, bool p_blDemo, bool p_rbtAcrossFldr)
        {
            Application.DoEvents();
            p_ChkbxTasks = f_ChkbxTasks;
            p_ChkbxCalendar = f_ChkbxCalendar;
            p_ChkbxJournal = f_ChkbxJournal;
            p_ChkbxMails = f_ChkbxMails;
            p_ChkbxNotes = f_ChkbxNotes;
            Application.DoEvents();
            p_ChkbxContacts = f_ChkbxContacts;
            m_blDemo = p_blDemo;
            m_rbtAcrossFldr = p_rbtAcrossFldr;
            Application.DoEvents();
        }

        
        /// <summary>
        /// This method is used to Remove  Duplicate from PST selected files in the list box
        /// </summary>
        /// <param name="strfilename"></param>
        /// <param name="lstPasswrdPST"></param>
        public void RemoveDuplicates(string strfilename,ListDictionary lstPasswrdPST)
        {
            try
            {

                // The counters, folder cache and key table are reset here, so copies and duplicate
                // checks are limited to one source file while the destination store is shared.
                m_iDup = 0;
                m_iItm = 0;
                m_folderList = new ListDictionary();
                m_dupFolderList = new ListDictionary();
                m_DupItemsDataTable = new System.Data.DataTable();
                Application.DoEvents();
                m_DupItemsDataTable.Columns.Add("DuplicateStr", typeof(string));

                if (lstPasswrdPST.Contains(strfilename))
                {
                    m_SourceSession = new RDOSession();
                    // Files listed in lstPasswrdPST are opened with their stored password; all
                    // others are opened with no password.
                    m_SourceStore = (RDOPstStore)m_SourceSession.LogonPstStore(strfilename, rdoStoreType.olStoreDefault, "", lstPasswrdPST[strfilename].ToString(), null);
                }
                else
                {
                    m_SourceSession = new RDOSession();
                    m_SourceStore = (RDOPstStore)m_SourceSession.LogonPstStore(strfilename, rdoStoreType.olStoreDefault, "PrinoVexPST", null, null);
                }
                m_strSourcePstPath = Path.GetFileName(strfilename);

                Application.DoEvents();
                // Items directly in the root are merged first; then each top-level folder is
                // walked recursively.
                mergePSTExec(m_SourceStore, m_SourceStore.IPMRootFolder);
                for (int i = 1; i <= m_SourceStore.IPMRootFolder.Folders.Count; i++)
                {
                    Application.DoEvents();
                    RDOFolder fSourceFolder = m_SourceStore.IPMRootFolder.Folders[i];
                    mergePSTItems(m_SourceStore, fSourceFolder);
                }
                
                // One summary line per source file: source path, destination path, duplicate
                // count, copied count.
                Mainfrm.m_strmFinalRpt.WriteLine(strfilename + "," + m_strFullPSTpath + "," + m_iDup + "," + m_iItm);
                Application.DoEvents();
                m_SourceStore.IPMRootFolder.Save();
                GC.Collect();

                m_SourceSession.Logoff();
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (RemoveDuplicates)" + objEx.Message);
            }
        }

        /// <summary>
        /// used to merge all the pst items
        /// </summary>
        /// <param name="sourceStore"></param>
        /// <param name="rdoSearchFolder"></param>
        private void mergePSTItems(RDOPstStore sourceStore, Redemption.RDOFolder rdoSearchFolder)
        {
            try
            {
                Application.DoEvents();
                mergePSTExec(sourceStore, rdoSearchFolder);
                if (rdoSearchFolder.Folders.Count > 0)
                {
                    Application.DoEvents();
                    for (int i = 1; i <= rdoSearchFolder.Folders.Count; i++)
                    {
                        Application.DoEvents();
                        RDOFolder rdoSubFolder = rdoSearchFolder.Folders[i];
                        mergePSTItems(sourceStore, rdoSubFolder);
                    }
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (mergePSTItems)" + objEx.Message);
            }
        }
        
        /// <summary>
        /// method is used to create a destination file
        /// </summary>
        /// <param name="p_strDestPstPath"></param>
        public void Createpst(string p_strDestPstPath)
        {
            try
            {
                string p_strDestPath = Path.GetDirectoryName(p_strDestPstPath);
                // If the chosen file already exists, a numbered name is used so the file is not
                // overwritten; the session then logs on to create it.
                string stDestinationPstName = createDestinationFile(p_strDestPstPath);
                m_strFullPSTpath = Path.Combine(p_strDestPath, stDestinationPstName);
                p_strDestPstPath = p_strDestPstPath.Trim();
                m_objDestRDOSession = new RDOSession();
                m_objDestinationStore = (RDOPstStore)m_objDestRDOSession.LogonPstStore(m_strFullPSTpath, rdoStoreType.olStoreDefault, stDestinationPstName, null, null);
                Application.DoEvents();
                // Default folders created in a new file are deleted so the destination only holds
                // folders rebuilt from the source. They go from the last one down, as each
                // deletion shifts the folders after it.
                RDOFolders objFolders = m_objDestinationStore.IPMRootFolder.Folders;
                for (int iFld = objFolders.Count; iFld >= 1; iFld--)
                {
                    objFolders[iFld].Delete();
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (Createpst)" + objEx.Message);
            }
        }
        
        /// <summary>
        /// method is used to create a destination file
        /// </summary>
        /// <param name="p_strDestPstPath"></param>
        /// <returns></returns>
        private string createDestinationFile(string p_strDestPstPath)
        {

            string fileName = null;
            try
            {
                if (File.Exists(p_strDestPstPath))
                {
                    createAltfilename(p_strDestPstPath);
                    fileName = m_strnwPSTname;
                }
                else
                {
                    fileName = Path.GetFileName(p_strDestPstPath);
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("Mainfrm Class(createDestinationFolder)" + objEx.Message);
            }
            return fileName;
        }

        /// <summary>
        /// this method is used to create a alternate file name if file already exists in folder
        /// </summary>
        /// <param name="p_strPathToSave"></param>
        private void createAltfilename(string p_strPathToSave)
        {
            try
            {
                if (File.Exists(p_strPathToSave))
                {
                    string p_strPstName = Path.GetFileName(p_strPathToSave);
                    string fileExtension = Path.GetExtension(p_strPathToSave);
                    string fileNameWhitoutExtn = Path.GetFileNameWithoutExtension(p_strPathToSave);
                    string p_strDestPath = Path.GetDirectoryName(p_strPathToSave);
                    p_strPstName = getNewPstName(p_strDestPath, fileNameWhitoutExtn, fileExtension);
                    m_strnwPSTname = p_strPstName;
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("Mainfrm Class(createAltfilename)" + objEx.Message);
            }
        }

        /// <summary>
        /// method is used to get a new file name
        /// </summary>
        /// <param name="p_strDestPath"></param>
        /// <param name="p_strPstName"></param>
        /// <param name="p_Extension"></param>
        /// <returns></returns>
        private string getNewPstName(string p_strDestPath, string p_strPstName, string p_Extension)
        {
            string pstNewName = null;
            try
            {
                // Tries name(1) to name(99). If all exist, the loop ends and the name(99) that
                // exists is returned.
                for (int i = 1; i < 100; i++)
                {
                    // Example: "Out" with ".pst" gives "Out(1).pst" first.
                    pstNewName = p_strPstName + '(' + i + ')' + p_Extension;
                    string path = Path.Combine(p_strDestPath, pstNewName);
                    if (!File.Exists(path))
                        break;
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("Mainfrm Class(createAltfilename)" + objEx.Message);
            }
            return pstNewName;
        }

        /// <summary>
        /// This method is used to copy a mail from source folder to destination folder
        /// </summary>
        /// <param name="rdoMail"></param>
        /// <param name="objDestFolder"></param>
        private void copyMail(RDOMail rdoMail, Redemption.RDOFolder2 objDestFolder)
        {
            string fullpath = "";
            Redemption.RDOMail msgmail = null;
            try
            {
                Application.DoEvents();
                // Classes outside this list, custom or derived ones, are written to a temporary
                // .msg under the startup folder and imported into a new item of the folder's
                // default type. Listed classes are copied directly. The same file path is
                // overwritten for each item, so calls must not overlap.
                if (rdoMail.MessageClass != "IPM.Note" && rdoMail.MessageClass != "IPM.Appointment" && rdoMail.MessageClass != "IPM.Task" && rdoMail.MessageClass != "IPM.TaskRequest.Accept" && rdoMail.MessageClass != "IPM.TaskRequest.Decline" && rdoMail.MessageClass != "IPM.TaskRequest" && rdoMail.MessageClass != "IPM.TaskRequest.Update" && rdoMail.MessageClass != "IPM.StickyNote" && rdoMail.MessageClass != "IPM.Activity" && rdoMail.MessageClass != "IPM.DistList" && rdoMail.MessageClass != "IPM.Contact")
                {
                    fullpath = Application.StartupPath + "\\import.msg";
                    rdoMail.SaveAs(fullpath, rdoSaveAsType.olMSG);
                    msgmail = objDestFolder.Items.Add(objDestFolder.DefaultItemType);
                    msgmail.Import(fullpath, rdoSaveAsType.olMSG);
                    msgmail.Save();
                    Application.DoEvents();
                }
                else
                {
                    Application.DoEvents();
                    rdoMail.CopyTo(objDestFolder);
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (copyMail)" + objEx.Message);
                throw;
            }
        }
        
        /// <summary>
        /// This method is used to execute merge process
        /// </summary>
        /// <param name="sourceStore"></param>
        /// <param name="rdoSearchFolder"></param>
        private void mergePSTExec(RDOPstStore sourceStore, Redemption.RDOFolder rdoSearchFolder)
        {
            m_lstFldrName = new ListDictionary();
            RDOFolder objDestFolder = null;
            try
            {
                // Redemption collections are 1-based, so indexes run from 1 to Count inclusive.
                for (int iRow = 1; iRow <= rdoSearchFolder.Items.Count; iRow++)
                {
                    Application.DoEvents();
                    try
                    {
                        RDOMail rdoMail = rdoSearchFolder.Items[iRow] as RDOMail;
                        if (rdoMail == null)
                        {
                            continue;
                        }
                        Application.DoEvents();
                        RDOFolder2 rdoFolder = (Redemption.RDOFolder2)rdoMail.Parent;
                        string strPath = rdoFolder.FolderPath.ToString();
                        // Destination folders are cached by source path for the whole file, so
                        // getFolder runs once per source folder.
                        if (m_folderList.Contains(strPath))
                        {
                            Application.DoEvents();
                            objDestFolder = (RDOFolder)m_folderList[strPath];
                            addItemToDestination(objDestFolder, rdoMail);
                            Application.DoEvents();
                        }
                        else
                        {
                            objDestFolder = getFolder(sourceStore, rdoFolder, strPath);
                            if (objDestFolder != null)
                            {
                                Application.DoEvents();
                                addItemToDestination(objDestFolder, rdoMail);
                                m_folderList.Add(strPath, objDestFolder);
                                Application.DoEvents();
                            }
                        }

                    }
                    catch (Exception objEx)
                    {
                        m_objLog4Net.Error("RedemptionClass class (mergePSTExec)" + objEx.Message);
                    }
                    // In demo mode at most 15 item positions are read per folder; positions that
                    // are not mail items still count toward the limit.
                    if (m_blDemo && iRow >= 15)
                        break;
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (mergePSTExec)" + objEx.Message);
            }
        }

        /// <summary>
        /// This method is used to add Items to the Destination Mailbox from source mailbox
        /// </summary>
        /// <param name="rdoDestFolder"></param>
        /// <param name="mailItem"></param>
        private void addItemToDestination(Redemption.RDOFolder rdoDestFolder, RDOMail mailItem)
        {
            try
            {
                int MessageClass = getMessageClass(mailItem.MessageClass);

                // The numbers here are the categories from getMessageClass (1 mail, 2 contact, 3
                // task, 4 calendar, 5 note, 6 journal). They are not the DefaultItemType numbers
                // used in getFolder.
                switch (MessageClass)
                {
                    case 1:
                        if (p_ChkbxMails == true)
                        {
                            Application.DoEvents();
                            mergeMailItems(rdoDestFolder, mailItem);
                        }
                        break;
                    case 2:
                        if (p_ChkbxContacts == true)
                        {
                            if (mailItem.MessageClass == "IPM.DistList")
                            {
                                Application.DoEvents();
                                // Distribution lists share category 2 with contacts, so they are
                                // told apart by exact class name before the cast; a contact cast
                                // to RDODistListItem would throw.
                                mergeDistributnItems(rdoDestFolder, (Redemption.RDODistListItem)mailItem);
                            }
                            else
                            {
                                Application.DoEvents();
                                mergeContactItems(rdoDestFolder, (Redemption.RDOContactItem)mailItem);
                            }
                        }
                        break;
                    case 3:
                        if (p_ChkbxTasks == true)
                        {
                            Application.DoEvents();
                            mergeTaskItems(rdoDestFolder, (Redemption.RDOTaskItem)mailItem);
                        }
                        break;
                    case 4:
                        if (p_ChkbxCalendar == true)
                        {
                            Application.DoEvents();
                            mergeCalenderItems(rdoDestFolder, (Redemption.RDOAppointmentItem)mailItem);
                        }
                        break;
                    case 5:
                        if (p_ChkbxNotes == true)
                        {
                            Application.DoEvents();
                            mergeNoteItems(rdoDestFolder, (Redemption.RDONoteItem)mailItem);
                        }
                        break;
                    case 6:
                        if (p_ChkbxJournal == true)
                        {
                            Application.DoEvents();
                            mergeJournalItems(rdoDestFolder, (Redemption.RDOJournalItem)mailItem);
                        }
                        break;
                    default:
                        if (p_ChkbxMails == true)
                        {
                            Application.DoEvents();
                            mergeMailItems(rdoDestFolder, mailItem);
                        }
                        break;
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionCls (addItemToDestination)" + objEx.Message);
            }
        }
        
        /// <summary>
        /// This method used to Format date time in ANSI format
        /// </summary>
        /// <param name="p_iYear"></param>
        /// <param name="p_iMonth"></param>
        /// <param name="p_iDay"></param>
        /// <param name="p_iHr"></param>
        /// <param name="p_iMin"></param>
        /// <param name="p_iSec"></param>
        /// <param name="OnlyDate"></param>
        /// <returns></returns>
        private string ANSIDateFormat(int p_iYear, int p_iMonth, int p_iDay, int p_iHr, int p_iMin, int p_iSec, bool OnlyDate)
        {
            string Sec = "";
            string Day = "";
            string Month = "";
            string Year = "";
            string Hr = "";
            string Min = "";
            string returnString = "";
            try
            {
                Application.DoEvents();
                Year = p_iYear.ToString();

                if (p_iMonth < 10)
                    Month = "0" + p_iMonth.ToString();
                else
                    Month = p_iMonth.ToString();
                // Each part is padded to two digits, so keys sort and match as fixed-width text.
                // Example: 2015, 3, 7, 9, 5, 2 gives "2015-03-07 09:05:02".
                if (p_iDay < 10)
                    Day = "0" + p_iDay.ToString();
                else
                    Day = p_iDay.ToString();
                if (p_iHr < 10)
                    Hr = "0" + p_iHr.ToString();
                else
                    Hr = p_iHr.ToString();
                if (p_iMin < 10)
                    Min = "0" + p_iMin.ToString();
                else
                    Min = p_iMin.ToString();
                if (p_iSec < 10)
                    Sec = "0" + p_iSec.ToString();
                else
                    Sec = p_iSec.ToString();

                StringBuilder returnbuild = new StringBuilder(100);
                if (OnlyDate)
                    returnbuild.AppendFormat("{0}-{1}-{2}", Year, Month, Day);
                else
                {
                    Application.DoEvents();
                    returnbuild.AppendFormat("{0}-{1}-{2} {3}:{4}:{5}", Year, Month, Day, Hr, Min, Sec);
                }
                returnString = returnbuild.ToString();
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (ANSIDateFormat)" + objEx.Message);
            }
            return returnString;
        }
        
        /// <summary>
        /// This method used to create destination folder if not exists
        /// </summary>
        /// <param name="sourceStore"></param>
        /// <param name="rdoSourceFolder"></param>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        internal Redemption.RDOFolder getFolder(RDOPstStore sourceStore, Redemption.RDOFolder2 rdoSourceFolder, string folderPath)
        {
            RDOFolder rdoFolder = null;
            RDOFolder rdoParent = null;
            string strDupfolder = "\\\\";
            string strModifldrPath = "";
            string[] arrDestFolders = null;
            string[] folders = null;
            RDOFolder sourceFolder = null;
            string sourceFld = null;
            string folderPath2 = null;
            int defaultItemType = 0;
            bool blnFnameChanged = false;
            try
            {
                // The source path "\\Store\A\B" is rebuilt with the destination store name in
                // place of the first segment, and each level is then found or created from the top
                // down. Example: "\\Src\Inbox\Work" becomes "Dest\Inbox\Work".
                folderPath = folderPath.TrimStart('\\');
                folders = folderPath.Split('\\');
                Application.DoEvents();
                for (int i = 0; i < folders.Length; i++)
                {
                    if (i == 0)
                        strModifldrPath = strModifldrPath + m_objDestinationStore.Name + "\\";
                    else
                        strModifldrPath = strModifldrPath + folders[i] + "\\";
                }
                strModifldrPath = strModifldrPath.TrimEnd('\\');
                arrDestFolders = strModifldrPath.Split('\\');

                for (int i = 0; i < arrDestFolders.Length; i++)
                {
                    Application.DoEvents();
                    rdoFolder = null;
                    blnFnameChanged = false;
                    // strDupfolder grows one segment per pass and keeps its leading "\\\\", so
                    // each pass looks up the full path to the current level in the destination.
                    strDupfolder = strDupfolder + arrDestFolders[i] + "\\";

                    /*Get source folder type*/
                    try
                    {
                        try
                        {
                            folderPath2 = strDupfolder.TrimStart('\\');

                            // For the top segment the matching source folder is the store root;
                            // below it, the destination store name is replaced by the source store
                            // name so the item type comes from the same level in the source.
                            if (folderPath2.IndexOf('\\') < 0)
                            {
                                sourceFld = "\\\\" + sourceStore.Name;
                            }
                            else
                            {
                                Application.DoEvents();
                                folderPath2 = folderPath2.Substring(folderPath2.IndexOf('\\'));
                                sourceFld = "\\\\" + sourceStore.Name + folderPath2;
                            }

                            sourceFld = sourceFld.TrimEnd('\\');

                            sourceFolder = m_SourceSession.GetFolderFromPath(sourceFld);
                            defaultItemType = sourceFolder.DefaultItemType;

                        }
                        catch
                        {
                            // If the source path cannot be resolved, the item type of the item's
                            // own folder is used for every level.
                            defaultItemType = rdoSourceFolder.DefaultItemType;
                        }
                        rdoFolder = m_objDestRDOSession.GetFolderFromPath(strDupfolder);
                        try
                        {
                            // If a folder already exists with a different item type, a sibling
                            // named with a type suffix is tried instead. Example: "\\Dest\Inbox"
                            // holding contacts is looked up as "\\Dest\Inbox_Contacts". The
                            // numbers are folder DefaultItemType values (0 mail, 1 calendar, 2
                            // contacts, 3 tasks, 4 journal, 5 notes).
                            if (rdoFolder.DefaultItemType != defaultItemType)
                            {
                                Application.DoEvents();
                                string newFldrPath = strDupfolder.TrimEnd('\\');
                                string Path1 = newFldrPath.Substring(0, newFldrPath.LastIndexOf('\\'));
                                string FolderName = newFldrPath.Substring(newFldrPath.LastIndexOf('\\'));
                                switch (defaultItemType)
                                {
                                    case 0:
                                        Path1 += FolderName + "_Mails";
                                        rdoFolder = m_objDestRDOSession.GetFolderFromPath(Path1);
                                        break;
                                    case 1:
                                        Path1 += FolderName + "_Calendars";
                                        rdoFolder = m_objDestRDOSession.GetFolderFromPath(Path1);
                                        break;
                                    case 2:
                                        Path1 += FolderName + "_Contacts";
                                        rdoFolder = m_objDestRDOSession.GetFolderFromPath(Path1);
                                        break;
                                    case 3:
                                        Path1 += FolderName + "_Tasks";
                                        rdoFolder = m_objDestRDOSession.GetFolderFromPath(Path1);
                                        break;
                                    case 4:
                                        Path1 += FolderName + "_Journals";
                                        rdoFolder = m_objDestRDOSession.GetFolderFromPath(Path1);
                                        break;
                                    case 5:
                                        Path1 += FolderName + "_Notes";
                                        rdoFolder = m_objDestRDOSession.GetFolderFromPath(Path1);
                                        break;
                                }
                            }
                        }

                        catch { }

                        // A name clash with a different item type forces creation of a new folder
                        // with the type suffix, so items never land in a folder of the wrong type.
                        if (rdoFolder.DefaultItemType != defaultItemType && rdoFolder.Name.ToUpper() == rdoSourceFolder.Name.ToUpper())
                        {
                            blnFnameChanged = true;
                            rdoFolder = null;
                        }

                    }
                    catch { }

                    // A null here means the level does not exist; it is created under the previous
                    // level's folder. At the first level rdoParent is still null, so creation there
                    // throws and is caught.
                    if (rdoFolder == null)
                    {
                        // Folder paths escape '/', '%' and '\' in names. These escapes are
                        // reversed so the created folder has the real name. "%25" is decoded
                        // last, so a literal "%2F" or "%5C" in a name stays as it is.
                        string finalFolder = arrDestFolders[i].Replace("%2F", "/");
                        finalFolder = finalFolder.Replace("%5C", "\\");
                        finalFolder = finalFolder.Replace("%25", "%");
                        Application.DoEvents();
                        switch (defaultItemType)
                        {
                            case 1:
                                if (blnFnameChanged)
                                    finalFolder += "_Calendars";
                                rdoFolder = rdoParent.Folders.Add(finalFolder, rdoDefaultFolders.olFolderCalendar);
                                break;
                            case 2:
                                if (blnFnameChanged)
                                    finalFolder += "_Contacts";
                                rdoFolder = rdoParent.Folders.Add(finalFolder, rdoDefaultFolders.olFolderContacts);
                                break;
                            case 3:
                                if (blnFnameChanged)
                                    finalFolder += "_Tasks";
                                rdoFolder = rdoParent.Folders.Add(finalFolder, rdoDefaultFolders.olFolderTasks);
                                break;
                            case 4:
                                if (blnFnameChanged)
                                    finalFolder += "_Journals";
                                rdoFolder = rdoParent.Folders.Add(finalFolder, rdoDefaultFolders.olFolderJournal);
                                break;
                            case 5:
                                if (blnFnameChanged)
                                    finalFolder += "_Notes";
                                rdoFolder = rdoParent.Folders.Add(finalFolder, rdoDefaultFolders.olFolderNotes);
                                break;
                            default:
                                try
                                {
                                    if (blnFnameChanged)
                                        finalFolder += "_Mails";

                                    rdoFolder = rdoParent.Folders.Add(finalFolder, rdoDefaultFolders.olFolderInbox);
                                }
                                catch (Exception objEx)
                                {
                                    m_objLog4Net.Error(" RedemptionClass (getFolder) " + objEx.Message);
                                }
                                break;
                        }
                    }
                    Application.DoEvents();
                    // The folder found or created becomes the parent for the next level, and the
                    // last one is returned. A failure at any level leaves null, and the caller
                    // then skips the item.
                    rdoParent = rdoFolder;
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass (getfolder)" + objEx.Message);
            }
            return rdoFolder;
        }
        
        /// <summary>
        /// This method used to create date time
        /// </summary>
        /// <param name="p_iDay"></param>
        /// <param name="p_iMonth"></param>
        /// <param name="p_iSec"></param>
        /// <param name="p_iMin"></param>
        /// <param name="p_iHr"></param>
        /// <param name="p_iYear"></param>
        /// <returns></returns>
        private string createDateTime(int p_iDay, int p_iMonth, int p_iSec, int p_iMin, int p_iHr, int p_iYear)
        {
            string Sec = "";
            string Day = "";
            string Month = "";
            string Year = "";
            string Hr = "";
            string Min = "";
            string returnString = "";
            try
            {
                Year = p_iYear.ToString();
                Application.DoEvents();
                // A zero second moves the minute back by one while the seconds stay "00". Example:
                // 12:30:00 becomes "12:29:00", but 12:00:00 stays "12:00:00" because the minute is
                // not below zero. Mail keys depend on this exact text.
                if (p_iSec > 0)
                {
                    if (p_iSec < 10)
                        Sec = "0" + p_iSec.ToString();
                    else
                        Sec = p_iSec.ToString();
                }
                else
                {
                    if (p_iMin > 0)
                        p_iMin = (p_iMin - 1);
                    Sec = "0" + p_iSec.ToString();
                }
                if (p_iMin < 10)
                    Min = "0" + p_iMin.ToString();
                else
                    Min = p_iMin.ToString();
                if (p_iHr < 10)
                    Hr = "0" + p_iHr.ToString();
                else
                    Hr = p_iHr.ToString();
                if (p_iDay < 10)
                    Day = "0" + p_iDay.ToString();
                else
                    Day = p_iDay.ToString();
                if (p_iMonth < 10)
                    Month = "0" + p_iMonth.ToString();
                else
                    Month = p_iMonth.ToString();
                StringBuilder returnbuild = new StringBuilder(100);
                returnbuild.AppendFormat("{0}-{1}-{2} {3}:{4}:{5}", Year, Month, Day, Hr, Min, Sec);
                returnString = returnbuild.ToString();
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (createDateTime)" + objEx.Message);
            }
            return returnString;
        }
        
        /// <summary>
        /// This method is used to create a Hash from input string
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string createMD5Hash(string input)
        {
            Application.DoEvents();
            // Create a new instance of the MD5CryptoServiceProvider object.
            MD5 md5Hasher = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = Encoding.UTF8.GetBytes(input);
            byte[] hash = md5Hasher.ComputeHash(data);
            StringBuilder sBuilder = new StringBuilder();

            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" writes each of the 16 hash bytes as two uppercase hex digits, giving a
                // 32-character string.
                sBuilder.Append(hash[i].ToString("X2"));
            }

            return sBuilder.ToString();
        }
        
        /// <summary>
        /// This method used to get Message Class
        /// </summary>
        /// <param name="messageClass"></param>
        /// <returns></returns>
        private int getMessageClass(string messageClass)
        {
            // These settings are read on every call. If a key is missing, Contains throws on null,
            // and the item is skipped by the catch in addItemToDestination.
            string MailMessageClass = ConfigurationManager.AppSettings["MailMessageClass"];
            string ContactMessageClass = ConfigurationManager.AppSettings["ContactMessageClass"];
            string TaskMessageClass = ConfigurationManager.AppSettings["TaskMessageClass"];
            string CalendarMessageClass = ConfigurationManager.AppSettings["CalendarMessageClass"];
            Application.DoEvents();
            // The mail check tests whether the configured list text contains the class as a
            // substring, so a short class such as "IPM" also matches. Tasks, activities and sticky
            // notes are excluded by name in case the mail list holds them. The first match wins,
            // so the order of the checks decides the category.
            if (MailMessageClass.Contains(messageClass) && messageClass.ToUpper() != "IPM.TASK" && messageClass.ToUpper() != "IPM.ACTIVITY" && messageClass.ToUpper() != "IPM.STICKYNOTE")
                return 1;
            else if (ContactMessageClass.Contains(messageClass))
                return 2;
            else if (TaskMessageClass.Contains(messageClass))
                return 3;
            else if (CalendarMessageClass.Contains(messageClass))
                return 4;
            else if (messageClass.ToUpper() == "IPM.STICKYNOTE")
                return 5;
            else if (messageClass.ToUpper() == "IPM.ACTIVITY")
                return 6;
            // Any class that is in none of the lists returns -1; addItemToDestination then handles
            // it as mail in its default branch.
            return -1;
        }
        
        /// <summary>
        /// This method used to merge distribution list
        /// </summary>
        /// <param name="rdoDestFolder"></param>
        /// <param name="rdoDistList"></param>
        private void mergeDistributnItems(Redemption.RDOFolder rdoDestFolder, Redemption.RDODistListItem rdoDistList)
        {
            try
            {
                Application.DoEvents();
                int results = 0;
                string pstfoldername = null;
                string FullName = null;
                string MemberName = null;
                string MemberAddress = null;
                string strConcat = null;
                pstfoldername = ((Redemption.RDOFolder2)rdoDistList.Parent).FolderPath;
                pstfoldername = pstfoldername.TrimStart('\\');
                FullName = rdoDistList.DLName;
                if (FullName == null)
                    FullName = "";
                for (int i = 0; i < rdoDistList.MemberCount; i++)
                {
                    // Members are 1-based; when Address is null, ToString throws and the whole
                    // list is skipped by the catch.
                    MemberName = rdoDistList.Members[i + 1].Name;
                    if (MemberName == null)
                        MemberName = "";
                    MemberAddress = rdoDistList.Members[i + 1].Address.ToString();
                    if (MemberAddress == null)
                        MemberAddress = "";
                    strConcat = strConcat + ',' + MemberName + ',' + MemberAddress;
                }
                Application.DoEvents();
                // The list key is its name then name and address pairs in member order, so the
                // same members in a different order do not match.
                if (m_rbtAcrossFldr)
                    strConcat = FullName + strConcat;
                else
                    strConcat = pstfoldername + ',' + FullName + strConcat;

                string fullString = strConcat;
                // Formatter
                strConcat = strConcat.Replace("'", "''");
                // The key is quoted for DataTable.Select by doubling each single quote, but the
                // row stores the unquoted fullString, so the filter matches the stored text.
                // Doubling again here after the field-level doubling means a field holding a quote
                // no longer matches its own stored key, so such items are always treated as
                // unique.
                DataRow[] foundRowS = m_DupItemsDataTable.Select("DuplicateStr='" + strConcat + "'"); // validation pupose
                if (foundRowS.Length < 1) //Condition for duplicate checking
                {
                    copyMail((Redemption.RDOMail)rdoDistList, (Redemption.RDOFolder2)(rdoDestFolder));
                    if (strConcat != null)
                    {
                        DataRow assignRow1 = m_DupItemsDataTable.NewRow();//Adding new datarow
                        assignRow1[0] = fullString;// Adding  data value
                        m_DupItemsDataTable.Rows.Add(assignRow1);
                    }
                    results = 1;
                }
                else
                {
                    try
                    {
                        // When Subject or SenderEmailAddress is null, Contains throws, no line is
                        // written and the duplicate is not counted.
                        if (m_strSourcePstPath.Contains(","))
                            m_strSourcePstPath = m_strSourcePstPath.Replace(',', '_');
                        if (pstfoldername.Contains(","))
                            
                            pstfoldername = pstfoldername.Replace(',', '_');
                        if (rdoDistList.Subject.Contains(","))
                            rdoDistList.Subject = rdoDistList.Subject.Replace(',', '_');

                        if (rdoDistList.SenderEmailAddress.Contains(","))
                            rdoDistList.SenderEmailAddress = rdoDistList.SenderEmailAddress.Replace(',', '_');
                        // Report fields have commas replaced with '_' to keep the four CSV
                        // columns. The Subject and sender are changed on the source item itself,
                        // and m_strSourcePstPath stays changed for later lines.
                        Mainfrm.m_strmwrFile.WriteLine(m_strSourcePstPath + ',' + pstfoldername + ',' + rdoDistList.Subject + ',' + rdoDistList.SenderEmailAddress);
                        results = 2;
                    }
                    catch (Exception objEx)
                    {
                        m_objLog4Net.Error("CSV Entering" + objEx.Message);
                    }
                }
                Application.DoEvents();
                if (results == 1)
                {
                    m_iItm++;
                    Application.DoEvents();
                    // evntUpdateCount is raised with no null check, so a subscriber must be
                    // attached before merging starts or the update throws and is logged.
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
                if (results == 2)
                {
                    m_iDup++;
                    Application.DoEvents();
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("Redemption class (Distribution List)" + objEx.Message);
            }
        }
        
        /// <summary>
        /// This method used to merge Notes item
        /// </summary>
        /// <param name="rdoFolder"></param>
        /// <param name="objNoteItem"></param>
        public void mergeNoteItems(Redemption.RDOFolder rdoFolder, Redemption.RDONoteItem objNoteItem)
        {
            try
            {
                Application.DoEvents();
                int results = 0;
                string pstfoldername;
                int intday_rd = 0;
                int intmonth_rd = 0;
                int intmin_rd = 0;
                int intsec_rd = 0;
                int intsec_rdBefore = 0;
                int intsec_rdAfter = 0;
                int intHr_rd = 0;
                string strSubject = "";
                string strHr_rd = "";
                string strsec_rd = "";
                string strsec_rdAfter = "";
                string strDy_rd = "";
                string strMon_rd = "";
                string strMin_rd = "";

                if (string.IsNullOrEmpty(objNoteItem.Subject))
                    strSubject = "";
                else
                {
                    strSubject = objNoteItem.Subject;
                    strSubject = strSubject.Replace("'", "''");
                }

                intday_rd = objNoteItem.ReceivedTime.Day;
                intmonth_rd = objNoteItem.ReceivedTime.Month;
                intmin_rd = objNoteItem.ReceivedTime.Minute;
                intsec_rd = objNoteItem.ReceivedTime.Second;
                intHr_rd = objNoteItem.ReceivedTime.Hour;

                if (intHr_rd < 10)
                    strHr_rd = "0" + intHr_rd.ToString();
                else
                    strHr_rd = intHr_rd.ToString();

                if (intmin_rd < 10)
                    strMin_rd = "0" + intmin_rd.ToString();
                else
                    strMin_rd = intmin_rd.ToString();
                Application.DoEvents();
                // The note key brackets the received time by one second each way, but only toTime
                // (second + 1) joins the key; fromTime is built and not used. Example: 10:15:30
                // gives fromTime ...:29 and toTime ...:31.
                if (intsec_rd > 0)
                {
                    intsec_rdBefore = intsec_rd - 1;
                    if (intsec_rdBefore < 10)
                        strsec_rd = "0" + intsec_rdBefore.ToString();
                    else
                        strsec_rd = intsec_rdBefore.ToString();
                }
                else
                {
                    intsec_rdBefore = intsec_rd;
                    strsec_rd = "0" + intsec_rdBefore.ToString();
                }

                // When the second is 59, intsec_rdAfter stays 0, so toTime ends in ":00" and stays
                // in the same minute. Example: 10:15:59 gives 10:15:00.
                if (intsec_rd < 59)
                {
                    intsec_rdAfter = intsec_rd + 1;
                    if (intsec_rdAfter < 10)
                        strsec_rdAfter = "0" + intsec_rdAfter.ToString();
                    else
                        strsec_rdAfter = intsec_rdAfter.ToString();
                }
                else
                {
                    intsec_rdBefore = intsec_rd;
                    strsec_rdAfter = "0" + intsec_rdAfter.ToString();
                }
                if (intday_rd < 10)
                    strDy_rd = "0" + intday_rd.ToString();
                else
                    strDy_rd = intday_rd.ToString();
                if (intmonth_rd < 10)
                    strMon_rd = "0" + intmonth_rd.ToString();
                else
                    strMon_rd = intmonth_rd.ToString();
                
                Application.DoEvents();
                StringBuilder fromTimeBefore = new StringBuilder(100);
                StringBuilder toTimeAfter = new StringBuilder(100);

                fromTimeBefore.AppendFormat("{0}-{1}-{2} {3}:{4}:{5}", objNoteItem.ReceivedTime.Year, strMon_rd, strDy_rd, strHr_rd, strMin_rd, strsec_rd);
                toTimeAfter.AppendFormat("{0}-{1}-{2} {3}:{4}:{5}", objNoteItem.ReceivedTime.Year, strMon_rd, strDy_rd, strHr_rd, strMin_rd, strsec_rdAfter);


                string fromTime = fromTimeBefore.ToString();
                string toTime = toTimeAfter.ToString();

                Application.DoEvents();
                pstfoldername = ((Redemption.RDOFolder2)objNoteItem.Parent).FolderPath;

                string strConcat = null;
                if (m_rbtAcrossFldr)
                    strConcat = toTime + ',' + strSubject.Trim();
                else
                    strConcat = pstfoldername + ',' + toTime + ',' + strSubject.Trim();
                string fullString = strConcat;
                // Formatter
                strConcat = strConcat.Replace("'", "''");
                // A lookup by Select scans every row, so cost grows with the number of unique
                // items already seen in this file; the table is recreated for each source file in
                // RemoveDuplicates, so duplicates are only found within one file.
                DataRow[] foundRowS = m_DupItemsDataTable.Select("DuplicateStr='" + strConcat + "'"); // validation pupose
                
                if (foundRowS.Length < 1) //Condition for duplicate checking
                {
                    copyMail((Redemption.RDOMail)objNoteItem, (Redemption.RDOFolder2)(rdoFolder));
                    if (strConcat != null)
                    {
                        DataRow assignRow1 = m_DupItemsDataTable.NewRow();//Adding new datarow
                        assignRow1[0] = fullString;// Adding  data validation
                        m_DupItemsDataTable.Rows.Add(assignRow1);
                    }
                    results = 1;
                }
                else
                {
                    try
                    {
                        if (m_strSourcePstPath.Contains(","))
                            m_strSourcePstPath = m_strSourcePstPath.Replace(',', '_');
                        if (pstfoldername.Contains(","))
                            pstfoldername = pstfoldername.Replace(',', '_');
                        if (objNoteItem.Subject.Contains(","))
                            objNoteItem.Subject = objNoteItem.Subject.Replace(',', '_');

                        if (objNoteItem.SenderEmailAddress.Contains(","))
                            objNoteItem.SenderEmailAddress = objNoteItem.SenderEmailAddress.Replace(',', '_');
                        Mainfrm.m_strmwrFile.WriteLine(m_strSourcePstPath + ',' + pstfoldername + ',' + objNoteItem.Subject + ',' + objNoteItem.SenderEmailAddress);
                        results = 2;
                    }
                    catch (Exception objEx)
                    {
                        m_objLog4Net.Error("CSV Entering" + objEx.Message);
                    }
                }

                if (results == 1)
                {

                    m_iItm++;
                    Application.DoEvents();
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
                if (results == 2)
                {
                    m_iDup++;
                    Application.DoEvents();
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (mergeNoteItems)" + objEx.Message);
            }
        }
        
        /// <summary>
        /// This method used to merge Journal items
        /// </summary>
        /// <param name="rdoFolder"></param>
        /// <param name="objJournalItem"></param>
        public void mergeJournalItems(Redemption.RDOFolder rdoFolder, Redemption.RDOJournalItem objJournalItem)
        {
            try
            {
                int results = 0;
                string pstfoldername;
                string JrnlSub = "";
                string JrnlType = "";
                if (string.IsNullOrEmpty(objJournalItem.Subject))
                    JrnlSub = "";
                else
                {
                    JrnlSub = objJournalItem.Subject;
                    JrnlSub = JrnlSub.Replace("'", "''");
                }
                if (string.IsNullOrEmpty(objJournalItem.Type))
                    JrnlType = "";
                else
                    JrnlType = objJournalItem.Type;
                Application.DoEvents();
                DateTime JrnlStartDate = objJournalItem.Start;
                string strStartTime = ANSIDateFormat(JrnlStartDate.Year, JrnlStartDate.Month, JrnlStartDate.Day, JrnlStartDate.Hour, JrnlStartDate.Minute, JrnlStartDate.Second, false);

                pstfoldername = ((Redemption.RDOFolder2)objJournalItem.Parent).FolderPath;

                string strConcat = null;
                if(m_rbtAcrossFldr)
                    strConcat = JrnlSub.Trim() + ',' + JrnlType.Trim() + ',' + strStartTime;
                else
                    strConcat = pstfoldername + ',' + JrnlSub.Trim() + ',' + JrnlType.Trim() + ',' + strStartTime;
                Application.DoEvents();
                string fullString = strConcat;
                // Formatter
                strConcat = strConcat.Replace("'", "''");
                DataRow[] foundRowS = m_DupItemsDataTable.Select("DuplicateStr='" + strConcat + "'"); // validation pupose
                
                if (foundRowS.Length < 1) //Condition for duplicate checking
                {

                    copyMail((Redemption.RDOMail)objJournalItem, (Redemption.RDOFolder2)(rdoFolder));
                    if (strConcat != null)
                    {
                        DataRow assignRow1 = m_DupItemsDataTable.NewRow();//Adding new datarow
                        assignRow1[0] = fullString;// Adding  data value
                        m_DupItemsDataTable.Rows.Add(assignRow1);
                    }

                    results = 1;
                }
                else
                {
                    try
                    {
                        if (m_strSourcePstPath.Contains(","))
                            m_strSourcePstPath = m_strSourcePstPath.Replace(',', '_');
                        if (pstfoldername.Contains(","))
                            pstfoldername = pstfoldername.Replace(',', '_');
                        if (objJournalItem.Subject.Contains(","))
                            objJournalItem.Subject = objJournalItem.Subject.Replace(',', '_');

                        if (objJournalItem.SenderEmailAddress.Contains(","))
                            objJournalItem.SenderEmailAddress = objJournalItem.SenderEmailAddress.Replace(',', '_');
                        Mainfrm.m_strmwrFile.WriteLine(m_strSourcePstPath + ',' + pstfoldername + ',' + objJournalItem.Subject + ',' + objJournalItem.SenderEmailAddress);
                        results = 2;
                    }
                    catch (Exception objEx)
                    {
                        m_objLog4Net.Error("CSV Entering" + objEx.Message);
                    }
                }

                if (results == 1)
                {
                    m_iItm++;
                    Application.DoEvents();
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
                if (results == 2)
                {
                    m_iDup++;
                    Application.DoEvents();
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (mergeJournalItems)" + objEx.Message);
            }
        }
        
        /// <summary>
        /// This method used to merge a calendar items
        /// </summary>
        /// <param name="rdoFolder"></param>
        /// <param name="objCalenderItem"></param>
        internal void mergeCalenderItems(Redemption.RDOFolder rdoFolder, Redemption.RDOAppointmentItem objCalenderItem)
        {
            try
            {
                string strFldPath;
                int results = 0;
                string strSubject = null;
                string strLocation = null;
                Application.DoEvents();
                if (string.IsNullOrEmpty(objCalenderItem.Subject))
                    strSubject = "";
                else
                {
                    strSubject = objCalenderItem.Subject;
                    strSubject = strSubject.Trim();
                    strSubject = strSubject.Replace("'", "''");
                }
                if (string.IsNullOrEmpty(objCalenderItem.Location))
                    strLocation = "";
                else
                {
                    strLocation = objCalenderItem.Location;
                    strLocation = strLocation.Replace("'", "''");
                }
                Application.DoEvents();
                DateTime dtStart = objCalenderItem.Start;
                // Calendar keys use the start time to the second, so two copies of a meeting count
                // as one only if their starts match exactly.
                string strStartTime = ANSIDateFormat(dtStart.Year, dtStart.Month, dtStart.Day, dtStart.Hour, dtStart.Minute, dtStart.Second, false);
                strFldPath = ((Redemption.RDOFolder2)objCalenderItem.Parent).FolderPath;
                strFldPath = strFldPath.TrimStart('\\');
                // The store name, the first path segment, is dropped so keys match across files
                // with different store names. A path with no '\' stays whole.
                if (strFldPath.IndexOf('\\') > 0)
                    strFldPath = strFldPath.Substring(strFldPath.IndexOf('\\'));
                string strConcat = null;
                if(m_rbtAcrossFldr)
                    strConcat = strLocation + ',' + strStartTime + ',' +  strSubject.Trim();
                else
                    strConcat = strFldPath + ',' + strLocation + ',' + strStartTime + ',' + strSubject.Trim();
                string fullString = strConcat;
                // Formatter
                strConcat = strConcat.Replace("'", "''");
                DataRow[] foundRowS = m_DupItemsDataTable.Select("DuplicateStr='" + strConcat + "'"); // validation pupose


                if (foundRowS.Length < 1) //Condition for duplicate checking
                {
                    copyMail((Redemption.RDOMail)objCalenderItem, (Redemption.RDOFolder2)(rdoFolder));
                    if (strConcat != null)
                    {
                        DataRow assignRow1 = m_DupItemsDataTable.NewRow();//Adding new datarow
                        assignRow1[0] = fullString;// Adding  data value
                        m_DupItemsDataTable.Rows.Add(assignRow1);
                    }
                    Application.DoEvents();
                    results = 1;
                }
                else
                {
                    try
                    {
                        if (m_strSourcePstPath.Contains(","))
                            m_strSourcePstPath = m_strSourcePstPath.Replace(',', '_');
                        if (strFldPath.Contains(","))
                            strFldPath = strFldPath.Replace(',', '_');
                        if (objCalenderItem.Subject.Contains(","))
                            objCalenderItem.Subject = objCalenderItem.Subject.Replace(',', '_');

                        if (objCalenderItem.SenderEmailAddress.Contains(","))
                            objCalenderItem.SenderEmailAddress = objCalenderItem.SenderEmailAddress.Replace(',', '_');

                        Mainfrm.m_strmwrFile.WriteLine(m_strSourcePstPath + ',' + strFldPath + ',' + objCalenderItem.Subject + ',' + objCalenderItem.SenderEmailAddress);
                        results = 2;
                    }
                    catch (Exception objEx)
                    {
                        m_objLog4Net.Error("CSV Entering" + objEx.Message);
                    }
                }
                if (results == 1)
                {
                    m_iItm++;
                    Application.DoEvents();
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
                if (results == 2)
                {
                    m_iDup++;
                    Application.DoEvents();
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (mergeCalenderItems)" + objEx.Message);
            }
        }

        /// <summary>
        /// This method used to merge a task items
        /// </summary>
        /// <param name="rdoFolder"></param>
        /// <param name="rdoTask"></param>
        internal void mergeTaskItems(Redemption.RDOFolder rdoFolder, Redemption.RDOTaskItem rdoTask)
        {
            try
            {
                Application.DoEvents();
                string strFldPath;
                int results = 0;
                string strSubject = "";
                string strCategory = "";
                string strOwner = "";
                if (string.IsNullOrEmpty(rdoTask.Subject))
                    strSubject = "";
                else
                {
                    strSubject = rdoTask.Subject;
                    strSubject = strSubject.Replace("'", "''");
                }



                if (string.IsNullOrEmpty(rdoTask.Categories))
                    strCategory = "";
                else
                    strCategory = rdoTask.Categories;


                if (string.IsNullOrEmpty(rdoTask.Owner))
                    strOwner = "";
                else
                    strOwner = rdoTask.Owner;

                DateTime start = rdoTask.StartDate;
                // Task keys include the start time to the second; tasks with the same subject,
                // categories and owner but different starts are kept.
                string strStartTime = ANSIDateFormat(start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second, false);
                strFldPath = ((Redemption.RDOFolder2)rdoTask.Parent).FolderPath;
                strFldPath = strFldPath.TrimStart('\\');
                if (strFldPath.IndexOf('\\') > 0)
                    strFldPath = strFldPath.Substring(strFldPath.IndexOf('\\'));
                string strConcat = null;
                if (m_rbtAcrossFldr)
                    strConcat = strSubject.Trim() + ',' + strCategory.Trim() + ',' + strOwner.Trim() + ',' + strStartTime;
                else
                    strConcat = strFldPath + ',' + strSubject.Trim() + ',' + strCategory.Trim() + ',' + strOwner.Trim() + ',' + strStartTime;

                string fullString = strConcat;
                // Formatter
                strConcat = strConcat.Replace("'", "''");
                DataRow[] foundRowS = m_DupItemsDataTable.Select("DuplicateStr='" + strConcat + "'"); // validation pupose


                if (foundRowS.Length < 1) //Condition for duplicate checking
                {
                    copyMail((Redemption.RDOMail)rdoTask, (Redemption.RDOFolder2)(rdoFolder));
                    if (strConcat != null)
                    {
                        DataRow assignRow1 = m_DupItemsDataTable.NewRow();//Adding new datarow
                        assignRow1[0] = fullString;// Adding  data value
                        m_DupItemsDataTable.Rows.Add(assignRow1);
                    }
                    Application.DoEvents();
                    results = 1;
                }
                else
                {
                    try
                    {
                        if (m_strSourcePstPath.Contains(","))
                            m_strSourcePstPath = m_strSourcePstPath.Replace(',', '_');
                        if (strFldPath.Contains(","))
                            strFldPath = strFldPath.Replace(',', '_');
                        if (rdoTask.Subject.Contains(","))
                            rdoTask.Subject = rdoTask.Subject.Replace(',', '_');

                        if (rdoTask.SenderEmailAddress.Contains(","))
                            rdoTask.SenderEmailAddress = rdoTask.SenderEmailAddress.Replace(',', '_');

                        Mainfrm.m_strmwrFile.WriteLine(m_strSourcePstPath + ',' + strFldPath + ',' + rdoTask.Subject + ',' + rdoTask.SenderEmailAddress);
                        results = 2;
                    }
                    catch (Exception objEx)
                    {
                        m_objLog4Net.Error("CSV Entering" + objEx.Message);
                    }
                }
                if (results == 1)
                {
                    m_iItm++;
                    Application.DoEvents();
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
                if (results == 2)
                {
                    m_iDup++;
                    Application.DoEvents();
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (mergeTaskItems)" + objEx.Message);
            }
        }
       
        /// <summary>
        /// This method is used to merge a contact items
        /// </summary>
        /// <param name="rdoFolder"></param>
        /// <param name="rdoContact"></param>
        internal void mergeContactItems(Redemption.RDOFolder rdoFolder, Redemption.RDOContactItem rdoContact)
        {
            try
            {
                int results = 0;
                string FullName = "";
                string FileAs = "";
                string EmailID = "";
                Application.DoEvents();
                if (string.IsNullOrEmpty(rdoContact.FullName))
                    FullName = "";
                else
                {
                    FullName = rdoContact.FullName;
                    FullName = FullName.Replace("'", "''");
                }



                if (string.IsNullOrEmpty(rdoContact.Email1Address))
                    EmailID = "";
                else
                {
                    EmailID = rdoContact.Email1Address;
                    EmailID = EmailID.Replace("'", "''");
                }

               
                if (string.IsNullOrEmpty(rdoContact.FileAs))
                    FileAs = "";
                else
                {
                    FileAs = rdoContact.FileAs;
                    FileAs = FileAs.Replace("'", "''");
                }


                string strPath = ((Redemption.RDOFolder2)rdoContact.Parent).FolderPath;
                string strConcat = null;
                // Contacts match on full name, first email address and FileAs; with the
                // across-folders option the folder path is left out, so the same contact in two
                // folders counts once.
                if (m_rbtAcrossFldr)
                    strConcat = FullName.Trim() + ',' + EmailID.Trim() + ',' + FileAs.Trim();
                else
                    strConcat = strPath + ',' + FullName.Trim() + ',' + EmailID.Trim() + ',' + FileAs.Trim();
                Application.DoEvents();
                string fullString = strConcat;
                // Formatter
                strConcat = strConcat.Replace("'", "''");
                DataRow[] foundRowS = m_DupItemsDataTable.Select("DuplicateStr='" + strConcat + "'"); // validation pupose

                if (foundRowS.Length < 1) //Condition for duplicate checking
                {
                    copyMail((Redemption.RDOMail)rdoContact, (Redemption.RDOFolder2)(rdoFolder));
                    if (strConcat != null)
                    {
                        DataRow assignRow1 = m_DupItemsDataTable.NewRow();//Adding new datarow
                        assignRow1[0] = fullString;// Adding  data value
                        m_DupItemsDataTable.Rows.Add(assignRow1);
                    }
                    results = 1;
                }
                else
                {
                    try
                    {
                        if (m_strSourcePstPath.Contains(","))
                            m_strSourcePstPath = m_strSourcePstPath.Replace(',', '_');
                        if (strPath.Contains(","))
                            strPath = strPath.Replace(',', '_');
                        if (rdoContact.Subject.Contains(","))
                            rdoContact.Subject = rdoContact.Subject.Replace(',', '_');

                        if (rdoContact.SenderEmailAddress.Contains(","))
                            rdoContact.SenderEmailAddress = rdoContact.SenderEmailAddress.Replace(',', '_');

                        Mainfrm.m_strmwrFile.WriteLine(m_strSourcePstPath + ',' + strPath + ',' + rdoContact.Subject + ',' + rdoContact.SenderEmailAddress);
                        results = 2;
                    }
                    catch (Exception objEx)
                    {
                        m_objLog4Net.Error("CSV Entering" + objEx.Message);
                    }
                }
                if (results == 1)
                {
                    Application.DoEvents();
                    m_iItm++;
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
                if (results == 2)
                {
                    Application.DoEvents();
                    m_iDup++;
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (mergeContactItems)" + objEx.Message);
            }
        }
        
        /// <summary>
        /// This method is used to merge a mail items
        /// </summary>
        /// <param name="rdoFolder"></param>
        /// <param name="objEmailItem"></param>
        internal void mergeMailItems(Redemption.RDOFolder rdoFolder, Redemption.RDOMail objEmailItem)
        {
            try
            {
               string strSubject = "";
               string SenderEmailAddress = "";
               string strRecDate;
               
               // This path is under an "MSG" subfolder of the startup folder; SaveAs fails if that
               // folder does not exist, and the error is swallowed.
               string p_strDestPathForMail = Application.StartupPath + "\\MSG";
               p_strDestPathForMail = p_strDestPathForMail + "\\" + "Import.msg";
                if (string.IsNullOrEmpty(objEmailItem.Subject)) 
                    strSubject = "";
                else
                {
                    strSubject = objEmailItem.Subject;
                    strSubject = strSubject.Trim();
                    strSubject = strSubject.Replace("'", "''");
                }
                if (string.IsNullOrEmpty(objEmailItem.SenderEmailAddress))
                    SenderEmailAddress = "";
                else
                {
                    SenderEmailAddress = objEmailItem.SenderEmailAddress;
                    SenderEmailAddress = SenderEmailAddress.Replace("'", "''");
                }
                Application.DoEvents();
                // The text of a DateTime is never empty, so the received date is always part of
                // the key.
                if (objEmailItem.ReceivedTime.ToString() != "")
                    strRecDate = createDateTime(objEmailItem.ReceivedTime.Day, objEmailItem.ReceivedTime.Month, objEmailItem.ReceivedTime.Second, objEmailItem.ReceivedTime.Minute, objEmailItem.ReceivedTime.Hour, objEmailItem.ReceivedTime.Year);
                else
                    strRecDate = "";
                string strAttchmntName = "";
                string strFolderPath = "";
                string strConcat = "";
                Application.DoEvents();
                for (int iAttCnt = 1; iAttCnt <= objEmailItem.Attachments.Count; iAttCnt++)
                {
                    strAttchmntName = strAttchmntName + objEmailItem.Attachments[iAttCnt].FileName + '-';
                }
                strAttchmntName = strAttchmntName.TrimEnd('-');
                strFolderPath = ((Redemption.RDOFolder2)objEmailItem.Parent).FolderPath;
                strFolderPath = strFolderPath.TrimStart('\\');
                if (strFolderPath.IndexOf('\\') > 0)
                    strFolderPath = strFolderPath.Substring(strFolderPath.IndexOf('\\'));
                // The across-folders option drops the folder from the key so the same mail in
                // different folders counts as a duplicate.
                if (m_rbtAcrossFldr)
                    strConcat = SenderEmailAddress.Trim() + ',' + strSubject.Trim() + ',' + strRecDate.Trim() + ',' + objEmailItem.Attachments.Count + ',' + strAttchmntName.Trim();
                else
                    strConcat = strFolderPath.Trim() + ',' + SenderEmailAddress.Trim() + ',' + strSubject.Trim() + ',' + strRecDate.Trim() + ',' + objEmailItem.Attachments.Count + ',' + strAttchmntName.Trim();
                // The subject, attachment count and attachment names are appended a second time
                // with no separator, so this key differs in layout from the other item kinds; any
                // change here changes which mails count as duplicates.
                strConcat = strConcat + strSubject.Trim() + ',' + objEmailItem.Attachments.Count + ',' + strAttchmntName.Trim();
                Application.DoEvents();
                if (objEmailItem.Body != null)
                {
                    string strBody = objEmailItem.Body.Trim();
                    // Spaces are stripped and the body is reduced to a 32-character hex MD5 digest
                    // before it joins the key, so the key stays short and bodies differing only in
                    // spaces match. Example: "Hello world" and "Helloworld" give the same digest.
                    strConcat = strConcat + ',' + createMD5Hash((strBody.Replace(" ", string.Empty)));
                }
                if (objEmailItem.HTMLBody != null)
                {
                    string strHTMLBody = (objEmailItem.HTMLBody).Trim();
                    strConcat = strConcat + ',' + createMD5Hash((strHTMLBody.Replace(" ", string.Empty)));
                }
                int results = 0;
                // Every mail's folder path and full key are written at error level.
                m_objLog4Net.Error("Folderpath" + strFolderPath);
                m_objLog4Net.Error("Mails" + strConcat);
                // Formatter
                string fullString = strConcat;
                strConcat = strConcat.Replace("'", "''");
                // The mail key is stored unquoted and queried with quotes doubled; both forms must
                // be built from the same strConcat or a repeat mail will be copied again.
                DataRow[] foundRowS = m_DupItemsDataTable.Select("DuplicateStr='" + strConcat + "'"); // validation pupose

                if (foundRowS.Length < 1) //Condition for duplicate checking
                {
                    Application.DoEvents();
                    // Document items always go through the .msg round trip, and count as copied
                    // once it has saved them.
                    if (objEmailItem.MessageClass.Contains("IPM.Document"))
                    {
                        objEmailItem.SaveAs(p_strDestPathForMail, rdoSaveAsType.olMSG);
                        Redemption.RDOMail msgmail = rdoFolder.Items.Add(rdoFolder.DefaultItemType);
                        msgmail.Import(p_strDestPathForMail, rdoSaveAsType.olMSG);
                        msgmail.Save();
                        results = 1;
                    }
                    else
                    {
                        try
                        {
                            // When copyMail fails, the mail is imported from a .msg under the MSG
                            // folder instead.
                            copyMail(objEmailItem, (Redemption.RDOFolder2)(rdoFolder));
                            results = 1;
                        }
                        catch
                        {
                            try
                            {
                                objEmailItem.SaveAs(p_strDestPathForMail, rdoSaveAsType.olMSG);

                                Redemption.RDOMail msgmail = rdoFolder.Items.Add(rdoFolder.DefaultItemType);
                                msgmail.Import(p_strDestPathForMail, rdoSaveAsType.olMSG);
                                msgmail.Save();
                                results = 1;
                            }
                            catch (Exception)
                            {
                            }

                        }

                    }
                    // The key is stored only once the mail has been copied, so a later copy of a
                    // mail that failed is tried again.
                    if (strConcat != null && results == 1)
                    {
                        DataRow assignRow1 = m_DupItemsDataTable.NewRow();//Adding new datarow
                        assignRow1[0] = fullString;// Adding  data value
                        m_DupItemsDataTable.Rows.Add(assignRow1);
                    }
                }
                else
                {
                    try
                    {
                        if (m_strSourcePstPath.Contains(","))
                            m_strSourcePstPath = m_strSourcePstPath.Replace(',', '_');
                        if (strFolderPath.Contains(","))
                            strFolderPath = strFolderPath.Replace(',', '_');
                        if (objEmailItem.Subject.Contains(","))
                            objEmailItem.Subject = objEmailItem.Subject.Replace(',', '_');
                        if (objEmailItem.SenderEmailAddress.Contains(","))
                            objEmailItem.SenderEmailAddress = objEmailItem.SenderEmailAddress.Replace(',', '_');

                        Mainfrm.m_strmwrFile.WriteLine(m_strSourcePstPath + ',' + strFolderPath + ',' + objEmailItem.Subject + ',' + objEmailItem.SenderEmailAddress);
                        results = 2;
                    }
                    catch (Exception objEx)
                    {
                        m_objLog4Net.Error("CSV Entering" + objEx.Message);
                    }
                }
                if (results == 1)
                {
                    m_iItm++;
                    Application.DoEvents();
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
                if (results == 2)
                {
                    m_iDup++;
                    Application.DoEvents();
                    evntUpdateCount(m_iDup, m_iItm);
                    Application.DoEvents();
                }
            }
            catch (Exception objEx)
            {
                m_objLog4Net.Error("RedemptionClass class (mergeMailItems)" + objEx.Message);
            }
        }

        #endregion        
    }
}

/*
 * Drives whole merges through the main window in xUnit tests: each test writes small XML store
 * files into its own temporary folder, lists them as sources, sets a destination and presses
 * Start, then reads back the destination store and both CSV reports. The helpers build the XML
 * (pst, folder), open a window with sources already listed (window), press Start (start) and parse
 * the results (load, report, subjects, sub). Tests run one at a time because every window shares
 * the static report writers and the MSG folder under the startup path.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrinoVex.Migration.Dedupe.Tests
{
    /// <summary>
    /// Each test writes small source stores in the stand-in's format, merges them from the main
    /// window as a user would, and reads back the destination and the two reports.
    /// </summary>
    public class MergeTests : IDisposable
    {
        /// <summary>
        /// Tests derive variants with Replace on the texts "Plan", "Hello world" and "IPM.Note", so
        /// changing those texts here silently breaks the variants.
        /// </summary>
        const string Mail = "<item class=\"IPM.Note\" Subject=\"Plan\" SenderEmailAddress=\"a@x.org\" ReceivedTime=\"2015-03-07T09:05:02\" Body=\"Hello world\"><attachment FileName=\"plan.txt\" /></item>";
        /// <summary>
        /// A fresh GUID per test instance keeps folders apart; the destination and both reports
        /// land here, since the window writes reports beside the destination.
        /// </summary>
        readonly string m_strDir = Path.Combine(Path.GetTempPath(), "dedupe-" + Guid.NewGuid().ToString("N"));

        public MergeTests()
        {
            Directory.CreateDirectory(m_strDir);
        }

        public void Dispose()
        {
            // Recursive, so reports, numbered destinations and subfolders go too.
            Directory.Delete(m_strDir, true);
        }

        /// <summary>
        /// The content is inserted unescaped, so callers pass ready-made XML; the password
        /// attribute is written with whatever value is passed.
        /// </summary>
        string pst(string p_strName, string p_strContent, string p_strPassword = "")
        {
            string strPath = Path.Combine(m_strDir, p_strName + ".pst");
            File.WriteAllText(strPath, "<store name=\"" + p_strName + "\" password=\"" + p_strPassword + "\">" + p_strContent + "</store>");
            return strPath;
        }

        /// <summary>
        /// The type number is written as given; the kinds table further down pairs each folder name
        /// with the type it uses.
        /// </summary>
        static string folder(string p_strName, int p_iType, params string[] p_arrItems)
        {
            return "<folder name=\"" + p_strName + "\" type=\"" + p_iType + "\">" + string.Concat(p_arrItems) + "</folder>";
        }

        /// <summary>
        /// Showing the form matters: PerformClick in start raises Click only when the button can be
        /// selected, which needs it visible. These sources are added while the password box is
        /// empty, so none of them gets a stored password.
        /// </summary>
        static Mainfrm window(params string[] p_arrSources)
        {
            Mainfrm frm = new Mainfrm();
            frm.Show();
            frm.addPstFiles(p_arrSources);
            return frm;
        }

        /// <summary>
        /// Presses Start with the given destination file name ("" leaves the destination empty).
        /// </summary>
        void start(Mainfrm p_frm, string p_strDest = "Out.pst")
        {
            // An empty name leaves the box empty to hit the guard in btnStart_Click; any other
            // name becomes a path in the test folder.
            p_frm.txtDestination.Text = p_strDest == "" ? "" : Path.Combine(m_strDir, p_strDest);
            // The handler runs synchronously and catches its own exceptions, so results are ready
            // on return and failures show only in lblStatus.
            p_frm.btnStart.PerformClick();
        }

        XElement load(string p_strName = "Out.pst")
        {
            return XElement.Load(Path.Combine(m_strDir, p_strName));
        }

        string[] report(string p_strName)
        {
            // Skip(1) drops the header row; each Start recreates both reports, so they hold only
            // the latest run.
            return File.ReadAllLines(Path.Combine(m_strDir, p_strName)).Skip(1).ToArray();
        }

        static string[] subjects(XElement p_xFolder)
        {
            // Only items directly under the element are read, not those of nested folders.
            return p_xFolder.Elements("item").Select(x => (string)x.Attribute("Subject")).ToArray();
        }

        static XElement sub(XElement p_xFolder, string p_strName)
        {
            // Single throws unless exactly one direct subfolder has the name, which also proves
            // folders are not duplicated.
            return p_xFolder.Elements("folder").Single(x => (string)x.Attribute("name") == p_strName);
        }

        [Fact]
        public void RunFromTheWindowMergesEachSourceAndReportsIt()
        {
            // The comma checks report escaping: the duplicate report row shows it as an
            // underscore.
            string strDupComma = Mail.Replace("Plan", "Plan, v2");
            // First yields 1 duplicate and 3 copied (Root, "Plan, v2", and "Plan" in Work, which
            // differs in subject and folder).
            string strFirst = pst("First", "<item class=\"IPM.Note\" Subject=\"Root\" />" + folder("Inbox", 0, strDupComma, strDupComma, folder("Work", 0, Mail)));
            string strFirstText = File.ReadAllText(strFirst);
            string strSecond = pst("Second", folder("Inbox", 0, Mail, Mail, Mail.Replace("Plan", "Other")), "secret");
            string strDest = Path.Combine(m_strDir, "Out.pst");
            using (Mainfrm frm = window(strFirst))
            {
                // Set only after First was listed, so just Second is stored with this password.
                frm.txtPassword.Text = "secret";
                frm.addPstFiles(new[] { strSecond });
                start(frm);

                // Each grid row is path, duplicates, copied; Second's three Inbox mails give 1
                // duplicate and 2 copied.
                Assert.Equal(new object[] { strFirst, 1, 3, strSecond, 1, 2 }, frm.dgvCount.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)).ToArray());
                Assert.StartsWith("Done.", frm.lblStatus.Text);
            }
            XElement xDest = load();
            Assert.Equal(new[] { "Root" }, subjects(xDest));
            Assert.Equal(new[] { "Plan, v2", "Plan", "Other" }, subjects(sub(xDest, "Inbox")));
            Assert.Equal(new[] { "Plan" }, subjects(sub(sub(xDest, "Inbox"), "Work")));
            // The folder path starts with a backslash and excludes the store name.
            Assert.Equal(new[] { "First.pst,\\Inbox,Plan_ v2,a@x.org", "Second.pst,\\Inbox,Plan,a@x.org" }, report("DuplicateReport.csv"));
            Assert.Equal(new[] { strFirst + "," + strDest + ",1,3", strSecond + "," + strDest + ",1,2" }, report("FinalReport.csv"));
            // The comma replaced on the duplicate for the report never reaches the source file.
            Assert.Equal(strFirstText, File.ReadAllText(strFirst));
        }

        [Fact]
        public void StartWithoutSourceOrDestinationRunsNothing()
        {
            using (Mainfrm frm = window())
            {
                // No sources yet, so the guard fires.
                start(frm);
                Assert.StartsWith("Add at least one source", frm.lblStatus.Text);
                frm.addPstFiles(new[] { pst("Source", Mail) });
                // Clearing the label proves the second message is fresh.
                frm.lblStatus.Text = "";
                // Now a source exists but the destination is empty.
                start(frm, "");
                Assert.StartsWith("Add at least one source", frm.lblStatus.Text);
            }
            // The guard returns before the destination or any report is created.
            Assert.False(File.Exists(Path.Combine(m_strDir, "Out.pst")));
            Assert.False(File.Exists(Path.Combine(m_strDir, "FinalReport.csv")));
        }

        [Fact]
        public void ExistingDestinationGetsANumberedName()
        {
            // Out.pst already exists, so the merge must not touch it.
            string strOld = pst("Out", folder("Old", 0));
            string strOldText = File.ReadAllText(strOld);
            using (Mainfrm frm = window(pst("Source", Mail)))
                start(frm);
            Assert.Equal(strOldText, File.ReadAllText(strOld));
            Assert.Equal(new[] { "Plan" }, subjects(load("Out(1).pst")));
            // The final report names the numbered path actually written, not the text in the
            // destination box.
            Assert.EndsWith("Out(1).pst,0,1", report("FinalReport.csv").Single());
        }

        [Fact]
        public void MailsMatchOnSenderSubjectTimeAttachmentsAndBodyLessSpaces()
        {
            // Extra, leading and trailing spaces still match; a different word does not, so of
            // four mails two are kept and two reported.
            string strSpaces = Mail.Replace("Hello world", "  Hello  world ");
            string strOtherWord = Mail.Replace("Hello world", "Hello there");
            using (Mainfrm frm = window(pst("Source", folder("Inbox", 0, Mail, Mail, strSpaces, strOtherWord))))
                start(frm);
            Assert.Equal(new[] { "Hello world", "Hello there" }, load().Element("folder").Elements("item").Select(x => (string)x.Attribute("Body")));
            Assert.Equal(2, report("DuplicateReport.csv").Length);
        }

        [Fact]
        public void EveryOtherKindIsMatchedByItsOwnKeyAndKeptOnce()
        {
            // Each row is folder name, folder type, item XML, the text to change and its
            // replacement.
            string[][] arrKinds =
            {
                new[] { "Contacts", "2", "<item class=\"IPM.Contact\" FullName=\"Ann Lee\" Email1Address=\"ann@x.org\" FileAs=\"Lee, Ann\" />", "ann@x.org", "bob@x.org" },
                new[] { "Lists", "2", "<item class=\"IPM.DistList\" DLName=\"Team\"><member Name=\"Ann\" Address=\"ann@x.org\" /></item>", "ann@x.org", "bob@x.org" },
                new[] { "Tasks", "3", "<item class=\"IPM.Task\" Subject=\"Pay\" Categories=\"Home\" Owner=\"Ann\" StartDate=\"2015-03-07T09:00:00\" />", "Ann", "Bob" },
                new[] { "Calendar", "1", "<item class=\"IPM.Appointment\" Subject=\"Meet\" Location=\"Room 1\" Start=\"2015-03-07T09:00:00\" />", "Room 1", "Room 2" },
                new[] { "Notes", "5", "<item class=\"IPM.StickyNote\" Subject=\"Milk\" ReceivedTime=\"2015-03-07T09:00:10\" />", "Milk", "Bread" },
                new[] { "Journal", "4", "<item class=\"IPM.Activity\" Subject=\"Call\" Type=\"Phone call\" Start=\"2015-03-07T09:00:00\" />", "Phone call", "Meeting" },
            };
            // Every folder holds the item twice plus one variant, giving 1 duplicate and 2 copies
            // per kind: 6 and 12 over six kinds.
            using (Mainfrm frm = window(pst("Source", string.Concat(arrKinds.Select(k => folder(k[0], int.Parse(k[1]), k[2], k[2], k[2].Replace(k[3], k[4])))))))
                start(frm);
            XElement xDest = load();
            // Compared as unformatted XML, so attributes and child elements must be copied
            // unchanged.
            foreach (string[] arrKind in arrKinds)
                Assert.Equal(new[] { arrKind[2], arrKind[2].Replace(arrKind[3], arrKind[4]) }, sub(xDest, arrKind[0]).Elements("item").Select(x => x.ToString(SaveOptions.DisableFormatting)));
            Assert.Equal(arrKinds.Length, report("DuplicateReport.csv").Length);
            Assert.EndsWith(",6,12", report("FinalReport.csv").Single());
        }

        [Fact]
        public void AKindWhoseCheckBoxIsClearedIsNeitherCopiedNorReported()
        {
            string[] arrClasses = { "IPM.Note", "IPM.Contact", "IPM.Task", "IPM.Appointment", "IPM.StickyNote", "IPM.Activity" };
            // Each class appears twice at the store root, so every checked kind yields one
            // duplicate row.
            string strSource = pst("Source", string.Concat(arrClasses.Select(c => "<item class=\"" + c + "\" Subject=\"" + c + "\" /><item class=\"" + c + "\" Subject=\"" + c + "\" />")));
            for (int i = 0; i < arrClasses.Length; i++)
            {
                using (Mainfrm frm = window(strSource))
                {
                    // The checkbox order matches arrClasses, so box i clears class i.
                    new[] { frm.ChkbxMails, frm.ChkbxContacts, frm.ChkbxTasks, frm.ChkbxCalendar, frm.ChkbxNotes, frm.ChkbxJournal }[i].Checked = false;
                    start(frm, "Out" + i + ".pst");
                }
                Assert.Equal(arrClasses.Where(c => c != arrClasses[i]), subjects(load("Out" + i + ".pst")));
                Assert.DoesNotContain(report("DuplicateReport.csv"), l => l.Contains(arrClasses[i]));
                // Five rows, one per kind still checked; the report is rewritten each loop, so
                // counts never accumulate.
                Assert.Equal(5, report("DuplicateReport.csv").Length);
            }
        }

        [Fact]
        public void AcrossFoldersMatchesTheSameMailInTwoFolders()
        {
            // The same mail sits in two folders of one store.
            string strSource = pst("Source", folder("Inbox", 0, Mail) + folder("Archive", 0, Mail));
            using (Mainfrm frm = window(strSource))
                start(frm, "Within.pst");
            using (Mainfrm frm = window(strSource))
            {
                frm.rbtAcrossFldr.Checked = true;
                start(frm, "Across.pst");
            }
            Assert.Equal(2, load("Within.pst").Descendants("item").Count());
            Assert.Single(load("Across.pst").Descendants("item"));
            // The report holds only the Across run; Inbox is read first, so the Archive copy is
            // the one reported.
            Assert.Equal(new[] { "Source.pst,\\Archive,Plan,a@x.org" }, report("DuplicateReport.csv"));
        }

        [Fact]
        public void APasswordSourceWithAWrongOrNoPasswordIsLeftOut()
        {
            string strOpen = pst("Open", folder("Inbox", 0, Mail.Replace("Plan", "Open")));
            // This store is listed while the box is empty, so it carries no password.
            using (Mainfrm frm = window(pst("NoPassword", folder("Inbox", 0, Mail), "secret")))
            {
                frm.txtPassword.Text = "wrong";
                frm.addPstFiles(new[] { pst("WrongPassword", folder("Inbox", 0, Mail), "secret") });
                // Cleared so the open store is listed without a password.
                frm.txtPassword.Text = "";
                frm.addPstFiles(new[] { strOpen });
                start(frm);
            }
            Assert.Equal(new[] { "Open" }, load().Descendants("item").Select(x => (string)x.Attribute("Subject")));
            // Skipped sources get no final report row at all.
            Assert.StartsWith(strOpen + ",", report("FinalReport.csv").Single());
        }

        [Fact]
        public void TheDemoLimitReadsFifteenItemsAFolder()
        {
            // Twenty distinct subjects, so nothing is dropped as a duplicate; only the limit trims
            // them to 15.
            string strMails = string.Concat(Enumerable.Range(1, 20).Select(i => Mail.Replace("Plan", "Plan " + i)));
            using (Mainfrm frm = window(pst("Source", folder("Inbox", 0, strMails))))
                start(frm);
            Assert.Equal(15, load().Descendants("item").Count());
        }

        [Fact]
        public void ContactsMeetingAMailFolderOfTheSameNameGoToASuffixedFolder()
        {
            string strContact = "<item class=\"IPM.Contact\" FullName=\"Ann Lee\" />";
            // Both stores have an Inbox, one of mail (type 0) and one of contacts (type 2).
            using (Mainfrm frm = window(pst("Mails", folder("Inbox", 0, Mail)), pst("People", folder("Inbox", 2, strContact))))
                start(frm);
            XElement xDest = load();
            Assert.Equal(new[] { "Plan" }, subjects(sub(xDest, "Inbox")));
            Assert.Equal("2", (string)sub(xDest, "Inbox_Contacts").Attribute("type"));
            Assert.Equal("Ann Lee", (string)sub(xDest, "Inbox_Contacts").Element("item").Attribute("FullName"));
        }

        [Fact]
        public void ClassesOutsideTheCopyListArriveThroughTheMsgRoundTripAndCount()
        {
            string strDocument = Mail.Replace("IPM.Note", "IPM.Document").Replace("Plan", "Doc");
            string strCustom = Mail.Replace("IPM.Note", "IPM.Note.Custom").Replace("Plan", "Custom");
            // The window makes the MSG folder that document items pass through at each Start.
            string strMsgFolder = Path.Combine(Application.StartupPath, "MSG");
            // Deleting the folder first makes the run depend on btnStart_Click recreating it.
            if (Directory.Exists(strMsgFolder))
                Directory.Delete(strMsgFolder, true);
            using (Mainfrm frm = window(pst("Source", folder("Inbox", 0, strDocument, Mail, strCustom))))
                start(frm);
            Assert.Equal(new[] { "IPM.Document Doc", "IPM.Note Plan", "IPM.Note.Custom Custom" }, load().Descendants("item").Select(x => x.Attribute("class").Value + " " + x.Attribute("Subject").Value));
            // None of the three counts as a duplicate, and all three count as copied.
            Assert.EndsWith(",0,3", report("FinalReport.csv").Single());

            // When the copy fails (import.msg can't be written), the mail comes through the MSG
            // folder instead, and counts.
            string strBlocked = Path.Combine(Application.StartupPath, "import.msg");
            File.Delete(strBlocked);
            // A directory with the file's name stops the file being written; File.Delete above
            // does nothing when no such file exists.
            Directory.CreateDirectory(strBlocked);
            try
            {
                using (Mainfrm frm = window(pst("Source", folder("Inbox", 0, strCustom))))
                    start(frm, "Blocked.pst");
            }
            finally
            {
                // Removed so later runs can write import.msg again.
                Directory.Delete(strBlocked);
            }
            Assert.Equal(new[] { "Custom" }, subjects(load("Blocked.pst").Element("folder")));
            Assert.EndsWith(",0,1", report("FinalReport.csv").Single());
        }
    }
}

using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;

namespace PrinoVex.Migration.Dedupe
{
    public partial class Mainfrm : Form
    {
        #region Variables used by the window

        public static StreamWriter m_strmwrFile;
        public static StreamWriter m_strmFinalRpt;
        ListDictionary m_lstPasswrdPST = new ListDictionary();
        int m_iCurrentRow;
        #endregion

        public Mainfrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This method is used to add the PST files picked in the dialog to the source list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dlgOpen = new OpenFileDialog { Filter = "PST files (*.pst)|*.pst", Multiselect = true })
                {
                    if (dlgOpen.ShowDialog(this) == DialogResult.OK)
                        addPstFiles(dlgOpen.FileNames);
                }
            }
            catch (Exception objEx)
            {
                RedemptionClass.m_objLog4Net.Error("Mainfrm class (btnAdd_Click)" + objEx.Message);
            }
        }

        /// <summary>
        /// This method is used to list source files; while the password box holds text, each file
        /// is kept with that password for RemoveDuplicates
        /// </summary>
        /// <param name="p_arrFiles"></param>
        internal void addPstFiles(string[] p_arrFiles)
        {
            foreach (string strFile in p_arrFiles)
            {
                lstbxPstFiles.Items.Add(strFile);
                if (txtPassword.Text != "")
                    m_lstPasswrdPST[strFile] = txtPassword.Text;
            }
        }

        /// <summary>
        /// This method is used to choose the destination PST file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog dlgSave = new SaveFileDialog { Filter = "PST files (*.pst)|*.pst", OverwritePrompt = false })
                {
                    if (dlgSave.ShowDialog(this) == DialogResult.OK)
                        txtDestination.Text = dlgSave.FileName;
                }
            }
            catch (Exception objEx)
            {
                RedemptionClass.m_objLog4Net.Error("Mainfrm class (btnBrowse_Click)" + objEx.Message);
            }
        }

        /// <summary>
        /// This method is used to create the destination and merge each listed file into it,
        /// writing both reports beside the destination
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            string strDestPst = txtDestination.Text.Trim();
            if (lstbxPstFiles.Items.Count == 0 || strDestPst == "")
            {
                lblStatus.Text = "Add at least one source PST file and choose a destination PST file.";
                return;
            }
            try
            {
                // mergeMailItems saves IPM.Document items into this folder.
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, "MSG"));
                string strRptFolder = Path.GetDirectoryName(Path.GetFullPath(strDestPst));
                m_strmwrFile = new StreamWriter(Path.Combine(strRptFolder, "DuplicateReport.csv"));
                m_strmwrFile.WriteLine("Source File,Folder,Subject,Sender");
                m_strmFinalRpt = new StreamWriter(Path.Combine(strRptFolder, "FinalReport.csv"));
                m_strmFinalRpt.WriteLine("Source PST,Destination PST,Duplicates,Copied");
                dgvCount.Rows.Clear();
                lblStatus.Text = "Merging...";

                // The demo flag is always true: this program has no registration.
                RedemptionClass objRedemption = new RedemptionClass(ChkbxTasks.Checked, ChkbxCalendar.Checked, ChkbxJournal.Checked, ChkbxMails.Checked, ChkbxNotes.Checked, ChkbxContacts.Checked, true, rbtAcrossFldr.Checked);
                objRedemption.evntUpdateCount += updateCount;
                objRedemption.Createpst(strDestPst);
                foreach (string strFile in lstbxPstFiles.Items)
                {
                    m_iCurrentRow = dgvCount.Rows.Add(strFile, 0, 0);
                    objRedemption.RemoveDuplicates(strFile, m_lstPasswrdPST);
                }
                objRedemption.m_objDestRDOSession.Logoff();
                lblStatus.Text = "Done. The reports are in " + strRptFolder;
            }
            catch (Exception objEx)
            {
                lblStatus.Text = "The merge failed: " + objEx.Message;
                RedemptionClass.m_objLog4Net.Error("Mainfrm class (btnStart_Click)" + objEx.Message);
            }
            finally
            {
                m_strmwrFile?.Close();
                m_strmFinalRpt?.Close();
            }
        }

        /// <summary>
        /// This method is used to show the running counts in the grid row of the file being merged
        /// </summary>
        /// <param name="p_iDupcnt"></param>
        /// <param name="p_iItemcnt"></param>
        private void updateCount(int p_iDupcnt, int p_iItemcnt)
        {
            dgvCount.Rows[m_iCurrentRow].Cells[1].Value = p_iDupcnt;
            dgvCount.Rows[m_iCurrentRow].Cells[2].Value = p_iItemcnt;
        }
    }
}

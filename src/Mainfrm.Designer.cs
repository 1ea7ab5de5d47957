namespace PrinoVex.Migration.Dedupe
{
    partial class Mainfrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSource = new System.Windows.Forms.Label();
            this.lstbxPstFiles = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.grpbxItems = new System.Windows.Forms.GroupBox();
            this.ChkbxMails = new System.Windows.Forms.CheckBox();
            this.ChkbxContacts = new System.Windows.Forms.CheckBox();
            this.ChkbxTasks = new System.Windows.Forms.CheckBox();
            this.ChkbxCalendar = new System.Windows.Forms.CheckBox();
            this.ChkbxNotes = new System.Windows.Forms.CheckBox();
            this.ChkbxJournal = new System.Windows.Forms.CheckBox();
            this.grpbxDuplicates = new System.Windows.Forms.GroupBox();
            this.rbtWithinFldr = new System.Windows.Forms.RadioButton();
            this.rbtAcrossFldr = new System.Windows.Forms.RadioButton();
            this.lblDestination = new System.Windows.Forms.Label();
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.dgvCount = new System.Windows.Forms.DataGridView();
            this.lblStatus = new System.Windows.Forms.Label();
            this.grpbxItems.SuspendLayout();
            this.grpbxDuplicates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(12, 9);
            this.lblSource.Name = "lblSource";
            this.lblSource.Text = "Source PST files:";
            // 
            // lstbxPstFiles
            // 
            this.lstbxPstFiles.Location = new System.Drawing.Point(12, 28);
            this.lstbxPstFiles.Name = "lstbxPstFiles";
            this.lstbxPstFiles.Size = new System.Drawing.Size(470, 95);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(492, 28);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 25);
            this.btnAdd.Text = "Add...";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 133);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password of the files added next:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(230, 130);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(252, 20);
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // grpbxItems
            // 
            this.grpbxItems.Controls.Add(this.ChkbxMails);
            this.grpbxItems.Controls.Add(this.ChkbxContacts);
            this.grpbxItems.Controls.Add(this.ChkbxTasks);
            this.grpbxItems.Controls.Add(this.ChkbxCalendar);
            this.grpbxItems.Controls.Add(this.ChkbxNotes);
            this.grpbxItems.Controls.Add(this.ChkbxJournal);
            this.grpbxItems.Location = new System.Drawing.Point(12, 160);
            this.grpbxItems.Name = "grpbxItems";
            this.grpbxItems.Size = new System.Drawing.Size(300, 95);
            this.grpbxItems.Text = "Items to merge";
            // 
            // ChkbxMails
            // 
            this.ChkbxMails.Checked = true;
            this.ChkbxMails.Location = new System.Drawing.Point(10, 20);
            this.ChkbxMails.Name = "ChkbxMails";
            this.ChkbxMails.Size = new System.Drawing.Size(90, 24);
            this.ChkbxMails.Text = "Mails";
            // 
            // ChkbxContacts
            // 
            this.ChkbxContacts.Checked = true;
            this.ChkbxContacts.Location = new System.Drawing.Point(105, 20);
            this.ChkbxContacts.Name = "ChkbxContacts";
            this.ChkbxContacts.Size = new System.Drawing.Size(90, 24);
            this.ChkbxContacts.Text = "Contacts";
            // 
            // ChkbxTasks
            // 
            this.ChkbxTasks.Checked = true;
            this.ChkbxTasks.Location = new System.Drawing.Point(200, 20);
            this.ChkbxTasks.Name = "ChkbxTasks";
            this.ChkbxTasks.Size = new System.Drawing.Size(90, 24);
            this.ChkbxTasks.Text = "Tasks";
            // 
            // ChkbxCalendar
            // 
            this.ChkbxCalendar.Checked = true;
            this.ChkbxCalendar.Location = new System.Drawing.Point(10, 55);
            this.ChkbxCalendar.Name = "ChkbxCalendar";
            this.ChkbxCalendar.Size = new System.Drawing.Size(90, 24);
            this.ChkbxCalendar.Text = "Calendar";
            // 
            // ChkbxNotes
            // 
            this.ChkbxNotes.Checked = true;
            this.ChkbxNotes.Location = new System.Drawing.Point(105, 55);
            this.ChkbxNotes.Name = "ChkbxNotes";
            this.ChkbxNotes.Size = new System.Drawing.Size(90, 24);
            this.ChkbxNotes.Text = "Notes";
            // 
            // ChkbxJournal
            // 
            this.ChkbxJournal.Checked = true;
            this.ChkbxJournal.Location = new System.Drawing.Point(200, 55);
            this.ChkbxJournal.Name = "ChkbxJournal";
            this.ChkbxJournal.Size = new System.Drawing.Size(90, 24);
            this.ChkbxJournal.Text = "Journal";
            // 
            // grpbxDuplicates
            // 
            this.grpbxDuplicates.Controls.Add(this.rbtWithinFldr);
            this.grpbxDuplicates.Controls.Add(this.rbtAcrossFldr);
            this.grpbxDuplicates.Location = new System.Drawing.Point(322, 160);
            this.grpbxDuplicates.Name = "grpbxDuplicates";
            this.grpbxDuplicates.Size = new System.Drawing.Size(260, 95);
            this.grpbxDuplicates.Text = "Match duplicates";
            // 
            // rbtWithinFldr
            // 
            this.rbtWithinFldr.Checked = true;
            this.rbtWithinFldr.Location = new System.Drawing.Point(10, 20);
            this.rbtWithinFldr.Name = "rbtWithinFldr";
            this.rbtWithinFldr.Size = new System.Drawing.Size(240, 24);
            this.rbtWithinFldr.Text = "Within each folder";
            // 
            // rbtAcrossFldr
            // 
            this.rbtAcrossFldr.Location = new System.Drawing.Point(10, 55);
            this.rbtAcrossFldr.Name = "rbtAcrossFldr";
            this.rbtAcrossFldr.Size = new System.Drawing.Size(240, 24);
            this.rbtAcrossFldr.Text = "Across folders";
            // 
            // lblDestination
            // 
            this.lblDestination.AutoSize = true;
            this.lblDestination.Location = new System.Drawing.Point(12, 268);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Text = "Destination PST file:";
            // 
            // txtDestination
            // 
            this.txtDestination.Location = new System.Drawing.Point(12, 287);
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.Size = new System.Drawing.Size(470, 20);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(492, 285);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(90, 25);
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(492, 320);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(90, 25);
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // dgvCount
            // 
            this.dgvCount.AllowUserToAddRows = false;
            this.dgvCount.ColumnCount = 3;
            this.dgvCount.Columns[0].HeaderText = "File";
            this.dgvCount.Columns[0].Width = 320;
            this.dgvCount.Columns[1].HeaderText = "Duplicates";
            this.dgvCount.Columns[2].HeaderText = "Copied";
            this.dgvCount.Location = new System.Drawing.Point(12, 355);
            this.dgvCount.Name = "dgvCount";
            this.dgvCount.ReadOnly = true;
            this.dgvCount.RowHeadersVisible = false;
            this.dgvCount.Size = new System.Drawing.Size(570, 130);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 495);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(570, 20);
            // 
            // Mainfrm
            // 
            this.ClientSize = new System.Drawing.Size(594, 524);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.lstbxPstFiles);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.grpbxItems);
            this.Controls.Add(this.grpbxDuplicates);
            this.Controls.Add(this.lblDestination);
            this.Controls.Add(this.txtDestination);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.dgvCount);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Mainfrm";
            this.Text = "Merge PST files without duplicates";
            this.grpbxItems.ResumeLayout(false);
            this.grpbxDuplicates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSource;
        internal System.Windows.Forms.ListBox lstbxPstFiles;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label lblPassword;
        internal System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.GroupBox grpbxItems;
        internal System.Windows.Forms.CheckBox ChkbxMails;
        internal System.Windows.Forms.CheckBox ChkbxContacts;
        internal System.Windows.Forms.CheckBox ChkbxTasks;
        internal System.Windows.Forms.CheckBox ChkbxCalendar;
        internal System.Windows.Forms.CheckBox ChkbxNotes;
        internal System.Windows.Forms.CheckBox ChkbxJournal;
        private System.Windows.Forms.GroupBox grpbxDuplicates;
        internal System.Windows.Forms.RadioButton rbtWithinFldr;
        internal System.Windows.Forms.RadioButton rbtAcrossFldr;
        private System.Windows.Forms.Label lblDestination;
        internal System.Windows.Forms.TextBox txtDestination;
        private System.Windows.Forms.Button btnBrowse;
        internal System.Windows.Forms.Button btnStart;
        internal System.Windows.Forms.DataGridView dgvCount;
        internal System.Windows.Forms.Label lblStatus;
    }
}

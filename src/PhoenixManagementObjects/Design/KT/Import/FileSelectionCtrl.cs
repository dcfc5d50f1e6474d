/*
 * Lets the user pick one CSV or tab-separated text file and shows its path in a read-only textbox.
 * The first pick comes from the button; after an OK result the button hides and a reselect link
 * takes its place. Both paths go through OpenFile, which stores the chosen path in fileName.
 * ReadyForImport then holds once fileName is set and differs from the placeholder text.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using System.Drawing;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    public partial class FileSelectionCtrl : UserControl
    {
        public Action RefreshUI;
        private string fileName;
        /// <summary>
        /// Placeholder shown in the textbox before any choice; ReadyForImport also compares
        /// fileName against it.
        /// </summary>
        string defaultName = SR.KT_Select_Imported_File;
        private LinkLabel reselectedLinkBtn;
        public FileSelectionCtrl()
        {
            InitializeComponent();
            InitControl();
        }
        private void InitControl()
        {
            fileNameTextbox.Text = defaultName;
            fileNameTextbox.ReadOnly = true;

            reselectedLinkBtn = new LinkLabel();
            reselectedLinkBtn.Location = new Point(330, 21);
            reselectedLinkBtn.Font = new Font("SimSun", 9);
            reselectedLinkBtn.Text = SR.KT_Reselect;
            reselectedLinkBtn.LinkBehavior = LinkBehavior.NeverUnderline;
            // Reselect calls OpenFile directly, so a cancelled reselect keeps the earlier path and
            // does not call RefreshUI.
            reselectedLinkBtn.LinkClicked += (a, c) =>
            {
                OpenFile();
            };
            this.Controls.Add(reselectedLinkBtn);
            reselectedLinkBtn.Visible = false;
            selectedFileBtn.Visible = true;
            selectedFileBtn.Click += (a, c) =>
            {
                // Swap controls only on OK, so a cancelled first pick leaves the button shown and
                // fileName null.
                if (OpenFile() == DialogResult.OK)
                {
                    reselectedLinkBtn.Visible = true;
                    selectedFileBtn.Visible = false;
                    if (RefreshUI != null)
                        RefreshUI();
                }
            };
        }
        public string FileName
        {
            get { return fileName; }
        }
        public bool ReadyForImport
        {
            // Example: before any pick fileName is null, so this is false; after an OK pick it
            // holds the chosen path, so it is true.
            get { return !string.IsNullOrEmpty(fileName) && !fileName.Equals(defaultName); }
        }
        private DialogResult OpenFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = false;
            ofd.AddExtension = true;
            // The dialog refuses names of files that do not exist, so an OK result carries an
            // existing path.
            ofd.CheckFileExists = true;
            ofd.Filter = "CSV文件(可通过Excel打开)(*.csv)|*.csv|Txt文件(以Tab键分隔)(*.txt)|*.txt";
            // Any result other than OK reports Cancel and leaves fileName and the textbox as they
            // were.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                fileName = ofd.FileName;
                fileNameTextbox.Text = ofd.FileName;
                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }
    }
}

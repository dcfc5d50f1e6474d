/*
 * Lets the user choose between two import modes with radio buttons and, for the keyword mode, a
 * target category through an embedded CategorySelectionCtrl. The selected mode decides whether the
 * category control is enabled. Radio clicks and the category control's own NeedRefreshUI callback
 * both go through OnRefreshUI to the host's RefreshUI, so the host can re-read ReadyForImport
 * after every change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using System.Drawing.Drawing2D;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    public partial class FileImportMode : UserControl
    {
        /// <summary>
        /// Set by the host; it may be left null, since OnRefreshUI checks for null before calling
        /// it.
        /// </summary>
        public Action RefreshUI;
        private CategorySelectionCtrl categorySelCtrl;
        public FileImportMode()
        {
            InitializeComponent();
            InitControl();
        }
        private void InitControl()
        {
            categorySelCtrl = new CategorySelectionCtrl();
            categorySelCtrl.Location = new Point(10, 32);
            categorySelCtrl.NeedRefreshUI = OnRefreshUI;
            this.Controls.Add(categorySelCtrl);
            // Handlers below hang on Click, not CheckedChanged, so this initial check does not run
            // them and the category control simply keeps its default enabled state.
            importOnlyKeywordRadioBtn.Checked = true;

            importByStruRadioBtn.Click += (a, c) =>
            {
                categorySelCtrl.Enabled = false;
                OnRefreshUI();
            };
            importOnlyKeywordRadioBtn.Click += (a, c) =>
            {
                categorySelCtrl.Enabled = true;
                OnRefreshUI();
            };
        }
        public bool ReadyForImport
        {
            // Example: with structure mode checked this is true whatever the category; with
            // keyword mode checked it is true only when the category control reports a usable
            // target.
            get { return IsImportByStructure || categorySelCtrl.ReadyForImport; }
        }
        public bool IsImportByStructure
        {
            get { return importByStruRadioBtn.Checked; }
        }
        public void GetTargetCategory(out SEMCategoryBase category, out SEMCategoryBase secondCat)
        {
            categorySelCtrl.GetTargetCategory(out category, out secondCat);
        }
        private void OnRefreshUI()
        {
            if (RefreshUI != null) RefreshUI();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen p = new Pen(Color.FromArgb(204, 204, 204), 1);
            p.DashStyle = DashStyle.Dot;
            // Dotted light-grey separator at y=62, inset 10 pixels from each side.
            g.DrawLine(p, new Point(10, 62), new Point(this.Width - 10, 62));
            base.OnPaint(e);
        }
    }
}

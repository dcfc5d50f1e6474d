using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard
{
    /// <summary>
    /// The result page of a Beidou import check: one preview per group the check produced,
    /// top to bottom the new, updated and deleted objects, then the rows that are ignored (or,
    /// when the sheet had unreadable rows, those rows instead).
    /// </summary>
    public class BeidouPreviewRead : UserControl
    {
        private ReadExcelManagerBase importManager;
        private ReadObject previewObject;

        public BeidouPreviewRead()
        {
            this.AutoScroll = true;
        }

        /// <summary>
        /// The read manager of the import; it must be set before PreviewObject. A null value
        /// keeps the current one.
        /// </summary>
        public ReadExcelManagerBase ImportManager
        {
            get { return importManager; }
            set
            {
                if (value != null)
                    importManager = value;
            }
        }

        /// <summary>
        /// What the check found; setting it builds the previews. A null value keeps the current
        /// previews.
        /// </summary>
        public ReadObject PreviewObject
        {
            get { return previewObject; }
            set
            {
                if (value == null)
                    return;
                previewObject = value;
                BuildPreviews();
            }
        }

        private void BuildPreviews()
        {
            this.SuspendLayout();
            foreach (Control control in this.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }
            this.Controls.Clear();

            TemplateParameter template = importManager.TemplateParameter;
            SEMObjectDetailType detailType = template.DetailType;
            bool negative = template.Expara.Negative;
            List<BeidouImportPreview> previews = new List<BeidouImportPreview>();

            if (previewObject.NewObjects.Values.Any(list => list.Count > 0))
            {
                previews.Add(new BeidouImportPreview(previewObject.NewObjects, detailType, ImportPreviewType.New, negative, importManager.NeedColumns, false));
                previewObject.FinalNewCount = previewObject.NewObjects.Values.Sum(list => list.Count);
            }
            if (previewObject.ChangedObjects.Count > 0)
            {
                previews.Add(new BeidouImportPreview(previewObject.ChangedObjects, detailType, ImportPreviewType.Updated, negative, importManager.NeedColumns, false));
                previewObject.FinalUpdateCount = previewObject.ChangedObjects.Count;
            }
            if (previewObject.DeleteObjects.Count > 0)
            {
                previews.Add(new BeidouImportPreview(previewObject.DeleteObjects, detailType, ImportPreviewType.Deleted, negative, importManager.NeedColumns, false));
                previewObject.FinalDeleteCount = previewObject.DeleteObjects.Count;
            }
            if (previewObject.UnRecognizedTable != null && previewObject.UnRecognizedTable.Columns.Count > 0
                && previewObject.UnRecognizedTable.Rows.Count > 0)
            {
                previews.Add(new BeidouImportPreview(previewObject.UnRecognizedTable, detailType, template.ValidDataCount, ImportPreviewType.Unrecoganized));
            }
            else if (previewObject.BeidouIgnoreObjects.Count > 0)
            {
                previews.Add(new BeidouImportPreview(previewObject.BeidouIgnoreObjects, detailType, ImportPreviewType.Ignored, negative, importManager.IgnoreViewColumns, false));
                previewObject.FinalIgnoreCount = previewObject.BeidouIgnoreObjects.Count;
            }

            // Docked controls added last sit uppermost, so the previews go in from the bottom up.
            for (int i = previews.Count - 1; i >= 0; i--)
            {
                previews[i].Dock = DockStyle.Top;
                this.Controls.Add(previews[i]);
            }
            this.ResumeLayout();
        }
    }
}

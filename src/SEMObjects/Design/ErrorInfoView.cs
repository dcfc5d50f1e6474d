/*
 * Shows a list of validation results below an editor, with a caption bar giving their count and an
 * arrow that folds the list. SetValidationErrorInfo stores the list, and ShowValidationInfo
 * rebuilds the rows on the UI thread and then resizes the control from the result count through
 * ResetFromSize. The editor calls SetGridViewBackColor and ClearGridViewBackColor as the edited
 * property changes. The highlighted property is remembered in lastProperty and applied again after
 * each rebuild. A row click is traced back to a result by its message text and raised as
 * ValidationItemSelected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Validation panel under an editor: a caption bar with the number of results and a button
    /// that folds the list away, and below it one row per error or warning (at most three rows
    /// high, the rest scrolls). Clicking a row reports the property the result belongs to; the
    /// editor highlights the rows of the property being edited.
    /// </summary>
    public class ErrorInfoView : SageUserControl
    {
        const string CLOSE_INFOVIEW_IMAGE = "ArrowDown_16.png";
        const string OPEN_INFOVIEW_IMAGE = "ArrowUp_16.png";
        const string STATUS_DOWNLOADERROR_IMAGE = "Download_Error_16.png";
        const string STATUS_UPLOADERROR_IMAGE = "Upload_Error_16.png";

        /// <summary>
        /// The control grows to show at most this many rows; further results scroll inside the
        /// grid.
        /// </summary>
        private const int MaxRowCount = 3;
        private const int CellHeight = 22;
        private static readonly Color SELECTED_BACKGROUND_COLOR = Color.FromArgb(255, 221, 224);

        /// <summary>
        /// Guards ColorGridViewBackground, which reads the result list and rewrites the row
        /// colours.
        /// </summary>
        private readonly object syncObj = new object();
        private readonly Theme theme;
        private readonly SageUserControl panelTop;
        private readonly Label lblCaption;
        private readonly PictureBox pbDisplay;
        private readonly SageGridView dgvErrorInfo;

        private SEMObjectPropertyErrorResultList validationErrors;
        /// <summary>
        /// Count of the list at the last rebuild. ResetFromSize sizes the control from it, so the
        /// height changes only on a rebuild, not on ClearErrorResult.
        /// </summary>
        private int totalErrorResult;
        private int gridViewHeight;
        private bool showGridView = true;
        /// <summary>
        /// Set while the grid is being refilled, so the selection events the refill causes are not
        /// taken as user clicks.
        /// </summary>
        private bool ignoreEvent;
        /// <summary>
        /// The property whose rows are highlighted, kept so that a rebuild can highlight them
        /// again; null when none is.
        /// </summary>
        private string lastProperty;

        /// <summary>Raised with the property name of the result the user clicked.</summary>
        public event Action<string> ValidationItemSelected;

        public ErrorInfoView()
        {
            this.theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;

            this.lblCaption = new Label { AutoSize = true, BackColor = Color.Transparent, Location = new Point(6, 5) };
            this.pbDisplay = new PictureBox
            {
                BackColor = Color.Transparent,
                Cursor = Cursors.Hand,
                Size = new Size(16, 16),
                Dock = DockStyle.Right,
                SizeMode = PictureBoxSizeMode.CenterImage,
                Image = this.theme.GetPixel16Image(CLOSE_INFOVIEW_IMAGE)
            };
            this.pbDisplay.Click += this.PBDisplay_Click;

            // Height 24 is the caption bar height that ResetFromSize adds to the grid height.
            this.panelTop = new SageUserControl { Dock = DockStyle.Top, Height = 24, StyleName = "ErrorTopPanelControl" };
            this.panelTop.Controls.Add(this.lblCaption);
            this.panelTop.Controls.Add(this.pbDisplay);

            this.dgvErrorInfo = new SageGridView
            {
                Dock = DockStyle.Fill,
                AllowSelect = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeColumns = false,
                AllowUserToResizeRows = false,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                ColumnHeadersVisible = false,
                RowHeadersVisible = false,
                MultiSelect = false,
                ReadOnly = true,
                RowHeight = CellHeight,
                StyleName = "ErrorGridView"
            };
            this.dgvErrorInfo.Columns.Add(new DataGridViewImageColumn { Name = "Validation", Width = 30, ReadOnly = true });
            this.dgvErrorInfo.Columns.Add(new DataGridViewTextBoxColumn { Name = "CStatus", Width = 50, ReadOnly = true });
            this.dgvErrorInfo.Columns.Add(new DataGridViewTextBoxColumn { Name = "CMessage", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, ReadOnly = true });
            this.dgvErrorInfo.SelectionChanged += this.DGVErrorInfo_SelectionChanged;

            // The Fill grid is added before the Top panel. WinForms docks the last-added control
            // first, so the panel takes the top strip and the grid fills the rest.
            this.Controls.Add(this.dgvErrorInfo);
            this.Controls.Add(this.panelTop);
            this.StyleName = "ErrorControl";
            // The control starts collapsed and gains height only once results arrive.
            this.Height = 0;
        }

        /// <summary>
        /// Shows or hides the result list under the caption bar (the caption stays).
        /// </summary>
        public void setShowGridView(bool show)
        {
            this.showGridView = show;
            this.dgvErrorInfo.Visible = show;
            // The arrow points down while the list is open and up while it is folded.
            this.pbDisplay.Image = this.theme.GetPixel16Image(show ? CLOSE_INFOVIEW_IMAGE : OPEN_INFOVIEW_IMAGE);
            this.ResetFromSize();
        }

        public void SetValidationErrorInfo(SEMObjectPropertyErrorResultList result)
        {
            this.validationErrors = result;
            this.ShowValidationInfo();
        }

        /// <summary>
        /// Empties the list in place; the rows stay until the next SetValidationErrorInfo.
        /// </summary>
        public void ClearErrorResult()
        {
            if (this.validationErrors != null)
            {
                this.validationErrors.Clear();
            }
        }

        public void SetGridViewBackColor(string propertyName)
        {
            this.ColorGridViewBackground(propertyName, true);
            this.lastProperty = propertyName;
        }

        public void ClearGridViewBackColor(string propertyName)
        {
            this.ColorGridViewBackground(propertyName, false);
            this.lastProperty = null;
        }

        private void ShowValidationInfo()
        {
            // The whole rebuild is one delegate so it can run as a unit on the control's thread.
            Action step = () =>
            {
                if (this.validationErrors == null)
                {
                    return;
                }

                // Refilling the grid raises SelectionChanged; those events are not clicks.
                this.ignoreEvent = true;
                this.totalErrorResult = this.validationErrors.Count;
                this.lblCaption.Text = string.Format("共 {0} 个问题", this.totalErrorResult);
                // Resized from the new count before the rows are added.
                this.ResetFromSize();

                this.dgvErrorInfo.Rows.Clear();
                this.FillValidationResults();
                // Any selection left by the refill is cleared, so no row starts out selected.
                this.dgvErrorInfo.ClearSelection();

                if (!string.IsNullOrEmpty(this.lastProperty))
                {
                    this.ColorGridViewBackground(this.lastProperty, true);
                }
                this.ignoreEvent = false;
            };

            // Invoke waits until the rebuild has run on the UI thread, so the grid is complete
            // when this method returns.
            if (this.InvokeRequired)
            {
                this.Invoke(step);
            }
            else
            {
                step();
            }
        }

        private void FillValidationResults()
        {
            // Rows follow the order of Errors, one per result of the four known types.
            // ColorGridViewBackground takes each result's ErrorIndex as its row number in this
            // grid.
            foreach (SEMObjectPropertyErrorResult result in this.validationErrors.Errors)
            {
                switch (result.resultType)
                {
                    case ValidationResultType.ValidationError:
                        this.dgvErrorInfo.Rows.Add(this.theme.GetNonstandardImage("Validation_Error_15_14.png"), "错误：", result.ErrorMsg);
                        break;
                    case ValidationResultType.ValidationWarning:
                        this.dgvErrorInfo.Rows.Add(this.theme.GetNonstandardImage("Validation_Warning_15_14.png"), "警告：", result.ErrorMsg);
                        break;
                    case ValidationResultType.UploadError:
                        this.dgvErrorInfo.Rows.Add(this.theme.GetPixel16Image(STATUS_UPLOADERROR_IMAGE), "错误：", result.ErrorMsg);
                        break;
                    case ValidationResultType.DownloadError:
                        this.dgvErrorInfo.Rows.Add(this.theme.GetPixel16Image(STATUS_DOWNLOADERROR_IMAGE), "错误：", result.ErrorMsg);
                        break;
                }
            }
        }

        /// <summary>
        /// No result collapses the whole panel; otherwise the caption plus up to three rows.
        /// </summary>
        private void ResetFromSize()
        {
            if (this.totalErrorResult == 0)
            {
                this.gridViewHeight = 0;
                this.Height = 0;
                return;
            }

            // With 5 results and the list open, the grid gets 3 × 22 = 66 pixels, and with no
            // padding the control is 66 + 24 + 8 = 98 high. Folded, it is 32 high, and with 0
            // results it is 0 whatever the fold state.
            this.gridViewHeight = Math.Min(this.totalErrorResult, MaxRowCount) * CellHeight;
            this.Height = (this.showGridView ? this.gridViewHeight : 0)
                + this.panelTop.Height + this.Padding.Top + this.Padding.Bottom + 8;
        }

        private void PBDisplay_Click(object sender, EventArgs e)
        {
            this.setShowGridView(!this.showGridView);
        }

        private void ColorGridViewBackground(string propertyName, bool isSet)
        {
            lock (this.syncObj)
            {
                // Does nothing while the control is hidden, before any list is set, or for an
                // empty property name; the callers still update lastProperty.
                if (string.IsNullOrEmpty(propertyName) || !this.Visible || this.validationErrors == null)
                {
                    return;
                }

                int rowCount = this.dgvErrorInfo.Rows.Count;
                bool[] isSelected = new bool[rowCount];
                int firstSelectedIndex = -1;
                // Results outside the current row range are skipped. With isSet false the flags
                // all stay false, so clearing turns every row white, not only the rows of that
                // property.
                foreach (var error in this.validationErrors.Errors)
                {
                    if (propertyName.Equals(error.PropertyName) && 0 <= error.ErrorIndex && error.ErrorIndex < rowCount)
                    {
                        isSelected[error.ErrorIndex] = isSet;
                        if (isSet && firstSelectedIndex == -1)
                        {
                            firstSelectedIndex = error.ErrorIndex;
                        }
                    }
                }

                // Tracks whether any highlighted row is already on screen; if one is, the grid is
                // not scrolled.
                bool displayed = false;
                for (int i = 0; i < rowCount; i++)
                {
                    this.dgvErrorInfo.Rows[i].DefaultCellStyle.BackColor = isSelected[i] ? SELECTED_BACKGROUND_COLOR : Color.White;
                    displayed |= isSelected[i] && this.dgvErrorInfo.Rows[i].Displayed;
                }

                if (isSet && firstSelectedIndex != -1 && this.dgvErrorInfo.Visible && !displayed)
                {
                    // Scrolls to the row of the first matching result in list order: with rows 0
                    // to 2 showing and matches at rows 4 and 5, row 4 becomes the top row.
                    this.dgvErrorInfo.FirstDisplayedScrollingRowIndex = firstSelectedIndex;
                }
            }
        }

        private void DGVErrorInfo_SelectionChanged(object sender, EventArgs e)
        {
            if (this.ignoreEvent || this.validationErrors == null)
            {
                return;
            }

            // Only a single selected row counts as a click on a result.
            if (this.dgvErrorInfo.Rows.GetRowCount(DataGridViewElementStates.Selected) == 1)
            {
                // Column 2 is the CMessage column. Results are matched by message text, so two
                // results with the same text lead to the same property.
                string errorInfo = Convert.ToString(this.dgvErrorInfo.SelectedRows[0].Cells[2].Value);
                // The selection is cleared at once so the same row can be clicked again. The
                // SelectionChanged this raises finds no selected row and does nothing.
                this.dgvErrorInfo.ClearSelection();
                if (string.IsNullOrEmpty(errorInfo))
                {
                    return;
                }

                // The first result with that message and a property name is reported.
                foreach (SEMObjectPropertyErrorResult result in this.validationErrors.Errors)
                {
                    if (errorInfo.Equals(result.ErrorMsg) && !string.IsNullOrEmpty(result.PropertyName))
                    {
                        if (this.ValidationItemSelected != null)
                        {
                            this.ValidationItemSelected(result.PropertyName);
                        }
                        return;
                    }
                }
            }
        }
    }
}

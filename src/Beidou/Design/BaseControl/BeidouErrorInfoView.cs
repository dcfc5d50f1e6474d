/*
 * Shows a collapsible panel with a caption and a grid of validation results (errors, warnings,
 * upload and download errors), and raises ValidationItemSelected with a property name when the
 * user picks a row. SetValidationErrorInfo stores a result list, and ShowValidationInfo rebuilds
 * the caption, control height and grid rows on the UI thread. While it does, ignoreEvent keeps
 * DGVErrorInfo_SelectionChanged from dispatching selections. SetGridViewBackColor and
 * ClearGridViewBackColor tint the rows belonging to one property and record it in lastProperty, so
 * a later rebuild reapplies the tint. Clicking PBDisplay hides or shows the grid, changing the
 * height by the gridViewHeight that ResetFromSize computed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Beidou.Design.BaseControl
{
    public partial class BeidouErrorInfoView : SageUserControl
    {
        /// <summary>
        /// Image names resolved through the theme's 16-pixel set. CLOSE_INFOVIEW_IMAGE is shown
        /// while the grid is expanded and OPEN_INFOVIEW_IMAGE while it is collapsed.
        /// </summary>
        const string CLOSE_INFOVIEW_IMAGE = "ArrowDown_16.png";
        const string OPEN_INFOVIEW_IMAGE = "ArrowUp_16.png";
        const string STATUS_ERROR_IMAGE = "Error_16.png";
        const string STATUS_WARNING_IMAGE = "Warning_16.png";
        const string STATUS_DOWNLOADERROR_IMAGE = "Download_Error_16.png";
        const string STATUS_UPLOADERROR_IMAGE = "Upload_Error_16.png";

        /// <summary>
        /// The grid grows to at most this many rows; further rows must be scrolled to.
        /// </summary>
        private const int MaxRowCount = 3;

        /// <summary>
        /// Lock object taken by ColorGridViewBackground.
        /// </summary>
        private object syncObj = new object();
        private Theme theme;

        /// <summary>
        /// Result count from the last rebuild. Zero makes ResetFromSize shrink the whole control to
        /// height 0.
        /// </summary>
        private int totalErrorResult;
        private SEMObjectPropertyErrorResultList validationErrors;
        private static Color SELECTED_BACKGROUND_COLOR = Color.FromArgb(255, 221, 224);
        /// <summary>
        /// Set while ShowValidationInfo rebuilds the rows, so that selection changes made by code
        /// are not reported as user picks.
        /// </summary>
        private bool ignoreEvent;
        /// <summary>
        /// Height of the grid alone. PBDisplay_Click subtracts it on collapse and adds it back on
        /// expand.
        /// </summary>
        private int gridViewHeight;
        private bool showGridView;
        /// <summary>
        /// Property tinted last, or null after ClearGridViewBackColor. Rows.Clear in a rebuild
        /// discards the row styles, so ShowValidationInfo tints this property again.
        /// </summary>
        private string lastProperty;

        /// <summary>
        /// Receives the PropertyName of the first result whose message equals the chosen row's
        /// message.
        /// </summary>
        public event Action<string> ValidationItemSelected;

        public BeidouErrorInfoView()
        {
            // The grid starts expanded, so the collapse arrow is shown. The culture subscription
            // made here is removed in Dispose.
            InitializeComponent();
            this.showGridView = true;
            this.ignoreEvent = false;

            this.theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            this.PBDisplay.Image = this.theme.GetPixel16Image(CLOSE_INFOVIEW_IMAGE);
            this.panelTop.StyleName = "BeidouEditorUserControlNoBorder";
            SubscribeCultureChangedEvent();
        }

        public void SetValidationErrorInfo(SEMObjectPropertyErrorResultList result)
        {
            // The list is kept by reference and the view is redrawn at once.
            this.validationErrors = result;
            this.ShowValidationInfo();
        }

        /// <summary>
        /// Does not redraw; the grid keeps its rows until ShowValidationInfo runs again.
        /// </summary>
        public void ClearErrorResult()
        {
            if (this.validationErrors != null)
            {                
                this.validationErrors.Clear();
            }
        }

        /// <summary>
        /// Counts only ValidationError and ValidationWarning results; upload, download and other
        /// types are not counted.
        /// </summary>
        private void getNumOfValidation(SEMObjectPropertyErrorResultList validationErrors, out int numOfError, out int numOfWarning)
        {
            int errorCnt = 0;
            int warningCnt = 0;
            foreach (var error in validationErrors.Errors)
            {
                switch (error.resultType)
                {
                    case ValidationResultType.ValidationError:
                        errorCnt++;
                        break;
                    case ValidationResultType.ValidationWarning:
                        warningCnt++;
                        break;
                }
            }

            numOfError = errorCnt;
            numOfWarning = warningCnt;
        }

        private void ShowValidationInfo()
        {
            // Runs as one delegate so the whole rebuild happens on the UI thread. Nothing changes
            // when no list has been set.
            Action step = () =>
            {              
                if (this.validationErrors != null)
                {
                    this.ignoreEvent = true;

                    // Both branches store the same total; only the caption resource differs
                    // between the single and the multiple form.
                    if (validationErrors.SingleOrNot)
                    {
                        this.totalErrorResult = validationErrors.Count;                                        
                        this.LBErrorCaption.Text = SR.ErrorInfoView_Validation(validationErrors.Count.ToString());
                    }
                    else
                    {
                        this.totalErrorResult = validationErrors.Count;
                        this.LBErrorCaption.Text = SR.ErrorInfoView_CaptionMultiple(this.totalErrorResult.ToString());
                    }

                    // Sets the heights before the rows are filled and the control is refreshed.
                    this.ResetFromSize();

                    this.DGVErrorInfo.Rows.Clear();
                    this.FillValidationResults();
                    this.DGVErrorInfo.ClearSelection();
                    this.Refresh();

                    if (!string.IsNullOrEmpty(this.lastProperty))
                    {
                        this.SetGridViewBackColor(this.lastProperty);
                    }

                    this.ignoreEvent = false;
                }             
            };

            // Invoke blocks the calling thread until the UI thread has run the rebuild.
            if (this.InvokeRequired)
            {
                this.Invoke(step);
            }
            else
            {
                step();
            }
        }

        /// <summary>
        /// Adds one row per result of a known type, in the column order image, label, message.
        /// Results of any other type add no row, although totalErrorResult still counts them.
        /// </summary>
        private void FillValidationResults()
        {
            foreach (SEMObjectPropertyErrorResult result in validationErrors.Errors)
            {
                var resultType = result.resultType;

                switch (resultType)
                {
                    case ValidationResultType.ValidationError:
                            this.DGVErrorInfo.Rows.Add(
                                new object[] { this.theme.GetNonstandardImage("Validation_Error_15_14.png"), "错误：", result.ErrorMsg });                                

                        break;
                    case ValidationResultType.ValidationWarning:
                            this.DGVErrorInfo.Rows.Add(
                                new object[] { this.theme.GetNonstandardImage("Validation_Warning_15_14.png"), "警告：", result.ErrorMsg });                             
                        break;
                    case ValidationResultType.UploadError:
                            this.DGVErrorInfo.Rows.Add(
                                new object[] { this.theme.GetPixel16Image(STATUS_UPLOADERROR_IMAGE), "错误：", result.ErrorMsg });                                                              
                        break;
                    case ValidationResultType.DownloadError:
                            this.DGVErrorInfo.Rows.Add(
                                new object[] { this.theme.GetPixel16Image(STATUS_DOWNLOADERROR_IMAGE), "错误：", result.ErrorMsg });                              
                        break;                    
                    default:
                        break;
                }
                
            }
        }

        /// <summary>
        /// The control height adds the grid, the top panel, the padding and 8 pixels. For example,
        /// 5 results give Math.Min(5, 3) * 22 = 66 for the grid. 22 matches the grid's RowHeight.
        /// </summary>
        private void ResetFromSize()
        {
            if (this.totalErrorResult == 0)
            {
                this.gridViewHeight = 0;
                this.Height = 0;               
                return;
            }

            int cellHeight = 22;
            this.gridViewHeight = Math.Min(this.totalErrorResult, MaxRowCount) * cellHeight;

            this.Height = (this.showGridView ? gridViewHeight : 0)
                + this.panelTop.Height
                + this.Padding.Top + this.Padding.Bottom + 8;

            this.DGVErrorInfo.Height = (this.showGridView ? gridViewHeight : 0);
        }

        /// <summary>
        /// Open/Close the grid view.
        /// </summary>
        private void PBDisplay_Click(object sender, EventArgs e)
        {
            // Collapsing hides the grid and shrinks the control by gridViewHeight; expanding
            // reverses both. showGridView flips only after the branch.
            if (this.showGridView)
            {
                this.DGVErrorInfo.Visible = false;                               
                this.PBDisplay.Image = theme.GetPixel16Image(OPEN_INFOVIEW_IMAGE);

                this.Height -= this.gridViewHeight;
            }
            else
            {
                this.DGVErrorInfo.Visible = true;
                this.PBDisplay.Image = theme.GetPixel16Image(CLOSE_INFOVIEW_IMAGE);
                    
                this.Height += this.gridViewHeight;
                
            }

            this.showGridView = !this.showGridView;
        }

        private void DGVErrorInfo_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            
        }

        /// <summary>
        /// Records the property even when ColorGridViewBackground returns early, so the next
        /// rebuild still tints it.
        /// </summary>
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

        /// <summary>
        /// Builds one flag per grid row. A result sets its flag when its PropertyName matches and
        /// its ErrorIndex is a valid row index. Every row is then painted: flagged rows get the
        /// pink selection color and all others white. With isSet false every flag stays false, so
        /// every row turns white. If none of the tinted rows is on screen, the grid scrolls to the
        /// first one. Example: with five rows, matches at indexes 3 and 4, and rows 0–2 showing,
        /// the grid scrolls so that row 3 is on top.
        /// </summary>
        private void ColorGridViewBackground(string propertyName, bool isSet)
        {
            lock (syncObj)
            {
                // Returns early for an empty name, a hidden control or no list, leaving the row
                // colors as they were.
                if (string.IsNullOrEmpty(propertyName) || !this.Visible || this.validationErrors == null)
                {
                    return;
                }

                bool[] isSelected = new bool[this.DGVErrorInfo.Rows.Count];

                for (int i = 0; i < isSelected.Length; i++)
                {
                    isSelected[i] = false;
                }

                int firstSelectedIndex = -1;
                foreach (var error in this.validationErrors.Errors)
                {
                    if (!string.IsNullOrEmpty(error.PropertyName) && error.PropertyName.Equals(propertyName) && 0 <= error.ErrorIndex && error.ErrorIndex < this.DGVErrorInfo.Rows.Count)
                    {
                        isSelected[error.ErrorIndex] = isSet;

                        if (isSet && -1 == firstSelectedIndex)
                        {
                            firstSelectedIndex = error.ErrorIndex;
                        }
                    }
                }

                bool displayed = false;
                for (int i = 0; i < isSelected.Length; i++)
                {
                    this.DGVErrorInfo.Rows[i].DefaultCellStyle.BackColor = isSelected[i] ? SELECTED_BACKGROUND_COLOR : Color.White;

                    if (!displayed && isSelected[i] && this.DGVErrorInfo.Rows[i].Displayed)
                    {
                        displayed = true;
                    }
                }

                if (isSet && -1 != firstSelectedIndex && this.DGVErrorInfo.Visible && !displayed)
                {
                    this.DGVErrorInfo.FirstDisplayedScrollingRowIndex = firstSelectedIndex;
                }                
            }
        }

        /// <summary>
        /// Maps a row back to a property by its message text. When several results share one
        /// message, the first result with a property name wins.
        /// </summary>
        private void DispatchSelectionEventByPropertyName(string errorInfo)
        {
            if (string.IsNullOrEmpty(errorInfo))
            {
                return;
            }

            foreach (SEMObjectPropertyErrorResult result in this.validationErrors.Errors)
            {
                if (!string.IsNullOrEmpty(result.ErrorMsg) && result.ErrorMsg.Equals(errorInfo) && !string.IsNullOrEmpty(result.PropertyName))
                {
                    this.OnValidationItemSelected(result.PropertyName);
                    return;
                }
            }
        }

        protected virtual void OnValidationItemSelected(string propertyName)
        {
            if (this.ValidationItemSelected != null)
            {
                ValidationItemSelected(propertyName);
            }
        }

        /// <summary>
        /// Acts only when exactly one row is selected. It reads the message cell (column 2,
        /// CMessage) and clears the selection, so the grid never keeps a selected row. Then it
        /// dispatches the pick.
        /// </summary>
        private void DGVErrorInfo_SelectionChanged(object sender, EventArgs e)
        {
            if (this.ignoreEvent)
            {
                return;
            }

            if (1 == this.DGVErrorInfo.Rows.GetRowCount(DataGridViewElementStates.Selected))
            {
                string errorInfo = this.DGVErrorInfo.SelectedRows[0].Cells[2].Value.ToString();
                this.DGVErrorInfo.ClearSelection();

                this.DispatchSelectionEventByPropertyName(errorInfo);
            }
        }

        private void DGVErrorInfo_Click(object sender, EventArgs e)
        {
            
        }

        private void UnsubscribeCultureChangedEvent()
        {
            // Removes the handler added in SubscribeCultureChangedEvent; Dispose calls this when
            // disposing.
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {

        }
    }
}

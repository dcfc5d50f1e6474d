/*
 * Edits the ads under one ad group in a modal dialog. Construction points the shared source object
 * at the given parent with no filter, then builds a toolbar, grid, editor, error view and shrink
 * toggle inside one panel. It binds the grid and either adds a new ad or selects the given one.
 * Toolbar buttons forward to grid operations, and grid selection refreshes the editor and raises
 * SelectObjectsChanged with counts. Editor errors feed the error view, and each Application.Idle
 * pass recomputes which toolbar buttons are enabled. Closing unhooks Idle, restores the source
 * object's parent and filter, and releases the grid's collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class AOAdEditDialog : SageForm
    {
        #region field
        protected SEMObjectPropertyErrorResultList errorResults;
        private AOInfoArea infoArea;
        protected ErrorInfoView errorInfo;
        protected SelectedObject selectedObject;
        private SEMObjectGridViewBase PageGridView;
        private QuickEditorSourceObject SourceObject;
        private SEMObjectEditorBase PageEditor;
        private SEMObjectToolStripBase PageToolStrip;
        /// <summary>
        /// Holds the source object's CurrentParent and Filter as they were before SetSourceObject
        /// changed them, so ResetSourceObject can put them back.
        /// </summary>
        private SEMObjectBase previousParentObj;
        private FilterExpression previousFilter;
        private SEMObjectBase parentAdgroup;
        private SEMObjectBase ad;
        private SEMObjectBase relatedObj;
        /// <summary>
        /// Backing delegate for SelectObjectsChanged; it is invoked with the selected count and
        /// then the total count.
        /// </summary>
        private Action<int, int> selectObjectsChangedHandler;
        public event Action<int, int> SelectObjectsChanged
        {
            add { selectObjectsChangedHandler += value; }
            remove { selectObjectsChangedHandler -= value; }
        }

        protected const string UpArrow = "SplitArrowUp.png";
        protected const string DownArrow = "SplitArrowDown.png";
        protected Image imageArrowUp;
        protected Image imageArrowDown;

        protected ShrinkCtrl shrinkControl;
        /// <summary>
        /// Tracks whether the editor and error panes are visible; it starts true and the shrink
        /// control flips it.
        /// </summary>
        protected bool showEditor;

        private IContainer components;
        private Panel pnlMain;
        #endregion field

        #region ctor
        
        /// <summary>
        /// The order matters: SetSourceObject runs before Initialize because InitControl builds the
        /// grid and editor from SourceObject and DataBind shows it. selectedObject must exist
        /// before InitControl hands it to the editor. Adding or selecting happens only after the
        /// grid is bound.
        /// </summary>
        public AOAdEditDialog(QuickEditorSourceObject sourceObject, SEMObjectBase parentAdgroup, SEMObjectBase ad, SEMObjectBase relatedObj, OperaionType optType)
        {
            InitializeComponent();

            this.Text = SR.AO_Edit_Creative_Title;

            this.showEditor = true;
            this.SourceObject = sourceObject;
            this.parentAdgroup = parentAdgroup;
            this.relatedObj = relatedObj;
            this.ad = ad;
            this.SetSourceObject();
            this.selectedObject = new SelectedObject();
            // Application.Idle is a static event, so this subscription keeps the dialog reachable
            // until OnClosing removes it.
            Application.Idle += this.Application_Idle;
            this.Initialize();

            if (optType == OperaionType.Add)
            {
                this.AddAd();
            }
            else
            {
                this.SetRowSelected(ad);
            }
        }

        /// <summary>
        /// Runs no Initialize, so the grid, editor, toolbar and source object stay null and Idle is
        /// not hooked; only the empty panel is laid out.
        /// </summary>
        public AOAdEditDialog()
        {
            InitializeComponent();
            this.showEditor = true;
        }
        #endregion ctor

        #region Control Initializer
        /// <summary>
        /// InitControl creates the toolbar, grid and editor, and InitCommonControl creates the info
        /// area, error view and shrink control. Both must run before InitEvent and InitLayOut touch
        /// those controls. InitData comes last because it binds data and reports counts.
        /// </summary>
        private void Initialize()
        {
            this.InitControl();
            InitCommonControl();
            this.InitEvent();
            this.InitLayOut();
            this.InitData();
        }

        protected void InitData()
        {
            if (this.relatedObj != null)
            {
                // For example, a related object produces text like "type text: name", using the
                // type's display text and the object's Name.
                string info = string.Format("{0}: {1}", relatedObj.ObjectType.GetObjectTypeText(), relatedObj.Name);
                this.infoArea.SetInfoText(info);
            }
            else
            {
                this.infoArea.Visible = false;
            }

            this.DataBind();
            // Reports the starting counts once after binding, so listeners get an initial state
            // before any selection change.
            OnSelectObjectsChanged(this.PageGridView.SelectedCount, this.PageGridView.TotalCount);
        }

        protected void InitLayOut()
        {
            this.SuspendLayout();
            this.PageGridView.Dock = DockStyle.Fill;
            this.errorInfo.Dock = DockStyle.Bottom;
            this.PageEditor.Dock = DockStyle.Bottom;
            this.PageToolStrip.Dock = DockStyle.Top;

            // With the 874x535 panel from InitializeComponent, this gives an 858x285 grid before
            // docking layout sizes it.
            PageGridView.Width = pnlMain.Width - 16;
            PageGridView.Height = pnlMain.Height - 250;
            // The error view's grid background is tinted while an editor control has focus and
            // cleared when focus leaves.
            this.PageEditor.EditFocusedCallback += this.errorInfo.SetGridViewBackColor;
            this.PageEditor.EditLeavedCallback += this.errorInfo.ClearGridViewBackColor;            
            // WinForms docks the most recently added control first. So infoArea ends up at the
            // very top with the toolbar below it, PageEditor at the very bottom with errorInfo and
            // then the shrink control above it, and the grid fills what remains. Changing the add
            // order changes this stacking.
            this.pnlMain.Controls.Add(PageGridView);
            this.pnlMain.Controls.Add(shrinkControl);
            this.pnlMain.Controls.Add(this.errorInfo);
            this.pnlMain.Controls.Add(this.PageEditor);
            this.pnlMain.Controls.Add(this.PageToolStrip);
            this.pnlMain.Controls.Add(this.infoArea);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected void InitEvent()
        {
            // Wires the feedback loop: grid selection refreshes the editor, editor edits refresh
            // the grid, editor adds re-show the grid, and editor errors go to the error view.
            this.PageGridView.SelectObjectsChanged += this.PageGridView_SelectChanged;
            this.PageEditor.SEMObjectPropertyChanged += this.editor_SEMObjectPropertyChanged;
            this.PageEditor.SEMObjectsAdded += this.PageEditor_SEMObjectsAdded;
            this.PageEditor.SetErrorInfoControl += this.editor_SetValueError;
            this.PageEditor.SetTextBoxError += this.PageEditor_SetTextBoxError;         
            this.errorInfo.ValidationItemSelected += this.errorInfo_ValidationItemSelected;
        }

        protected void InitCommonControl()
        {
            infoArea = new AOInfoArea();
            infoArea.Dock = DockStyle.Top;
            infoArea.Padding = new Padding(0, 0, 0, 1);
            infoArea.StyleName = "EditorUserControl";
            this.errorInfo = new ErrorInfoView();
            errorInfo.BorderAnchor = EditorBorderAnchorStyles.Bottom;
            errorInfo.StyleName = "EditorUserControlAppend";
            // The error view starts with its grid hidden.
            errorInfo.setShowGridView(false);
            InitShrinkControl();
        }

        protected void InitControl()
        {
            this.PageToolStrip = this.CreateAdToolStrip();
            this.PageGridView = new AOAdGridView(this.SourceObject);
            this.PageEditor = new PhoenixUnionAdEditor(this.selectedObject, this.SourceObject);

            this.PageToolStrip.ToolStrip.StyleName = "EditorToolStrip";
            this.PageToolStrip.Padding = new Padding(0, 0, 0, 1);
            PageToolStrip.StyleName = "EditorUserControl";
            this.PageToolStrip.BorderAnchor = EditorBorderAnchorStyles.Bottom;

            this.PageGridView.GridView.StyleName = "EditorGridView";
            this.PageGridView.GridView.OffSetWidth = false;

            this.PageEditor.BorderAnchor = EditorBorderAnchorStyles.Top;
            this.PageEditor.Padding = new Padding(0, 0, 0, 1);
            this.PageEditor.StyleName = "PageEditorUserControl";
            // The grid pushes its selection count changes straight to the toolbar's count label,
            // without going through the dialog.
            PageGridView.SelectObjectsCountChanged += PageToolStrip.UpdateCountLabel;
        }


        #endregion Control Initializer

        /// <summary>
        /// Each toolbar button is bound to a dialog method through a delegate property, so the
        /// toolbar never touches the grid itself.
        /// </summary>
        private AOAdEditToolStrip CreateAdToolStrip()
        {
            return new AOAdEditToolStrip
            {
                addAd = this.AddAd,
                deleteAd = this.DeleteAd,
                revertAd = this.Revert,
                activateAd = this.ActivateAd,
                copyAd = this.CopyAd,
                cutAd = this.CutAd,
                pasteAd = this.PasteAd
            };
        }

        /// <summary>
        /// After inserting the new ad, this scrolls so the last row is the first displayed; with 5
        /// rows that is index 4. The editor is then given its focus colour.
        /// </summary>
        private void AddAd()
        {
            this.AddPhoenixObject();
            this.PageGridView.GridView.FirstDisplayedScrollingRowIndex = this.PageGridView.GridView.Rows.Count - 1;
            this.PageEditor.SetFocusColor();
        }

        /// <summary>
        /// This and the following toolbar actions forward to an operation of the generic grid base.
        /// </summary>
        private void DeleteAd()
        {
            if (this.PageGridView != null)
            {
                (this.PageGridView as SEMObjectGenericGridViewBase).DeleteObjects();
            }
        }

        private void Revert()
        {
            if (this.PageGridView != null)
            {
                (this.PageGridView as SEMObjectGenericGridViewBase).RevertObjects();
            }
        }

        private void ActivateAd()
        {
            if (this.PageGridView != null)
            {
                (this.PageGridView as SEMObjectGenericGridViewBase).ActiveObjects();
            }
        }

        private void CopyAd()
        {
            // Copy and cut differ only in the ClipboardType handed to the grid.
            if (this.PageGridView != null)
            {
                (this.PageGridView as SEMObjectGenericGridViewBase).SetClipboardObjects(ClipboardType.Copy);
            }
        }

        private void CutAd()
        {
            if (this.PageGridView != null)
            {
                (this.PageGridView as SEMObjectGenericGridViewBase).SetClipboardObjects(ClipboardType.Cut);
            }
        }

        private void PasteAd()
        {
            if (this.PageGridView != null)
            {
                (this.PageGridView as SEMObjectGenericGridViewBase).PasteObjects();
            }
        }



        #region CreateObjectHandler
        private void AddPhoenixObject()
        {
            // A fresh ad from PhoenixObjectUtils is given to the grid through NewSEMObject.
            SEMObjectBase ad = PhoenixObjectUtils.CreateAd();

            if (this.PageGridView != null)
            {
                (this.PageGridView as SEMObjectGenericGridViewBase).NewSEMObject(ad);
            }
        }
        #endregion CreateObjectHandler

        #region Event Handlers
        private void PageEditor_SetTextBoxError(SEMObjectPropertyErrorResultList errors)
        {
            PageEditor.SetAllTextBoxErrors(errors);
        }

        /// <summary>
        /// After the editor adds objects, the grid re-shows the whole source object so the new rows
        /// appear.
        /// </summary>
        protected void PageEditor_SEMObjectsAdded()
        {
            SEMObjectGenericGridViewBase view = this.PageGridView as SEMObjectGenericGridViewBase;
            if (view != null)
            {
                view.ShowSEMObjects(this.SourceObject);
            }
        }

        /// <summary>
        /// Errors from the previous selection are cleared before the editor is refreshed for the
        /// new one, so stale messages do not carry over.
        /// </summary>
        protected virtual void PageGridView_SelectChanged(SelectedObject selectObj)
        {
            this.selectedObject = selectObj;
            this.errorInfo.ClearErrorResult();
            this.PageEditor.RefreshControl(this.selectedObject);
            OnSelectObjectsChanged(this.PageGridView.SelectedCount, this.PageGridView.TotalCount);
        }

        protected void OnSelectObjectsChanged(int selectedCount, int totalCount)
        {
            if (selectObjectsChangedHandler != null)
            {
                selectObjectsChangedHandler(selectedCount, totalCount);
            }
        }

        protected void editor_SetValueError(SEMObjectPropertyErrorResultList errorResults)
        {
            this.errorInfo.SetValidationErrorInfo(errorResults);
        }

        /// <summary>
        /// obj identifies an editor control. The editor is focused first so that the control inside
        /// it can then be selected.
        /// </summary>
        protected void errorInfo_ValidationItemSelected(string obj)
        {
            this.PageEditor.Select();
            this.PageEditor.SelectedEditorControl(obj);
        }

        protected void editor_SEMObjectPropertyChanged()
        {
            this.PageGridView.GridRefresh();
        }

        /// <summary>
        /// Cleanup runs before base.OnClosing raises the Closing event, so it has already happened
        /// even if a handler sets e.Cancel. The source object is restored before the grid's
        /// collection is released.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            Application.Idle -= Application_Idle;
            ResetSourceObject();
            if (this.PageGridView != null)
            {
                this.PageGridView.DisposeCollection();
                (this.PageGridView as AOAdGridView).UnsubscribeCultureChangedEvent();
            }
            base.OnClosing(e);
        }
        #endregion Event Handlers

        #region idle
        void Application_Idle(object sender, EventArgs e)
        {
            OnIdle();
        }

        /// <summary>
        /// Runs on every idle message, so each toolbar state follows the grid's current selection.
        /// Paste is enabled only when the clipboard has effective content whose detail type is
        /// PhoenixAd.
        /// </summary>
        private void OnIdle()
        {
            AOAdEditToolStrip strip = this.PageToolStrip as AOAdEditToolStrip;
            var pageGridView = this.PageGridView as SEMObjectGenericGridViewBase;
            strip.EnableDelete = pageGridView.CanDelete();
            strip.EnableRevert = pageGridView.CanRevert();
            strip.EnableActivate = CanActivate();
            strip.EnableCopy = pageGridView.CanCopy();
            strip.EnableCut = pageGridView.CanCut();
            strip.EnablePaste = ClipboardEngine.IsClipboardEffective() && ClipboardObject.SingletonInstance.ObjectDetailType == SEMObjectDetailType.PhoenixAd;
        }

        /// <summary>
        /// Returns false when there is no grid, no selection or no selected objects. It also
        /// returns false when every selected ad is already active, or when any selected object is
        /// Deleted on the server. For example, two selected ads with one inactive and neither
        /// deleted give true.
        /// </summary>
        private bool CanActivate()
        {
            bool canActivate = true;
            SEMObjectGenericGridViewBase pageGridView = this.PageGridView as SEMObjectGenericGridViewBase;
            if ((pageGridView != null) && (pageGridView.SelectedObject != null) && (pageGridView.SelectedObject.SEMObjects != null))
            {
                if (!pageGridView.SelectedObject.SEMObjects.Cast<PhoenixAd>().Any(obj => !obj.IsActive))
                {
                    canActivate = false;
                }
                else if (pageGridView.SelectedObject.SEMObjects.Exists(obj => obj.ServerStatus == SEMObjectServerStatus.Deleted))
                {
                    canActivate = false;
                }
            }
            else
            {
                canActivate = false;
            }
            return canActivate;
        }
        #endregion

        private void SetSourceObject()
        {
            if(SourceObject != null)
            {
                previousFilter = this.SourceObject.Filter;
                previousParentObj = this.SourceObject.CurrentParent;
                this.SourceObject.CurrentParent = parentAdgroup;
                // A null filter makes the grid show every object under the parent ad group, not a
                // filtered subset.
                this.SourceObject.Filter = null;
            }
        }

        private void ResetSourceObject()
        {
            if (this.SourceObject == null)
            {
                return;
            }
            this.SourceObject.CurrentParent = previousParentObj;
            this.SourceObject.Filter = previousFilter;
            // Clearing SourceObject makes any later call return early, so the saved parent and
            // filter are restored only once.
            this.SourceObject = null;
        }

        private void DataBind()
        {
            this.PageGridView.ShowSEMObjects(this.SourceObject);
        }

        private void SetRowSelected(SEMObjectBase semObj)
        {
            if (semObj != null && PageGridView != null)
            {
                (this.PageGridView as AOAdGridView).SetRowSelected(semObj);
            }
        }

        /// <summary>
        /// The down arrow is shown first because the editor starts visible.
        /// </summary>
        private void InitShrinkControl()
        {
            imageArrowUp = Properties.Resources.SplitArrowUp;
            imageArrowDown = Properties.Resources.SplitArrowDown;
            this.shrinkControl = new ShrinkCtrl();
            this.shrinkControl.setImage(imageArrowDown);
            this.shrinkControl.Dock = DockStyle.Bottom;
            shrinkControl.click = clickShrink;
        }

        private void clickShrink()
        {
            this.showEditor = !this.showEditor;
            ShowEditPanel(this.showEditor);
        }

        /// <summary>
        /// The editor and the error view are shown or hidden together. The arrow is down while they
        /// are visible and up while they are hidden.
        /// </summary>
        private void ShowEditPanel(bool show)
        {
            this.PageEditor.Visible = show;
            this.errorInfo.Visible = show;
            if (show)
            {
                this.shrinkControl.setImage(imageArrowDown);
            }
            else
            {
                this.shrinkControl.setImage(imageArrowUp);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the form up as a fixed, centred dialog that cannot be resized, with a white panel
        /// filling the 874x535 client area. The constructor later replaces Text with the localised
        /// title.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new Panel();
            this.SuspendLayout();

            this.pnlMain.BackColor = Color.White;
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Margin = new Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(874, 535);
            this.pnlMain.TabIndex = 2;

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(874, 535);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AOAdEditDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "AOAdEditDialog";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows core-word suggestions from the optimization package in a grid and lets the user filter
 * them, edit the selected keyword, adopt suggestions in bulk, manage core words and switch the
 * region the suggestions are for. The constructor builds the child controls, docks them and only
 * then subscribes to their events; after that, Activate picks the idea to display and binds the
 * info area, filter strip and grid to it. Grid selection flows into the tool strip and the bottom
 * editor panel, which the shrink control shows or hides. Bulk adoption and region changes run
 * their work through TaskRunner while the calling thread waits on an AutoResetEvent, then refresh
 * the grid or the whole source.
 */
namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    using GarveRel.PhoenixManagementObjects.Design.AO.Corewords;
    using GarveRel.PhoenixManagementObjects.Design.AO.Corewords.ManageCorewords;
    using GarveRel.PhoenixManagementObjects.Design.EditTool;
    using GarveRel.PhoenixManagementObjects.Design.Properties;
    using GarveRel.SEMObjectManagement;
    using GarveRel.SEMObjectManagement.AO;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design;
    using GarveRel.Search.Presentation;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.Search.Presentation.EditorControl;
    using GarveRel.Shared;
    using GarveRel.Shared.CultureChanger;
    using static GarveRel.Shared.TaskRunner;
    using GarveRel.Shared.TraceManage;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using SR = GarveRel.PhoenixManagementObjects.Design.SR;

    public class AOCoreWordsMainCtrl : UserControl
    {
        /// <summary>
        /// The idea whose DataItems fill the grid, set only by Activate. Selection, bulk adoption
        /// and region handlers read it without a null check, so Activate must run before the grid
        /// raises events.
        /// </summary>
        private GarveRel.SEMObjects.AOIdeaBase idea;
        protected const string UpArrow = "SplitArrowUp.png";
        /// <summary>
        /// Loaded in InitShrinkControl; shown on the shrink control while the editor panel is
        /// hidden, with the down arrow shown while it is visible.
        /// </summary>
        protected Image imageArrowUp;
        protected const string DownArrow = "SplitArrowDown.png";
        protected Image imageArrowDown;
        /// <summary>
        /// Toggled by clickShrink, so the first click makes it true and shows the editor panel.
        /// </summary>
        protected bool showEditor = false;
        private AOInfoArea infoArea;
        private AOCoreWordsToolStrip editToolStrip;
        private AOFilterToolStrip filterToolStrip;
        private ShrinkCtrl shrinkControl;
        private AOGridView gridView;
        private AOCoreWordsEditorPanel editPanel;
        /// <summary>
        /// Last selection reported by the grid; null until the first selection. It is passed to the
        /// editor panel and to the advanced bid dialog.
        /// </summary>
        private GarveRel.SEMObjects.Design.SelectedObject selectedObj;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The designer setup runs first; Initialize then creates, docks and wires the child
        /// controls.
        /// </summary>
        public AOCoreWordsMainCtrl()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        public void Activate()
        {
            // The package is fetched even when the idea comes from the filtered list, because the
            // info text below uses its item count and update time.
            AOPackage package = AOIdeaEngine.Instance.CurrentAOIdeaManager.GetAOPackage(AOPackageType.CoreWords);
            if (package == null || package.IsEmpty())
            {
                this.idea = this.CreateNewCoreWordsIdea();   // 数据包为空 防止用户未先激活AO 数据为空
                this.infoArea.Visible = false;
            }
            else
            {
                // Ideas come back filtered by the current filter, and only the first one is shown.
                List<AOIdeaBase> list = AOIdeaEngine.Instance.CurrentAOIdeaManager.GetAllIdeas(AOSourceObject.Instance.CurrentAOFilter);
                if ((list == null) || (list.Count == 0))
                {
                    this.idea = this.CreateNewCoreWordsIdea();  // 数据包为空 防止用户未先激活AO 数据为空
                    this.infoArea.Visible = false;
                }
                else
                {
                    this.idea = list[0];
                    this.infoArea.Visible = true;
                    // A new idea is marked as viewed when it is opened, and the ribbon is
                    // refreshed so it can reflect that.
                    if (this.idea.IsNew)
                    {
                        AOSourceObject.Instance.SetAOIdeaViewed(this.idea);
                        AORefreshManager.Instance.OnRefreshRibbon();
                    }
                }
            }
            // The info area is visible only when a real idea was found, so the empty placeholder
            // never shows diagnosis text.
            if (this.infoArea.Visible)
            {
                if (package != null)
                {
                    // Compares the package's first idea with the filtered idea. For example, 10
                    // items in the package against 7 after filtering gives the red difference
                    // notice followed by the diagnosis time in black; equal counts give only the
                    // time line.
                    if (package.AOIdeaList[0].DataItems.Count != idea.DataItems.Count)
                    {
                        this.infoArea.SetInfoText(SR.AO_CoreWords_Diff_Info, Color.Red, string.Format(SR.AO_CoreWords_Diagnosis_Info, package.LastUpdateTime.ToString("HH:mm")), Color.Black);
                    }
                    else
                    {
                        this.infoArea.SetInfoText(string.Format(SR.AO_CoreWords_Diagnosis_Info, package.LastUpdateTime.ToString("HH:mm")));
                    }
                }
            }

            // The filter strip is primed from the idea first, because the expression handed to the
            // grid is read back from that strip.
            this.filterToolStrip.SetFilter(this.idea);
            this.gridView.FilterExpression = this.filterToolStrip.GetFilterExpression();
            this.gridView.SetDataSource(this.idea);
        }

        /// <summary>
        /// Called by the shrink control's click callback. The editor is refreshed only when it
        /// becomes visible and something is selected, so a hidden panel is never refreshed.
        /// </summary>
        private void clickShrink()
        {
            this.showEditor = !this.showEditor;
            this.ShowEditPanel(this.showEditor);
            if (this.showEditor && (this.selectedObj != null && this.editPanel != null))
            {
                this.editPanel.RefreshControl(this.selectedObj);
            }
        }

        private RegionView CreateRegionView()
        {
            RegionView pane = new RegionView();
            return pane;
        }

        /// <summary>
        /// Turns a grid-relative rectangle into the popup position: it adds the panel location,
        /// shifts 2 pixels right and moves down by the rectangle's height so the popup opens under
        /// it. A rectangle at (10,20) sized 80x18 with the panel at (100,200) gives (112,238) with
        /// the same size.
        /// </summary>
        private Rectangle ComputerRectangle(Rectangle rectangle)
        {
            Point point = AOUtil.collectAOPanelLocation();
            int x = (rectangle.X + point.X) + 2;
            int y = (rectangle.Y + point.Y) + rectangle.Height;
            return new Rectangle(new Point(x, y), rectangle.Size);
        }

        /// <summary>
        /// Raised by the grid's SelectObjectsChanged; the tool strip also gets the total item count
        /// of the idea to enable or disable its menu items.
        /// </summary>
        protected void GridView_SelectChanged(GarveRel.SEMObjects.Design.SelectedObject selectObj)
        {
            this.selectedObj = selectObj;
            this.editToolStrip.UpdateMenuItemsStatus(this.selectedObj, this.idea.DataItems.Count);
            this.editPanel.RefreshControl(this.selectedObj);
        }

        /// <summary>
        /// Creates every child control and assigns their single-callback delegates; the event
        /// subscriptions are made later in InitEvent.
        /// </summary>
        private void InitControl()
        {
            this.infoArea = new AOInfoArea();
            this.infoArea.Padding = new Padding(0, 0, 0, 1);
            this.infoArea.StyleName = "EditorUserControl";
            this.infoArea.Dock = DockStyle.Top;
            this.filterToolStrip = new AOFilterToolStrip();
            this.filterToolStrip.onFilter = new Action(this.OnFilter);
            this.filterToolStrip.StyleName = "EditorUserControl";
            this.filterToolStrip.Padding = new Padding(0, 0, 0, 1);
            this.filterToolStrip.Dock = DockStyle.Top;
            this.editToolStrip = new AOCoreWordsToolStrip();
            this.editToolStrip.Padding = new Padding(0, 0, 0, 1);
            this.editToolStrip.ToolStrip.StyleName = "EditorToolStrip";
            this.editToolStrip.StyleName = "EditorUserControl";
            this.editToolStrip.BorderAnchor = EditorBorderAnchorStyles.Bottom;
            // Starts the count label at zero until the grid reports counts through
            // SelectObjectsCountChanged.
            this.editToolStrip.UpdateCountLabel(0, 0);
            this.editToolStrip.onClickAdvancedBid = new Action(this.OnAdvanceBid);
            this.editToolStrip.onClickManageCoreWords = new Action(this.OnManageCoreWords);
            this.editToolStrip.onBulkAdoption = new Action<bool>(this.OnBulkAdoption);
            this.gridView = new AOGridView();
            this.gridView.GridView.StyleName = "EditorGridView";
            this.gridView.GridView.OffSetWidth = false;
            this.gridView.ModifyAd = new Action(this.ModifyAd);
            this.gridView.changeRegion = new Action<Rectangle>(this.OnChangeRegion);
            // The shrink control must exist before InitializeLayout adds it to the control
            // collection.
            this.InitShrinkControl();
            this.editPanel = new AOCoreWordsEditorPanel();
            this.editPanel.BorderAnchor = EditorBorderAnchorStyles.Top;
            this.editPanel.StyleName = "PageEditorUserControl";
            // The editor panel pulls the current grid selection through this delegate instead of
            // keeping its own copy.
            this.editPanel.GetSelectedIdeaItems = new Func<List<AOIdeaItemBase>>(this.GetSelectedItems);
        }

        /// <summary>
        /// Must run after InitControl, since it subscribes to events of the controls created there.
        /// </summary>
        protected void InitEvent()
        {
            this.gridView.SelectObjectsChanged += new Action<GarveRel.SEMObjects.Design.SelectedObject>(this.GridView_SelectChanged);
            this.editPanel.SEMObjectPropertyChanged += new Action(this.editor_SEMObjectPropertyChanged);
            // Count changes go straight to the tool strip label without passing through this
            // control.
            this.gridView.SelectObjectsCountChanged += new Action<int, int>(this.editToolStrip.UpdateCountLabel);
        }

        /// <summary>
        /// WinForms docks children from the last one added to the first, so infoArea ends up
        /// outermost at the top with editToolStrip and then filterToolStrip beneath it, editPanel
        /// sits at the very bottom with shrinkControl above it, and gridView, added first, fills
        /// what remains.
        /// </summary>
        protected void InitializeLayout()
        {
            base.SuspendLayout();
            base.Controls.Clear();
            this.gridView.Dock = DockStyle.Fill;
            this.editToolStrip.Dock = DockStyle.Top;
            this.editPanel.Dock = DockStyle.Bottom;
            base.Controls.Add(this.gridView);
            base.Controls.Add(this.shrinkControl);
            base.Controls.Add(this.editPanel);
            base.Controls.Add(this.filterToolStrip);
            base.Controls.Add(this.editToolStrip);
            base.Controls.Add(this.infoArea);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The control starts with the down arrow, and its click callback routes to clickShrink.
        /// </summary>
        private void InitShrinkControl()
        {
            this.imageArrowUp = Resources.SplitArrowUp;
            this.imageArrowDown = Resources.SplitArrowDown;
            this.shrinkControl = new ShrinkCtrl();
            this.shrinkControl.setImage(this.imageArrowDown);
            this.shrinkControl.Dock = DockStyle.Bottom;
            this.shrinkControl.click = new Action(this.clickShrink);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds an empty placeholder idea with no data items, so the grid shows nothing while the
        /// rest of the control still has an idea to read.
        /// </summary>
        private AOCoreWordsIdea CreateNewCoreWordsIdea()
        {
            AOCoreWordsIdea idea = new AOCoreWordsIdea();
            idea.ID = 401;
            idea.PackageType = AOPackageType.CoreWords;
            idea.SuggestType = SuggestType.General;
            idea.OptimizeType = OptimizeType.OneClick;
            // A region id of -1 falls back to "1", the same default TryGetRegionId uses when the
            // property cannot be read.
            if (AOIdeaEngine.Instance.CurrentAOIdeaManager.CurrentRegionId != -1)
            {
                idea.AddProperty("currentwregion", AOIdeaEngine.Instance.CurrentAOIdeaManager.CurrentRegionId.ToString());
            }
            else
            {
                idea.AddProperty("currentwregion", "1");
            }
            return idea;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "AOCoreWordsMainCtrl";
            this.Size = new Size(797, 457);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Collects the targets of all items and activates them in one call; a null or empty list
        /// does nothing.
        /// </summary>
        private void BulkActivateItems(List<AOIdeaItemBase> needActivateItems)
        {
            if ((needActivateItems != null) && (needActivateItems.Count != 0))
            {
                List<SEMObjectBase> objects = new List<SEMObjectBase>();
                objects.AddRange(
                    from x in needActivateItems
                    select x.Target);
                SEMObjectManagementManager.Manager.ActiveObjects(objects);
            }
        }

        private void BulkEnableItems(List<AOIdeaItemBase> needEnableItems)
        {
            if ((needEnableItems != null) && (needEnableItems.Count != 0))
            {
                List<SEMObjectBase> objects = new List<SEMObjectBase>();
                objects.AddRange(
                    from x in needEnableItems
                    select x.Target);
                // Sets the Pause property to false on all targets in a single update call; a null
                // or empty list does nothing.
                SEMObjectManagementManager.Manager.UpdateObjects(objects, PhoenixKeywordProperty.Pause.ToString(), false);
            }
        }

        /// <summary>
        /// Items and suggested prices are paired by index, so the work runs only when both lists
        /// are non-empty and of equal length.
        /// </summary>
        private void BulkOptimizePriceItems(List<AOIdeaItemBase> needOptPriceItems, List<double> suggestedPriceList)
        {
            if (!((needOptPriceItems == null) || (needOptPriceItems.Count == 0) || (suggestedPriceList == null) || (suggestedPriceList.Count == 0)) && (needOptPriceItems.Count == suggestedPriceList.Count))
            {
                List<SEMObjectBase> needUpdateObjects = new List<SEMObjectBase>();
                // Prices are changed inside the ChangedMapDisabler scope, and the changed objects
                // are saved with UpdateObjects only after that scope has closed.
                using (new ChangedMapDisabler())
                {
                    for (int i = 0; i < needOptPriceItems.Count; i++)
                    {
                        // A target that is not a PhoenixOrderItem is skipped, but its price still
                        // uses index i, so the later pairs stay aligned.
                        PhoenixOrderItem item = needOptPriceItems[i].Target as PhoenixOrderItem;
                        if (item != null)
                        {
                            item.Price = new double?(suggestedPriceList[i]);
                            needUpdateObjects.Add(item);
                        }
                    }
                }
                SEMObjectManagementManager.Manager.UpdateObjects(needUpdateObjects, null, null);
            }
        }

        public Point GetGridViewLocation()
        {
            return this.gridView.Location;
        }

        /// <summary>
        /// Sorts either all items of the idea or only the grid selection into three action lists
        /// with matching suggested prices, and sets hasManualSuggestion when any order-item target
        /// needs a change that is not made automatically.
        /// </summary>
        private void GetClassifiedIdeaItems(bool adoptAll, out List<AOIdeaItemBase> needActivateItems, out List<AOIdeaItemBase> needEnableItems, out List<AOIdeaItemBase> needOptPriceItems, out List<double> suggestedPriceList, out bool hasManualSuggestion)
        {
            needActivateItems = new List<AOIdeaItemBase>();
            needEnableItems = new List<AOIdeaItemBase>();
            needOptPriceItems = new List<AOIdeaItemBase>();
            suggestedPriceList = new List<double>();
            hasManualSuggestion = false;
            List<AOIdeaItemBase> list = new List<AOIdeaItemBase>();
            if (adoptAll)
            {
                list.AddRange(this.idea.DataItems);
            }
            else
            {
                list.AddRange(this.gridView.GetSelectedIdeaItems());
            }
            if (list.Count != 0)
            {
                foreach (AOIdeaItemBase item in list)
                {
                    // Both values are read with a direct int cast, so every item considered must
                    // carry reason and noshowreason values the cast accepts; pausestat is read
                    // only when the first two branches do not match.
                    int reason = (int)item.Properties["reason"];
                    int noShowReason = (int)item.Properties["noshowreason"];
                    PhoenixOrderItem target = item.Target as PhoenixOrderItem;
                    // Items whose target is not a PhoenixOrderItem are ignored entirely and do not
                    // count as manual suggestions either.
                    if (target != null)
                    {
                        // The first matching branch wins. An item with reason KeywordActivity is judged only
                        // by its noshowreason and never reaches the pausestat check. Targets that
                        // are already active are left out.
                        if ((reason == (int)Reason.KeywordActivity) && (noShowReason == (int)NoShowReason.GroupPause))
                        {
                            if (!target.IsActive)
                            {
                                needActivateItems.Add(item);
                            }
                        }
                        else if (((reason == (int)Reason.KeywordActivity) && (noShowReason == (int)NoShowReason.CurrentBid)) || ((reason == (int)Reason.KeywordPriceTooLow) || (reason == (int)Reason.CurrentBidBelowFirstPage) || (reason == (int)Reason.CurrentIdealInvalidSearchBid)))
                        {
                            // Only internal customers with a bid property get an automatic price
                            // change; every other item in this branch is flagged as needing manual
                            // work.
                            if (AOUtil.IsInternalCustomer())
                            {
                                if (item.Properties.ContainsKey("lefttopbid") || (item.Properties.ContainsKey("leftscreenbid") || item.Properties.ContainsKey("invalidsearchbid")))
                                {
                                    double suggestedPrice = this.gridView.GetSuggestedPrice(item);
                                    // A suggested price of 0 drops the item without flagging it as
                                    // manual. When the price differs, the item and price are
                                    // added: a price of 1.5 against a suggestion of 2.0 is queued
                                    // with 2.0, while a price of 2.0 is skipped.
                                    if (suggestedPrice != 0.0)
                                    {
                                        double? price = target.Price;
                                        if (price.HasValue)
                                        {
                                            if (target.Price.Value == suggestedPrice)
                                            {
                                                continue;
                                            }
                                        }
                                        needOptPriceItems.Add(item);
                                        suggestedPriceList.Add(suggestedPrice);
                                        continue;
                                    }
                                    continue;
                                }
                                // An internal customer without any of the three bid properties
                                // cannot be priced automatically.
                                hasManualSuggestion = true;
                            }
                            else
                            {
                                hasManualSuggestion = true;
                            }
                        }
                        else if (((int)item.Properties["pausestat"]) == 1)
                        {
                            bool? pause = target.Pause;
                            if (!pause.HasValue || target.Pause.Value)
                            {
                                needEnableItems.Add(item);
                            }
                        }
                        else
                        {
                            hasManualSuggestion = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Also serves as the editor panel's GetSelectedIdeaItems callback.
        /// </summary>
        private List<AOIdeaItemBase> GetSelectedItems()
        {
            return this.gridView.GetSelectedIdeaItems();
        }

        /// <summary>
        /// Order matters: layout and event wiring both use the controls created by InitControl.
        /// </summary>
        private void Initialize()
        {
            this.InitControl();
            this.InitializeLayout();
            this.InitEvent();
        }

        /// <summary>
        /// Grid callback for editing an ad; it acts only when exactly one item is selected and asks
        /// for confirmation before anything else.
        /// </summary>
        private void ModifyAd()
        {
            List<AOIdeaItemBase> selectedItems = this.GetSelectedItems();
            if ((selectedItems != null) && (selectedItems.Count == 1))
            {
                if (DialogResult.OK == SageMessageBox.Show(SR.AO_Edit_Creative_Question, SR.MessageBox_Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    SEMObjectBase parent;
                    SEMObjectBase target;
                    SEMObjectBase prefIdea;
                    AOIdeaItemBase ideaItem = selectedItems[0];
                    // Only core-word (keyword) items with a target open the dialog. Others return silently after
                    // the user has already confirmed.
                    if (ideaItem.ObjectDetailType != SEMObjectDetailType.PhoenixKeyword || ideaItem.Target == null)
                    {
                        return;
                    }
                    // The item's prefideaid is cast to long and looked up as a PhoenixAd, which
                    // the dialog receives together with the keyword.
                    prefIdea = SEMObjectManagementManager.Manager.GetObject((long)ideaItem.Properties["prefideaid"], SEMObjectDetailType.PhoenixAd);

                    parent = ideaItem.Target.Parent;
                    target = ideaItem.Target;
                    // The dialog needs the keyword's parent, so a keyword without one returns
                    // without opening it.
                    if (parent == null)
                    {
                        return;
                    }
                    using (AOAdEditDialog dialog = new AOAdEditDialog(QuickEditorSourceObject.Instance, parent, prefIdea, target, OperaionType.Edit))
                    {
                        dialog.ShowDialog();
                    }

                }

            }
        }

        /// <summary>
        /// The dialog gets the last selected object, which is null if nothing has been selected
        /// yet. The editor panel and grid are refreshed after it closes, whatever the dialog
        /// result.
        /// </summary>
        private void OnAdvanceBid()
        {
            LogUtil.Info("Advanced bid changing begins.");
            using (AdvancedBidChangedDialog dialog = new AdvancedBidChangedDialog(this.selectedObj))
            {
                dialog.ShowDialog();
            }
            this.editPanel.SetControlValue();
            this.gridView.GridRefresh();
            LogUtil.Info("Advanced bid changing completes.");
        }

        /// <summary>
        /// Runs in three phases: classify items, warn about manual suggestions, then apply the
        /// automatic changes in a background task and refresh.
        /// </summary>
        private void OnBulkAdoption(bool adoptAll)
        {
            List<SEMObjects.AOIdeaItemBase> needActivateItems = null;
            List<SEMObjects.AOIdeaItemBase> needEnableItems = null;
            List<SEMObjects.AOIdeaItemBase> needOptPriceItems = null;
            List<double> suggestPriceList = null;
            bool hasManualSuggestion = false;
            this.GetClassifiedIdeaItems(adoptAll, out needActivateItems, out needEnableItems, out needOptPriceItems, out suggestPriceList, out hasManualSuggestion);
            // The warning appears only when manual suggestions exist and the user has not opted
            // out; the opt-out is stored only when the dialog closes with OK.
            if (hasManualSuggestion && !AOStateManager.Instance.NotNotifyForBulkAdoption)
            {
                using (BulkAdoptInfoDialog dialog = new BulkAdoptInfoDialog())
                {
                    if (DialogResult.OK == dialog.ShowDialog())
                    {
                        AOStateManager.Instance.NotNotifyForBulkAdoption = dialog.NotNotifyAgain;
                    }
                }
            }
            // When there is nothing to apply, no task runs and nothing is refreshed.
            if (((needActivateItems.Count > 0) || (needEnableItems.Count > 0)) || (needOptPriceItems.Count > 0))
            {
                // Lets this method wait until the background delegate ends; the event is set in
                // finally, so the wait also ends after an exception.
                AutoResetEvent autoEvent = new AutoResetEvent(false);
                using (WaitCursor waitCursor = new WaitCursor(this))
                {
                    string errorMessage = string.Empty;
                    TaskRunnerInstance.RunAction(delegate
                    {
                        // The worker thread takes the application's culture so the localized
                        // strings it reports match the UI.
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                        TaskRunnerInstance.ReportMessage(null, SR.KT_Wait);
                        TaskRunnerInstance.ReportProgress(10, 100);
                        try
                        {
                            // Runs activate, enable and price in that order, reporting 40, 70 and
                            // 100 percent after each step. An exception stops the remaining steps.
                            this.BulkActivateItems(needActivateItems);
                            TaskRunnerInstance.ReportProgress(40, 100);
                            this.BulkEnableItems(needEnableItems);
                            TaskRunnerInstance.ReportProgress(70, 100);
                            this.BulkOptimizePriceItems(needOptPriceItems, suggestPriceList);
                            TaskRunnerInstance.ReportProgress(100, 100);
                        }
                        catch (Exception exception)
                        {
                            // Only the message is kept, and it is shown after the wait returns.
                            errorMessage = exception.Message;
                        }
                        finally
                        {
                            autoEvent.Set();
                        }
                    }, false, true, true);
                    autoEvent.WaitOne();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        SageMessageBox.Show(errorMessage, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    // The count adds all three lists even if a step failed. For example, 2
                    // activated, 3 enabled and 1 repriced items give 6 trace calls.
                    int optimizedCount = 0;
                    if (needActivateItems != null)
                    {
                        optimizedCount += needActivateItems.Count;
                    }
                    if (needEnableItems != null)
                    {
                        optimizedCount += needEnableItems.Count;
                    }
                    if (needOptPriceItems != null)
                    {
                        optimizedCount += needOptPriceItems.Count;
                    }
                    for (int i = 0; i < optimizedCount; i++)
                    {
                        TraceUtils.GetInstance().TraceAccountOptimization(401);
                    }
                    this.editPanel.SetControlValue();
                    this.gridView.GridRefresh();
                }
            }
        }

        /// <summary>
        /// A target that is not a PhoenixOrderItem becomes a null entry, so the list has exactly
        /// one entry per data item.
        /// </summary>
        private List<PhoenixOrderItem> GetAllCoreWords()
        {
            List<PhoenixOrderItem> list = new List<PhoenixOrderItem>();
            if ((this.idea != null) && (this.idea.DataItems != null))
            {
                foreach (AOIdeaItemBase item in this.idea.DataItems)
                {
                    list.Add(item.Target as PhoenixOrderItem);
                }
            }
            return list;
        }

        /// <summary>
        /// Opens a region picker below the clicked grid area; picking a region reloads the
        /// core-word package for it.
        /// </summary>
        private void OnChangeRegion(Rectangle rectangle)
        {
            RegionView regionView = this.CreateRegionView();
            regionView.RegionCodeOnSelect += delegate(int regionId)
            {
                // Picking the region that is already shown does nothing, and so does a failed
                // password check.
                int selectedRegionId = this.TryGetRegionId(idea.Properties);

                if (regionId == selectedRegionId)
                {
                    return;
                }
                if (!AOUtil.VerifiedPassword())
                {
                    return;
                }
                // The new region is stored on the manager before the download starts and stays set
                // even if the download fails.
                AOIdeaEngine.Instance.CurrentAOIdeaManager.CurrentRegionId = regionId;
                AutoResetEvent autoEvent = new AutoResetEvent(false);
                using (WaitCursor waitCursor = new WaitCursor(this))
                {
                    string errorMessage = string.Empty;
                    TaskRunnerInstance.RunAction(delegate
                    {
                        Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                        TaskRunnerInstance.ReportMessage(null, SR.AO_CoreWords_Change_Region_Online_Info);
                        TaskRunnerInstance.ReportProgress(40, 100);
                        try
                        {
                            AODownloadTask task = new AODownloadTask(SEMObjectManagementManager.Manager.CurrentAccount);
                            task.DownloadAOPackages(new int[] { 4 });
                            // A failed download reports an error; otherwise the freshly downloaded
                            // package is bound to the manager.
                            if (task.Status == DownloadStatus.Failed)
                            {
                                errorMessage = SR.AO_CoreWords_Refresh_Failed;
                            }
                            else
                            {
                                AOPackage aOPackage = AOIdeaEngine.Instance.CurrentAOIdeaManager.GetAOPackage(AOPackageType.CoreWords);
                                AOIdeaEngine.Instance.CurrentAOIdeaManager.DataBind(aOPackage);
                            }
                            TaskRunnerInstance.ReportProgress(100, 100);
                        }
                        catch (Exception exception)
                        {
                            errorMessage = exception.Message;
                        }
                        finally
                        {
                            autoEvent.Set();
                        }
                    }, false, true, true);
                    autoEvent.WaitOne();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        SageMessageBox.Show(errorMessage, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // The source is refreshed only on success, so a failed change leaves the
                        // current grid in place.
                        AOSourceObject.Instance.OnRefresh();
                    }
                }
            };
            // The picker opens with the region stored on the idea already selected.
            int currentRegionId = TryGetRegionId(idea.Properties);
            regionView.SetCurrentRegion(currentRegionId);
            PopupMenuTool.CreatePopup(regionView, ComputerRectangle(rectangle), PopupLocation.Bottom, PopupAlignment.SpecifiedMenuHeight, Color.FromArgb(0xff, 0x7e, 0xae, 0xd5));
        }

        /// <summary>
        /// Both callers pass idea.Properties. A missing key gives 1, "12" gives 12, and "abc" gives
        /// 1.
        /// </summary>
        private int TryGetRegionId(Dictionary<string, string> properties)
        {
            int result = 1;
            string regionKey = "currentwregion";
            // int.TryParse sets result to 0 on failure, so it has to be reset to the default of 1.
            if (properties.ContainsKey(regionKey) && !int.TryParse(idea.Properties[regionKey], out result))
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Filter strip callback; it gives the grid the strip's current expression.
        /// </summary>
        private void OnFilter()
        {
            this.gridView.SetFilter(this.filterToolStrip.GetFilterExpression());
        }

        /// <summary>
        /// Seeds the core-word model with the targets of every item, and refreshes the source only
        /// when the dialog closes with OK and reports that a refresh is needed.
        /// </summary>
        private void OnManageCoreWords()
        {
            CorewordsManagerModel.Instance.SetInitCorewords(this.GetAllCoreWords());
            using (CorewordsManegerView view = new CorewordsManegerView())
            {
                if ((view.ShowDialog() == DialogResult.OK) && view.NeedRefresh)
                {
                    AOSourceObject.Instance.OnRefresh();
                }
            }
        }

        /// <summary>
        /// The down arrow shows while the panel is visible and the up arrow while it is hidden.
        /// </summary>
        private void ShowEditPanel(bool show)
        {
            this.editPanel.Visible = show;
            this.shrinkControl.setImage(show ? this.imageArrowDown : this.imageArrowUp);

        }

        /// <summary>
        /// Edits made in the editor panel redraw the grid so it shows the new values.
        /// </summary>
        private void editor_SEMObjectPropertyChanged()
        {
            this.gridView.GridRefresh();
        }
    }
}

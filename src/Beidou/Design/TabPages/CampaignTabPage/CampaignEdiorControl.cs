/*
 * Edits campaign settings for one campaign or a group of selected campaigns: name, budget, mobile
 * bid ratio, start and end dates, schedule, pause state, device type, and mobile devices and
 * systems. Four mode methods (single, multiple, all, none) fill the controls from selectObject.
 * They set ignoreEvent while doing so, so the combo handlers do not write loaded values back.
 * Edits made by the user go through base SetProperty calls. The SetProperty override narrows the
 * target campaigns per property and then calls SetControlValue to redraw. In multi mode each field
 * shows either the value all campaigns share or the mixed-value text. The isPaused flag is the one
 * piece of state shared between calls: the pause handler sets it and EditCompleted reads and
 * clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design.EditTool;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.MaterialStatus;
using GarveRel.Beidou.Manager;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.Beidou.OnlineService.Proxy;

namespace GarveRel.Beidou.Design.TabPages.CampaignTabPage
{
    public partial class CampaignEdiorControl : SEMObjectGenericNoControlEditorBase
    {
        /// <summary>
        /// Serves as the placeholder text for the budget and ratio boxes and also as the numeric
        /// format string in GetMulAdgroupDefaultPrice, where ToString("0.00") gives two decimals:
        /// 150 becomes "150.00".
        /// </summary>
        private const string DefaultMultiDisplayText = "0.00";
        /// <summary>
        /// Pixel offset from the device label's left edge to the ratio label when the device
        /// controls are shown. With the label at X 12, the ratio label goes to 192, unless the
        /// combo's right edge plus 6 is further right. With the combo's right edge at 158, that
        /// gives 164, so 192 wins.
        /// </summary>
        private int ToLeftDistance = 180;
        /// <summary>
        /// Gap in pixels between the ratio box's right edge and the budget box's right edge. With
        /// the budget box ending at 80 + 291 = 371 and the ratio box starting at 284, the width
        /// comes out as 371 - 284 - 15 = 72.
        /// </summary>
        private int ToShortDistance = 15;

        /// <summary>
        /// Set by the pause handler after a pause write and cleared by EditCompleted, so only an
        /// edit that followed a pause change rebuilds the status label.
        /// </summary>
        private bool isPaused = false;
        public string CampaignName { get; private set; }

        public CampaignEdiorControl(SelectedObject sourceSEMObjs, QuickEditorSourceObject parentSource)
        {
            // InitializeComponent must run first, because every line after it configures controls
            // that it creates.
            InitializeComponent();
            BindControlData();
            // Each box shows and stores the campaign property it edits; the budget and ratio take numbers only.
            this.txtName.PropertyName = BeidouCampaignProperty.Name.ToString();
            this.txtBudget.SetControlBaseValue(EditorMode.Double, null, null, BeidouCampaignProperty.Budget.ToString(), 0);
            this.txtMobilePriceRatio.SetControlBaseValue(EditorMode.Double, null, null, BeidouCampaignProperty.MobilePriceRatio.ToString(), 0);
        }
       
        /// <summary>
        /// Chains to the main constructor with no selection and no parent source, so the control
        /// can be built before any campaigns are assigned.
        /// </summary>
        public CampaignEdiorControl()
            : this(null, null)
        { 
        }


        /// <summary>
        /// The ratio box shows "0.00" as its placeholder when nothing common is available; that
        /// text is cleared as soon as it appears so it is never taken as a real ratio.
        /// </summary>
        private void txtMobilePriceRatio_TextChanged(object sender, EventArgs e)
        {
            // Assigning empty text on the next lines raises TextChanged again; this early return
            // ends that second call.
            if (string.IsNullOrEmpty(this.txtMobilePriceRatio.Text)) return;
            if (this.txtMobilePriceRatio.Text.Equals(DefaultMultiDisplayText))
            {
                this.txtMobilePriceRatio.Text = string.Empty;
            }
        }

        /// <summary>
        /// A missing value counts as 0 and fails the check. The allowed range is 0.1 to 1
        /// inclusive, which matches the "0.1~1" hint label.
        /// </summary>
        private bool txtMobilePriceRatio_FinalValidation(object arg)
        {
            // The argument is unboxed straight to double, so it must arrive as a boxed double or
            // null. For example, 0.05 and 1.01 fail and show the error, while 0.1 and 1 pass.
            double ratio = (arg != null) ? (double)arg : 0;
            if (ratio < 0.1 || ratio > 1)
            {
                SageMessageBox.Show(SR.Campaign_MobilePriceRatio_Error, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Changes only whether the start-date label can be clicked; its text is left alone.
        /// </summary>
        private void SetStartTimeLabel(bool Enable)
        {
            labStartTimeValue.Enabled = Enable;
        }
        private void cbPaused_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ignoreEvent is raised while a mode method loads values into the combos; returning
            // here keeps that load from being written back as an edit.
            if (ignoreEvent)
            {
                return;
            }
            // Turns the chosen combo text into the pause flag; the overload that takes a bool does
            // the reverse when loading.
            bool paused = BeidouObjectUtils.GetPaused(this.cbPaused.Text);
            var selected = this.selectObject as SelectedObject;
            // In multi or all mode the condition below is decided before activeObj is read, so it
            // only matters for a single selection.
            var activeObj = selected.ActiveObject as BeidouCampaign;
            // In multi or all mode the value is always written, because the active campaign alone
            // cannot show whether the others differ. In single mode it is written only on a real
            // change.
            if (selected.SelectMode == SourceMode.Multi || selected.SelectMode == SourceMode.All
                || activeObj.Pause != paused)
            {
                base.SetProperty(BeidouCampaignProperty.Pause, paused);
                // This flag makes EditCompleted rebuild the status label, since pausing changes
                // the status text shown.
                isPaused = true;
            }
        }

        private void comboxDevice_SelectedIndexChanged(object sender, EventArgs e) 
        {
            if (ignoreEvent)
            {
                return;
            }
            // Turns the combo text into a DeviceType; the overload taking a DeviceType gives the
            // text when loading.
            DeviceType device = BeidouMobileUtil.GetCampaignDevice(this.comboCampaignDevice.Text);
            var selected = this.selectObject as SelectedObject;
            var activeObj = selected.ActiveObject as BeidouCampaign;
            if (selected.SelectMode == SourceMode.Multi || selected.SelectMode == SourceMode.All
                || activeObj.Device != device)
            {
                // The device switch is applied to every selected campaign, not only the active
                // one, so a multi-selection is always rewritten even when the active campaign
                // already matches.
                List<BeidouCampaign> beidouCampaignSource = selected.SEMObjects.Cast<BeidouCampaign>().ToList();
                //1代表推广类型改为：仅计算机设备，如果新增计划原本是全部设备且有下级对象，那么弹tip
                if ((int)device == 1 && beidouCampaignSource != null)
                {
                    // Only newly added campaigns that are currently on all devices and already
                    // have children trigger the tip; campaigns already submitted or without
                    // children switch silently.
                    if (beidouCampaignSource.Where(x => x.LocalStatus == SEMObjectStatus.New && x.Device == DeviceType.All && x.Children.Count > 0).Count() > 0)
                    {
                        SageMessageBox.Show(this, BeidouMobileUtil.SwitchDeviceTip, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                // The tip check above has to run before this call, because it reads each
                // campaign's device as it was before the switch.
                BeidouDeviceManager.SwitchCampaignsDevice(beidouCampaignSource, device);
                // SwitchCampaignsDevice changes the objects directly rather than through
                // SetProperty, so the controls are refreshed here to show the new device, ratio
                // and mobile-device state.
                SetControlValue();
            }
        }

        /// <summary>
        /// The status label is refreshed only after a pause edit. The flag is cleared afterwards so
        /// later edits of other properties leave the label alone.
        /// </summary>
        protected override void EditCompleted()
        {
            // The base completion runs first; the status label is then rebuilt only if a pause
            // edit preceded this call.
            base.EditCompleted();
            if (isPaused)
            {
                var selected = this.selectObject as SelectedObject;
                if (selected.SelectMode == SourceMode.Multi || selected.SelectMode == SourceMode.All)
                {
                    // Builds one status text for the whole selection.
                    var text = BeidouObjectUtils.GetMaterialStatusText(selected);
                    // An empty result means the selected campaigns have different statuses.
                    this.labStatusValue.Text = string.IsNullOrEmpty(text) ? SR.Editor_MultiSelected_Value : text;
                }
                else
                {
                    var activeObj = selected.ActiveObject as BeidouCampaign;
                    // The status enum is passed to the engine as its name string to get the
                    // display text.
                    this.labStatusValue.Text = MaterialStatusEngine.GetCampaignStatusText(activeObj.Status.ToString());
                }
                isPaused = false;
            }
        }

        /// <summary>
        /// This helper follows the same rule as the pause and device handlers. valueChangeCompare
        /// must return true when the value differs from the active campaign's value.
        /// </summary>
        private void UpdateValueForComboxControl<T>(Func<BeidouCampaign, T, bool> valueChangeCompare, BeidouCampaignProperty property, T value)
        {
            if (ignoreEvent)
            {
                return;
            }
            var selected = this.selectObject as SelectedObject;
            // activeObj is read by the comparer only in single mode; multi and all modes write
            // without comparing.
            var activeObj = selected.ActiveObject as BeidouCampaign;
            if (selected.SelectMode == SourceMode.Multi || selected.SelectMode == SourceMode.All
                || valueChangeCompare.Invoke(activeObj, value))
            {
                base.SetProperty(property, value);
            }
        }

        /// <summary>
        /// When the box still shows its placeholder text, focusing it empties the box, so typing
        /// does not append to the placeholder.
        /// </summary>
        private void txtBudget_GotFocus(object sender, EventArgs e)
        {
            if (txtBudget.Text == txtBudget.GetDefaultText())
            {
                txtBudget.Text = string.Empty;
            }
        }

        /// <summary>
        /// The argument is not read; the default budget text is always returned.
        /// </summary>
        private string GetMulCampaignDefaultLeaveBudget(IList<SEMObjectBase> semobject)
        {
            return SR.Campaign_Editor_Budget_Default;
        }

        private string GetMulCampaignDefaultBudget(IList<SEMObjectBase> semObjs)
        {
            // The result depends only on the box's own isRealEmpty flag. A truly empty box gets
            // the default budget text; otherwise the mixed-value text is used.
            return txtBudget.isRealEmpty ? SR.Campaign_Editor_Budget_Default : SR.Editor_MultiSelected_Value;
        }

        private void txtName_GotFocus(object sender, EventArgs e)
        {
            if (txtName.Text == txtName.GetDefaultText())
            {
                txtName.Text = string.Empty;
            }
        }

        private void startTime_Click(object sender, EventArgs e)
        {
            var selected = this.selectObject as SelectedObject;
            // The dialog's starting date is parsed back from the label text, so the label must
            // hold a date string or one of the placeholder texts.
            using (BeidouSetTime dialog = new BeidouSetTime(BeidouObjectUtils.GetDateTime(labStartTimeValue.Text)))
            {
                // When the start dates are mixed, the dialog has no common date to start from, so
                // OK is enabled right away to let one date be applied to all.
                if (selected.SelectMode == SourceMode.All || selected.SelectMode == SourceMode.Multi)
                {
                    if (labStartTimeValue.Text == SR.Editor_MultiSelected_Value)
                    {
                        dialog.enableOKButton(true);
                    }
                }
                // On Cancel nothing is written and the label keeps its text.
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    var time = dialog.Value;
                    // The label is set from the chosen value right after the write, so in multi
                    // mode it shows the new common date instead of the mixed-value text.
                    base.SetProperty(BeidouCampaignProperty.StartTime, time);
                    labStartTimeValue.Text = BeidouObjectUtils.GetDateTime(time);
                }
            }
        }

        private void schedule_Click(object sender, EventArgs e)
        {
            // The schedule array is taken from the label's Tag. The "as" cast gives null when the
            // Tag is unset or holds something else, and the dialog then opens with no preset.
            using (BeidouScheduleDialog dialog = new BeidouScheduleDialog(this.labScheduleValue.Tag as ScheduleType[]))
            {
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    var schedules = dialog.CurrentSchedules;
                    base.SetProperty(BeidouCampaignProperty.Schedule, schedules);
                    // The Tag is replaced so the next opening of the dialog starts from the
                    // schedule just chosen.
                    labScheduleValue.Tag = schedules;
                    labScheduleValue.Text = BeidouObjectUtils.GetScheduleDisplayText(schedules);
                }
            }
        }

        private void endTime_Click(object sender, EventArgs e)
        {
            // The end-time dialog also gets the start date, taken from the label text. When the
            // label shows mixed or unset text, the parse result decides what the dialog receives.
            using (BeidouCampaignEndTime dialog = new BeidouCampaignEndTime(BeidouObjectUtils.GetDateTime(labStartTimeValue.Text)
                , BeidouObjectUtils.GetDateTime(labEndtimeValue.Text)))
            {
                if(DialogResult.OK == dialog.ShowDialog(this))
                {
                    // On OK the date is written first and the label is updated after, the same
                    // order the start-date handler uses.
                    var time = dialog.getTime();
                    base.SetProperty(BeidouCampaignProperty.EndTime, time);
                    labEndtimeValue.Text = BeidouObjectUtils.GetDateTime(time);
                }
            }
        }

        /// <summary>
        /// A start date can be edited only if the campaign is new or its start is still in the
        /// future. A submitted campaign with no start date is locked.
        /// </summary>
        private bool startTimeLabelEnable(BeidouCampaign camp)
        {
            //非已提交
            if(camp.LocalStatus == SEMObjectStatus.New)
            {
                return true;
            }
            if(camp.StartTime == null)
            {
                return false;
            }
            // The start date is compared with now. A start tomorrow gives a positive result and
            // stays editable; a start yesterday gives a negative one and is locked.
            DateTime start = (DateTime)camp.StartTime;
            // This compares against local time, so a start date exactly at "now" counts as already
            // started.
            int result = start.CompareTo(System.DateTime.Now);
            if(result > 0)
            {
                return true;
            }
            return false;
        }

        protected override void SetSingleModeControlValue()
        {
            // ignoreEvent suppresses the combo handlers while their text is set from the model;
            // otherwise loading a campaign would write its own values back.
            ignoreEvent = true;
            var selected = this.selectObject as SelectedObject;
            var camp = selected.ActiveObject as BeidouCampaign;
            // Each editor is bound to the current selection before any text is put into it, so
            // what it shows and writes refers to these campaigns.
            txtName.SetSource(selected);
            txtBudget.SetSource(selected);
            txtMobilePriceRatio.SetSource(selected);
            // If the ratio helper returns the "0.00" text, the TextChanged handler clears it
            // straight away.
            this.txtMobilePriceRatio.Text = BeidouMobileUtil.GetCampaignMobilePriceRatio(selected); ;
            labStartTimeValue.Text = BeidouObjectUtils.GetDateTime(camp.StartTime);
            labEndtimeValue.Text = BeidouObjectUtils.GetDateTime(camp.EndTime);
            cbPaused.Text = BeidouObjectUtils.GetPaused(camp.Pause);
            comboCampaignDevice.Text = BeidouMobileUtil.GetCampaignDevice(camp.Device);
            labStatusValue.Text = MaterialStatusEngine.GetCampaignStatusText(camp.Status.ToString());
            // With isEditing false and single mode, the schedule text comes from the campaign's
            // own array, which is also stored in the Tag for the schedule dialog.
            UpdateScheduleStatus(false, camp.Schedule);
            if (SEMObjectDesignUtils.IsLocked(camp))
            {
                // Locked campaigns disable every field. Unlocked single campaigns allow name
                // editing, while multi-selection never does (see SetMultipleModeControlValue).
                this.SetControlStatus(false, false, false);
                this.SetEditLinkControlStatus(false);
            }
            else
            {
                // The name and common fields are enabled. SetControlStatus also reruns the mobile
                // layout and enable logic.
                this.SetControlStatus(true, false, true);
                this.SetEditLinkControlStatus(true);
                ChangedClipboard();
            }
            // This check runs after SetControlStatus, because that call sets the start label to
            // the common flag and this step then overrides it for started or locked campaigns.
            if(!startTimeLabelEnable(camp))
            {
                SetStartTimeLabel(false);
            }
            else
            {
                SetStartTimeLabel(!SEMObjectDesignUtils.IsLocked(camp));
            }
            // The flag is lowered only after every combo has its text, so the handlers react again
            // only to the user.
            ignoreEvent = false;
        }

        private void UpdateScheduleStatus(bool isEditing, ScheduleType[] schedules)
        {
            ScheduleType[] source = null;
            ScheduleType[] remote = null;
            var selected = this.selectObject as SelectedObject;
            // None shows the no-selection text, and Single formats the schedules it was given.
            // Both then fall through to the Tag assignment at the end.
            switch (selected.SelectMode)
            {
                case SourceMode.None:
                    {
                        this.labScheduleValue.Text = SR.Editor_NoneSelected_Value;
                        break;
                    }
                case SourceMode.Single:
                    {
                        this.labScheduleValue.Text = BeidouObjectUtils.GetScheduleDisplayText(schedules);
                        break;

                    }
                case SourceMode.All:
                case SourceMode.Multi:
                    {
                        // While editing, the value just chosen in the dialog is shown. Otherwise
                        // the selection is scanned again for a common schedule.
                        if (isEditing)
                        {
                            this.labScheduleValue.Text = BeidouObjectUtils.GetScheduleDisplayText(schedules);
                        }
                        else
                        {
                            // With an empty selection the loop does not run, so source stays null
                            // and null is formatted and stored.
                            int i = 0;
                            BeidouCampaign item = null;
                            foreach (SEMObjectBase sem in selected.SEMObjects)
                            {
                                item = sem as BeidouCampaign;
                                remote = item.Schedule;
                                // The first campaign's schedule is the reference. Comparing stops
                                // at the first mismatch.
                                if (i++ == 0)
                                {
                                    source = remote;
                                }
                                else if (!BeidouObjectUtils.isEqualSchedules(source, remote))
                                {
                                    this.labScheduleValue.Text = SR.Editor_MultiSelected_Value;
                                    // For mixed schedules the Tag holds the passed schedules, null
                                    // from the multi path, so the dialog opens with no preset.
                                    this.labScheduleValue.Tag = schedules;
                                    return;
                                }
                            }
                            // Every campaign matched, so the shared schedule is shown and stored.
                            // The return skips the final Tag assignment, which would otherwise
                            // replace it with the null that the multi path passes in.
                            this.labScheduleValue.Text = BeidouObjectUtils.GetScheduleDisplayText(source);
                            this.labScheduleValue.Tag = source;
                            return;
                        }
                        // Only the editing case reaches this break, so the schedules just chosen
                        // end up in the Tag.
                        break;
                    }
            }

            // Tag holds the schedule array that schedule_Click passes to the dialog as its
            // starting value.
            this.labScheduleValue.Tag = schedules;
        }

        protected override void SetMultipleModeControlValue()
        {
            // One variable is reused for the status text and then for the pause text.
            string display = string.Empty;
            ignoreEvent = true;
            var selected = this.selectObject as SelectedObject;
            txtName.SetSource(selected);
            txtBudget.SetSource(selected);
            txtMobilePriceRatio.SetSource(selected);
            this.txtMobilePriceRatio.Text = BeidouMobileUtil.GetCampaignMobilePriceRatio(selected);
            // The budget text must be set before isRealEmpty is checked below, because
            // GetMulAdgroupDefaultPrice also reads that flag.
            txtBudget.Text = GetMulAdgroupDefaultPrice(selected.SEMObjects);
            if (SR.Editor_MultiSelected_Value == txtBudget.Text)
            {
                // Mixed budgets are handed to the editor as its current number so that leaving the
                // box unchanged does not write the mixed-value text as a budget.
                txtBudget.SetCurrentDoubleNumber();
            }
            // A truly empty budget is shown as the default text in gray, so it reads as a
            // placeholder rather than as a value.
            if (txtBudget.isRealEmpty)
            {
                this.txtBudget.Text = SR.Campaign_Editor_Budget_Default;
                this.txtBudget.ForeColor = Color.Gray;
 
            }
            // An empty status text means the selected campaigns differ.
            display = BeidouObjectUtils.GetMaterialStatusText(selected);
            this.labStatusValue.Text = string.IsNullOrEmpty(display) ? SR.Editor_MultiSelected_Value : display;
            display = BeidouObjectUtils.GetPaused(selected);
            // Mixed pause states give empty text, and null text leaves the combo with no item
            // selected.
            this.cbPaused.Text = string.IsNullOrEmpty(display) ? null : display;
            this.comboCampaignDevice.Text = BeidouMobileUtil.GetCampaignDeviceText(selected);
            // Passing null makes the schedule scan use the campaigns' own schedules, and the Tag
            // stays null if they differ.
            UpdateScheduleStatus(false, null);
            // End time is filled before start time, but the two do not depend on each other.
            UpdateMulAdgroupDefaultEndTime(selected.SEMObjects);
            UpdateMulAdgroupDefaultStartTime(selected.SEMObjects);
            // A single locked campaign in the selection disables every field for the whole group.
            if (selected.SEMObjects.Find(SEMObjectDesignUtils.IsLocked) != null)
            {
                this.SetControlStatus(false, false, false);
                this.SetEditLinkControlStatus(false);
            }
            else
            {
                // The name is never editable in multi mode, because one name cannot be written to
                // several campaigns.
                this.SetControlStatus(false, false, true);
                this.SetEditLinkControlStatus(true);
                ChangedClipboard();
            }

            // The start date stays editable only if every selected campaign allows it; one that
            // has started locks it for all.
            foreach (SEMObjectBase sem in selected.SEMObjects)
            {
                BeidouCampaign camp = sem as BeidouCampaign;
                if (!startTimeLabelEnable(camp))
                {
                    this.labStartTimeValue.Enabled = false;
                    break;
                }
            }
            // Lowered last, as in single mode, after every combo has its text.
            ignoreEvent = false;

        }

        private string GetMulAdgroupDefaultPrice(IList<SEMObjectBase> semObjs)
        {
             //如果上次预算显示为空则填充默认预算
            if (txtBudget.isRealEmpty)
            {
                // When the box was truly empty, the campaigns are not read: the previous string is
                // reset and "0.00" is returned.
                txtBudget.SetPreviousString(DefaultMultiDisplayText);
                return DefaultMultiDisplayText;
            }
            string value = "";
            int i = 0;
            int? source = null;
            int? remote = null;
            foreach (SEMObjectBase sem in semObjs)
            {
                BeidouCampaign item = sem as BeidouCampaign;
                // A null budget stays null, so a campaign with no budget and one with a budget of
                // zero count as different.
                remote = item.Budget == null ? null : (int?) item.Budget;
                if (i++ == 0)
                {
                    source = remote;
                }
                else if (source != remote)
                {
                    // For example, budgets 150, 150 and 200 return the mixed text at the third
                    // campaign without reading any further.
                    value = SR.Editor_MultiSelected_Value;
                    return value;
                }
            }
            // Budgets are compared as whole numbers, and a null budget is shown as "0.00". For
            // example, a budget of 150 shows as "150.00".
            value = (source == null) ? DefaultMultiDisplayText : ((double)source.Value).ToString(DefaultMultiDisplayText);
            //如果获取的是默认数值，把过去保存的默认显示赋值为初始值
            if (value.Equals(DefaultMultiDisplayText))
            {
                // When the shown value equals the default text, the saved previous string is reset
                // so that default is not kept as if the user had typed it.
                txtBudget.SetPreviousString(DefaultMultiDisplayText);
            }
            // The result is either the mixed-value text, "0.00", or the shared budget with two
            // decimals.
            return value;
        }

        /// <summary>
        /// If all selected campaigns share one start date, it is shown; otherwise the mixed-value
        /// text is shown. Nulls compare equal to each other.
        /// </summary>
        private void UpdateMulAdgroupDefaultStartTime(IList<SEMObjectBase> semObjs)
        {
            int i = 0;
            DateTime? source = null;
            DateTime? remote = null;
            foreach (SEMObjectBase sem in semObjs)
            {
                BeidouCampaign item = sem as BeidouCampaign;
                // Two campaigns with no start date count as equal, so a group with none set shows
                // the unset date text rather than the mixed one.
                remote = item.StartTime;
                if (i++ == 0)
                {
                    source = remote;
                }
                else if (source != remote)
                {
                    this.labStartTimeValue.Text = SR.Editor_MultiSelected_Value;
                    return;
                }
            }
            // With an empty selection, source stays null and the unset date text is shown.
            this.labStartTimeValue.Text = BeidouObjectUtils.GetDateTime(source);
        }

        /// <summary>
        /// Follows the same rule as UpdateMulAdgroupDefaultStartTime, using the end dates and the
        /// end-date label.
        /// </summary>
        private void UpdateMulAdgroupDefaultEndTime(IList<SEMObjectBase> semObjs)
        {
            int i = 0;
            DateTime? source = null;
            DateTime? remote = null;
            foreach (SEMObjectBase sem in semObjs)
            {
                BeidouCampaign item = sem as BeidouCampaign;
                remote = item.EndTime;
                if (i++ == 0)
                {
                    source = remote;
                }
                else if (source != remote)
                {
                    this.labEndtimeValue.Text = SR.Editor_MultiSelected_Value;
                    return;
                }
            }
            this.labEndtimeValue.Text = BeidouObjectUtils.GetDateTime(source);
        }

        protected override void SetNoneModeControlValue()
        {
            ignoreEvent = true;
            var selected = this.selectObject as SelectedObject;
            txtName.SetSource(selected);
            txtBudget.SetSource(selected);
            txtMobilePriceRatio.SetSource(selected);
            this.txtMobilePriceRatio.Text = BeidouMobileUtil.GetCampaignMobilePriceRatio(selected);
            // Null text clears the combo selection while ignoreEvent keeps the handlers quiet.
            cbPaused.Text = null;
            comboCampaignDevice.Text = null;
            // One chained assignment empties the start, end, schedule and status labels together.
            labStartTimeValue.Text = labEndtimeValue.Text = labScheduleValue.Text = labStatusValue.Text = string.Empty;
            // Every field is disabled. The mobile update inside this call also disables the device
            // combo and the ratio box when the selection holds no campaigns.
            this.SetControlStatus(false, false, false);
            this.SetEditLinkControlStatus(false);
            ignoreEvent = false;
        }

        /// <summary>
        /// All mode uses the multi-selection display as it is.
        /// </summary>
        protected override void SetAllModeControlValue()
        {
            this.SetMultipleModeControlValue();
        }

        /// <summary>
        /// cproPrice is not used here. The mobile controls are set separately from the selection,
        /// not from these flags.
        /// </summary>
        private void SetControlStatus(bool name, bool cproPrice, bool commonStatus)
        {
            this.txtName.Enabled = name;
            // The budget, pause, schedule, start and end fields share one flag. The start label
            // can still be switched off afterwards by the mode methods.
            this.txtBudget.Enabled = this.cbPaused.Enabled = this.labScheduleValue.Enabled = 
            this.labStartTimeValue.Enabled = this.labEndtimeValue.Enabled = commonStatus;
            // This recalculates the mobile layout, visibility and enabled state each time field
            // status is set.
            UpdateMobileControlStatus();
        }

        private void UpdateMobileControlStatus()
        {
            var selected = this.selectObject as SelectedObject;
            // The whitelist decides whether the device label and combo are shown at all, and that
            // in turn decides which layout branch is used.
            bool mobileWhiteList = BeidouMobileUtil.IsMobileWhiteList();
            //通投开关
            lblCampaignDevice.Visible = comboCampaignDevice.Visible = mobileWhiteList;
            int distance;
            if (mobileWhiteList)
            {
                // The ratio label stays clear of the device combo: the distance is in the designer's
                // pixels, and where the font scales the row (Mono's fonts) the combo reached past it.
                lblMobilePriceRatio.Location = new Point(Math.Max(lblCampaignDevice.Location.X + ToLeftDistance, comboCampaignDevice.Right + 6), lblMobilePriceRatio.Location.Y);
                // The ratio box sits 3 pixels right of its label. A label at 192 with a width of
                // 89 places the box at 284.
                txtMobilePriceRatio.Location = new Point(lblMobilePriceRatio.Location.X + lblMobilePriceRatio.Width + 3, this.txtMobilePriceRatio.Location.Y);
                // The ratio box stretches to end ToShortDistance pixels before the budget box's
                // right edge, so its width depends on the budget box position at this moment.
                txtMobilePriceRatio.Width = txtBudget.Right - txtMobilePriceRatio.Location.X - ToShortDistance;

                // Name and budget are shifted so their left edge lines up with the control under
                // them, and shrunk by the same amount so their right edge stays put. A distance of
                // 0 leaves them unchanged, so running this again is harmless.
                distance = comboCampaignDevice.Left - txtBudget.Left;
                if (distance != 0)
                {
                    txtBudget.Location = new Point(this.txtBudget.Left + distance, txtBudget.Location.Y);
                    txtBudget.Width -= distance;
                    txtName.Location = new Point(this.txtName.Left + distance, txtName.Location.Y);
                    txtName.Width -= distance;
                }
            }
            else
            {
                // Without the device controls, the ratio label takes the device label's left
                // position, X 12.
                lblMobilePriceRatio.Location = new Point(lblCampaignDevice.Location.X, lblMobilePriceRatio.Location.Y);
                txtMobilePriceRatio.Location = new Point(lblMobilePriceRatio.Location.X + lblMobilePriceRatio.Width + 3, this.txtMobilePriceRatio.Location.Y);
                txtMobilePriceRatio.Width = txtBudget.Right - txtMobilePriceRatio.Location.X - ToShortDistance;
                // Example: the box goes to 12 + 89 + 3 = 104 and its width becomes 371 - 104 - 15
                // = 252. Then distance is 104 - 80 = 24, so the budget box moves to 104 and
                // shrinks from 291 to 267, keeping its right edge at 371.
                distance = txtMobilePriceRatio.Left - txtBudget.Left;
                if (distance != 0)
                {
                    txtBudget.Location = new Point(this.txtBudget.Left + distance, txtBudget.Location.Y);
                    txtBudget.Width -= distance;
                    txtName.Location = new Point(this.txtName.Left + distance, txtName.Location.Y);
                    txtName.Width -= distance;
                }
            }
            //选中对象中没有对象时，控件不可编辑
            if (selected == null || selected.SEMObjects == null || selected.SEMObjects.Count <= 0)
            {
                // With nothing selected, the device combo and ratio box are disabled but stay
                // visible, and the mobile-device label is hidden.
                comboCampaignDevice.Enabled =
                txtMobilePriceRatio.Enabled = false;
                lblMobileDevice.Visible = lblMobileDeviceValue.Visible = false;
                lblMobilePriceRatio.Visible = txtMobilePriceRatio.Visible = lblMobilePriceTip.Visible = true;

            }
            else
            {
                //只有有新增计划时，推广类型才可用
                comboCampaignDevice.Enabled = selected.SEMObjects.Exists(x => x.LocalStatus == SEMObjectStatus.New);
                //全部设备时，出价比例可用
                txtMobilePriceRatio.Enabled = selected.SEMObjects.Exists(x => (x as BeidouCampaign).Device == DeviceType.All);

                // When no campaign targets all devices, the ratio fields are swapped for the
                // mobile-device label in the same place.
                bool haveNotAll = !selected.SEMObjects.Exists(x => (x as BeidouCampaign).Device == DeviceType.All);
                lblMobileDevice.Visible = lblMobileDeviceValue.Visible = haveNotAll;
                // The ratio fields and the mobile-device label share one position, so exactly one
                // of the two groups is visible.
                lblMobilePriceRatio.Visible = txtMobilePriceRatio.Visible = lblMobilePriceTip.Visible = !haveNotAll;

                if (haveNotAll)
                {
                    // Each campaign's mobile-device text is collected, and the helper turns the
                    // array into one display string for the selection.
                    lblMobileDeviceValue.Text = BeidouObjectUtils.GetMutiDisplayText(selected.SEMObjects.Select(x => BeidouMobileUtil.GetCampaignMobileDevice(x)).ToArray());
                }
            }

        }

        protected override void SetProperty(object obj, string propertyName, object currentValue)
        {
            var selected = this.selectObject as SelectedObject;
            // With nothing selected there is nothing to write, so the edit is dropped without a
            // message.
            if (selected == null || selected.SEMObjects == null || selected.SEMObjects.Count <= 0)
            {
                return;
            }
            // A new SelectedObject carries only the filtered campaign list to the base write, so
            // the caller's selection itself is not changed.
            SelectedObject tempSelectedObject = new SelectedObject();
            if (propertyName.Equals(BeidouCampaignProperty.MobileDevice.ToString()))
            {
                // Mobile devices are written only to campaigns still in the Added state, which
                // matches the rule that only new campaigns can change their device settings.
                tempSelectedObject.SEMObjects = selected.SEMObjects.Where(x => x.LocalStatus == SEMObjectStatus.New).ToList();
            }
            else if (propertyName.Equals(BeidouCampaignProperty.MobilePriceRatio.ToString()))
            {
                // The mobile bid ratio is written only to campaigns whose device is All; campaigns
                // on other devices in the same selection keep their ratio untouched.
                tempSelectedObject.SEMObjects = selected.SEMObjects.Where(x => (x as BeidouCampaign).Device == DeviceType.All).ToList();
            }
            else
            {
                // Every other property goes to the whole selection.
                tempSelectedObject.SEMObjects = selected.SEMObjects;
            }
            // If the filter leaves no campaigns, the base write is still called, with an empty
            // list.
            base.SetProperty(tempSelectedObject, propertyName, currentValue);
            // The controls are redrawn after every write so mixed-value text and enabled states
            // follow the new values.
            SetControlValue();
        }

        private void SetEditLinkControlStatus(bool status)
        {
        }

        protected override void ChangedClipboard()
        {
        }

        public override void SelectedEditorControl(string propertyName)
        {
            // Enum.Parse throws if propertyName is not a member of BeidouCampaignProperty. Members
            // with no editor here focus nothing.
            var beidouCampaignPropery = (BeidouCampaignProperty)Enum.Parse(typeof(BeidouCampaignProperty), propertyName);
            Control c = null;
            switch (beidouCampaignPropery)
            {
                case BeidouCampaignProperty.CampaignName:
                    {
                        c = this.txtName;
                        break;
                    }
                case BeidouCampaignProperty.Budget:
                    {
                        c = this.txtBudget;
                        break;
                    }
                case BeidouCampaignProperty.Pause:
                    {
                        c = this.cbPaused;
                        break;
                    }
                default:
                    {
                        c = null;
                        break;
                    }
            }
            // Passing null tells the base that no control should take focus.
            base.SelectedEditorControl(c);
        }

        private void CampaignEdiorControl_Load(object sender, EventArgs e)
        {

        }

        private void lblMobileDeviceValue_MouseDown(object sender, MouseEventArgs e)
        {
            // Any button other than the left one returns before the dialog opens.
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                //目前只有左键需要响应鼠标事件
                return;
            }

            var selected = this.selectObject as SelectedObject;
            //没有推广计划对象，不可点击
            if (selected == null || selected.SEMObjects == null || selected.SEMObjects.Count == 0)
            {
                return;
            }
            using (MobileOSSelector mobileOSSelector = new MobileOSSelector())
            {
                var currentCamp = selected.ActiveObject as BeidouCampaign;
                //弹框之前，先设置默认设备以及系统
                if (BeidouMobileUtil.IsEqualMobileDevice(selected.SEMObjects))
                {
                    // The dialog is preset from the active campaign only when every selected
                    // campaign has the same mobile device; otherwise it opens with no preset.
                    mobileOSSelector.SetCampaign(currentCamp);
                }
                if (mobileOSSelector.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    MobileDevices mobileDevice = mobileOSSelector.GetMobileDevice();
                    //都是全选，等于都不选
                    if (mobileDevice == MobileDevices.Unlimit)
                    {
                        // Selecting every device is stored the same as selecting none, as All.
                        mobileDevice = MobileDevices.All;
                    }
                    // For example, if the engine knows 5 systems and all 5 are chosen, the list
                    // below becomes null.
                    long[] mobileOS = mobileOSSelector.GetMobileOS();
                    // Choosing every known OS is stored as null, meaning no restriction.
                    if (mobileOS != null && mobileOS.Count() == BeidouMobileOSEngine.Instance.MobileOSList.Count())
                    {
                        mobileOS = null;
                    }
                    // Mobile devices are written through the manager to all selected campaigns,
                    // while the OS list goes through SetProperty, which keeps only Added campaigns
                    // for MobileDevices but not for MobileOs.
                    SEMObjectManagementManager.Manager.UpdateObjects(selected.SEMObjects, "MobileDevice", mobileDevice);
                    base.SetProperty(BeidouCampaignProperty.MobileOS.ToString(), mobileOS);
                }
            }
            // The controls are refreshed after the dialog closes, whether it was confirmed or
            // cancelled.
            SetControlValue();
        }

        #region IDisposable 覆盖
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not when disposing is
            // false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code
        private IContainer components = null;

        private System.Windows.Forms.Label labScheduleValue;
        private System.Windows.Forms.Label labEndtimeValue;
        private System.Windows.Forms.Label labStatusValue;
        private System.Windows.Forms.Label labStartTimeValue;
        private System.Windows.Forms.Label labStatusTitle;
        /// <summary>
        /// panel1 and panel2 are one-pixel-wide vertical lines that split the control into three
        /// columns.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labStartTimeTitle;
        private System.Windows.Forms.Label labScheduleTitle;
        private System.Windows.Forms.Label labEndTimeTitle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbPaused;
        /// <summary>
        /// txtName, txtBudget and txtMobilePriceRatio are the three editable input boxes; the
        /// remaining fields are labels, combos and separators.
        /// </summary>
        private SEMObjectInputTypePropertyEditor txtBudget;
        private System.Windows.Forms.Label budgetLabel;
        private System.Windows.Forms.Label campaignNameLabel;
        private SEMObjectInputTypePropertyEditor txtName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// The device label and combo are shown only when the mobile whitelist check passes.
        /// </summary>
        private System.Windows.Forms.Label lblCampaignDevice;
        private System.Windows.Forms.ComboBox comboCampaignDevice;
        private System.Windows.Forms.Label lblMobilePriceRatio;
        private SEMObjectInputTypePropertyEditor txtMobilePriceRatio;
        private System.Windows.Forms.Label lblMobilePriceTip;
        /// <summary>
        /// lblMobileDevice and lblMobileDeviceValue start hidden at the ratio label's position, and
        /// UpdateMobileControlStatus swaps them in when no campaign targets all devices.
        /// </summary>
        private Label lblMobileDevice;
        private Label lblMobileDeviceValue;

        /// <summary>
        /// Creates every control, places it at a starting position and wires its events. Clicking
        /// one of the three blue value labels opens the start-date, end-date or schedule dialog.
        /// The pause and device combos take their items from BeidouObjectUtils arrays and react to
        /// index changes. The name and budget boxes clear their placeholder on focus, and the ratio
        /// box clears "0.00" on text change. A mouse press on the mobile-device value label opens
        /// the system selector. UpdateMobileControlStatus later moves and resizes several of these
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.labScheduleValue = new System.Windows.Forms.Label();
            this.labEndtimeValue = new System.Windows.Forms.Label();
            this.labStatusValue = new System.Windows.Forms.Label();
            this.labStartTimeValue = new System.Windows.Forms.Label();
            this.labStatusTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labStartTimeTitle = new System.Windows.Forms.Label();
            this.labScheduleTitle = new System.Windows.Forms.Label();
            this.labEndTimeTitle = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbPaused = new System.Windows.Forms.ComboBox();
            this.txtBudget = new GarveRel.SEMObjects.Design.SEMObjectInputTypePropertyEditor();
            this.budgetLabel = new System.Windows.Forms.Label();
            this.campaignNameLabel = new System.Windows.Forms.Label();
            this.txtName = new GarveRel.SEMObjects.Design.SEMObjectInputTypePropertyEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblCampaignDevice = new System.Windows.Forms.Label();
            this.comboCampaignDevice = new System.Windows.Forms.ComboBox();
            this.lblMobilePriceRatio = new System.Windows.Forms.Label();
            this.txtMobilePriceRatio = new GarveRel.SEMObjects.Design.SEMObjectInputTypePropertyEditor();
            this.lblMobilePriceTip = new System.Windows.Forms.Label();
            this.lblMobileDevice = new System.Windows.Forms.Label();
            this.lblMobileDeviceValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labScheduleValue
            // 
            this.labScheduleValue.AccessibleDescription = "labScheduleValue";
            this.labScheduleValue.AccessibleName = "";
            this.labScheduleValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labScheduleValue.AutoSize = true;
            this.labScheduleValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labScheduleValue.ForeColor = System.Drawing.Color.Blue;
            this.labScheduleValue.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labScheduleValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labScheduleValue.Location = new System.Drawing.Point(489, 73);
            this.labScheduleValue.Margin = new System.Windows.Forms.Padding(0);
            this.labScheduleValue.Name = "labScheduleValue";
            this.labScheduleValue.Click += new System.EventHandler(this.schedule_Click);
            this.labScheduleValue.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labScheduleValue.Size = new System.Drawing.Size(41, 14);
            this.labScheduleValue.TabIndex = 264;
            this.labScheduleValue.Text = "未设置";
            // 
            // labEndtimeValue
            // 
            this.labEndtimeValue.AccessibleDescription = "labEndtimeValue";
            this.labEndtimeValue.AccessibleName = "";
            this.labEndtimeValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labEndtimeValue.AutoSize = true;
            this.labEndtimeValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labEndtimeValue.ForeColor = System.Drawing.Color.Blue;
            this.labEndtimeValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labEndtimeValue.Location = new System.Drawing.Point(489, 45);
            this.labEndtimeValue.Margin = new System.Windows.Forms.Padding(0);
            this.labEndtimeValue.Name = "labEndtimeValue";
            this.labEndtimeValue.Click += new System.EventHandler(this.endTime_Click);
            this.labEndtimeValue.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labEndtimeValue.Size = new System.Drawing.Size(41, 14);
            this.labEndtimeValue.TabIndex = 266;
            this.labEndtimeValue.Text = "未设置";
            // 
            // labStatusValue
            // 
            this.labStatusValue.AccessibleDescription = "labStatusValue";
            this.labStatusValue.AccessibleName = "";
            this.labStatusValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labStatusValue.AutoSize = true;
            this.labStatusValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labStatusValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labStatusValue.ForeColor = System.Drawing.Color.Black;
            this.labStatusValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labStatusValue.Location = new System.Drawing.Point(678, 15);
            this.labStatusValue.Margin = new System.Windows.Forms.Padding(0);
            this.labStatusValue.Name = "labStatusValue";
            this.labStatusValue.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labStatusValue.Size = new System.Drawing.Size(33, 16);
            this.labStatusValue.TabIndex = 263;
            this.labStatusValue.Text = "启用";
            // 
            // labStartTimeValue
            // 
            this.labStartTimeValue.AccessibleDescription = "labStartTimeValue";
            this.labStartTimeValue.AccessibleName = "";
            this.labStartTimeValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labStartTimeValue.AutoSize = true;
            this.labStartTimeValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labStartTimeValue.ForeColor = System.Drawing.Color.Blue;
            this.labStartTimeValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labStartTimeValue.Location = new System.Drawing.Point(489, 18);
            this.labStartTimeValue.Margin = new System.Windows.Forms.Padding(0);
            this.labStartTimeValue.Name = "labStartTimeValue";
            this.labStartTimeValue.Click += new System.EventHandler(this.startTime_Click);
            this.labStartTimeValue.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labStartTimeValue.Size = new System.Drawing.Size(41, 14);
            this.labStartTimeValue.TabIndex = 265;
            this.labStartTimeValue.Text = "未设置";
            // 
            // labStatusTitle
            // 
            this.labStatusTitle.AccessibleDescription = "labStatusTitle";
            this.labStatusTitle.AccessibleName = "labStatusTitle";
            this.labStatusTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labStatusTitle.AutoSize = true;
            this.labStatusTitle.ForeColor = System.Drawing.Color.DimGray;
            this.labStatusTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labStatusTitle.Location = new System.Drawing.Point(608, 18);
            this.labStatusTitle.Name = "labStatusTitle";
            this.labStatusTitle.Size = new System.Drawing.Size(41, 12);
            this.labStatusTitle.TabIndex = 273;
            this.labStatusTitle.Text = "状态：";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panel1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Location = new System.Drawing.Point(404, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 85);
            this.panel1.TabIndex = 274;
            // 
            // labStartTimeTitle
            // 
            this.labStartTimeTitle.AccessibleDescription = "labStartTimeTitle";
            this.labStartTimeTitle.AccessibleName = "labStartTimeTitle";
            this.labStartTimeTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labStartTimeTitle.AutoSize = true;
            this.labStartTimeTitle.ForeColor = System.Drawing.Color.DimGray;
            this.labStartTimeTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labStartTimeTitle.Location = new System.Drawing.Point(421, 19);
            this.labStartTimeTitle.Name = "labStartTimeTitle";
            this.labStartTimeTitle.Size = new System.Drawing.Size(65, 12);
            this.labStartTimeTitle.TabIndex = 270;
            this.labStartTimeTitle.Text = "开始日期：";
            // 
            // labScheduleTitle
            // 
            this.labScheduleTitle.AccessibleDescription = "labScheduleTitle";
            this.labScheduleTitle.AccessibleName = "labScheduleTitle";
            this.labScheduleTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labScheduleTitle.AutoSize = true;
            this.labScheduleTitle.ForeColor = System.Drawing.Color.DimGray;
            this.labScheduleTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labScheduleTitle.Location = new System.Drawing.Point(421, 74);
            this.labScheduleTitle.Name = "labScheduleTitle";
            this.labScheduleTitle.Size = new System.Drawing.Size(65, 12);
            this.labScheduleTitle.TabIndex = 268;
            this.labScheduleTitle.Text = "投放日程：";
            // 
            // labEndTimeTitle
            // 
            this.labEndTimeTitle.AccessibleDescription = "labEndTimeTitle";
            this.labEndTimeTitle.AccessibleName = "labEndTimeTitle";
            this.labEndTimeTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labEndTimeTitle.AutoSize = true;
            this.labEndTimeTitle.ForeColor = System.Drawing.Color.DimGray;
            this.labEndTimeTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labEndTimeTitle.Location = new System.Drawing.Point(421, 46);
            this.labEndTimeTitle.Name = "labEndTimeTitle";
            this.labEndTimeTitle.Size = new System.Drawing.Size(65, 12);
            this.labEndTimeTitle.TabIndex = 269;
            this.labEndTimeTitle.Text = "结束日期：";
            // 
            // label4
            // 
            this.label4.AccessibleName = "campaignNameLabel";
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(604, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 18);
            this.label4.TabIndex = 272;
            this.label4.Text = "启用/暂停：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbPaused
            // 
            this.cbPaused.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPaused.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPaused.FormattingEnabled = true;
            this.cbPaused.Location = new System.Drawing.Point(686, 44);
            this.cbPaused.Name = "cbPaused";
            this.cbPaused.Items.AddRange(BeidouObjectUtils.PAUSED);
            this.cbPaused.SelectedIndexChanged += new System.EventHandler(this.cbPaused_SelectedIndexChanged);
            this.cbPaused.Size = new System.Drawing.Size(78, 20);
            this.cbPaused.TabIndex = 267;
            // 
            // txtBudget
            // 
            this.txtBudget.AccessibleName = "txtBudget";
            this.txtBudget.AllowNullValue = false;
            this.txtBudget.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBudget.DefaultMultiDisplayText = null;
            this.txtBudget.DefaultSingleDisplayText = null;
            this.txtBudget.GetMultiDefaultValueFunc = null;
            this.txtBudget.GetMultiDefaultValueLeaveFunc = null;
            this.txtBudget.GetSignDefaultValueFunc = null;
            this.txtBudget.IsTypeError = false;
            this.txtBudget.Location = new System.Drawing.Point(80, 42);
            this.txtBudget.Margin = new System.Windows.Forms.Padding(0);
            this.txtBudget.MaxByteLength = 0;
            this.txtBudget.MaxDouble = null;
            this.txtBudget.MaxLength = 256;
            this.txtBudget.MinDouble = null;
            this.txtBudget.Name = "txtBudget";
            this.txtBudget.GotFocus += new System.EventHandler(this.txtBudget_GotFocus);
            this.txtBudget.Size = new System.Drawing.Size(291, 21);
            this.txtBudget.TabIndex = 261;
            // 
            // budgetLabel
            // 
            this.budgetLabel.AccessibleName = "campaignBudgetLabel";
            this.budgetLabel.AutoSize = true;
            this.budgetLabel.ForeColor = System.Drawing.Color.DimGray;
            this.budgetLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.budgetLabel.Location = new System.Drawing.Point(12, 46);
            this.budgetLabel.Name = "budgetLabel";
            this.budgetLabel.Size = new System.Drawing.Size(41, 12);
            this.budgetLabel.TabIndex = 271;
            this.budgetLabel.Text = "预算：";
            // 
            // campaignNameLabel
            // 
            this.campaignNameLabel.AccessibleName = "campaignNameLabel";
            this.campaignNameLabel.AutoSize = true;
            this.campaignNameLabel.ForeColor = System.Drawing.Color.DimGray;
            this.campaignNameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.campaignNameLabel.Location = new System.Drawing.Point(12, 18);
            this.campaignNameLabel.Name = "campaignNameLabel";
            this.campaignNameLabel.Size = new System.Drawing.Size(65, 12);
            this.campaignNameLabel.TabIndex = 262;
            this.campaignNameLabel.Text = "推广计划：";
            // 
            // txtName
            // 
            this.txtName.AccessibleName = "txtName";
            this.txtName.AllowNullValue = false;
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.DefaultMultiDisplayText = null;
            this.txtName.DefaultSingleDisplayText = null;
            this.txtName.GetMultiDefaultValueFunc = null;
            this.txtName.GetMultiDefaultValueLeaveFunc = null;
            this.txtName.GetSignDefaultValueFunc = null;
            this.txtName.IsTypeError = false;
            this.txtName.Location = new System.Drawing.Point(80, 14);
            this.txtName.Margin = new System.Windows.Forms.Padding(0);
            this.txtName.MaxByteLength = 0;
            this.txtName.MaxDouble = null;
            this.txtName.MaxLength = 256;
            this.txtName.MinDouble = null;
            this.txtName.Name = "txtName";
            this.txtName.GotFocus += new System.EventHandler(this.txtName_GotFocus);
            this.txtName.Size = new System.Drawing.Size(314, 21);
            this.txtName.TabIndex = 261;
            // 
            // label1
            // 
            this.label1.AccessibleName = "campaignBudgetLabel";
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(374, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 275;
            this.label1.Text = "元";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.panel2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Location = new System.Drawing.Point(597, 10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 85);
            this.panel2.TabIndex = 274;
            // 
            // lblCampaignDevice
            // 
            this.lblCampaignDevice.AccessibleName = "campaignNameLabel";
            this.lblCampaignDevice.AutoSize = true;
            this.lblCampaignDevice.ForeColor = System.Drawing.Color.DimGray;
            this.lblCampaignDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblCampaignDevice.Location = new System.Drawing.Point(12, 75);
            this.lblCampaignDevice.Name = "lblCampaignDevice";
            this.lblCampaignDevice.Size = new System.Drawing.Size(65, 12);
            this.lblCampaignDevice.TabIndex = 276;
            this.lblCampaignDevice.Text = "推广类型：";
            // 
            // comboCampaignDevice
            // 
            this.comboCampaignDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCampaignDevice.FormattingEnabled = true;
            this.comboCampaignDevice.Items.AddRange(BeidouObjectUtils.Campaign_Device);
            this.comboCampaignDevice.SelectedIndexChanged += new System.EventHandler(this.comboxDevice_SelectedIndexChanged);
            this.comboCampaignDevice.Location = new System.Drawing.Point(80, 71);
            this.comboCampaignDevice.Name = "comboCampaignDevice";
            this.comboCampaignDevice.Size = new System.Drawing.Size(78, 20);
            this.comboCampaignDevice.TabIndex = 277;
            // 
            // lblMobilePriceRatio
            // 
            this.lblMobilePriceRatio.AccessibleName = "campaignNameLabel";
            this.lblMobilePriceRatio.AutoSize = true;
            this.lblMobilePriceRatio.ForeColor = System.Drawing.Color.DimGray;
            this.lblMobilePriceRatio.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMobilePriceRatio.Location = new System.Drawing.Point(192, 75);
            this.lblMobilePriceRatio.Name = "lblMobilePriceRatio";
            this.lblMobilePriceRatio.Size = new System.Drawing.Size(89, 12);
            this.lblMobilePriceRatio.TabIndex = 278;
            this.lblMobilePriceRatio.Text = "移动出价比例：";
            // 
            // txtMobilePriceRatio
            // 
            this.txtMobilePriceRatio.AccessibleName = "txtBudget";
            this.txtMobilePriceRatio.AllowNullValue = false;
            this.txtMobilePriceRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMobilePriceRatio.DefaultMultiDisplayText = null;
            this.txtMobilePriceRatio.DefaultSingleDisplayText = null;
            this.txtMobilePriceRatio.GetMultiDefaultValueFunc = null;
            this.txtMobilePriceRatio.GetMultiDefaultValueLeaveFunc = null;
            this.txtMobilePriceRatio.GetSignDefaultValueFunc = null;
            this.txtMobilePriceRatio.IsTypeError = false;
            this.txtMobilePriceRatio.Location = new System.Drawing.Point(284, 70);
            this.txtMobilePriceRatio.Margin = new System.Windows.Forms.Padding(0);
            this.txtMobilePriceRatio.MaxByteLength = 0;
            this.txtMobilePriceRatio.MaxDouble = null;
            this.txtMobilePriceRatio.MaxLength = 256;
            this.txtMobilePriceRatio.MinDouble = null;
            this.txtMobilePriceRatio.Name = "txtMobilePriceRatio";
            this.txtMobilePriceRatio.TextChanged += new System.EventHandler(this.txtMobilePriceRatio_TextChanged);
            this.txtMobilePriceRatio.Size = new System.Drawing.Size(72, 21);
            this.txtMobilePriceRatio.TabIndex = 279;
            // 
            // lblMobilePriceTip
            // 
            this.lblMobilePriceTip.AccessibleName = "campaignBudgetLabel";
            this.lblMobilePriceTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMobilePriceTip.AutoSize = true;
            this.lblMobilePriceTip.ForeColor = System.Drawing.Color.DimGray;
            this.lblMobilePriceTip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMobilePriceTip.Location = new System.Drawing.Point(359, 73);
            this.lblMobilePriceTip.Name = "lblMobilePriceTip";
            this.lblMobilePriceTip.Size = new System.Drawing.Size(35, 12);
            this.lblMobilePriceTip.TabIndex = 280;
            this.lblMobilePriceTip.Text = "0.1~1";
            // 
            // lblMobileDevice
            // 
            this.lblMobileDevice.AccessibleName = "lblMobileDevice";
            this.lblMobileDevice.AutoSize = true;
            this.lblMobileDevice.ForeColor = System.Drawing.Color.DimGray;
            this.lblMobileDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMobileDevice.Location = new System.Drawing.Point(192, 75);
            this.lblMobileDevice.Name = "lblMobileDevice";
            this.lblMobileDevice.Size = new System.Drawing.Size(101, 12);
            this.lblMobileDevice.TabIndex = 281;
            this.lblMobileDevice.Text = "移动设备和系统：";
            this.lblMobileDevice.Visible = false;
            // 
            // lblMobileDeviceValue
            // 
            this.lblMobileDeviceValue.AccessibleDescription = "";
            this.lblMobileDeviceValue.AccessibleName = "";
            this.lblMobileDeviceValue.AutoSize = true;
            this.lblMobileDeviceValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMobileDeviceValue.ForeColor = System.Drawing.Color.Blue;
            this.lblMobileDeviceValue.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblMobileDeviceValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMobileDeviceValue.Location = new System.Drawing.Point(296, 73);
            this.lblMobileDeviceValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblMobileDeviceValue.Name = "lblMobileDeviceValue";
            this.lblMobileDeviceValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblMobileDeviceValue_MouseDown);
            this.lblMobileDeviceValue.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblMobileDeviceValue.Size = new System.Drawing.Size(29, 14);
            this.lblMobileDeviceValue.TabIndex = 282;
            this.lblMobileDeviceValue.Text = "不限";
            this.lblMobileDeviceValue.Visible = false;
            // 
            // CampaignEdiorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMobileDeviceValue);
            this.Controls.Add(this.lblMobileDevice);
            this.Controls.Add(this.lblMobilePriceTip);
            this.Controls.Add(this.txtMobilePriceRatio);
            this.Controls.Add(this.lblMobilePriceRatio);
            this.Controls.Add(this.comboCampaignDevice);
            this.Controls.Add(this.lblCampaignDevice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labScheduleValue);
            this.Controls.Add(this.labEndtimeValue);
            this.Controls.Add(this.labStatusValue);
            this.Controls.Add(this.labStartTimeValue);
            this.Controls.Add(this.labStatusTitle);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labStartTimeTitle);
            this.Controls.Add(this.labScheduleTitle);
            this.Controls.Add(this.labEndTimeTitle);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbPaused);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtBudget);
            this.Controls.Add(this.budgetLabel);
            this.Controls.Add(this.campaignNameLabel);
            this.Name = "CampaignEdiorControl";
            this.Size = new System.Drawing.Size(800, 100);
            this.Load += new System.EventHandler(this.CampaignEdiorControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

/*
 * Lets the user choose a schedule for the campaign behind an idea's first data item, then saves
 * it. Setting Idea loads that campaign's current schedule and a recommended one stored under
 * "suggestcyc"; both go to the schedule control when the form is shown. Changing the selection
 * enables OK, and OK saves the selection through the object manager, traces the idea ID and closes
 * with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared.TraceManage;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
	public class AOScheduleDialog : SageForm
	{
		private ScheduleTypeSchedule[] currentSchedules;

		private AOIdeaBase mIdea;

		private ScheduleTypeSchedule[] recommendSchedules;

		private IContainer components;

		private Label labTitle;

		private AOScheduleControl AOScheduleControl;

		private SageButton btOK;

		private SageButton btCancel;

		public ScheduleTypeSchedule[] CurrentSchedules
		{
			get
			{
				return currentSchedules;
			}
		}

		public AOIdeaBase Idea
		{
			get
			{
				return mIdea;
			}
			set
			{
				// A null value is ignored. If the first data item's target is not a
				// PhoenixCampaign, mIdea still changes but both schedule arrays keep their earlier
				// values.
				if (value != null)
				{
					mIdea = value;
					PhoenixCampaign phoenixCampaign = mIdea.DataItems[0].Target as PhoenixCampaign;
					if (phoenixCampaign == null)
					{
						return;
					}
					currentSchedules = phoenixCampaign.Schedule;
					recommendSchedules = (ScheduleTypeSchedule[])mIdea.DataItems[0].Properties["suggestcyc"];
				}
			}
		}

		public ScheduleTypeSchedule[] RecommendSchedules
		{
			get
			{
				return recommendSchedules;
			}
		}

		public AOScheduleDialog(AOIdeaBase idea)
			: this()
		{
			// This runs after InitializeComponent and before Shown fires, so the control receives
			// the loaded arrays.
			Idea = idea;
		}

		public AOScheduleDialog()
		{
			InitializeComponent();
			AOScheduleControl.SelectedScheduleChanged += scheduleControl1_SelectedScheduleChanged;
		}

		private void ScheduleDialog_Shown(object sender, EventArgs e)
		{
			AOScheduleControl.SelectionSchedule(currentSchedules, recommendSchedules);
		}

		private void scheduleControl1_SelectedScheduleChanged(object sender, EventArgs e)
		{
			btOK.Enabled = true;
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			// The out argument overwrites currentSchedules even when the call fails. On failure OK
			// stays disabled until the next selection change.
			if (!AOScheduleControl.TryGetSelectionSchedule(out this.currentSchedules, true))
			{
				btOK.Enabled = false;
				return;
			}
			SEMObjectManagementManager.Manager.UpdateObject(Idea.DataItems[0].Target, PhoenixCampaignProperty.Schedule.ToString(), currentSchedules);
			TraceUtils.GetInstance().TraceAccountOptimization(Idea.ID);
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		/// <summary>
		/// This only sets the field. It reaches the control only if called before Shown, and OK
		/// overwrites it.
		/// </summary>
		public void SelectionSchedule(ScheduleTypeSchedule[] schedules)
		{
			currentSchedules = schedules;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AOScheduleDialog));
			labTitle = new System.Windows.Forms.Label();
			AOScheduleControl = new GarveRel.PhoenixManagementObjects.Design.AO.AOScheduleControl();
			btOK = new GarveRel.Search.Presentation.Controls.SageButton();
			btCancel = new GarveRel.Search.Presentation.Controls.SageButton();
			SuspendLayout();
			resources.ApplyResources(labTitle, "labTitle");
			labTitle.Name = "labTitle";
			resources.ApplyResources(AOScheduleControl, "AOScheduleControl");
			AOScheduleControl.Name = "AOScheduleControl";
			resources.ApplyResources(btOK, "btOK");
			btOK.DescriptionFont = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			btOK.Name = "btOK";
			btOK.TextFont = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			btOK.UseVisualStyleBackColor = true;
			btOK.Click += new System.EventHandler(btOK_Click);
			resources.ApplyResources(btCancel, "btCancel");
			btCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btCancel.ExtraTextSize = new System.Drawing.Size(2, 0);
			btCancel.Name = "btCancel";
			btCancel.TextFont = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			btCancel.UseVisualStyleBackColor = true;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btCancel;
			Controls.Add(btCancel);
			Controls.Add(btOK);
			Controls.Add(AOScheduleControl);
			Controls.Add(labTitle);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AOScheduleDialog";
			ShowIcon = false;
			ShowInTaskbar = false;
			Shown += new System.EventHandler(ScheduleDialog_Shown);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

/*
 * Shows a modal dialog that asks the user to answer one of a list of security questions, then
 * passes the trimmed answer and the chosen question's qid to a checker the caller supplies. The
 * constructor fills the combo box in list order. The Verify handler turns the checker's
 * VerifyResult into one of three outcomes: closing with OK, showing a red prompt, or locking the
 * inputs. Typing in the answer box or switching questions clears the prompt, and Cancel closes the
 * dialog with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using GarveRel.Search.Presentation.Controls;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.Search.AdManagement.SecurityManager
{
	public class VerifyQuestionDialog : SageForm
	{
		/// <summary>
		/// The checker reports the outcome, and errMsg is shown only when it returns Error.
		/// </summary>
		public delegate VerifyResult VerifyAction(string answer, int qid, out int errTimes, out string errMsg);

		/// <summary>
		/// Stays null when the question list is null or empty, so Verify then does nothing past the
		/// blank-answer check.
		/// </summary>
		public VerifyQuestionDialog.VerifyAction VerifyAnswer;
		private List<VerifyQuestion> verifyQuestions;
		private System.ComponentModel.IContainer components;
		private Label labelPrompt;
		private Label label1;
		private TextBox textBoxAnswer;
		private Button buttonVerify;
		private Button buttonCancel;
		private CComboBox comboBoxQuestions;
		private Panel panel1;
		private Panel panelPrompt;
		private Panel panel3;

		public VerifyQuestionDialog(List<VerifyQuestion> questions, VerifyQuestionDialog.VerifyAction verifyAction)
		{
			InitializeComponent();
			Text = SR.Security_PP_Caption;
			label1.Text = SR.Security_PP_Description;
			labelPrompt.Text = string.Empty;
			buttonVerify.Text = SR.Security_PP_Verify;
			buttonCancel.Text = SR.Security_PP_Cancel;
			verifyQuestions = questions;
			if (questions != null)
			{
				foreach (var item in questions)
				{
					comboBoxQuestions.Items.Add(item.questionstr);
				}
				if (questions.Count != 0)
				{
					comboBoxQuestions.SelectedIndex = 0;
					// The checker is kept only when at least one question was loaded, with the
					// first one preselected.
					VerifyAnswer = verifyAction;
				}
			}
		}

		private void buttonVerify_Click(object sender, EventArgs e)
		{
			// The answer is trimmed, so one made only of spaces counts as blank.
			string arg = textBoxAnswer.Text.Trim();
			if (string.IsNullOrEmpty(arg))
			{
				labelPrompt.Text = SR.Security_PP_AnswerIsBlank;
				// None keeps the modal dialog open, while OK below closes it.
				DialogResult = DialogResult.None;
				textBoxAnswer.Select();
				return;
			}
			int selectedIndex = comboBoxQuestions.SelectedIndex;
			// Returns without setting DialogResult or a prompt, so the dialog simply stays open.
			if (verifyQuestions == null || selectedIndex < 0)
			{
				return;
			}
			// Combo items were added in list order, so the selected index also indexes
			// verifyQuestions.
			int idx = verifyQuestions[selectedIndex].qid;
			if (VerifyAnswer != null)
			{
				int errTimes;
				string errMsg;
				VerifyResult vr = VerifyAnswer(arg, idx, out errTimes, out errMsg);
				// Clearing the box fires TextChanged, which wipes the prompt, so every prompt
				// below must be set after this line.
				textBoxAnswer.Text = string.Empty;
				switch (vr)
				{
				case VerifyResult.Pass:
					DialogResult = DialogResult.OK;
					return;
				case VerifyResult.Fail:
					labelPrompt.Text = SR.Security_PP_WrongAnswer;
					DialogResult = DialogResult.None;
					textBoxAnswer.Select();
					return;
				case VerifyResult.FailWithMax:
					labelPrompt.Text = SR.Security_PP_ExceedLimit;
					DialogResult = DialogResult.None;
					// After too many attempts only Cancel stays usable.
					buttonVerify.Enabled = false;
					comboBoxQuestions.Enabled = false;
					textBoxAnswer.Enabled = false;
					return;
				// Shows the checker's own message and disables only Verify, unlike FailWithMax, so
				// the combo box and answer box stay usable but can no longer be submitted.
				case VerifyResult.Other:
					labelPrompt.Text = errMsg;
					DialogResult = DialogResult.None;
					buttonVerify.Enabled = false;
					return;
				}
			}
		}

		private void textBoxAnswer_TextChanged(object sender, EventArgs e)
		{
			labelPrompt.Text = string.Empty;
		}

		/// <summary>
		/// Changing the question discards any typed answer, so an answer is never checked against a
		/// question it wasn't written for.
		/// </summary>
		private void comboBoxQuestions_SelectedIndexChanged(object sender, EventArgs e)
		{
			labelPrompt.Text = string.Empty;
			textBoxAnswer.Text = string.Empty;
			textBoxAnswer.Select();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Verify is the AcceptButton, so Enter runs buttonVerify_Click. Cancel is both the
		/// CancelButton and carries DialogResult.Cancel, so Escape or a click closes the dialog
		/// with no code of its own.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerifyQuestionDialog));
			this.labelPrompt = new Label();
			this.label1 = new Label();
			this.textBoxAnswer = new TextBox();
			this.buttonVerify = new Button();
			this.buttonCancel = new Button();
			this.comboBoxQuestions = new CComboBox();
			this.panel1 = new Panel();
			this.panelPrompt = new Panel();
			this.panel3 = new Panel();
			this.panel1.SuspendLayout();
			this.panelPrompt.SuspendLayout();
			this.panel3.SuspendLayout();
			base.SuspendLayout();
			this.labelPrompt.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.labelPrompt, "labelPrompt");
			this.labelPrompt.Name = "labelPrompt";
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.textBoxAnswer, "textBoxAnswer");
			this.textBoxAnswer.Name = "textBoxAnswer";
			this.textBoxAnswer.TextChanged += new EventHandler(this.textBoxAnswer_TextChanged);
			resources.ApplyResources(this.buttonVerify, "buttonVerify");
			this.buttonVerify.Name = "buttonVerify";
			this.buttonVerify.UseVisualStyleBackColor = true;
			this.buttonVerify.Click += new EventHandler(this.buttonVerify_Click);
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.comboBoxQuestions, "comboBoxQuestions");
			this.comboBoxQuestions.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBoxQuestions.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxQuestions.FormattingEnabled = true;
			this.comboBoxQuestions.Name = "comboBoxQuestions";
			this.comboBoxQuestions.SelectedIndexChanged += new EventHandler(this.comboBoxQuestions_SelectedIndexChanged);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.comboBoxQuestions);
			this.panel1.Controls.Add(this.textBoxAnswer);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			resources.ApplyResources(this.panelPrompt, "panelPrompt");
			this.panelPrompt.Controls.Add(this.labelPrompt);
			this.panelPrompt.Name = "panelPrompt";
			this.panel3.Controls.Add(this.buttonCancel);
			this.panel3.Controls.Add(this.buttonVerify);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			base.AcceptButton = this.buttonVerify;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.buttonCancel;
			base.Controls.Add(this.panelPrompt);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.panel3);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "VerifyQuestionDialog";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panelPrompt.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}

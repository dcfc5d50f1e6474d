/*
 * Shows a modal Yes/No dialog whose text and layout come from the form's resources. Clicking the
 * small copy panel beside the email label puts that label's text on the clipboard and shows a gray
 * "copied" popup just below the panel. A one-second timer then removes the popup. The popup panel
 * is built on the first copy and reused after that, and each new copy restarts the timer so only
 * one is pending at a time.
 */
namespace GarveRel.Search.AdManagement
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using GarveRel.Search.Presentation;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.Search.Presentation.EditorControl;
    using GarveRel.Shared;

    public class FeedbackTipDialog : SageForm
    {
        private OneLineText _lineText;
        private Panel _promptPanel;
        private Panel plNote;
        private Label lbLine1;
        private Label lbLine2Title;
        private Label lbLine2Email;
        private Panel plCopyEmail;
        private Label lbLine3;
        private Label lbLine4;
        private SageButton btnYes;
        private SageButton btnNo;
        /// <summary>
        /// Null while no popup is pending; StartTimer replaces it and CloseTimer clears it.
        /// </summary>
        private Timer _promptTimer;

        IContainer components;
        ComponentResourceManager resources;
        /// <summary>
        /// Used for the popup panel's background and passed to CreatePopup so the popup frame
        /// matches it.
        /// </summary>
        readonly Color PROMPT_BACK_COLOR = Color.LightGray;

        public FeedbackTipDialog()
        {
            this.InitializeComponent();

            // The theme's copy icon is drawn as the panel's background image, so the panel itself
            // acts as the copy button.
            Theme theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            this.plCopyEmail.BackgroundImage = theme.GetPixel16Image("Copy_16.png");
            this.plCopyEmail.Click += new EventHandler(plCopyEmail_Click);
            plCopyEmail.MouseEnter += new EventHandler(plCopyEmail_MouseEntry);
            plCopyEmail.MouseLeave += new EventHandler(plCopyEmail_MouseLeave);

            // The tooltip text comes from the form's resources. It appears after 500 ms and stays
            // for 5 seconds.
            ToolTip toolTip = new ToolTip();
            toolTip.ShowAlways = true;
            toolTip.AutomaticDelay = 500;
            toolTip.AutoPopDelay = 5000;
            toolTip.ReshowDelay = 500;
            toolTip.SetToolTip(plCopyEmail, this.resources.GetString("toolTipCopyEmail"));
        }

        protected void plCopyEmail_Click(object sender, EventArgs e)
        {
            try
            {
                // Clipboard.SetText throws when the text is empty or the clipboard is held
                // elsewhere. The catch logs the error and no prompt is shown.
                Clipboard.SetText(this.lbLine2Email.Text);
                PopupCopiedPrompt();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }

        protected void plCopyEmail_MouseEntry(object sender, EventArgs e)
        {
            this.plCopyEmail.Cursor = Cursors.Hand;
        }

        protected void plCopyEmail_MouseLeave(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;
        }

        protected void btnYes_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form and returns Yes to the caller.
            this.DialogResult = DialogResult.Yes;
        }

        protected void btnNo_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        private void InitPromptPanel()
        {
            _promptPanel = new Panel();
            _promptPanel.BackColor = PROMPT_BACK_COLOR;

            _lineText = new OneLineText();
            _lineText.Text = GarveRel.Search.AdManagement.SR.Prompt_Email_Copied;

            // A Graphics from the panel is needed to measure the text. Four pixels of padding are
            // added on each side horizontally and three vertically, so text measuring 100×14 gives
            // a 108×20 panel.
            using (Graphics g = _promptPanel.CreateGraphics())
            {
                _lineText.UpdateTextSize(g, this.Font);
                Size size = _lineText.GetHintSize();
                Rectangle rect = new Rectangle(0, 0, size.Width + 2 * 4, size.Height + 2 * 3);
                _promptPanel.Size = rect.Size;
                (_lineText as ILayout).AdjustPosition(rect);
            }

            // The text is redrawn on every paint, since the panel holds no child controls.
            _promptPanel.Paint += new PaintEventHandler(panel_Paint);
        }

        private void panel_Paint(object sender, PaintEventArgs e)
        {
            _lineText.Draw(e.Graphics, this.Font);
        }

        private void PopupCopiedPrompt()
        {
            if (_promptPanel == null)
            {
                InitPromptPanel();
            }
            // Anchors the popup 8 px below the copy panel's bottom-left corner, converted from
            // form coordinates to screen coordinates.
            PopupMenuTool.CreatePopup(_promptPanel, PointToScreen(new Point(plCopyEmail.Left, plCopyEmail.Bottom + 8)), PROMPT_BACK_COLOR);

            StartTimer();            
        }

        private void StartTimer()
        {
            // Stops any pending timer first, so repeated clicks restart the one-second countdown
            // instead of leaving an older tick to remove the new popup early.
            CloseTimer();
            _promptTimer = new Timer();
            _promptTimer.Interval = 1000;
            _promptTimer.Tick += new EventHandler(_promptTimer_Tick);
            _promptTimer.Start();
        }

        private void CloseTimer()
        {
            if (_promptTimer != null)
            {
                _promptTimer.Stop();
                _promptTimer.Dispose();
                _promptTimer = null;
            }
        }

        private void _promptTimer_Tick(object sender, EventArgs e)
        {
            // The timer fires only once: it is disposed on its first tick, before the popup is
            // removed.
            CloseTimer();
            PopupMenuTool.RemovePopup(_promptPanel);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackTipDialog));
            this.plNote = new System.Windows.Forms.Panel();
            this.lbLine1 = new System.Windows.Forms.Label();
            this.lbLine2Title = new System.Windows.Forms.Label();
            this.lbLine2Email = new System.Windows.Forms.Label();
            this.plCopyEmail = new System.Windows.Forms.Panel();
            this.lbLine3 = new System.Windows.Forms.Label();
            this.lbLine4 = new System.Windows.Forms.Label();
            this.btnYes = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnNo = new GarveRel.Search.Presentation.Controls.SageButton();
            this.SuspendLayout();
            //
            // plNote
            //
            resources.ApplyResources(this.plNote, "plNote");
            this.plNote.Location = new System.Drawing.Point(10, 10);
            this.plNote.Name = "plNote";
            this.plNote.Size = new System.Drawing.Size(32, 32);
            this.plNote.TabIndex = 0;
            //
            // lbLine1
            //
            resources.ApplyResources(this.lbLine1, "lbLine1");
            this.lbLine1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLine1.Location = new System.Drawing.Point(60, 10);
            this.lbLine1.Margin = new System.Windows.Forms.Padding(0);
            this.lbLine1.Name = "lbLine1";
            this.lbLine1.Size = new System.Drawing.Size(250, 14);
            this.lbLine1.TabIndex = 1;
            //
            // lbLine2Title
            //
            resources.ApplyResources(this.lbLine2Title, "lbLine2Title");
            this.lbLine2Title.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLine2Title.Location = new System.Drawing.Point(60, 34);
            this.lbLine2Title.Margin = new System.Windows.Forms.Padding(0);
            this.lbLine2Title.Name = "lbLine2Title";
            this.lbLine2Title.Size = new System.Drawing.Size(110, 14);
            this.lbLine2Title.TabIndex = 2;
            this.lbLine2Title.AutoSize = true;
            //
            // lbLine2Email
            //
            resources.ApplyResources(this.lbLine2Email, "lbLine2Email");
            this.lbLine2Email.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLine2Email.Location = new System.Drawing.Point(170, 34);
            this.lbLine2Email.Margin = new System.Windows.Forms.Padding(0);
            this.lbLine2Email.Name = "lbLine2Email";
            this.lbLine2Email.Size = new System.Drawing.Size(155, 14);
            this.lbLine2Email.TabIndex = 3;
            //
            // plCopyEmail
            //
            this.plCopyEmail.Location = new System.Drawing.Point(325, 34);
            this.plCopyEmail.Name = "plCopyEmail";
            this.plCopyEmail.Size = new System.Drawing.Size(16, 16);
            this.plCopyEmail.TabIndex = 1;
            //
            // lbLine3
            //
            resources.ApplyResources(this.lbLine3, "lbLine3");
            this.lbLine3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLine3.Location = new System.Drawing.Point(60, 54);
            this.lbLine3.Margin = new System.Windows.Forms.Padding(0);
            this.lbLine3.Name = "lbLine3";
            this.lbLine3.Size = new System.Drawing.Size(250, 14);
            this.lbLine3.TabIndex = 4;
            this.lbLine3.AutoSize = true;
            //
            // lbLine4
            //
            resources.ApplyResources(this.lbLine4, "lbLine4");
            this.lbLine4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLine4.Location = new System.Drawing.Point(60, 96);
            this.lbLine4.Margin = new System.Windows.Forms.Padding(0);
            this.lbLine4.Name = "lbLine4";
            this.lbLine4.Size = new System.Drawing.Size(250, 14);
            this.lbLine4.TabIndex = 5;
            this.lbLine4.AutoSize = true;
            //
            // btnYes
            //
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnYes.Location = new System.Drawing.Point(106, 128);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(70, 22);
            this.btnYes.TabIndex = 6;
            this.btnYes.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            //
            // btnNo
            //
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNo.Location = new System.Drawing.Point(191, 128);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(70, 22);
            this.btnNo.TabIndex = 7;
            this.btnNo.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            //
            // FeedbackTipDialog
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 169);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lbLine4);
            this.Controls.Add(this.lbLine3);
            this.Controls.Add(this.plCopyEmail);
            this.Controls.Add(this.lbLine2Email);
            this.Controls.Add(this.lbLine2Title);
            this.Controls.Add(this.lbLine1);
            this.Controls.Add(this.plNote);
            this.Name = "FeedbackTipDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AutoSize = true;
            this.ResumeLayout(false);

        }

        #endregion
    }
}

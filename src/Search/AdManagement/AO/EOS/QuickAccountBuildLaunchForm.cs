/*
 * A fixed-size introduction dialog showing two rows of image plus titled panel, a hint whose text
 * depends on the customer type, and quit and experience buttons. All controls are placed by
 * EOSInterfaceStyle.FlowLayout. The margins are computed from the auto-sized widths and heights of
 * the labels, so positions follow the text and font. The user's choice is returned through the
 * buttons' DialogResult values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.Search.Presentation.Controls;

using GarveRel.PhoenixManagementObjects.Design.AO;

namespace GarveRel.Search.AdManagement.AO.EOS
{
    public class QuickAccountBuildLaunchForm : Form
    {
        private IContainer components;
        
        private Label title1 = new Label();
        private Label title2 = new Label();
        private Label businessTitle = new Label();
        private Label keywordTitle = new Label();
        private Label businessDesc = new Label();
        private Label keywordDesc = new Label();
        private Label hint = new Label();

        private Panel businessPanel = new Panel();
        private Panel keywordPanel = new Panel();

        private PictureBox businessPic = new PictureBox();
        private PictureBox keywordPic = new PictureBox();

        private Button quitBtn = new Button();
        private Button experienceBtn = new Button();

        /// <summary>
        /// The 680 width is also used to center the first title and the button pair.
        /// </summary>
        private int width = 680;
        private int height = 460;

        /// <summary>
        /// InitializeComponent runs first, so InitControl overwrites the caption and scaling
        /// settings it makes.
        /// </summary>
        public QuickAccountBuildLaunchForm()
        {
            InitializeComponent();

            InitControl();

            InitAction();
        }

        private void InitAction()
        {
            // Closing through these buttons gives the caller Cancel for quit and Yes for
            // experience.
            quitBtn.DialogResult = DialogResult.Cancel;
            experienceBtn.DialogResult = DialogResult.Yes;
        }

        private void InitControl()
        {
            this.Name = "QuickAccountBuildLaunchForm";
            this.Font = EOSInterfaceStyle.contentFont;

            title1.Text = SR.EOS_GUIDE_Title1;
            title1.AutoSize = true;
            title1.ForeColor = EOSInterfaceStyle.titleColor;
            title1.Font = EOSInterfaceStyle.titleFont;
            this.Controls.Add(title1);
            int xMargin = 0;
            // Centers the title by its auto-sized width. For example, a 300-wide title gets a left
            // margin of (680 - 300) / 2 = 190.
            xMargin = (width - title1.Width) / 2;
            title1.Margin = new Padding(xMargin, 45, EOSInterfaceStyle.flowMargin, 40);

            title2.Text = SR.EOS_GUIDE_Title2;
            title2.Margin = new Padding(20, 0, EOSInterfaceStyle.flowMargin, 0);
            title2.AutoSize = true;
            this.Controls.Add(title2);

            businessPic.Image = GarveRel.Search.AdManagement.Properties.Resources.business_desc;
            businessPic.Margin = new Padding(20, 10, 10, 0);
            businessPic.Size = new Size(62, 62);
            this.Controls.Add(businessPic);

            businessPanel.Size = new Size(550, 62);
            businessPanel.BackgroundImage = GarveRel.Search.AdManagement.Properties.Resources.intro_background;
            businessPanel.Margin = new Padding(0, 10, EOSInterfaceStyle.flowMargin, 0);

            businessTitle.Text = SR.EOS_GUIDE_BusinessTitle;
            businessTitle.AutoSize = true;
            businessTitle.Parent = businessPanel;
            businessTitle.BackColor = Color.Transparent;
            businessTitle.ForeColor = EOSInterfaceStyle.titleColor;
            businessTitle.Font = EOSInterfaceStyle.titleFont;
            businessPanel.Controls.Add(businessTitle);
            // xMargin is reused here as a top margin that centers the title vertically in the
            // 62-high panel. For example, a 24-high title gets (62 - 24) / 2 = 19.
            xMargin = (businessPanel.Height - businessTitle.Height) / 2;
            businessTitle.Margin = new Padding(20, xMargin, 5, 0);

            this.Controls.Add(businessPanel);

            keywordPic.Image = GarveRel.Search.AdManagement.Properties.Resources.keyword_select;
            keywordPic.Margin = new Padding(20, 18, 10, 0);
            keywordPic.Size = new Size(62, 62);
            this.Controls.Add(keywordPic);

            keywordPanel.Size = new Size(550, 62);
            keywordPanel.BackgroundImage = GarveRel.Search.AdManagement.Properties.Resources.intro_background;
            keywordPanel.Margin = new Padding(0, 18, EOSInterfaceStyle.flowMargin, 0);
            this.Controls.Add(keywordPanel);

            keywordTitle.Text = SR.EOS_GUIDE_KeywordTitle;
            keywordTitle.AutoSize = true;
            keywordTitle.Parent = keywordPanel;
            keywordTitle.ForeColor = EOSInterfaceStyle.titleColor;
            keywordTitle.Font = EOSInterfaceStyle.titleFont;
            keywordTitle.BackColor = Color.Transparent;
            keywordPanel.Controls.Add(keywordTitle);
            xMargin = (keywordPanel.Height - keywordTitle.Height) / 2;
            keywordTitle.Margin = new Padding(20, xMargin, 5, 0);

            // The wider of the two titles sets a common column, so both descriptions start at the
            // same x position.
            int maxTitleWidth = Math.Max(businessTitle.Width, keywordTitle.Width);

            businessDesc.Text = SR.EOS_GUIDE_BusinessDesc;
            businessDesc.AutoSize = true;
            // The description width is capped at the panel width minus the widest title, the
            // title's 20 and 5 margins, and 30 more. For example, 550 - 100 - 55 = 395. A height
            // of 0 leaves the height unlimited, so the text wraps.
            businessDesc.MaximumSize = new Size(businessPanel.Width - maxTitleWidth - 20 - 5 - 30, 0);
            businessDesc.Parent = businessPanel;
            businessDesc.BackColor = Color.Transparent;
            xMargin = (businessPanel.Height - businessDesc.Height) / 2;
            // The shorter title gets a larger gap. With titles 80 and 100 wide, the business
            // description gets a margin of 25 and the keyword description gets 5.
            businessDesc.Margin = new Padding(5 + maxTitleWidth - businessTitle.Width, xMargin, EOSInterfaceStyle.flowMargin, 0);
            businessPanel.Controls.Add(businessDesc);

            keywordDesc.Text = SR.EOS_GUIDE_KeywordDesc;
            keywordDesc.AutoSize = true;
            keywordDesc.MaximumSize = new Size(keywordPanel.Width - maxTitleWidth - 20 - 5 - 30, 0);
            keywordDesc.Parent = keywordPanel;
            keywordDesc.BackColor = Color.Transparent;
            xMargin = (keywordPanel.Height - keywordDesc.Height) / 2;
            keywordDesc.Margin = new Padding(5 + maxTitleWidth - keywordTitle.Width, xMargin, EOSInterfaceStyle.flowMargin, 0);
            keywordPanel.Controls.Add(keywordDesc);

            if (AOUtil.IsInternalCustomer())
            {
                hint.Text = SR.EOS_GUIDE_Hint(SR.EOS_GUIDE_INNER);
            }
            else
            {
                hint.Text = SR.EOS_GUIDE_Hint(SR.EOS_GUIDE_OUTER);
            }
            hint.Margin = new Padding(20, 24, EOSInterfaceStyle.flowMargin, 0);
            hint.AutoSize = true;
            hint.MaximumSize = new Size(600, 0);
            this.Controls.Add(hint);

            quitBtn.Name = "quitBtn";
            quitBtn.Text = SR.EOS_GUIDE_Quit;
            quitBtn.Size = new Size(80, 25);
            // Centers two 80-wide buttons with a 20-pixel gap between them: (680 - 160 - 20) / 2 =
            // 250.
            xMargin = (width - quitBtn.Width * 2 - 20) / 2;
            quitBtn.Margin = new Padding(xMargin, 58, 20, 0);
            this.Controls.Add(quitBtn);

            experienceBtn.Name = "experienceBtn";
            experienceBtn.Text = SR.EOS_GUIDE_Experience;
            experienceBtn.Size = new Size(80, 25);
            experienceBtn.Margin = new Padding(0, 58, EOSInterfaceStyle.flowMargin, 0);
            this.Controls.Add(experienceBtn);

            this.BackColor = EOSInterfaceStyle.backColor;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            // This replaces the caption set in InitializeComponent, leaving the title bar empty.
            this.Text = "";
            this.Size = new Size(width, height);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ShowInTaskbar = false;
            EOSInterfaceStyle.FlowLayout(this.Controls);
            this.StartPosition = FormStartPosition.CenterParent;

            this.Load += new EventHandler(Form_load);
        }

        /// <summary>
        /// The form is shown before Focus is called because a control accepts focus only when it is
        /// visible. This puts keyboard activation on the experience button.
        /// </summary>
        private void Form_load(object sender, EventArgs e)
        {
            this.Show();
            this.experienceBtn.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "QuickAccountBuildLaunchForm";
        }
    }
}

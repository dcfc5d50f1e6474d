using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Import.Wizard;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard
{
    /// <summary>
    /// The bulk input box of the Beidou import wizard. For image and paster ads it also shows
    /// four default links (click and display link, for PC and mobile) that the read manager puts
    /// into rows that leave them empty.
    /// </summary>
    public class BeidouWizardInputTextBox : WizardInputTextBox
    {
        private readonly TableLayoutPanel linksPanel;
        private readonly TextBox clickLinkBox = new TextBox();
        private readonly TextBox showLinkBox = new TextBox();
        private readonly TextBox mobileClickLinkBox = new TextBox();
        private readonly TextBox mobileShowLinkBox = new TextBox();

        public BeidouWizardInputTextBox()
        {
            linksPanel = new TableLayoutPanel();
            linksPanel.ColumnCount = 2;
            linksPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            linksPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            linksPanel.Dock = DockStyle.Bottom;
            linksPanel.AutoSize = true;
            linksPanel.Visible = false;
            AddLinkRow("Click URL", clickLinkBox);
            AddLinkRow("Display URL", showLinkBox);
            AddLinkRow("Mobile click URL", mobileClickLinkBox);
            AddLinkRow("Mobile display URL", mobileShowLinkBox);
            Controls.Add(linksPanel);
            // The bulk box fills what the link rows leave.
            linksPanel.SendToBack();
        }

        /// <summary>
        /// Shows or hides the default-link rows.
        /// </summary>
        public bool IsShowDefaultLinks
        {
            get { return linksPanel.Visible; }
            set { linksPanel.Visible = value; }
        }

        /// <summary>
        /// Keeps the box from growing wider than the given width when the page's layout shifts.
        /// </summary>
        public void SetMaxWidth(int width)
        {
            MaximumSize = new Size(width, MaximumSize.Height);
        }

        /// <summary>
        /// Shows the link rows of the show type: 0 the default (PC) links, 1 the default and the
        /// mobile links, 2 the mobile links only.
        /// </summary>
        public void ResetUI(int showType)
        {
            bool showDefault = showType == 0 || showType == 1;
            bool showMobile = showType == 1 || showType == 2;
            SetRowVisible(clickLinkBox, showDefault);
            SetRowVisible(showLinkBox, showDefault);
            SetRowVisible(mobileClickLinkBox, showMobile);
            SetRowVisible(mobileShowLinkBox, showMobile);
        }

        public string DefaultClickLink
        {
            get { return clickLinkBox.Text.Trim(); }
        }

        public string DefaultShowLink
        {
            get { return showLinkBox.Text.Trim(); }
        }

        public string DefaultMClickLink
        {
            get { return mobileClickLinkBox.Text.Trim(); }
        }

        public string DefaultMShowLink
        {
            get { return mobileShowLinkBox.Text.Trim(); }
        }

        private void SetRowVisible(TextBox box, bool visible)
        {
            box.Visible = visible;
            // AddLinkRow keeps the row's caption in the box's Tag.
            Control label = box.Tag as Control;
            if (label != null)
            {
                label.Visible = visible;
            }
        }

        private void AddLinkRow(string caption, TextBox box)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            box.Dock = DockStyle.Fill;
            box.Tag = label;
            linksPanel.Controls.Add(label);
            linksPanel.Controls.Add(box);
        }
    }
}

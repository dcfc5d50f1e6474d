/*
 * Dialog that edits one keyword's bid in a NumericUpDown bounded by the validator's MinCproPrice
 * and MaxCproPrice. The constructor sets the starting value. btnOK_Click compares the entered
 * value with the keyword's price. Only a different price is written, through the object manager's
 * UpdateObject.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Sets the bid of one keyword. It opens on the keyword's bid (or its ad group's when the
    /// keyword has none); on OK a changed bid is written to the keyword through the object manager
    /// and the dialog returns OK, an unchanged one closes it with Cancel.
    /// </summary>
    public class KeywordBidEditDialog : SageForm
    {
        /// <summary>
        /// May be null. The dialog then shows no name, and OK always closes it with Cancel.
        /// </summary>
        private readonly PhoenixOrderItem keyword;
        private Label lblKeyword;
        private Label lblPrice;
        private NumericUpDown numPrice;
        private SageButton btnOK;
        private SageButton btnCancel;

        public KeywordBidEditDialog(PhoenixOrderItem keyword)
        {
            this.keyword = keyword;
            InitializeComponent();

            this.lblKeyword.Text = keyword == null ? string.Empty : keyword.Name;
            // The start value is the keyword's price, then the ad group's MaxPrice, then
            // MinCproPrice. It is clamped into the control's range because NumericUpDown throws
            // when Value falls outside Minimum and Maximum.
            double? price = keyword == null ? null : keyword.Price;
            if (!price.HasValue && keyword != null && keyword.ParentAdGroup != null)
            {
                price = keyword.ParentAdGroup.MaxPrice;
            }
            this.numPrice.Value = (decimal)Math.Min(Math.Max(price ?? PhoenixCampaignSyntaxValidator.MinCproPrice,
                PhoenixCampaignSyntaxValidator.MinCproPrice), PhoenixCampaignSyntaxValidator.MaxCproPrice);
        }

        /// <summary>The bid entered.</summary>
        public double Price
        {
            get { return (double)this.numPrice.Value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A keyword with no price of its own counts as changed, so accepting the ad group's
            // price as shown still writes it to the keyword.
            if (this.keyword == null || (this.keyword.Price.HasValue && this.keyword.Price.Value == this.Price))
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            // The property is named by the string form of the enum member.
            SEMObjectManagementManager.Manager.UpdateObject(this.keyword, PhoenixKeywordProperty.Price.ToString(), this.Price);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblKeyword = new Label();
            this.lblPrice = new Label();
            this.numPrice = new NumericUpDown();
            this.btnOK = new SageButton();
            this.btnCancel = new SageButton();
            ((System.ComponentModel.ISupportInitialize)this.numPrice).BeginInit();
            this.SuspendLayout();

            this.lblKeyword.AutoEllipsis = true;
            this.lblKeyword.Location = new Point(12, 12);
            this.lblKeyword.Size = new Size(256, 18);

            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new Point(12, 42);
            this.lblPrice.Text = SR.AO_Columns_Current_Bid;

            this.numPrice.DecimalPlaces = 2;
            this.numPrice.Increment = 0.01m;
            this.numPrice.Minimum = (decimal)PhoenixCampaignSyntaxValidator.MinCproPrice;
            this.numPrice.Maximum = (decimal)PhoenixCampaignSyntaxValidator.MaxCproPrice;
            this.numPrice.Location = new Point(128, 40);
            this.numPrice.Size = new Size(140, 21);

            this.btnOK.Location = new Point(112, 78);
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(193, 78);
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";

            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(280, 115);
            this.Controls.Add(this.lblKeyword);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.numPrice);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = SR.AO_Operaton_Accept_Bid;
            ((System.ComponentModel.ISupportInitialize)this.numPrice).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

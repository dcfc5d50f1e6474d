using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// View shown instead of an empty list: one line of text in its middle.
    /// </summary>
    public class EmptyInfoView : UserControl
    {
        private readonly Label textLabel;

        public EmptyInfoView()
        {
            this.textLabel = new Label();
            this.textLabel.Dock = DockStyle.Fill;
            this.textLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.textLabel.ForeColor = SystemColors.GrayText;
            this.Controls.Add(this.textLabel);
        }

        /// <summary>
        /// The text shown.
        /// </summary>
        public string DisplayText
        {
            get { return this.textLabel.Text; }
            set { this.textLabel.Text = value; }
        }
    }
}

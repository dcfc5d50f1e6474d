using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Strip above an optimization view that shows one or two pieces of information, each in
    /// its own colour, one after the other.
    /// </summary>
    public class AOInfoArea : SageUserControl
    {
        private readonly Label firstLabel;
        private readonly Label secondLabel;

        public AOInfoArea()
        {
            this.firstLabel = new Label();
            this.firstLabel.AutoSize = true;
            this.firstLabel.Location = new Point(8, 8);

            this.secondLabel = new Label();
            this.secondLabel.AutoSize = true;
            this.secondLabel.Location = new Point(8, 8);
            this.secondLabel.Visible = false;

            this.Controls.Add(this.firstLabel);
            this.Controls.Add(this.secondLabel);
            this.Height = 30;
        }

        /// <summary>
        /// Shows one piece of information in the default colour.
        /// </summary>
        public void SetInfoText(string text)
        {
            this.firstLabel.Text = text ?? string.Empty;
            this.firstLabel.ForeColor = Color.Black;
            this.secondLabel.Visible = false;
        }

        /// <summary>
        /// Shows two pieces of information, the second right after the first.
        /// </summary>
        public void SetInfoText(string firstText, Color firstColor, string secondText, Color secondColor)
        {
            this.firstLabel.Text = firstText ?? string.Empty;
            this.firstLabel.ForeColor = firstColor;
            this.secondLabel.Text = secondText ?? string.Empty;
            this.secondLabel.ForeColor = secondColor;
            this.secondLabel.Left = this.firstLabel.Right + 4;
            this.secondLabel.Visible = true;
        }
    }
}

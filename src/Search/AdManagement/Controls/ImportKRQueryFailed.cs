using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// Shown in the import preview when the keyword research of the imported keywords failed.
    /// </summary>
    public class ImportKRQueryFailed : UserControl
    {
        private readonly Label messageLabel;

        public ImportKRQueryFailed()
        {
            this.Height = 40;
            messageLabel = new Label();
            messageLabel.AutoSize = true;
            messageLabel.ForeColor = Color.DimGray;
            messageLabel.Text = "Keyword research failed.";
            Controls.Add(messageLabel);
            SetLocation(this.Width / 2, this.Height / 2);
        }

        /// <summary>
        /// Centres the message on the point (x, y) of the control.
        /// </summary>
        public void SetLocation(int x, int y)
        {
            messageLabel.Location = new Point(System.Math.Max(0, x - messageLabel.Width / 2), System.Math.Max(0, y - messageLabel.Height / 2));
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// The keyword-research note of the import preview: one line of text, shown while the research runs.
    /// </summary>
    public class KRQueryInfo : UserControl
    {
        private readonly Label messageLabel;

        public KRQueryInfo()
        {
            this.Height = 40;
            messageLabel = new Label();
            messageLabel.AutoSize = true;
            messageLabel.ForeColor = Color.DimGray;
            messageLabel.Text = "";
            Controls.Add(messageLabel);
            SetLocation(this.Width / 2, this.Height / 2);
        }

        public void SetLabel(string text)
        {
            Point center = new Point(messageLabel.Left + messageLabel.Width / 2, messageLabel.Top + messageLabel.Height / 2);
            messageLabel.Text = text;
            SetLocation(center.X, center.Y);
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

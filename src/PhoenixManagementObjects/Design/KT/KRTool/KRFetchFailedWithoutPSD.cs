/*
 * A white control that shows one fixed grey message centred in whatever space its host gives it. A
 * one-column table fills the control, and its first and last rows each take half of the spare
 * height. The message label sits in row 1, so it stays centred vertically when the control is
 * resized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KT.KRTool
{
    /// <summary>
    /// Shown in the keyword library's recommendation pane when no account password is held, so no query could run.
    /// </summary>
    public class KRFetchFailedWithoutPSD : UserControl
    {

        private readonly Label messageLabel;

        public KRFetchFailedWithoutPSD()
        {
            this.BackColor = Color.White;
            var layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = 1;
            layout.RowCount = 4;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            // Rows 1 and 2 size to their content, and only row 1 is used. Row 2 stays empty, so it
            // takes no height and leaves the label centred.
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));

            messageLabel = new Label();
            messageLabel.AutoSize = true;
            // With no anchor, the auto-sized label keeps centred horizontally within its cell.
            messageLabel.Anchor = AnchorStyles.None;
            messageLabel.ForeColor = Color.DimGray;
            messageLabel.Text = "Enter the account password to get keyword recommendations.";
            layout.Controls.Add(messageLabel, 0, 1);

            this.Controls.Add(layout);
        }
    }
}

/*
 * Builds a white control that centres one grey message in the space it is given. A one-column
 * table fills the control, and its first and last rows split the spare height between them. The
 * label in row 1 therefore stays centred in both directions when the control is resized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KT.KRTool
{
    /// <summary>
    /// Shown in the keyword library's recommendation pane when the query found no keywords.
    /// </summary>
    public class KRFetchNoResult : UserControl
    {

        private readonly Label messageLabel;

        public KRFetchNoResult()
        {
            this.BackColor = Color.White;
            var layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = 1;
            layout.RowCount = 4;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            // The two AutoSize rows hold only the label in row 1; the empty row 2 takes no height.
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));

            messageLabel = new Label();
            messageLabel.AutoSize = true;
            // Anchor None keeps the auto-sized label centred across its cell.
            messageLabel.Anchor = AnchorStyles.None;
            messageLabel.ForeColor = Color.DimGray;
            messageLabel.Text = "No keywords were recommended for this word.";
            layout.Controls.Add(messageLabel, 0, 1);

            this.Controls.Add(layout);
        }
    }
}

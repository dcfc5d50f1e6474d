/*
 * Lays out a panel at fixed positions with a lower-bound box, an upper-bound box, a no-limit check
 * box and a hidden error label. The no-limit box starts checked and enables the upper box only
 * while it is unchecked. Editing either box hides the error again. MinBudget and MaxBudget read
 * the boxes on every access and fall back to 0 for unparsable text, while Ready checks the same
 * text strictly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.AO.EOS
{
    /// <summary>
    /// The daily budget range in whole yuan: a lower and an upper bound, or no upper bound
    /// (MaxBudget -1). Ready when both are whole numbers not below 0 and the lower is not above
    /// the upper; SetBudgetErrorInfoVisible shows what is wrong.
    /// </summary>
    public class BudgetPanel : Panel
    {
        private readonly TextBox minBox = new TextBox();
        private readonly TextBox maxBox = new TextBox();
        private readonly CheckBox noLimitBox = new CheckBox();
        private readonly Label errorLabel = new Label();

        public BudgetPanel()
        {
            Size = new Size(790, 70);
            Label title = new Label();
            title.Text = SR.EOS_Budget_Title;
            title.AutoSize = true;
            title.ForeColor = EOSInterfaceStyle.titleColor;
            title.Font = EOSInterfaceStyle.titleFont;
            title.Location = new Point(20, 10);
            Controls.Add(title);

            Label minLabel = new Label();
            minLabel.Text = SR.EOS_Budget_Min;
            minLabel.AutoSize = true;
            minLabel.Location = new Point(20, 40);
            Controls.Add(minLabel);
            minBox.Location = new Point(70, 37);
            minBox.Size = new Size(80, 23);
            // Starts at 0, which with no-limit checked makes the panel Ready from the outset.
            minBox.Text = "0";
            Controls.Add(minBox);

            Label maxLabel = new Label();
            maxLabel.Text = SR.EOS_Budget_Max;
            maxLabel.AutoSize = true;
            maxLabel.Location = new Point(160, 40);
            Controls.Add(maxLabel);
            maxBox.Location = new Point(200, 37);
            maxBox.Size = new Size(80, 23);
            // Disabled because no-limit starts checked; the CheckedChanged handler below keeps the
            // two in step.
            maxBox.Enabled = false;
            Controls.Add(maxBox);

            noLimitBox.Text = SR.EOS_Budget_NoLimit;
            noLimitBox.AutoSize = true;
            noLimitBox.Location = new Point(295, 39);
            noLimitBox.Checked = true;
            noLimitBox.CheckedChanged += (s, e) => maxBox.Enabled = !noLimitBox.Checked;
            Controls.Add(noLimitBox);

            errorLabel.Text = SR.EOS_Budget_Error;
            errorLabel.AutoSize = true;
            errorLabel.ForeColor = Color.Red;
            errorLabel.Location = new Point(430, 40);
            errorLabel.Visible = false;
            Controls.Add(errorLabel);

            // Any edit hides a shown error, so the label only reflects the last failed check until
            // the user types again.
            minBox.TextChanged += (s, e) => errorLabel.Visible = false;
            maxBox.TextChanged += (s, e) => errorLabel.Visible = false;
        }

        /// <summary>The lower bound in yuan (0 when the text is not a number).</summary>
        public int MinBudget
        {
            get { return ParseBudget(minBox.Text); }
        }

        /// <summary>The upper bound in yuan, or -1 for no upper bound.</summary>
        public int MaxBudget
        {
            // With no-limit unchecked, an unparsable upper bound reads as 0, not -1.
            get { return noLimitBox.Checked ? -1 : ParseBudget(maxBox.Text); }
        }

        public bool Ready
        {
            get
            {
                int min, max;
                // Unlike ParseBudget, bad text fails here instead of becoming 0, so "12a" gives
                // false; a negative lower bound fails too.
                if (!int.TryParse(minBox.Text.Trim(), out min) || min < 0)
                {
                    return false;
                }
                if (noLimitBox.Checked)
                {
                    return true;
                }
                // No separate check that max is at least 0 is needed, because max >= min >= 0.
                // Equal bounds pass (50 and 50), while 50 and 30 fail.
                return int.TryParse(maxBox.Text.Trim(), out max) && max >= min;
            }
        }

        public void SetBudgetErrorInfoVisible()
        {
            errorLabel.Visible = true;
        }

        private static int ParseBudget(string text)
        {
            int value;
            // Text outside the int range also gives 0.
            return int.TryParse(text.Trim(), out value) ? value : 0;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Input of the seed keywords of a keyword recommendation query: a box with one keyword per
    /// line and the button that hands its distinct non-blank lines to DoKeywordSeedQuery.
    /// </summary>
    public class KRQueryInputCtrl : UserControl
    {
        private readonly Label lblHint = new Label();
        private readonly TextBox textSeeds = new TextBox();
        private readonly Button btnQuery = new Button();

        /// <summary>
        /// Runs the query for the seed keywords.
        /// </summary>
        public Action<string[]> DoKeywordSeedQuery;

        public KRQueryInputCtrl()
        {
            this.lblHint.AutoSize = true;
            this.lblHint.Location = new Point(0, 0);
            this.lblHint.Text = SR.KR_Query_Input_Hint;

            this.textSeeds.Location = new Point(0, 20);
            this.textSeeds.Size = new Size(600, 40);
            this.textSeeds.Multiline = true;
            this.textSeeds.ScrollBars = ScrollBars.Vertical;
            this.textSeeds.WordWrap = false;
            this.textSeeds.TextChanged += (sender, e) => this.btnQuery.Enabled = this.GetKeywords().Length > 0;

            this.btnQuery.Location = new Point(610, 20);
            this.btnQuery.Size = new Size(170, 32);
            this.btnQuery.Text = SR.KR_Query_Input_Button;
            this.btnQuery.Enabled = false;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);

            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.textSeeds);
            this.Controls.Add(this.btnQuery);
            // A bar across the top of the keyword page, above the chosen keywords and the results.
            this.Size = new Size(780, 64);
        }

        /// <summary>
        /// Puts the keywords in the box, one a line.
        /// </summary>
        public void SetKeywords(string[] keywords)
        {
            this.textSeeds.Text = keywords == null ? string.Empty : string.Join(Environment.NewLine, keywords);
        }

        private string[] GetKeywords()
        {
            HashSet<string> seen = new HashSet<string>();
            return this.textSeeds.Lines.Select(l => l.Trim()).Where(l => l.Length > 0 && seen.Add(l)).ToArray();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string[] keywords = this.GetKeywords();
            if (keywords.Length > 0 && this.DoKeywordSeedQuery != null)
            {
                this.DoKeywordSeedQuery(keywords);
            }
        }
    }
}

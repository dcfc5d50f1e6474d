using System;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.KR
{
    /// <summary>
    /// Choice of the recommendation query of the keyword recommendation form. The seed-word page
    /// (index 0) takes the seed words, one a line or separated by commas, and hands them to
    /// DoKeywordSeedQuery on the query button or Enter; a query without a word is refused with a
    /// message.
    /// </summary>
    public class KRQueryTypeCtl : UserControl
    {
        private static readonly char[] WordSeparators = new char[] { '\r', '\n', ',', '，' };

        private readonly TabControl tabQueryType;
        private readonly TabPage pageKeywordSeed;
        private readonly TextBox txtSeedWords;
        private readonly Button btnQuery;

        /// <summary>
        /// Gets the seed words of a query.
        /// </summary>
        public Action<string[]> DoKeywordSeedQuery;

        public KRQueryTypeCtl()
        {
            this.tabQueryType = new TabControl();
            this.pageKeywordSeed = new TabPage("关键词推荐");
            this.txtSeedWords = new TextBox();
            this.btnQuery = new Button();

            this.txtSeedWords.Location = new System.Drawing.Point(6, 6);
            this.txtSeedWords.KeyDown += this.TxtSeedWords_KeyDown;

            this.btnQuery.Text = "推荐";
            // 26 high: Mono draws no caption in a button too low for the line of its CJK fallback
            // font, and the default 23 is too low for "推荐".
            this.btnQuery.Size = new System.Drawing.Size(60, 26);
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += delegate { this.QuerySeedWords(); };

            this.pageKeywordSeed.Controls.Add(this.txtSeedWords);
            this.pageKeywordSeed.Controls.Add(this.btnQuery);
            // The page takes its width only when the tab control is laid out in the form, after
            // the form's one call of ResetSize; each new width lays the box and button out again.
            this.pageKeywordSeed.SizeChanged += delegate { this.ResetSize(); };
            this.tabQueryType.TabPages.Add(this.pageKeywordSeed);
            this.tabQueryType.Dock = DockStyle.Fill;
            this.Controls.Add(this.tabQueryType);
        }

        public void SetSelectedIndex(int index)
        {
            if (index >= 0 && index < this.tabQueryType.TabPages.Count)
            {
                this.tabQueryType.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Lays the seed box and the query button out across the page's width.
        /// </summary>
        public void ResetSize()
        {
            int width = this.pageKeywordSeed.ClientSize.Width;
            this.btnQuery.Location = new System.Drawing.Point(Math.Max(6, width - this.btnQuery.Width - 6), 5);
            this.txtSeedWords.Width = Math.Max(20, this.btnQuery.Left - 12);
        }

        /// <summary>
        /// The trimmed, non-empty seed words typed, each once.
        /// </summary>
        public static string[] ParseSeedWords(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new string[0];
            }
            return text.Split(WordSeparators)
                .Select(w => w.Trim())
                .Where(w => w.Length > 0)
                .Distinct()
                .ToArray();
        }

        private void QuerySeedWords()
        {
            string[] words = ParseSeedWords(this.txtSeedWords.Text);
            if (words.Length == 0)
            {
                SageMessageBox.Show(this, GarveRel.PhoenixManagementObjects.Design.SR.KT_Keywords_Empty_Info,
                    SR.MessageBox_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (this.DoKeywordSeedQuery != null)
            {
                this.DoKeywordSeedQuery(words);
            }
        }

        private void TxtSeedWords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.QuerySeedWords();
            }
        }
    }
}

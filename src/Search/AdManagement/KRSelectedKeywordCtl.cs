using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.KR;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// The keywords picked in the keyword recommendation tools: a box with one keyword per line
    /// (recommended words are appended, the user may edit or paste), with the count against the
    /// limit above it. The picked keywords are the box's distinct non-blank lines; they are kept
    /// in KRController.Controller.DictSelectedKeywords, which the tools read to skip words
    /// already picked, and each change raises OnSelectedKeywordChanged.
    /// </summary>
    public class KRSelectedKeywordCtl : UserControl
    {
        /// <summary>At most this many keywords are saved to the account at once.</summary>
        public const int DefaultMaxKeywordCount = 5000;

        /// <summary>At most this many keywords are grouped by the keyword grouping tool.</summary>
        public const int MaxKRGKeywordCount = 500;

        private readonly int maxKeywordCount;
        private readonly Label lblCount = new Label();
        private readonly LinkLabel linkClear = new LinkLabel();
        private readonly Panel topPanel = new Panel();
        private readonly TextBox textKeywords = new TextBox();
        private List<string> keywords = new List<string>();
        private bool updating;

        public event Action OnSelectedKeywordChanged;

        public KRSelectedKeywordCtl()
            : this(DefaultMaxKeywordCount, true, 0, 0)
        {
        }

        /// <param name="maxKeywordCount">limit shown with the count</param>
        /// <param name="showClearLink">whether the link that empties the box shows</param>
        /// <param name="width">width of the control; 0 leaves it to the container</param>
        /// <param name="height">height of the control; 0 leaves it to the container</param>
        public KRSelectedKeywordCtl(int maxKeywordCount, bool showClearLink, int width, int height)
        {
            this.maxKeywordCount = maxKeywordCount;

            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Height = 22;
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(3, 4);
            this.linkClear.AutoSize = true;
            this.linkClear.Text = SR.KR_Selected_Keyword_Clear;
            this.linkClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkClear.Visible = showClearLink;
            this.linkClear.LinkClicked += (sender, e) => this.ClearSelectedKeyword();
            this.topPanel.Controls.Add(this.lblCount);
            this.topPanel.Controls.Add(this.linkClear);
            this.topPanel.Resize += (sender, e) =>
                this.linkClear.Location = new Point(this.topPanel.Width - this.linkClear.Width - 3, 4);

            this.textKeywords.Dock = DockStyle.Fill;
            this.textKeywords.Multiline = true;
            this.textKeywords.ScrollBars = ScrollBars.Vertical;
            this.textKeywords.WordWrap = false;
            this.textKeywords.MaxLength = 0;
            this.textKeywords.TextChanged += new EventHandler(this.textKeywords_TextChanged);

            this.Controls.Add(this.textKeywords);
            this.Controls.Add(this.topPanel);
            if (width > 0 && height > 0)
            {
                this.Size = new Size(width, height);
            }
            this.UpdateKeywords();
        }

        /// <summary>
        /// False while a change of the box is being taken over.
        /// </summary>
        public bool IsReadyForExport
        {
            get { return !this.updating; }
        }

        /// <summary>
        /// Appends the keywords that are not picked yet.
        /// </summary>
        public void AddKeywords(List<string> newKeywords)
        {
            if (newKeywords == null)
            {
                return;
            }
            HashSet<string> known = new HashSet<string>(this.keywords);
            List<string> toAdd = newKeywords.Select(k => k == null ? string.Empty : k.Trim())
                .Where(k => k.Length > 0 && known.Add(k)).ToList();
            if (toAdd.Count == 0)
            {
                return;
            }
            this.SetText(this.keywords.Concat(toAdd));
        }

        /// <summary>
        /// Makes the picked keywords these.
        /// </summary>
        public void SetKeyword(string[] newKeywords)
        {
            this.SetText(newKeywords ?? new string[0]);
        }

        public void ClearSelectedKeyword()
        {
            this.SetText(new string[0]);
        }

        public bool hasSelectedKeywords()
        {
            return this.keywords.Count > 0;
        }

        public bool IsSelectedKeywordsNumberExceed()
        {
            return this.keywords.Count > this.maxKeywordCount;
        }

        public bool IsSelectedKeywordsNumberExceedKRGCount()
        {
            return this.keywords.Count > MaxKRGKeywordCount;
        }

        /// <summary>
        /// The picked keywords, sorted.
        /// </summary>
        public string[] GetSeletectKeywords()
        {
            return this.keywords.OrderBy(k => k, StringComparer.CurrentCulture).ToArray();
        }

        /// <summary>
        /// The picked keywords in the order they were picked.
        /// </summary>
        public string[] GetSeletectKeywordsNosort()
        {
            return this.keywords.ToArray();
        }

        /// <summary>
        /// The picked keywords in the order they were picked.
        /// </summary>
        public string[] GetSelectedKeywordsWithoutSort()
        {
            return this.GetSeletectKeywordsNosort();
        }

        private void SetText(IEnumerable<string> lines)
        {
            this.textKeywords.Text = string.Join(Environment.NewLine, lines);
            this.textKeywords.SelectionStart = this.textKeywords.TextLength;
            this.textKeywords.ScrollToCaret();
        }

        private void textKeywords_TextChanged(object sender, EventArgs e)
        {
            this.UpdateKeywords();
            if (this.OnSelectedKeywordChanged != null)
            {
                this.OnSelectedKeywordChanged();
            }
        }

        private void UpdateKeywords()
        {
            this.updating = true;
            try
            {
                HashSet<string> seen = new HashSet<string>();
                this.keywords = this.textKeywords.Lines.Select(l => l.Trim())
                    .Where(l => l.Length > 0 && seen.Add(l)).ToList();

                ICollection<string> selected = KRController.Controller.DictSelectedKeywords;
                selected.Clear();
                foreach (string keyword in this.keywords)
                {
                    selected.Add(keyword);
                }

                this.lblCount.Text = SR.KR_Selected_Keyword_Count(this.keywords.Count, this.maxKeywordCount);
                this.lblCount.ForeColor = this.IsSelectedKeywordsNumberExceed() ? Color.Red : SystemColors.ControlText;
            }
            finally
            {
                this.updating = false;
            }
        }
    }
}

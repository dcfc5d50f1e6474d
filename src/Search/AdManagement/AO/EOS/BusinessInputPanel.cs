using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.AO.EOS
{
    /// <summary>
    /// Where the user says what the account promotes: a text box of business words (separated by
    /// commas) and, below it, the words suggested from the landing page (sugPanel); a click on a
    /// suggestion adds it to the text.
    /// </summary>
    public class BusinessInputPanel : Panel
    {
        public readonly TextBox box = new TextBox();
        public readonly SuggestPanel sugPanel;
        private readonly Label title = new Label();

        public BusinessInputPanel()
        {
            Size = new Size(790, 150);
            title.Text = SR.EOS_Business_Input_Title;
            title.AutoSize = true;
            title.ForeColor = EOSInterfaceStyle.titleColor;
            title.Font = EOSInterfaceStyle.titleFont;
            title.Location = new Point(20, 15);
            Controls.Add(title);

            box.Location = new Point(20, 45);
            box.Size = new Size(750, 23);
            Controls.Add(box);

            sugPanel = new SuggestPanel(box);
            sugPanel.Location = new Point(20, 78);
            sugPanel.Size = new Size(750, 62);
            Controls.Add(sugPanel);
        }

        /// <summary>
        /// True when the text holds at least one business word.
        /// </summary>
        public bool IsInputTextValid()
        {
            foreach (string word in box.Text.Split(new char[] { ',', '，' }))
            {
                if (word.Trim().Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The suggested business words; a click appends the word to the text box.
        /// </summary>
        public class SuggestPanel : FlowLayoutPanel
        {
            private readonly TextBox target;

            public SuggestPanel(TextBox target)
            {
                this.target = target;
                WrapContents = true;
                AutoScroll = true;
            }

            /// <summary>
            /// Shows the words under a caption; null (the suggestion could not be had) or no
            /// words shows nothing.
            /// </summary>
            public void AddSuggestBusiness(List<string> words)
            {
                Controls.Clear();
                if (words == null || words.Count == 0)
                {
                    return;
                }
                Label caption = new Label();
                caption.AutoSize = true;
                caption.Text = SR.EOS_Business_Suggest_Title;
                Controls.Add(caption);
                foreach (string word in words)
                {
                    LinkLabel link = new LinkLabel();
                    link.AutoSize = true;
                    link.Text = word;
                    link.LinkClicked += (s, e) => AppendWord(((LinkLabel)s).Text);
                    Controls.Add(link);
                }
            }

            private void AppendWord(string word)
            {
                string text = target.Text.TrimEnd();
                target.Text = text.Length == 0 || text.EndsWith(",") || text.EndsWith("，") ? text + word : text + "," + word;
            }
        }
    }
}

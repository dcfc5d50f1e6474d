using System;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Value editor of a text filter condition: a box for one or more words, one a line.
    /// </summary>
    public class FilterConditionValueTextControl : UserControl
    {
        private readonly TextBox textBox;

        public event Action ValueBeenModified;

        public FilterConditionValueTextControl()
        {
            textBox = new TextBox();
            textBox.Multiline = true;
            textBox.AcceptsReturn = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.Dock = DockStyle.Fill;
            textBox.TextChanged += delegate
            {
                Action handler = ValueBeenModified;
                if (handler != null)
                    handler();
            };
            Controls.Add(textBox);
        }

        public string Value
        {
            get { return textBox.Text; }
            set { textBox.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// The words for display: the non-empty lines, joined by commas.
        /// </summary>
        public string getStrValue()
        {
            return string.Join(",", textBox.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).ToArray());
        }
    }
}

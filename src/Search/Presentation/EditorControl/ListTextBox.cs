using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// A box for a list of words, one a line. InnerText is the typed text; InnerTextChanged is
    /// raised whenever it changes. The box that has the text focus (IsTextFocused) is drawn with a
    /// highlighted border; TextFocusChanged is raised when IsTextFocused changes, so a page can
    /// take the focus mark off its other boxes.
    /// </summary>
    public class ListTextBox : UserControl
    {
        private static readonly Color FocusedBorderColor = Color.FromArgb(79, 122, 176);
        private static readonly Color NormalBorderColor = Color.FromArgb(180, 192, 203);

        private readonly TextBox _textBox;
        private bool _isTextFocused;

        public event EventHandler TextFocusChanged;

        public event EventHandler InnerTextChanged;

        public ListTextBox()
        {
            _textBox = new TextBox();
            _textBox.Multiline = true;
            _textBox.AcceptsReturn = true;
            _textBox.WordWrap = false;
            _textBox.ScrollBars = ScrollBars.Both;
            _textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            _textBox.Dock = DockStyle.Fill;
            _textBox.TextChanged += new EventHandler(_textBox_TextChanged);
            _textBox.Enter += new EventHandler(_textBox_Enter);
            Padding = new Padding(2);
            Controls.Add(_textBox);
        }

        /// <summary>
        /// The typed words, one a line.
        /// </summary>
        [DefaultValue("")]
        public string InnerText
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// Whether this box holds the text focus; setting it redraws the border.
        /// </summary>
        [DefaultValue(false)]
        public bool IsTextFocused
        {
            get { return _isTextFocused; }
            set
            {
                if (_isTextFocused != value)
                {
                    _isTextFocused = value;
                    Invalidate();
                    EventHandler handler = TextFocusChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        private void _textBox_Enter(object sender, EventArgs e)
        {
            IsTextFocused = true;
        }

        private void _textBox_TextChanged(object sender, EventArgs e)
        {
            EventHandler handler = InnerTextChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(_isTextFocused ? FocusedBorderColor : NormalBorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}

/*
 * A WinForms text box that shows a grey placeholder hint while it is empty and unfocused, and
 * limits how many bytes its content may take in a chosen encoding. The hint is written into Text
 * itself, so callers read the real value through GetText. OnTextChanged, OnGotFocus and
 * OnLostFocus swap the hint in and out and set the colour. WndProc catches typed characters and
 * pastes and asks IsByteLenValid whether the text would still fit MaxByteLength, counting the
 * current selection as replaced. If it would not fit, the message is dropped and
 * InvalidInputHandler is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace GarveRel.Search.Presentation.Controls
{
    public class EditorTextBox : TextBox
    {
        /// <summary>
        /// Win32 message identifiers. WndProc acts only on WM_CHAR and WM_PASTE and passes every
        /// other message to the base handler.
        /// </summary>
        private const int WM_CONTEXTMENU = 0x007B;
        private const int WM_CHAR = 0x0102;
        private const int WM_CUT = 0x0300;
        private const int WM_COPY = 0x0301;
        private const int WM_PASTE = 0x0302;
        private const int WM_CLEAR = 0x0303;
        private const int WM_UNDO = 0x0304;

        private ToolTip toolTip;
        public Action InvalidInputHandler;
        private string hintText;

        /// <summary>
        /// 锁对象
        /// </summary>
        private object instanceLock = new object();

        public EditorTextBox()
        {
            InitControl();
            InitData();
        }

        private void InitControl()
        {
            this.toolTip = new ToolTip();
        }

        private void InitData()
        {
            HintTextColor = System.Drawing.Color.FromArgb(204, 204, 204);
            NormalTextColor = System.Drawing.Color.Black;
            try
            {
                // Where the GB2312 code page is not available, GetEncoding throws
                // ArgumentException and the platform default encoding is used. Byte limits then
                // count in that encoding.
                TextEncoding = Encoding.GetEncoding("GB2312");
            }
            catch (ArgumentException)
            {
                TextEncoding = Encoding.Default;
            }
        }

        [DefaultValue("")]
        public string HintText
        {
            get
            {
                return hintText;
            }
            set
            {
                hintText = value;
                // Setting Text raises OnTextChanged, which sets NormalTextColor while the text is
                // non-empty. The hint colour is therefore applied after the assignment so that it
                // wins.
                if (string.IsNullOrEmpty(this.Text))
                {
                    this.Text = hintText;
                    this.ForeColor = HintTextColor;
                }
            }
        }

        public Color HintTextColor { get; set; }
        public Color NormalTextColor { get; set; }

        /// <summary>
        /// 文本编码
        /// </summary>
        public Encoding TextEncoding { get; set; }

        /// <summary>
        /// 文本框最大支持的字节数
        /// </summary>
        [DefaultValue(0)]
        public int MaxByteLength { get; set; }

        /// <summary>
        /// 最大行数
        /// </summary>
        [DefaultValue(0)]
        public int MaxTextLines { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Writing HintText here re-enters this method. That inner call sees non-empty text and
            // sets NormalTextColor, so the outer call must set HintTextColor after it.
            if (string.IsNullOrEmpty(this.Text) && !this.Focused && !string.IsNullOrEmpty(HintText))
            {
                this.Text = HintText;
                this.ForeColor = HintTextColor;
            }
            else
            {
                this.ForeColor = NormalTextColor;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Clears the box only when it still shows the hint, so text the user typed is kept
            // when focus returns.
            if (!string.IsNullOrEmpty(hintText) && this.Text.Equals(hintText))
            {
                this.Text = string.Empty;
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (string.IsNullOrEmpty(this.Text) && !this.Focused && !string.IsNullOrEmpty(HintText))
            {
                this.Text = HintText;
                this.ForeColor = HintTextColor;
            }
            else
            {
                this.ForeColor = NormalTextColor;
            }
        }

        public string GetText()
        {
            // Text equal to HintText is reported as empty, including text the user typed that
            // happens to match the hint. When HintText is null, Equals is false and Text is
            // returned unchanged.
            if (this.Text.Equals(HintText))
            {
                return string.Empty;
            }

            return this.Text;
        }

        #region 消息管理

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_CHAR:
                    // Codes 3, 22, 24 and 26 are the characters produced by Ctrl+C, Ctrl+V, Ctrl+X
                    // and Ctrl+Z. Code 13 is Enter and code 8 is Backspace. These pass through
                    // without a length check, and a paste is checked separately under WM_PASTE.
                    int keyCode = (int)m.WParam;
                    bool isBackSpace = keyCode == 8;
                    bool isCtrl = keyCode == 24 || keyCode == 22 || keyCode == 26 || keyCode == 3 || keyCode == 13; // crtl - x, v, z, c, enter
                    if (!isBackSpace && !isCtrl)
                    {
                        char c = (char)keyCode;
                        // Returning without calling base swallows the character, so the box is
                        // left unchanged.
                        if (!IsByteLenValid(c.ToString()))
                            return;
                    }
                    base.WndProc(ref m);
                    break;

                case WM_PASTE:
                    IDataObject idata = Clipboard.GetDataObject();
                    // Only text clipboard data is measured, and any other format goes straight to
                    // the base handler. A paste that would overflow is rejected whole rather than
                    // truncated.
                    if (idata.GetDataPresent(DataFormats.Text))
                    {
                        string text = (string)idata.GetData(DataFormats.Text);
                        if (!IsByteLenValid(text))
                        {
                            m.Result = IntPtr.Zero;
                            return;
                        }
                    }
                    base.WndProc(ref m);
                    break;

                default:
                    // -- 执行其余消息 --
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// 当前值是否符合要求，以为还有选中状态影响输入，因此检验时需要选中的文本长度
        /// </summary>
        private bool IsByteLenValid(string text)
        {
            // A MaxByteLength of zero or less means no limit.
            if (0 >= MaxByteLength)
                return true;

            int strByteLen = GetByteLength(text);
            int strDataByteLen = GetByteLength(this.Text);
            int selectedByteLen = GetByteLength(this.SelectedText);

            // The result is the current bytes minus the selection, which the input replaces, plus
            // the new bytes. Example: MaxByteLength 10, Text "abcdef" (6 bytes), "cd" selected (2
            // bytes), pasting two Chinese characters (4 bytes in GB2312): 6 - 2 + 4 = 8, which
            // fits.
            if (MaxByteLength < strDataByteLen - selectedByteLen + strByteLen)
            {
                try
                {
                    if (InvalidInputHandler != null)
                    {
                        InvalidInputHandler();
                    }
                }
                catch (Exception)
                { }
                return false;
            }

            return true;
        }

        private int GetByteLength(string text)
        {
            return TextEncoding.GetByteCount(text);
        }

        private bool IsLineValid()
        {
            // Returns true only when there is no line limit or the box is single-line. Every other
            // case returns false without counting lines.
            if (0 >= MaxTextLines || !this.Multiline)
                return true;

            return false;
        }
        #endregion

    }
}

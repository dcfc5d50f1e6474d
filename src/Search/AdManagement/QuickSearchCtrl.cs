/*
 * Provides a search box whose icon switches between search and cancel. Enter or an icon click
 * submits the trimmed text through the OnSearch callback. preSearch remembers the last submitted
 * text and canCancel decides whether the icon click searches or resets. Resetting sends an empty
 * string to OnSearch and restores the idle state, including when the box is left empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Properties;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement
{
    public partial class QuickSearchCtrl : UserControl
    {
        private static Color borderColor = Color.FromArgb(0xBB, 0xBB, 0xBB);

        /// <summary>
        /// Receives the trimmed search text, or String.Empty when the search is reset.
        /// </summary>
        public Action<string> OnSearch;
        /// <summary>
        /// Last submitted text; empty when nothing has been searched since the last reset.
        /// </summary>
        private string preSearch;

        //搜索和重置按钮切换
        private bool canCancel;

        public QuickSearchCtrl()
        {
            InitializeComponent();
            InitControl();
            InitSearch();
        }

        #region 初始化界面及变量
        private void InitControl()
        {
            InitEventHandler();

            imgSearch.Visible = true;

            MaxInputLength = 1024;
        }

        public string SearchText
        {
            // Whitespace-only input trims to empty, so DoSearch treats it as no input.
            get { return String.IsNullOrEmpty(txtInput.GetText()) ? String.Empty : txtInput.GetText().Trim(); }
            set { txtInput.Text = value; }
        }

        public string Comment
        {
            get { return txtInput.HintText; }
            set { txtInput.HintText = value; }
        }

        public int MaxInputLength
        {
            get { return txtInput.MaxByteLength; }
            set { txtInput.MaxByteLength = value; }
        }

        /// <summary>
        /// Widths above the designer width of 160 are ignored. For width 120, the text box becomes
        /// 107 wide and the icon moves to x 97.
        /// </summary>
        public void SetWidth(int width)
        {
            if (width > 160) return;

            panel1.Size = new Size(width, panel1.Height);
            Size = new Size(width, Height);
            txtInput.Size = new Size(width - 13, txtInput.Height);
            imgSearch.Location = new Point(width - 23, imgSearch.Location.Y);
            panel1.Invalidate();
        }

        /// <summary>
        /// Without focus, the hint is reassigned (Comment reads HintText). With focus, the text is
        /// cleared and set to black for typing.
        /// </summary>
        private void InitSearch()
        {
            imgSearch.Image = Resources.Search_Default;
            canCancel = false;
            preSearch = String.Empty;
            SearchText = String.Empty;

            if (!txtInput.Focused)
            {
                txtInput.HintText = Comment;
                return;
            }
            txtInput.Text = String.Empty;
            txtInput.ForeColor = Color.Black;
        }

        /// <summary>
        /// Skips empty input. After a search, the icon becomes cancel so the next click resets.
        /// </summary>
        private void DoSearch()
        {
            if (String.IsNullOrEmpty(SearchText)) return;

            if (null != OnSearch) OnSearch(SearchText);

            preSearch = SearchText;
            imgSearch.Image = Resources.Search_Cancel;
            canCancel = true;
        }

        public void ResetSearch()
        {
            if (null != OnSearch) OnSearch(String.Empty);
            InitSearch();
        }
        #endregion

        #region 事件处理函数
        private void InitEventHandler()
        {
            panel1.Paint += panel_Paint;
            txtInput.TextChanged += input_TextChanged;
            txtInput.KeyDown += input_KeyDown;
            txtInput.Leave += input_Leave;
            txtInput.LostFocus += input_LostFocus;
            imgSearch.Click += imgSearch_Click;
        }

        private void panel_Paint(object sender, PaintEventArgs e)
        {
            var rectangle = panel1.ClientRectangle;
            var borderRec = new Rectangle(rectangle.Left, panel1.ClientRectangle.Top,
                                          panel1.ClientRectangle.Width, panel1.ClientRectangle.Height);
            ControlPaint.DrawBorder(e.Graphics, borderRec,
                borderColor, 1, ButtonBorderStyle.Solid, //left
                borderColor, 1, ButtonBorderStyle.Solid, //top
                borderColor, 1, ButtonBorderStyle.Solid, //right
                borderColor, 1, ButtonBorderStyle.Solid);//bottom
        }

        /// <summary>
        /// Enter does nothing when nothing was searched and the box is empty. It resets when the
        /// box was emptied after a search, and searches otherwise.
        /// </summary>
        private void input_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            if (String.IsNullOrEmpty(preSearch) && String.IsNullOrEmpty(SearchText)) return;
            if (String.IsNullOrEmpty(SearchText))
            {
                ResetSearch();
                return;

            }
            DoSearch();
        }

        /// <summary>
        /// After searching "abc", retyping "abc" or clearing the box shows the cancel icon. Typing
        /// "abd" shows the search icon, so a click searches the new text.
        /// </summary>
        private void input_TextChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(preSearch))
            {
                imgSearch.Image = Resources.Search_Default;
                canCancel = false;
                return;
            }
            if (preSearch.Equals(SearchText) || String.IsNullOrEmpty(SearchText))
            {
                imgSearch.Image = Resources.Search_Cancel;
                canCancel = true;
                return;
            }
            imgSearch.Image = Resources.Search_Default;
            canCancel = false;
        }

        /// <summary>
        /// Leave and LostFocus both reset when the box is empty on leaving.
        /// </summary>
        private void input_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(SearchText))
                ResetSearch();
        }

        private void input_LostFocus(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(SearchText))
                ResetSearch();
        }

        /// <summary>
        /// canCancel, set by DoSearch and input_TextChanged, decides between resetting and
        /// searching.
        /// </summary>
        private void imgSearch_Click(object sender, EventArgs e)
        {
            if (canCancel)
            {
                ResetSearch();
                return;
            }

            DoSearch();
        }
        #endregion
    }
}

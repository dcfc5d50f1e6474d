/*
 * A Windows Forms control with a text box and a button that turns the typed text into a quick
 * filter and passes it to one filter service container. A button click or the Enter key runs
 * SearchButton_Click, which trims the text, ignores empty input, builds a QuickFilter and sets it
 * on the exclude container or the default one, chosen by the constructor flag. Construction
 * subscribes to the shared CultureChanger, and Dispose unsubscribes. A culture change reapplies
 * the culture, then restores the button text and position. Focus changes swap a border colour
 * field and repaint the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using GarveRel.Shared.CultureChanger;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Search.AdManagement.Filter.Beidou;

namespace GarveRel.Search.AdManagement.Beidou
{
    public class BeidouQuickSearch : UserControl
    {
        string previousSearchString = string.Empty;

        /// <summary>
        /// Holds the last trimmed string sent as a filter; only SearchButton_Click writes it.
        /// </summary>
        string searchText = string.Empty;

        string comment = string.Empty;

        /// <summary>
        /// Border colours for the text box: the focus handlers set tbBorderColor to
        /// ENTER_BORDER_COLOR on focus and back to DEFAULT_BORDER_COLOR on blur.
        /// </summary>
        readonly Color DEFAULT_BORDER_COLOR = System.Drawing.ColorTranslator.FromHtml("#DFDFDF");
        readonly Color ENTER_BORDER_COLOR = System.Drawing.ColorTranslator.FromHtml("#CFCFCF");

        /// <summary>
        /// False unless the bool constructor set it; it decides which container receives each
        /// filter.
        /// </summary>
        private bool isExcludeTab;

        private Color tbBorderColor;

        object instanceLock = new object();

        /// <summary>
        /// Order matters: InitControl positions SearchButton from the text box, which
        /// InitializeComponent must create first.
        /// </summary>
        public BeidouQuickSearch()
        {
            InitializeComponent();
            InitControl();
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// The flag is set after this() returns, so it is only read later, when a search runs,
        /// never during construction.
        /// </summary>
        public BeidouQuickSearch(bool isExclude)
            : this()
        {
            isExcludeTab = isExclude;
        }

        /// <summary>
        /// Only empties the text box; no Set call is made on any container.
        /// </summary>
        public void clearSearch()
        {
            this.QuickSearchTextBox.Text = string.Empty;
        }

        private void QuickSearchTextBox_GotFocus(object sender, EventArgs e)
        {
            tbBorderColor = ENTER_BORDER_COLOR;
            this.Invalidate();
        }

        private void QuickSearchTextBox_LostFocus(object sender, EventArgs e)
        {
            tbBorderColor = DEFAULT_BORDER_COLOR;
            this.Invalidate();
        }

        /// <summary>
        /// Repaints without changing tbBorderColor, so the colour still follows focus, not the
        /// pointer.
        /// </summary>
        private void QuickSearchTextBox_MouseLeave(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Reset also calls this, so it restores the default border colour, localized button text,
        /// empty text and computed button position.
        /// </summary>
        private void InitControl()
        {
            this.tbBorderColor = this.DEFAULT_BORDER_COLOR;
            this.SearchButton.Text = SR.QUICKSEARCH_BUTTON;
            this.QuickSearchTextBox.Text = String.Empty;
            // Places the button 5 pixels right of the text box and 1 pixel higher; with the
            // designer values, X = 3 + 185 + 5 = 193 and Y = 3 - 1 = 2.
            this.SearchButton.Location = new Point(this.QuickSearchTextBox.Location.X + this.QuickSearchTextBox.Width + 5, this.QuickSearchTextBox.Location.Y-1);
        }

        /// <summary>
        /// Called only from Dispose, so it must stay paired with the subscribe in the constructor.
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // Reapplying the culture can reset the button text and size, so text and position are
            // set again afterwards.
            CultureChanger.Instance.ApplyCultureToForm(this);
            this.SearchButton.Text = SR.QUICKSEARCH_BUTTON;
            this.SearchButton.Location = new Point(this.QuickSearchTextBox.Location.X + this.QuickSearchTextBox.Width + 5, this.QuickSearchTextBox.Location.Y-1);
        }

        /// <summary>
        /// Restores the control's look and text only; it sends no filter.
        /// </summary>
        public void Reset()
        {
            this.InitControl();
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            // Whitespace-only or empty input sends no filter and leaves the text box unchanged.
            if (string.IsNullOrEmpty(this.QuickSearchTextBox.Text.Trim()))
            {
                return;
            }

            // The box shows the trimmed text, so the user sees exactly the string that was
            // filtered.
            this.QuickSearchTextBox.Text = this.searchText = this.QuickSearchTextBox.Text.Trim();

            // A new filter object is built for each search.
            QuickFilter quickFilter = new QuickFilter();

            quickFilter.QueryString = searchText;

            // The exclude tab writes to ExcludeContainer and returns, so only one container ever
            // gets the filter per click.
            if (isExcludeTab)
            {
                BeidouFilterServiceContainer.ExcludeContainer.GetService(FilterType.QuickFilter).Set(quickFilter);
                return;
            }

            // Non-exclude searches go to the default container, whose member is named Intance.
            BeidouFilterServiceContainer.Intance.GetService(FilterType.QuickFilter).Set(quickFilter);
        }

        /// <summary>
        /// Other keys pass through to the text box unchanged.
        /// </summary>
        private void QuickSearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the same path as a click; the handler ignores its arguments, so nulls
                // are fine.
                this.SearchButton_Click(null, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the disposing path unsubscribes; a finalizer call skips it.
            if (disposing)
            {
                if (components != null)
                {
                    this.components.Dispose();
                }
                // The shared CultureChanger keeps this control alive until this unsubscribe runs.
                this.UnsubscribeCultureChangedEvent();
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// These fields are created in InitializeComponent and are null until it runs.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox QuickSearchTextBox;
        private BeidouButton SearchButton;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Designer layout: panel1 holds both controls. QuickSearchTextBox's BorderStyle is
        /// assigned twice, and the later Fixed3D value stays. InitControl then replaces
        /// SearchButton's designer text and location (194, 4), giving (193, 2).
        /// </summary>
        private void InitializeComponent()
        {
            this.QuickSearchTextBox = new System.Windows.Forms.TextBox();
            this.SearchButton = new BeidouButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // QuickSearchTextBox
            // 
            this.QuickSearchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.QuickSearchTextBox.Location = new System.Drawing.Point(3, 3);
            this.QuickSearchTextBox.Name = "QuickSearchTextBox";
            this.QuickSearchTextBox.Size = new System.Drawing.Size(185, 21);
            this.QuickSearchTextBox.TabIndex = 4;
            this.QuickSearchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.QuickSearchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuickSearchTextBox_KeyDown);
            this.QuickSearchTextBox.GotFocus += new System.EventHandler(this.QuickSearchTextBox_GotFocus);
            this.QuickSearchTextBox.LostFocus += new System.EventHandler(this.QuickSearchTextBox_LostFocus);
            this.QuickSearchTextBox.MouseLeave += new System.EventHandler(this.QuickSearchTextBox_MouseLeave);
            // 
            // SearchButton
            // 
            this.SearchButton.AccessibleDescription = "SearchButton";
            this.SearchButton.AccessibleName = "SearchButton";
            this.SearchButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.SearchButton.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SearchButton.Location = new System.Drawing.Point(194, 4);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(52, 23);
            this.SearchButton.StyleName = "BeidouButton";
            this.SearchButton.TabIndex = 2;
            this.SearchButton.Text = "搜索";
            this.SearchButton.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.QuickSearchTextBox);
            this.panel1.Controls.Add(this.SearchButton);
            this.panel1.Location = new System.Drawing.Point(6, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(249, 28);
            this.panel1.TabIndex = 5;
            // 
            // BeidouQuickSearch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BeidouQuickSearch";
            this.Size = new System.Drawing.Size(258, 34);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

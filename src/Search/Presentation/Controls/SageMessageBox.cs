/*
 * Shows a modal message box built as a form of its own. The constructor creates an icon box, a
 * wrapping label and three hidden buttons. SetButtons then shows and labels the buttons needed for
 * the MessageBoxButtons value and sets the form's CancelButton. Sizing and placement wait for the
 * Load event (CMessageBox_Load), which measures the text, fits the form around it and centres the
 * visible buttons along the bottom. The static Show overloads fill in default values, build one
 * box, show it modally and dispose of it, returning the clicked button's DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// The program's message box: the same calls as MessageBox.Show (text, caption, buttons, icon,
    /// default button, owner), shown as a form of the program's own. The buttons are button1,
    /// button2 and button3 from the left; a derived dialog may change them in CMessageBox_Load.
    /// </summary>
    public class SageMessageBox : Form
    {
        /// <summary>
        /// Gap in pixels around the content and between icon, text and buttons.
        /// </summary>
        private const int MarginSize = 16;
        private const int ButtonWidth = 80;
        private const int ButtonGap = 8;
        /// <summary>
        /// The text column is at least this wide, so short messages still give a box of reasonable
        /// width.
        /// </summary>
        private const int MinTextWidth = 220;
        /// <summary>
        /// The label wraps at this width; its height is unlimited.
        /// </summary>
        private const int MaxTextWidth = 420;

        protected Button button1;
        protected Button button2;
        protected Button button3;
        protected Label labelMessage;
        protected PictureBox pictureBoxIcon;

        /// <summary>
        /// Kept from the constructor; SetButtons reads _buttons, and Load reads the icon and
        /// default-button values.
        /// </summary>
        private readonly MessageBoxButtons _buttons;
        private readonly MessageBoxIcon _icon;
        private readonly MessageBoxDefaultButton _defaultButton;

        public SageMessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
        {
            _buttons = buttons;
            _icon = icon;
            _defaultButton = defaultButton;

            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            labelMessage = new Label();
            pictureBoxIcon = new PictureBox();
            // Layout is held until every control is added; ResumeLayout(false) does not lay out
            // here, because CMessageBox_Load places everything.
            SuspendLayout();
            labelMessage.AutoSize = true;
            labelMessage.MaximumSize = new Size(MaxTextWidth, 0);
            labelMessage.Text = message ?? string.Empty;
            pictureBoxIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            Controls.Add(pictureBoxIcon);
            Controls.Add(labelMessage);
            foreach (Button b in new[] { button1, button2, button3 })
            {
                b.Size = new Size(ButtonWidth, 23);
                // Buttons start hidden; SetButton shows only the ones the chosen button set uses.
                b.Visible = false;
                Controls.Add(b);
            }
            Text = caption ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            // Called after the controls exist, because it sets text and visibility on them.
            SetButtons();
            // Load runs just before the box first appears, after any derived constructor, so
            // layout sees the final text and buttons.
            Load += new EventHandler(CMessageBox_Load);
        }

        /// <summary>
        /// Fills the buttons from the left in MessageBox order. An unlisted value leaves every
        /// button hidden, and Load then finds an empty visible list.
        /// </summary>
        private void SetButtons()
        {
            switch (_buttons)
            {
                case MessageBoxButtons.OK:
                    SetButton(button1, "OK", DialogResult.OK);
                    // Escape and the close box give OK when OK is the only choice.
                    CancelButton = button1;
                    break;
                case MessageBoxButtons.OKCancel:
                    SetButton(button1, "OK", DialogResult.OK);
                    SetButton(button2, "Cancel", DialogResult.Cancel);
                    CancelButton = button2;
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    SetButton(button1, "Abort", DialogResult.Abort);
                    SetButton(button2, "Retry", DialogResult.Retry);
                    SetButton(button3, "Ignore", DialogResult.Ignore);
                    // This set has no Cancel, so no CancelButton is set and the title-bar controls
                    // are hidden.
                    ControlBox = false;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    SetButton(button1, "Yes", DialogResult.Yes);
                    SetButton(button2, "No", DialogResult.No);
                    SetButton(button3, "Cancel", DialogResult.Cancel);
                    CancelButton = button3;
                    break;
                case MessageBoxButtons.YesNo:
                    SetButton(button1, "Yes", DialogResult.Yes);
                    SetButton(button2, "No", DialogResult.No);
                    // As with Abort/Retry/Ignore: no cancel choice, so no CancelButton and no
                    // control box.
                    ControlBox = false;
                    break;
                case MessageBoxButtons.RetryCancel:
                    SetButton(button1, "Retry", DialogResult.Retry);
                    SetButton(button2, "Cancel", DialogResult.Cancel);
                    CancelButton = button2;
                    break;
            }
        }

        private static void SetButton(Button button, string text, DialogResult result)
        {
            button.Text = text;
            button.DialogResult = result;
            button.Visible = true;
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    // MessageBoxIcon.None and any unlisted value give no icon, and the label then
                    // starts at the left margin.
                    return null;
            }
        }

        /// <summary>
        /// Lays the box out: icon, text, then the visible buttons centred at the bottom; the
        /// default button takes the focus.
        /// </summary>
        protected virtual void CMessageBox_Load(object sender, EventArgs e)
        {
            Icon icon = GetIcon(_icon);
            int textLeft = MarginSize;
            if (icon != null)
            {
                // pictureBoxIcon auto-sizes to the bitmap, so its Right and Height read below
                // follow the icon's real size.
                pictureBoxIcon.Image = icon.ToBitmap();
                pictureBoxIcon.Location = new Point(MarginSize, MarginSize);
                textLeft = pictureBoxIcon.Right + MarginSize;
            }
            pictureBoxIcon.Visible = icon != null;
            Size textSize = labelMessage.PreferredSize;
            // The text is centred vertically against the icon when the icon is the taller of the
            // two.
            int contentHeight = Math.Max(textSize.Height, icon != null ? pictureBoxIcon.Height : 0);
            labelMessage.Location = new Point(textLeft, MarginSize + (contentHeight - textSize.Height) / 2);

            // Only the buttons that SetButtons (or a derived Load) made visible are laid out, in
            // left-to-right order.
            Button[] visible = Array.FindAll(new[] { button1, button2, button3 }, b => b.Visible);
            int buttonsWidth = visible.Length * ButtonWidth + Math.Max(0, visible.Length - 1) * ButtonGap;
            // Width is the larger of text row and button row. Example without an icon: a 100-pixel
            // text widens to 220, giving 16+220+16 = 252; three buttons give 3*80 + 2*8 = 256,
            // plus 32 = 288, so the form is 288 wide.
            int width = Math.Max(textLeft + Math.Max(textSize.Width, MinTextWidth) + MarginSize, buttonsWidth + 2 * MarginSize);
            int buttonTop = MarginSize + contentHeight + MarginSize;
            // 23 is the button height set in the constructor.
            ClientSize = new Size(width, buttonTop + 23 + MarginSize);
            // Continuing the example: (288 - 256) / 2 = 16, so the first button starts at x = 16.
            int x = (width - buttonsWidth) / 2;
            foreach (Button b in visible)
            {
                b.Location = new Point(x, buttonTop);
                x += ButtonWidth + ButtonGap;
            }

            // The default is an index into the visible buttons. Example: YesNo with Button3 gives
            // index 2, but only two buttons are visible, so no AcceptButton is set and the focus
            // stays where the form puts it.
            int defaultIndex = _defaultButton == MessageBoxDefaultButton.Button3 ? 2
                : _defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
            if (defaultIndex < visible.Length)
            {
                AcceptButton = visible[defaultIndex];
                ActiveControl = visible[defaultIndex];
            }
        }

        #region Show overloads
        public static DialogResult Show(string text)
        {
            // Overloads without an owner pass null, so the box is shown without an owner window.
            return Show(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
        {
            return Show(null, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Show with the box named by boxType (its Name and AccessibleName), so that a caller and
        /// UI automation can tell one kind of question from another.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton, string boxType)
        {
            // The using block disposes of the form once ShowDialog returns.
            using (SageMessageBox box = new SageMessageBox(text, caption, buttons, icon, defaultButton))
            {
                box.Name = boxType;
                box.AccessibleName = boxType;
                // This overload takes no owner, so the box is always shown without an owner
                // window.
                return box.ShowDialog();
            }
        }

        public static DialogResult Show(IWin32Window owner, string text)
        {
            return Show(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            using (SageMessageBox box = new SageMessageBox(text, caption, buttons, icon, defaultButton))
            {
                // A null owner falls back to the ownerless ShowDialog.
                return owner != null ? box.ShowDialog(owner) : box.ShowDialog();
            }
        }

        /// <summary>
        /// Show with the first button's text given (e.g. a plain "I know" in place of "OK").
        /// </summary>
        public static DialogResult ShowWithFirstButtonText(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, string button1Text)
        {
            using (SageMessageBox box = new SageMessageBox(text, caption, buttons, icon, MessageBoxDefaultButton.Button1))
            {
                // The text is set before showing, so it replaces whatever SetButtons wrote; the
                // button keeps its fixed width of 80.
                box.button1.Text = button1Text;
                return owner != null ? box.ShowDialog(owner) : box.ShowDialog();
            }
        }
        #endregion
    }
}

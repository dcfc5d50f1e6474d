using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// Tracks hover and left-button press on the controls it is hooked to and reports the
    /// changes through the callbacks a ribbon control sets.
    /// </summary>
    public class MouseEventStrategy
    {
        public bool IsMouseHover { get; private set; }

        public bool IsMouseDown { get; private set; }

        /// <summary>
        /// Called with true when the pointer enters and false when it leaves.
        /// </summary>
        public Action<bool> MouseHoverStateChangeAction { get; set; }

        /// <summary>
        /// Called when the left button is released over the control it was pressed on.
        /// </summary>
        public EventHandler ClickEventHandler { get; set; }

        public EventHandler MouseLeftButtonDown { get; set; }

        public EventHandler MouseLeftButtonUp { get; set; }

        public void AddControlMouseEvent(Control control)
        {
            control.MouseEnter += Control_MouseEnter;
            control.MouseLeave += Control_MouseLeave;
            control.MouseDown += Control_MouseDown;
            control.MouseUp += Control_MouseUp;
        }

        private void SetMouseHover(bool isHover)
        {
            if (IsMouseHover != isHover)
            {
                IsMouseHover = isHover;
                if (MouseHoverStateChangeAction != null)
                {
                    MouseHoverStateChangeAction(isHover);
                }
            }
        }

        private void Control_MouseEnter(object sender, EventArgs e)
        {
            SetMouseHover(true);
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            IsMouseDown = false;
            SetMouseHover(false);
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            IsMouseDown = true;
            if (MouseLeftButtonDown != null)
            {
                MouseLeftButtonDown(sender, e);
            }
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            bool wasDown = IsMouseDown;
            IsMouseDown = false;
            if (MouseLeftButtonUp != null)
            {
                MouseLeftButtonUp(sender, e);
            }
            // A click is a press and a release on the same control, with the pointer still on it.
            Control control = sender as Control;
            if (wasDown && control != null && control.ClientRectangle.Contains(e.Location))
            {
                if (ClickEventHandler != null)
                {
                    ClickEventHandler(sender, e);
                }
            }
        }
    }
}

/*
 * Shows a larger copy of a template thumbnail in a drop-down beside a registered frame once the
 * mouse has rested on it for half a second. One shared instance is used. Add hooks mouse enter and
 * leave on the frame and all its descendants, EnableHook switches previews on, and Dispose
 * switches them off and forgets the frames. After Dispose, Add and EnableHook must be called again
 * for the next page. The drop-down and its PictureBox are built on first use and reused, and they
 * show the thumbnail's own Image object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.EditTool.Admaker
{
    /// <summary>
    /// Enlarged preview of the media library's templates: once EnableHook is called, resting the
    /// mouse on a registered thumbnail frame (Add) shows its picture at its own size (at most
    /// 600x400) beside the pointer, until the mouse leaves it. Dispose forgets the frames and hides
    /// the preview; the instance then serves the next page.
    /// </summary>
    public class MousePreview
    {
        private const int MaxWidth = 600;
        private const int MaxHeight = 400;
        /// <summary>
        /// Created when the class is first used; every page shares this instance, its timer and its
        /// popup.
        /// </summary>
        private static readonly MousePreview instance = new MousePreview();

        private readonly List<SelectControl> controls = new List<SelectControl>();
        private readonly Timer hoverTimer;
        private ToolStripDropDown popup;
        private PictureBox pictureBox;
        private SelectControl hovered;
        private bool enabled;

        private MousePreview()
        {
            // A Windows Forms timer, so Tick runs on the UI thread; Tick stops the timer, so each
            // start gives a single 500 ms delay.
            this.hoverTimer = new Timer();
            this.hoverTimer.Interval = 500;
            this.hoverTimer.Tick += (sender, e) =>
            {
                this.hoverTimer.Stop();
                ShowPreview();
            };
        }

        public static MousePreview Instance
        {
            get { return instance; }
        }

        public void Add(SelectControl control)
        {
            // Null and already registered frames are ignored, so handlers are never attached
            // twice.
            if (control == null || this.controls.Contains(control))
            {
                return;
            }
            this.controls.Add(control);
            AttachTo(control, control);
        }

        /// <summary>
        /// Starts showing previews for the registered frames.
        /// </summary>
        public void EnableHook()
        {
            this.enabled = true;
        }

        public void Dispose()
        {
            // The hooked handlers stay on the old controls; clearing the list is what makes
            // OnEnter ignore them from now on.
            this.enabled = false;
            this.hoverTimer.Stop();
            this.hovered = null;
            HidePreview();
            this.controls.Clear();
        }

        private void AttachTo(Control control, SelectControl frame)
        {
            // Every descendant reports to its frame, and controls added later are hooked through
            // ControlAdded, so the preview works whichever child the pointer is over.
            control.MouseEnter += (sender, e) => OnEnter(frame);
            control.MouseLeave += (sender, e) => OnLeave(frame);
            control.ControlAdded += (sender, e) => AttachTo(e.Control, frame);
            foreach (Control child in control.Controls)
            {
                AttachTo(child, frame);
            }
        }

        private void OnEnter(SelectControl frame)
        {
            // Beyond the enabled flag, the frame must still be registered, because handlers hooked
            // before a Dispose are never removed.
            if (!this.enabled || !this.controls.Contains(frame))
            {
                return;
            }
            this.hovered = frame;
            // Stop then Start restarts the full delay, so moving to another frame waits another
            // 500 ms before its preview.
            this.hoverTimer.Stop();
            this.hoverTimer.Start();
        }

        private void OnLeave(SelectControl frame)
        {
            // Moving between the frame and its content leaves one and enters the other; the
            // preview goes only when the pointer is outside the frame.
            if (frame.IsDisposed || !frame.ClientRectangle.Contains(frame.PointToClient(Control.MousePosition)))
            {
                this.hoverTimer.Stop();
                this.hovered = null;
                HidePreview();
            }
        }

        private void ShowPreview()
        {
            SelectControl frame = this.hovered;
            AdThumbnailControl content = frame == null ? null : frame.Content as AdThumbnailControl;
            // Nothing is shown while the thumbnail has no picture yet; the timer is not restarted,
            // so the preview appears only on the next entry.
            if (!this.enabled || content == null || content.Image == null || frame.IsDisposed)
            {
                return;
            }
            Image image = content.Image;
            // Pictures are fitted inside 600x400 without being enlarged: 1200x400 gets scale 0.5
            // and becomes 600x200. Math.Max keeps very thin pictures at least 1 pixel high or
            // wide, so 3000x2 becomes 600x1.
            float scale = Math.Min(1f, Math.Min((float)MaxWidth / image.Width, (float)MaxHeight / image.Height));
            Size size = new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
            EnsurePopup();
            this.pictureBox.Image = image;
            // The host item does not size itself (AutoSize is off), so it gets the same size as
            // the picture box.
            this.pictureBox.Size = size;
            ((ToolStripControlHost)this.popup.Items[0]).Size = size;
            // Shown to the right of the frame with a 4-pixel gap, top edges aligned.
            this.popup.Show(frame, new Point(frame.Width + 4, 0));
        }

        private void HidePreview()
        {
            if (this.popup != null && this.popup.Visible)
            {
                this.popup.Close();
            }
            // Also drops the picture box's reference to the thumbnail's image.
            if (this.pictureBox != null)
            {
                this.pictureBox.Image = null;
            }
        }

        private void EnsurePopup()
        {
            if (this.popup != null)
            {
                return;
            }
            this.pictureBox = new PictureBox();
            this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox.BackColor = Color.White;
            ToolStripControlHost host = new ToolStripControlHost(this.pictureBox);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            this.popup = new ToolStripDropDown();
            // With AutoClose off, the drop-down stays open when the pointer moves or focus
            // changes; only HidePreview closes it.
            this.popup.AutoClose = false;
            this.popup.Padding = new Padding(1);
            this.popup.Items.Add(host);
        }
    }
}

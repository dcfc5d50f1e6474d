/*
 * Draws one media library template as a clickable tile: a picture area above a one-line name
 * strip, plus an orange "默认" tag over the top-left corner for the default template. The picture
 * area shows a gray "加载中..." text until SetImage supplies a file that loads as an image. SetImage
 * may be called from any thread and is moved onto the UI thread before it touches the picture. The
 * control owns the loaded Image and disposes it when it is replaced or the control is disposed.
 * Mouse enter and leave are forwarded through two public delegate fields.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement.Beidou;

namespace GarveRel.Beidou.Design.EditTool.Admaker
{
    /// <summary>
    /// One template of the media library: its picture (shown once SetImage has the downloaded
    /// file; "加载中..." until then) zoomed above its name, with a "默认" tag on the default
    /// template. MouseHoverAction and MouseLeaveAction report the mouse entering and leaving it.
    /// </summary>
    public class AdThumbnailControl : UserControl
    {
        /// <summary>
        /// Height in pixels of the name strip at the bottom; the picture area is what remains above
        /// it after the 4-pixel margins.
        /// </summary>
        private const int NameHeight = 20;
        private readonly AdThumbnail ad;
        private readonly bool isDefault;
        private Image image;

        public Action MouseHoverAction;
        public Action MouseLeaveAction;

        public AdThumbnailControl(AdThumbnail ad, bool isDefault)
        {
            this.ad = ad;
            this.isDefault = isDefault;
            // UserPaint, AllPaintingInWmPaint and double buffering put all drawing in OnPaint
            // without flicker, and ResizeRedraw repaints the whole tile on every resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.White;
            this.Cursor = Cursors.Hand;
            this.Size = new Size(200, 110);
        }

        public AdThumbnail Ad
        {
            get { return this.ad; }
        }

        public long ID
        {
            // 0 when the control was made without an ad.
            get { return this.ad == null ? 0 : this.ad.ID; }
        }

        /// <summary>
        /// The picture shown, null until SetImage loaded one.
        /// </summary>
        public Image Image
        {
            get { return this.image; }
        }

        /// <summary>
        /// Shows the downloaded picture of the template; may be called from a download thread.
        /// A file that is missing or not a picture leaves the control showing its name only.
        /// </summary>
        public void SetImage(string path, string extension, int width, int height)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke returns before the load runs, so the caller cannot tell whether the
                // picture was shown; on the UI thread the repeated call passes the InvokeRequired
                // test and does the load.
                this.BeginInvoke(new Action(() => SetImage(path, extension, width, height)));
                return;
            }
            // The control may have been closed between the download finishing and the queued call
            // running.
            if (this.IsDisposed)
            {
                return;
            }
            Image loaded = null;
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    // Reading the bytes first means the file is not kept open; the MemoryStream is
                    // left open because GDI+ reads an image from its stream for the image's whole
                    // life.
                    loaded = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
                }
            }
            catch (ArgumentException)
            {
                loaded = null;
            }
            catch (IOException)
            {
                loaded = null;
            }
            // The old picture is released even when the new load failed, so a bad file puts the
            // tile back to its loading text.
            if (this.image != null)
            {
                this.image.Dispose();
            }
            this.image = loaded;
            this.Invalidate();
        }

        /// <summary>
        /// Called on every mouse enter, with no system hover delay.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (this.MouseHoverAction != null)
            {
                this.MouseHoverAction();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.MouseLeaveAction != null)
            {
                this.MouseLeaveAction();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // With the default 200x110 size the picture area is (4, 4, 192, 82). Math.Max holds
            // sizes at 0 for tiles smaller than the margins, and drawing the picture is then
            // skipped.
            Rectangle picture = new Rectangle(4, 4, Math.Max(this.Width - 8, 0), Math.Max(this.Height - NameHeight - 8, 0));
            if (this.image != null && picture.Width > 0 && picture.Height > 0)
            {
                // Scale is capped at 1, so pictures are only shrunk. A 384x100 picture gets scale
                // 0.5 and is drawn 192x50 at (4, 20). A 96x41 picture keeps its size and is
                // centred at (52, 24).
                float scale = Math.Min(1f, Math.Min((float)picture.Width / this.image.Width, (float)picture.Height / this.image.Height));
                int w = (int)(this.image.Width * scale);
                int h = (int)(this.image.Height * scale);
                g.DrawImage(this.image, picture.X + (picture.Width - w) / 2, picture.Y + (picture.Height - h) / 2, w, h);
            }
            else
            {
                TextRenderer.DrawText(g, "加载中...", this.Font, picture, Color.Gray,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            // The name strip ends 2 pixels above the bottom edge and starts at y 88 with the
            // default height; long names are cut with an ellipsis on one line.
            Rectangle name = new Rectangle(4, this.Height - NameHeight - 2, Math.Max(this.Width - 8, 0), NameHeight);
            TextRenderer.DrawText(g, this.ad == null ? string.Empty : this.ad.Name, this.Font, name, this.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            // The tag is drawn last so it covers the top-left corner of the picture.
            if (this.isDefault)
            {
                Rectangle tag = new Rectangle(4, 4, 36, 18);
                using (Brush brush = new SolidBrush(Color.FromArgb(229, 146, 90)))
                {
                    g.FillRectangle(brush, tag);
                }
                TextRenderer.DrawText(g, "默认", this.Font, tag, Color.White,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        /// <summary>
        /// The image is disposed only when disposing is true, not on the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.image != null)
            {
                this.image.Dispose();
                this.image = null;
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Single clickable picture for the icon pickers. It draws its image scaled down to fit inside the
 * padding and draws a frame while Selected is true. A click sets Selected and raises Choosed, and
 * clearing the other icons is left to the listener. The public constructor loads the picture from
 * a file and disposes it with the control. The internal constructor shows a picture the caller
 * owns and never disposes it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.EditTool.IconsLib
{
    /// <summary>
    /// One icon of the icon library: the picture, zoomed into the control, with the selection
    /// frame drawn around it while Selected. A click selects it and raises Choosed.
    /// </summary>
    public class ImgSelector : UserControl
    {
        private Image image;
        private bool selected;
        /// <summary>
        /// True only for a picture this control loaded itself; Dispose releases the picture only in
        /// that case.
        /// </summary>
        private bool ownsImage;

        /// <summary>
        /// Raised when the user clicks the icon.
        /// </summary>
        public event EventHandler Choosed;

        /// <summary>
        /// Shows the picture stored at path (nothing when it is missing or not a picture).
        /// </summary>
        public ImgSelector(string path) : this(LoadImage(path), path)
        {
            // This runs after the chained constructor, so a file that failed to load leaves
            // ownsImage false and leaves nothing to dispose.
            this.ownsImage = this.image != null;
        }

        internal ImgSelector(Image image, string path)
        {
            this.image = image;
            this.ImagePath = path;
            // All painting happens in OnPaint with double buffering. A resize repaints the whole
            // control, so the centred picture moves with it.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.Size = new Size(64, 64);
            this.Padding = new Padding(4);
            this.Cursor = Cursors.Hand;
            this.BackColor = Color.White;
        }

        public Image Image
        {
            get { return this.image; }
        }

        public string ImagePath { get; private set; }

        public bool Selected
        {
            get { return this.selected; }
            set
            {
                // The control repaints only when the value really changes; setting the same value
                // again does nothing.
                if (this.selected != value)
                {
                    this.selected = value;
                    this.Invalidate();
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Selected is set before Choosed is raised, so a listener already sees this icon as
            // selected.
            this.Selected = true;
            if (this.Choosed != null)
            {
                this.Choosed(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = new Rectangle(this.Padding.Left, this.Padding.Top,
                this.Width - this.Padding.Horizontal, this.Height - this.Padding.Vertical);
            // At the default 64 by 64 size with padding 4, the area is 56 by 56. Nothing is drawn
            // when there is no picture or when the padding leaves no room.
            if (this.image != null && area.Width > 0 && area.Height > 0)
            {
                // Zoomed to fit, centred, never enlarged beyond its own size.
                float scale = Math.Min(1f, Math.Min((float)area.Width / this.image.Width, (float)area.Height / this.image.Height));
                // Example: a 112 by 56 picture in a 56 by 56 area gets scale 0.5 and is drawn 56
                // by 28 at (4, 18). A 32 by 32 picture keeps scale 1 and is drawn at (16, 16).
                int w = (int)(this.image.Width * scale);
                int h = (int)(this.image.Height * scale);
                e.Graphics.DrawImage(this.image, area.X + (area.Width - w) / 2, area.Y + (area.Height - h) / 2, w, h);
            }
            if (this.selected)
            {
                using (Pen pen = new Pen(Color.FromArgb(229, 146, 90), 2f))
                {
                    // Inset alignment keeps the 2-pixel frame inside the rectangle. The rectangle
                    // ends one pixel short of the width and height so that the right and bottom
                    // edges show.
                    pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                    e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only a picture loaded by this control is disposed; a caller's picture stays usable
            // after this control is gone.
            if (disposing && this.ownsImage && this.image != null)
            {
                this.image.Dispose();
                this.image = null;
            }
            base.Dispose(disposing);
        }

        private static Image LoadImage(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            try
            {
                // The bytes are read first so the file is closed at once. The MemoryStream is not
                // disposed because a GDI+ image made from a stream needs that stream for as long
                // as the image lives.
                return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
            }
            catch (ArgumentException)
            {
                // Bytes that are not a picture make Image.FromStream throw ArgumentException, and
                // a failed read gives IOException; in both cases the control shows no picture.
                return null;
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}

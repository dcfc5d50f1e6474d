using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;

namespace GarveRel.Beidou.Design.TabPages.PicCreativeTabPage
{
    /// <summary>
    /// Preview popup of an image creative: shows the creative's local picture at the given size
    /// beside the hovered cell. A Flash creative cannot be played here, so its Flash icon is shown
    /// instead. The caller opens and closes it (AutoClose off).
    /// </summary>
    public class ImgPopUp : ToolStripDropDown
    {
        private readonly PictureBox pictureBox;
        private readonly ToolStripControlHost host;

        public ImgPopUp()
        {
            this.pictureBox = new PictureBox();
            this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox.BackColor = Color.White;
            this.pictureBox.Margin = Padding.Empty;
            this.host = new ToolStripControlHost(this.pictureBox);
            this.host.Margin = Padding.Empty;
            this.host.Padding = Padding.Empty;
            this.host.AutoSize = false;
            this.Padding = new Padding(1);
            this.AutoSize = true;
            this.Items.Add(this.host);
            this.FocusOnOpen = true;
        }

        /// <summary>
        /// Whether the popup takes the keyboard focus when it opens; when off, the control it is
        /// shown over keeps the focus.
        /// </summary>
        public bool FocusOnOpen { get; set; }

        /// <summary>
        /// Opens the popup at position (in the coordinates of control). imagePath is the local
        /// file, possibly followed by "?" and the creative's URL parameter, which is not part of
        /// the file name.
        /// </summary>
        public void Show(Control control, Point position, string imagePath, BeidouCreativeType adType, Size size)
        {
            Image image = adType == BeidouCreativeType.Flash ? null : LoadImage(imagePath);
            ReleaseImage();
            if (image == null)
            {
                image = adType == BeidouCreativeType.Flash ? ImageTool.FlashIcon : ImageTool.ImgDownloadFailedIcon;
                this.pictureBox.Tag = null;
            }
            else
            {
                // Marks the picture as loaded here, so Close disposes it.
                this.pictureBox.Tag = image;
            }
            this.pictureBox.Image = image;
            this.pictureBox.Size = size;
            this.host.Size = size;
            this.Show(control, position);
            if (!this.FocusOnOpen)
            {
                control.Focus();
            }
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            base.OnClosed(e);
            ReleaseImage();
        }

        private void ReleaseImage()
        {
            Image loaded = this.pictureBox.Tag as Image;
            this.pictureBox.Image = null;
            this.pictureBox.Tag = null;
            if (loaded != null)
            {
                loaded.Dispose();
            }
        }

        /// <summary>
        /// Reads the file into memory so that it is not locked while shown; null when it is missing
        /// or not a picture.
        /// </summary>
        private static Image LoadImage(string imagePath)
        {
            if (string.IsNullOrEmpty(imagePath))
            {
                return null;
            }
            int query = imagePath.IndexOf('?');
            string file = query >= 0 ? imagePath.Substring(0, query) : imagePath;
            if (!File.Exists(file))
            {
                return null;
            }
            try
            {
                return Image.FromStream(new MemoryStream(File.ReadAllBytes(file)));
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}

/*
 * Modal icon picker. btnBrowse_Click reads the file into memory, scales it onto a square Bitmap,
 * and stores the result together with the file's extension and format. It also shows the result in
 * the preview and enables OK. The remove, OK and cancel buttons close the form through their
 * DialogResult, without code here.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using GarveRel.Beidou.Design.TabPages.PicCreativeTabPage;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.TabPages.TextCreativeTabPage
{
    /// <summary>
    /// Chooses the icon of text creatives. OK with a picture chosen gives NewIcon (the picture
    /// scaled to the icon size, the caller disposes it) and the file's extension and format
    /// (OldFileExtension, OldRawFormat); "删除图标" closes with DialogResult.Ignore, to take the
    /// icon off; Cancel changes nothing.
    /// </summary>
    public class ImgEditorForm : SageForm
    {
        private PictureBox picPreview;
        private Button btnBrowse;
        private Button btnRemove;
        private Button btnOK;
        private Button btnCancel;
        private Label lblTip;

        public ImgEditorForm()
        {
            InitializeComponent();
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // OK stays disabled until btnBrowse_Click has loaded a picture.
            this.btnOK.Enabled = false;
        }

        /// <summary>
        /// The icon chosen, null when none was.
        /// </summary>
        public Bitmap NewIcon { get; private set; }

        /// <summary>
        /// Extension of the chosen file, with its dot (".png").
        /// </summary>
        public string OldFileExtension { get; private set; }

        /// <summary>
        /// Format of the chosen file.
        /// </summary>
        public ImageFormat OldRawFormat { get; private set; }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "图片文件(*.jpg;*.jpeg;*.png;*.gif)|*.jpg;*.jpeg;*.png;*.gif";
                // Cancelling the file dialog keeps whatever picture was chosen before.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                FileInfo file = new FileInfo(dialog.FileName);
                // The file length in bytes is checked against IMG_MAX_SIZE. The message shows the
                // limit divided by 1000 as KB.
                if (file.Length > ImageTool.IMG_MAX_SIZE)
                {
                    SageMessageBox.Show(this, string.Format("图片不能大于{0}KB。", ImageTool.IMG_MAX_SIZE / 1000), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Bitmap icon;
                ImageFormat format;
                // Image.FromStream throws ArgumentException for data it cannot read as an image,
                // which also covers a renamed file that passes the filter. The previous choice
                // then stays.
                try
                {
                    // Read through a copy so the file is not held open.
                    using (Image source = Image.FromStream(new MemoryStream(File.ReadAllBytes(file.FullName))))
                    {
                        // RawFormat is the encoding of the file as read, for example Png for a
                        // PNG. It is taken before source is disposed.
                        format = source.RawFormat;
                        int size = ImageTool.IMG_WIDTH_HEIGHT;
                        icon = new Bitmap(size, size);
                        using (Graphics g = Graphics.FromImage(icon))
                        {
                            // The whole source is stretched onto the square. It is not cropped, so
                            // a 200×100 picture comes out squashed sideways.
                            g.DrawImage(source, new Rectangle(0, 0, size, size), new Rectangle(0, 0, source.Width, source.Height), GraphicsUnit.Pixel);
                        }
                    }
                }
                catch (ArgumentException)
                {
                    SageMessageBox.Show(this, "无法读取该图片。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The earlier icon is disposed only after the new one has loaded. A failed load
                // never loses the previous choice.
                if (this.NewIcon != null)
                {
                    this.NewIcon.Dispose();
                }
                this.NewIcon = icon;
                // The extension is lowercased, so ".PNG" becomes ".png".
                this.OldFileExtension = file.Extension.ToLowerInvariant();
                this.OldRawFormat = format;
                // The preview shows the same Bitmap as NewIcon, not a copy. Disposing NewIcon
                // while the form is shown also disposes the preview's image.
                this.picPreview.Image = icon;
                this.btnOK.Enabled = true;
            }
        }

        /// <summary>
        /// btnRemove closes with Ignore but leaves NewIcon as it is, so a picture browsed before
        /// removing is still held.
        /// </summary>
        private void InitializeComponent()
        {
            this.picPreview = new PictureBox();
            this.btnBrowse = new Button();
            this.btnRemove = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblTip = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // picPreview
            // 
            this.picPreview.BorderStyle = BorderStyle.FixedSingle;
            this.picPreview.Location = new Point(12, 12);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new Size(64, 64);
            this.picPreview.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new Point(90, 12);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(100, 25);
            this.btnBrowse.TabIndex = 0;
            this.btnBrowse.Text = "选择图片...";
            // 
            // btnRemove
            // 
            this.btnRemove.DialogResult = DialogResult.Ignore;
            this.btnRemove.Location = new Point(90, 46);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(100, 25);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "删除图标";
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(12, 86);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "支持jpg、png、gif格式的图片。";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(116, 112);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // ImgEditorForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 149);
            this.Controls.Add(this.picPreview);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImgEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "创意图标";
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

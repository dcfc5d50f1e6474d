/*
 * Displays one plugin as a row with an icon, a name-and-version link, a description, a state label
 * and a toggle button. Callers set Image, pName, Version, Desc and PlgState, and each setter
 * shortens or derives its text or picture and pushes it straight into the child controls. PlgState
 * also switches the icon between the original bitmap and a grayscale copy, which is rebuilt
 * whenever the image changes. Text is cut and wrapped by its GB2312 byte count, so a two-byte
 * character counts double. Clicking the button raises PluginClickHandler with this row's RowId,
 * and hovering over the row or any child tints the whole row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PluginManagement;
using GarveRel.PluginInterface;
using System.Text;

namespace GarveRel.Search.AdManagement.Plugin.controls
{
    /// <summary>
    /// 插件元素页面控件
    /// </summary>
    public class PluginElementCtrl : UserControl
    {
        /// <summary>
        /// Stays -1 until the caller assigns RowId; it is passed unchanged in the arguments of
        /// every button click.
        /// </summary>
        private int rowId = -1;

        #region 构造函数
        /// <summary>
        /// 插件元素页面控件构造函数
        /// </summary>
        public PluginElementCtrl()
        {
            // Must run before initIcon, which reads and writes icon and abstractLabel, which exist
            // only after InitializeComponent creates them.
            InitializeComponent();
            initIcon();
        }
        #endregion

        #region attributes
        #region pluginClickHandler
        /// <summary>
        /// Raised only from opBtn_Click; the custom add/remove accessors simply combine into this
        /// private delegate.
        /// </summary>
        EventHandler<OpEventArgs> pluginClickHandler;
        /// <summary>
        /// 插件点击事件
        /// </summary>
        public event EventHandler<OpEventArgs> PluginClickHandler
        {
            add { pluginClickHandler += value; }
            remove { pluginClickHandler -= value; }
        }
        #endregion pluginClickHandler

        #region plgStateChanged
        EventHandler<OpEventArgs> plgStateChanged;
        /// <summary>
        /// 插件状态切换事件
        /// </summary>
        public event EventHandler<OpEventArgs> PlgStateChanged
        {
            add { plgStateChanged += value; }
            remove { plgStateChanged -= value; }
        }
        #endregion plgStateChanged

        #region RowId
        /// <summary>
        /// 插件行ID
        /// </summary>
        public int RowId
        {
            get { return rowId; }
            set { rowId = value; }
        }
        #endregion RowId

        #region plgState
        /// <summary>
        /// Drives the description colour, the icon choice and the button caption; states other than
        /// Enabled and Disabled give black text and no icon.
        /// </summary>
        PluginState plgState;
        /// <summary>
        /// 插件状态
        /// </summary>
        public PluginState PlgState
        {
            get
            {
                return plgState;
            }
            set
            {
                plgState = value;
                // Refreshes every state-dependent child control at once, so setting the same state
                // again still repaints them.
                PluginStateChanged();                
            }
        }
        #endregion plgState

        #region image
        Bitmap image;
        private string desc;
        private string pname;
        private string version;

        /// <summary>
        /// 插件图标
        /// </summary>
        public Bitmap Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
                // Rebuilds the gray copy first because getIconByState may return grayImage; a null
                // bitmap throws inside getGrayIcon when it reads Height.
                afterImageChanged();
            }
        }
        #endregion image

        #region Desc
        /// <summary>
        /// 插件描述
        /// </summary>
        public string Desc
        {
            get { return desc; }
            set
            {
                // Up to 160 GB2312 bytes on two lines; for example, 100 ASCII characters fit but
                // are split after the 82nd character onto a second line.
                desc = regularText(value, 160, false);
                this.abstractLabel.Text = desc;
            }
        }
        #endregion

        #region pName
        /// <summary>
        /// 插件名称
        /// </summary>
        public string pName
        {
            get { return pname; }
            set
            {
                pname = regularText(value, 60, true);
                // Both pName and Version rebuild this text, so whichever is set first shows the
                // other as empty, for example " v1.0" before a name is set.
                nameUrl.Text = pname + " v" + version;
            }
        }
        #endregion

        #region Version
        /// <summary>
        /// 插件版本号
        /// </summary>
        public string Version
        {
            get { return version; }
            set
            {
                // Version is limited to 20 bytes on one line, so a longer value is cut and ends
                // with "...".
                version = regularText(value, 20, true);
                nameUrl.Text = pname + " v" + version;
            } 
        }
        #endregion

        #endregion attributes

        #region methods

        #region afterImageChanged
        /// <summary>
        /// 插件ICON图标改变 事件后的处理
        /// </summary>
        private void afterImageChanged()
        {
            // Deriving the gray bitmap here keeps it in step with the newest image, so a later
            // switch to Disabled shows the matching picture.
            grayImage = getGrayIcon();
            icon.Image = getIconByState();
        }
        #endregion afterImageChanged

        #region PluginStateChanged
        /// <summary>
        /// 插件状态改变 事件后的处理
        /// </summary>
        public void PluginStateChanged()
        {
            abstractLabel.ForeColor = getForeColorByState();
            stateLabel.Text = getStateTextByState();
            icon.Image = getIconByState();
            // The button offers the opposite action: Disable while enabled, and Enable for any
            // other state.
            opBtn.Text = (plgState == PluginState.Enabled) ? SR.Disable : SR.Enable;
        }
        #endregion PluginStateChanged

        #region regularText
        /// <summary>
        /// 插件描述内容符合控件格式化处理
        /// </summary> 
        /// <param name="s">要格式化的字符串</param>
        /// <param name="max">最大字节数</param>
        /// <param name="isSingleLine">是否仅支持1行</param>
        /// <returns>格式化后的文本</returns>
        public static string regularText(string s, int max, bool isSingleLine)
        {
            // A null string throws here, and an empty one returns "" because no loop runs. Bytes
            // are summed one character at a time, so the break index j is the first character that
            // pushes the count past the limit.
            char[] chars = s.ToCharArray();
            int byteLen=GetByteLength(s);
            string ellipsis = "...";
            // Byte budget of the first line for text that fits within max; this is 82 ASCII
            // characters or 41 two-byte characters.
            int WidthPerBi = 82;
            if (byteLen <= max)
            {
                if (!isSingleLine)
                {
                    int i = 0;
                    for (int j = 0; j < chars.Length; j++)
                    {
                        i += GetByteLength(chars[j].ToString());
                        if (i > WidthPerBi)
                        {
                            // Only one line break is inserted; for example, 100 ASCII characters
                            // give 82 characters, a newline and the remaining 18.
                            return s.Substring(0, j) + Environment.NewLine + s.Substring(j, s.Length - j);
                        }
                    }
                }                
                return s;
            }
            else
            {
                int i = 0;
                for (int j = 0; j < chars.Length; j++)
                {
                    i += GetByteLength(chars[j].ToString());
                    if (i > max)
                    {
                        // Example with 200 ASCII characters and max 160: the count first exceeds
                        // 160 at j = 160. Single-line mode returns the first 160 characters plus
                        // "...". Otherwise it returns 81 characters, a newline, the next 79 and
                        // "...".
                        return isSingleLine ?
                            s.Substring(0, j) + ellipsis : s.Substring(0, (j / 2 + 1)) + Environment.NewLine + s.Substring(j / 2 + 1, j / 2 - 1) + ellipsis;
                    }
                }
            }

            return "regular text2 error";
        }
        #endregion regularText

        #region GetByteLength
        /// <summary>
        /// 按GB2312编码获取字符串字节长度
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static int GetByteLength(string text)
        {
            // GB2312 counts an ASCII character as one byte and a Chinese character as two, which
            // approximates display width for the limits above.
            return Encoding.GetEncoding("GB2312").GetByteCount(text);
        }
        #endregion GetByteLength

        #region getForeColorByState
        /// <summary>
        /// 根据插件状态获取插件描述字体颜色
        /// </summary>
        /// <returns></returns>
        private Color getForeColorByState()
        {
            // Enabled text is dark gray, Disabled text a lighter gray, and any other state falls
            // back to black.
            switch (plgState)
            {
                case PluginState.Enabled:
                    return ColorTranslator.FromHtml("#333333");
                case PluginState.Disabled:
                    return ColorTranslator.FromHtml("#999999");
                default:
                    return Color.Black;
            }
        }
        #endregion getForeColorByState

        #region grayImage
        /// <summary>
        /// Grayscale copy of image, rebuilt by initIcon and by the Image setter and shown while the
        /// plugin is Disabled.
        /// </summary>
        Bitmap grayImage;
        #endregion grayImage

        #region getStateTextByState
        /// <summary>
        /// 根据插件状态获取插件状态文本
        /// </summary>
        /// <returns></returns>
        private string getStateTextByState()
        {
            return "";
        }
        #endregion getStateTextByState

        #region getIconByState
        /// <summary>
        /// 根据插件状态获取插件图标
        /// </summary>
        /// <returns></returns>
        private Image getIconByState()
        {
            // May return null for a state other than Enabled or Disabled, which leaves the
            // PictureBox empty.
            switch (plgState)
            {
                case PluginState.Enabled:
                    return image;
                case PluginState.Disabled:
                    return grayImage;
                default:
                    return null;
            }
        }
        #endregion getIconByState

        #region getGrayIcon
        /// <summary>
        /// 获取 灰色的 插件图片
        /// </summary>
        /// <returns></returns>
        private Bitmap getGrayIcon()
        {
            // Reads image directly, so it requires a loaded bitmap. Every pixel is visited with
            // GetPixel and SetPixel, for example 1,024 calls each for a 32×32 icon.
            int height = image.Height;
            int width = image.Width;

            Bitmap grayBitmap = new Bitmap(width, height);

            Bitmap bmp = image;
            Color orignColor;
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    orignColor = bmp.GetPixel(x, y);
                    int R, G, B, Alpha;
                    int newColor = 0;

                    R = Convert.ToInt32(orignColor.R);
                    G = Convert.ToInt32(orignColor.G);
                    B = Convert.ToInt32(orignColor.B);
                    Alpha = Convert.ToInt32(orignColor.A);

                    int type = 1;                    
                    switch (type)
                    {
                        case 0:
                            newColor = (R + G + B) / 3;
                            break;
                        case 1:
                            // The gray level is the largest channel, so (200, 100, 50) becomes
                            // (200, 200, 200) and light colours stay light.
                            newColor = (R > G) ? R : G;
                            newColor = (newColor > B) ? newColor : B;
                            break;
                        case 2:
                            newColor = (int)(0.7 * R) + (int)(0.2 * G) + (int)(0.1 * B);
                            break;
                    }

                    // The original alpha is kept so that transparent edges stay transparent in the
                    // gray copy.
                    grayBitmap.SetPixel(x, y, Color.FromArgb(Alpha, newColor,newColor,newColor));
                }

            return grayBitmap;
        }
        #endregion getGrayIcon

        #region initIcon
        private void initIcon()
        {
            // Loads the same embedded "icon.Image" resource the designer uses, then builds its
            // gray version so a default icon exists before a caller sets Image.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PluginElementCtrl));
            this.image = ((System.Drawing.Bitmap)(resources.GetObject("icon.Image")));
            grayImage = getGrayIcon();
            this.icon.Image = getIconByState();
            abstractLabel.Text = SR.PluginDesc;
        }
        #endregion initIcon

        #endregion methods

        #region event

        #region pluginElementCtrl_Load
        /// <summary>
        /// Lays out the row from its width; at width 590 the button's Left is 515, the description
        /// starts at 62 (icon.Right 47 + 15) and is 438 wide.
        /// </summary>
        private void pluginElementCtrl_Load(object sender, EventArgs e)
        {
            BackColor = Color.White;
            Height = 70;            
            icon.Left = 15;
            icon.Top = 19;
            opBtn.Width = 60;
            opBtn.Left = this.Width - opBtn.Width - 15;
            // The button's Click handler is attached here, on Load, rather than in
            // InitializeComponent.
            opBtn.Click += new EventHandler(opBtn_Click);
            abstractLabel.Left = icon.Right + 15;
            abstractLabel.ForeColor = getForeColorByState();
            stateLabel.ForeColor = ColorTranslator.FromHtml("#999999");
            stateLabel.Left = nameUrl.Right + 10;
            abstractLabel.Width = opBtn.Left - abstractLabel.Left - 15;
            nameUrl.Left = icon.Right + 15;
            nameUrl.Width = abstractLabel.Width;
        }
        #endregion pluginElementCtrl_Load

        #region pluginElementCtrl_Paint
        private void pluginElementCtrl_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(ColorTranslator.FromHtml("#D9D9D9"));
            // Draws a one-pixel light-gray separator along the bottom row, so stacked rows look
            // divided.
            e.Graphics.DrawLine(p, new Point(0, this.Height - 1), new Point(this.Width, this.Height - 1));
        }
        #endregion pluginElementCtrl_Paint

        #region pluginElementCtrl_MouseEnter
        /// <summary>
        /// Tints the row background light gray while the pointer is over it.
        /// </summary>
        private void pluginElementCtrl_MouseEnter(object sender, EventArgs e)
        {
            Color c = ColorTranslator.FromHtml("#f6f6f6");
            this.BackColor = c;
        }
        #endregion pluginElementCtrl_MouseEnter

        #region pluginElementCtrl_MouseLeave
        private void pluginElementCtrl_MouseLeave(object sender, EventArgs e)
        {
            Color c = ColorTranslator.FromHtml("#ffffff");
            this.BackColor = c;
        }
        #endregion pluginElementCtrl_MouseLeave

        #region opBtn_Click
        private void opBtn_Click(object sender, EventArgs e)
        {
            // Does nothing when no subscriber is attached; the sender passed on is the button
            // itself.
            if (pluginClickHandler != null)
            {
                OpEventArgs o = new OpEventArgs(e, rowId);
                pluginClickHandler(sender, o);
            }
        }
        #endregion opBtn_Click

        #region icon_MouseEnter
        /// <summary>
        /// Moving the pointer from the row onto a child fires MouseLeave on the row, so each
        /// child's enter and leave handlers forward here to keep the whole row highlighted.
        /// </summary>
        private void icon_MouseEnter(object sender, EventArgs e)
        {
            pluginElementCtrl_MouseEnter(sender, e);
        }
        #endregion icon_MouseEnter

        #region icon_MouseLeave
        private void icon_MouseLeave(object sender, EventArgs e)
        {
            pluginElementCtrl_MouseLeave(sender, e);
        }
        #endregion icon_MouseLeave

        #region nameUrl_MouseEnter
        private void nameUrl_MouseEnter(object sender, EventArgs e)
        {
            pluginElementCtrl_MouseEnter(sender, e);
        }
        #endregion nameUrl_MouseEnter

        #region nameUrl_MouseLeave
        private void nameUrl_MouseLeave(object sender, EventArgs e)
        {
            pluginElementCtrl_MouseLeave(sender, e);
        }
        #endregion nameUrl_MouseLeave

        #region abstractLabel_MouseEnter
        private void abstractLabel_MouseEnter(object sender, EventArgs e)
        {
            pluginElementCtrl_MouseEnter(sender, e);
        }
        #endregion abstractLabel_MouseEnter

        #region abstractLabel_MouseLeave
        private void abstractLabel_MouseLeave(object sender, EventArgs e)
        {
            pluginElementCtrl_MouseLeave(sender, e);
        }
        #endregion abstractLabel_MouseLeave

        #region opBtn_MouseEnter
        private void opBtn_MouseEnter(object sender, EventArgs e)
        {
            pluginElementCtrl_MouseEnter(sender, e);
        }
        #endregion opBtn_MouseEnter

        #region opBtn_MouseLeave
        private void opBtn_MouseLeave(object sender, EventArgs e)
        {
            pluginElementCtrl_MouseLeave(sender, e);
        }
        #endregion opBtn_MouseLeave

        #region InitializeComponent
        /// <summary>
        /// Creates the five child controls and attaches every child's MouseEnter and MouseLeave to
        /// the row-wide hover handlers. Its designer sizes and positions are later overwritten by
        /// pluginElementCtrl_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginElementCtrl));
            this.icon = new System.Windows.Forms.PictureBox();
            this.nameUrl = new System.Windows.Forms.LinkLabel();
            this.abstractLabel = new System.Windows.Forms.Label();
            this.opBtn = new System.Windows.Forms.Button();
            this.stateLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
            this.SuspendLayout();
            // 
            // icon
            // 
            this.icon.Image = ((System.Drawing.Image)(resources.GetObject("icon.Image")));
            this.icon.Location = new System.Drawing.Point(24, 17);
            this.icon.Name = "icon";
            this.icon.Size = new System.Drawing.Size(32, 32);
            this.icon.TabIndex = 0;
            this.icon.TabStop = false;
            this.icon.MouseLeave+=new EventHandler(icon_MouseLeave);
            this.icon.MouseEnter += new EventHandler(icon_MouseEnter);
            // 
            // nameUrl
            // 
            this.nameUrl.AutoSize = true;
            this.nameUrl.DisabledLinkColor = System.Drawing.Color.LightSlateGray;
            this.nameUrl.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nameUrl.ForeColor = System.Drawing.Color.Blue;
            this.nameUrl.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.nameUrl.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.nameUrl.Location = new System.Drawing.Point(91, 17);
            this.nameUrl.Name = "nameUrl";
            this.nameUrl.Size = new System.Drawing.Size(47, 12);
            this.nameUrl.TabIndex = 1;
            this.nameUrl.Text = "nameUrl";
            this.nameUrl.MouseLeave += new EventHandler(nameUrl_MouseLeave);
            this.nameUrl.MouseEnter += new EventHandler(nameUrl_MouseEnter);
            // 
            // abstractLabel
            // 
            this.abstractLabel.Location = new System.Drawing.Point(91, 35);
            this.abstractLabel.Name = "abstractLabel";
            this.abstractLabel.Size = new System.Drawing.Size(408, 26);
            this.abstractLabel.TabIndex = 4;
            this.abstractLabel.Text = "summary here.";
            this.abstractLabel.MouseLeave += new EventHandler(abstractLabel_MouseLeave);
            this.abstractLabel.MouseEnter += new EventHandler(abstractLabel_MouseEnter);
            // 
            // opBtn
            // 
            this.opBtn.Location = new System.Drawing.Point(520, 27);
            this.opBtn.Name = "opBtn";
            this.opBtn.Size = new System.Drawing.Size(65, 29);
            this.opBtn.TabIndex = 3;
            this.opBtn.Text = "启用";
            this.opBtn.UseVisualStyleBackColor = true;
            this.opBtn.MouseLeave += new EventHandler(opBtn_MouseLeave);
            this.opBtn.MouseEnter += new EventHandler(opBtn_MouseEnter);
            // 
            // stateLabel
            // 
            this.stateLabel.AutoSize = true;
            this.stateLabel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.stateLabel.Location = new System.Drawing.Point(151, 17);
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.Size = new System.Drawing.Size(41, 12);
            this.stateLabel.TabIndex = 5;
            this.stateLabel.Text = "label1";
            // 
            // PluginElementCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stateLabel);
            this.Controls.Add(this.abstractLabel);
            this.Controls.Add(this.opBtn);
            this.Controls.Add(this.nameUrl);
            this.Controls.Add(this.icon);
            this.Name = "PluginElementCtrl";
            this.Size = new System.Drawing.Size(590, 78);
            this.Load += new System.EventHandler(this.pluginElementCtrl_Load);
            this.MouseLeave += new System.EventHandler(this.pluginElementCtrl_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.pluginElementCtrl_Paint);
            this.MouseEnter += new System.EventHandler(this.pluginElementCtrl_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion InitializeComponent

        #region ctrls
        /// <summary>
        /// The icon, the name link, the description and the button are public fields, so callers
        /// can reach them directly; stateLabel stays private.
        /// </summary>
        public PictureBox icon;

        public LinkLabel nameUrl;

        public Label abstractLabel;

        public Button opBtn;       

        private IContainer components;

        private Label stateLabel;
        #endregion ctrls

        #region Dispose()
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only during an explicit Dispose call and only when
            // it holds a container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion event       
    }
}

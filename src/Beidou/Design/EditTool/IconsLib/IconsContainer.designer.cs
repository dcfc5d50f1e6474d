using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.EditTool.IconsLib
{
    public class IconsContainer : UserControl
    {
        private List<String> imgPaths;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblMore;

        private List<ImgSelector> imgSelectors = new List<ImgSelector>();

        public IconsContainer()
        {
            InitializeComponent();
        }

        private void IconsContainer_Load(object sender, EventArgs e)
        {
            
            
        }


        private void InitControl(List<String> paths)
        {
            this.imgPaths = paths;
            if (this.imgPaths == null || this.imgPaths.Count == 0)
            {
                return;
            }
            foreach (string path in this.imgPaths)
            {
                ImgSelector _imgSelector = new ImgSelector(path);
                imgSelectors.Add(_imgSelector);
            }
            
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMore = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMore
            // 
            this.lblMore.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblMore.AutoSize = true;
            this.lblMore.Location = new System.Drawing.Point(286, 71);
            this.lblMore.Name = "lblMore";
            this.lblMore.Size = new System.Drawing.Size(29, 12);
            this.lblMore.TabIndex = 0;
            this.lblMore.Text = "更多";
            // 
            // IconsContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.lblMore);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ForeColor = System.Drawing.Color.Blue;
            this.Name = "IconsContainer";
            this.Size = new System.Drawing.Size(330, 97);
            this.Load += new System.EventHandler(this.IconsContainer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}

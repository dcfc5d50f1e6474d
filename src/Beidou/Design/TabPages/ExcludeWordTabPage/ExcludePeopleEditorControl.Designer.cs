using System.ComponentModel;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage
{
    partial class ExcludePeopleEditorControl
    {
        #region 组件设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblExcludePeople = new System.Windows.Forms.Label();
            this.lblExcludePeopleValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblExcludePeople.AccessibleDescription = "lblExcludePeople";
            this.lblExcludePeople.AccessibleName = "lblExcludePeople";
            this.lblExcludePeople.AutoSize = true;
            this.lblExcludePeople.ForeColor = System.Drawing.Color.DimGray;
            this.lblExcludePeople.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblExcludePeople.Location = new System.Drawing.Point(11, 12);
            this.lblExcludePeople.Name = "lblExcludePeople";
            this.lblExcludePeople.Size = new System.Drawing.Size(65, 12);
            this.lblExcludePeople.TabIndex = 277;
            this.lblExcludePeople.Text = "到访人群：";
            this.lblExcludePeopleValue.AccessibleDescription = "";
            this.lblExcludePeopleValue.AccessibleName = "";
            this.lblExcludePeopleValue.AutoSize = true;
            this.lblExcludePeopleValue.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblExcludePeopleValue.ForeColor = System.Drawing.Color.Black;
            this.lblExcludePeopleValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblExcludePeopleValue.Location = new System.Drawing.Point(73, 12);
            this.lblExcludePeopleValue.Name = "lblExcludePeopleValue";
            this.lblExcludePeopleValue.Size = new System.Drawing.Size(57, 12);
            this.lblExcludePeopleValue.TabIndex = 278;
            this.lblExcludePeopleValue.Text = "常见人群";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblExcludePeopleValue);
            this.Controls.Add(this.lblExcludePeople);
            this.Name = "ExcludePeopleEditorControl";
            this.Size = new System.Drawing.Size(800, 68);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label lblExcludePeople;
        private Label lblExcludePeopleValue;
    }
}

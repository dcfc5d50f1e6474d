namespace GarveRel.Beidou.Design.TabPages.GroupMarketPages
{
    partial class AddTradeCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.threeStateTreeView1 = new GarveRel.Search.Presentation.Controls.ThreeStateTreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.converselbl = new System.Windows.Forms.Label();
            this.Alllbl = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.threeStateTreeView1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 84.35114F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.64886F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(251, 262);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // threeStateTreeView1
            // 
            this.threeStateTreeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.threeStateTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.threeStateTreeView1.Location = new System.Drawing.Point(3, 3);
            this.threeStateTreeView1.Name = "threeStateTreeView1";
            this.threeStateTreeView1.ReadOnly = false;
            this.threeStateTreeView1.Size = new System.Drawing.Size(245, 214);
            this.threeStateTreeView1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.converselbl);
            this.panel1.Controls.Add(this.Alllbl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 223);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(245, 36);
            this.panel1.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(84, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "全不选";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // converselbl
            // 
            this.converselbl.AutoSize = true;
            this.converselbl.ForeColor = System.Drawing.Color.Blue;
            this.converselbl.Location = new System.Drawing.Point(49, 12);
            this.converselbl.Name = "converselbl";
            this.converselbl.Size = new System.Drawing.Size(29, 12);
            this.converselbl.TabIndex = 0;
            this.converselbl.Text = "反选";
            this.converselbl.Click += new System.EventHandler(this.converselbl_Click);
            // 
            // Alllbl
            // 
            this.Alllbl.AutoSize = true;
            this.Alllbl.ForeColor = System.Drawing.Color.Blue;
            this.Alllbl.Location = new System.Drawing.Point(14, 12);
            this.Alllbl.Name = "Alllbl";
            this.Alllbl.Size = new System.Drawing.Size(29, 12);
            this.Alllbl.TabIndex = 0;
            this.Alllbl.Text = "全选";
            this.Alllbl.Click += new System.EventHandler(this.Alllbl_Click);
            // 
            // AddTradeCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AddTradeCtrl";
            this.Size = new System.Drawing.Size(251, 262);
            this.Load += new System.EventHandler(this.AddTradeCtrl_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private GarveRel.Search.Presentation.Controls.ThreeStateTreeView threeStateTreeView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label Alllbl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label converselbl;
    }
}

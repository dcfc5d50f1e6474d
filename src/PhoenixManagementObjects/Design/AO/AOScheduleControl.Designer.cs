namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    partial class AOScheduleControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AOScheduleControl));
            this.dgvSchedule = new System.Windows.Forms.DataGridView();
            this.labWeek1 = new System.Windows.Forms.Label();
            this.labWeek2 = new System.Windows.Forms.Label();
            this.labWeek3 = new System.Windows.Forms.Label();
            this.labWeek5 = new System.Windows.Forms.Label();
            this.labWeek4 = new System.Windows.Forms.Label();
            this.labWeek6 = new System.Windows.Forms.Label();
            this.labWeek7 = new System.Windows.Forms.Label();
            this.labStop = new System.Windows.Forms.Label();
            this.labImgStop = new System.Windows.Forms.Label();
            this.labStart = new System.Windows.Forms.Label();
            this.labImgStart = new System.Windows.Forms.Label();
            this.labTime0 = new System.Windows.Forms.Label();
            this.labTime4 = new System.Windows.Forms.Label();
            this.labTime8 = new System.Windows.Forms.Label();
            this.labTime12 = new System.Windows.Forms.Label();
            this.labTime16 = new System.Windows.Forms.Label();
            this.labTime20 = new System.Windows.Forms.Label();
            this.labTime24 = new System.Windows.Forms.Label();
            this.labBoderX1 = new System.Windows.Forms.Label();
            this.labBoderX2 = new System.Windows.Forms.Label();
            this.labBoderX3 = new System.Windows.Forms.Label();
            this.labBoderX4 = new System.Windows.Forms.Label();
            this.labBoderX5 = new System.Windows.Forms.Label();
            this.labBoderX6 = new System.Windows.Forms.Label();
            this.labBoderX7 = new System.Windows.Forms.Label();
            this.labBoderY1 = new System.Windows.Forms.Label();
            this.labBoderY2 = new System.Windows.Forms.Label();
            this.labBoderY3 = new System.Windows.Forms.Label();
            this.labBoderY4 = new System.Windows.Forms.Label();
            this.labBoderY5 = new System.Windows.Forms.Label();
            this.labBoderY6 = new System.Windows.Forms.Label();
            this.labBoderY7 = new System.Windows.Forms.Label();
            this.imgHelp = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.labRecommend = new System.Windows.Forms.Label();
            this.labImgRecommend = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSchedule
            // 
            resources.ApplyResources(this.dgvSchedule, "dgvSchedule");
            this.dgvSchedule.AllowUserToAddRows = false;
            this.dgvSchedule.AllowUserToDeleteRows = false;
            this.dgvSchedule.AllowUserToResizeColumns = false;
            this.dgvSchedule.AllowUserToResizeRows = false;
            this.dgvSchedule.BackgroundColor = System.Drawing.Color.White;
            this.dgvSchedule.BackgroundImage = null;
            this.dgvSchedule.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSchedule.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSchedule.ColumnHeadersVisible = false;
            this.dgvSchedule.Font = null;
            this.dgvSchedule.Name = "dgvSchedule";
            this.dgvSchedule.ReadOnly = true;
            this.dgvSchedule.RowHeadersVisible = false;
            this.dgvSchedule.RowTemplate.Height = 45;
            this.dgvSchedule.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSchedule.ShowCellErrors = false;
            this.dgvSchedule.ShowCellToolTips = false;
            this.dgvSchedule.ShowEditingIcon = false;
            this.dgvSchedule.ShowRowErrors = false;
            this.toolTip.SetToolTip(this.dgvSchedule, resources.GetString("dgvSchedule.ToolTip"));
            // 
            // labWeek1
            // 
            resources.ApplyResources(this.labWeek1, "labWeek1");
            this.labWeek1.Name = "labWeek1";
            this.toolTip.SetToolTip(this.labWeek1, resources.GetString("labWeek1.ToolTip"));
            // 
            // labWeek2
            // 
            resources.ApplyResources(this.labWeek2, "labWeek2");
            this.labWeek2.Name = "labWeek2";
            this.toolTip.SetToolTip(this.labWeek2, resources.GetString("labWeek2.ToolTip"));
            // 
            // labWeek3
            // 
            resources.ApplyResources(this.labWeek3, "labWeek3");
            this.labWeek3.Name = "labWeek3";
            this.toolTip.SetToolTip(this.labWeek3, resources.GetString("labWeek3.ToolTip"));
            // 
            // labWeek5
            // 
            resources.ApplyResources(this.labWeek5, "labWeek5");
            this.labWeek5.Name = "labWeek5";
            this.toolTip.SetToolTip(this.labWeek5, resources.GetString("labWeek5.ToolTip"));
            // 
            // labWeek4
            // 
            resources.ApplyResources(this.labWeek4, "labWeek4");
            this.labWeek4.Name = "labWeek4";
            this.toolTip.SetToolTip(this.labWeek4, resources.GetString("labWeek4.ToolTip"));
            // 
            // labWeek6
            // 
            resources.ApplyResources(this.labWeek6, "labWeek6");
            this.labWeek6.Name = "labWeek6";
            this.toolTip.SetToolTip(this.labWeek6, resources.GetString("labWeek6.ToolTip"));
            // 
            // labWeek7
            // 
            resources.ApplyResources(this.labWeek7, "labWeek7");
            this.labWeek7.Name = "labWeek7";
            this.toolTip.SetToolTip(this.labWeek7, resources.GetString("labWeek7.ToolTip"));
            // 
            // labStop
            // 
            resources.ApplyResources(this.labStop, "labStop");
            this.labStop.Name = "labStop";
            this.toolTip.SetToolTip(this.labStop, resources.GetString("labStop.ToolTip"));
            // 
            // labImgStop
            // 
            resources.ApplyResources(this.labImgStop, "labImgStop");
            this.labImgStop.BackColor = System.Drawing.Color.Gray;
            this.labImgStop.Font = null;
            this.labImgStop.Name = "labImgStop";
            this.toolTip.SetToolTip(this.labImgStop, resources.GetString("labImgStop.ToolTip"));
            // 
            // labStart
            // 
            resources.ApplyResources(this.labStart, "labStart");
            this.labStart.Name = "labStart";
            this.toolTip.SetToolTip(this.labStart, resources.GetString("labStart.ToolTip"));
            // 
            // labImgStart
            // 
            resources.ApplyResources(this.labImgStart, "labImgStart");
            this.labImgStart.BackColor = System.Drawing.Color.GreenYellow;
            this.labImgStart.Font = null;
            this.labImgStart.Name = "labImgStart";
            this.toolTip.SetToolTip(this.labImgStart, resources.GetString("labImgStart.ToolTip"));
            // 
            // labTime0
            // 
            resources.ApplyResources(this.labTime0, "labTime0");
            this.labTime0.Name = "labTime0";
            this.toolTip.SetToolTip(this.labTime0, resources.GetString("labTime0.ToolTip"));
            // 
            // labTime4
            // 
            resources.ApplyResources(this.labTime4, "labTime4");
            this.labTime4.Name = "labTime4";
            this.toolTip.SetToolTip(this.labTime4, resources.GetString("labTime4.ToolTip"));
            // 
            // labTime8
            // 
            resources.ApplyResources(this.labTime8, "labTime8");
            this.labTime8.Name = "labTime8";
            this.toolTip.SetToolTip(this.labTime8, resources.GetString("labTime8.ToolTip"));
            // 
            // labTime12
            // 
            resources.ApplyResources(this.labTime12, "labTime12");
            this.labTime12.Name = "labTime12";
            this.toolTip.SetToolTip(this.labTime12, resources.GetString("labTime12.ToolTip"));
            // 
            // labTime16
            // 
            resources.ApplyResources(this.labTime16, "labTime16");
            this.labTime16.Name = "labTime16";
            this.toolTip.SetToolTip(this.labTime16, resources.GetString("labTime16.ToolTip"));
            // 
            // labTime20
            // 
            resources.ApplyResources(this.labTime20, "labTime20");
            this.labTime20.Name = "labTime20";
            this.toolTip.SetToolTip(this.labTime20, resources.GetString("labTime20.ToolTip"));
            // 
            // labTime24
            // 
            resources.ApplyResources(this.labTime24, "labTime24");
            this.labTime24.Name = "labTime24";
            this.toolTip.SetToolTip(this.labTime24, resources.GetString("labTime24.ToolTip"));
            // 
            // labBoderX1
            // 
            resources.ApplyResources(this.labBoderX1, "labBoderX1");
            this.labBoderX1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderX1.Font = null;
            this.labBoderX1.Name = "labBoderX1";
            this.toolTip.SetToolTip(this.labBoderX1, resources.GetString("labBoderX1.ToolTip"));
            // 
            // labBoderX2
            // 
            resources.ApplyResources(this.labBoderX2, "labBoderX2");
            this.labBoderX2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderX2.Font = null;
            this.labBoderX2.Name = "labBoderX2";
            this.toolTip.SetToolTip(this.labBoderX2, resources.GetString("labBoderX2.ToolTip"));
            // 
            // labBoderX3
            // 
            resources.ApplyResources(this.labBoderX3, "labBoderX3");
            this.labBoderX3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderX3.Font = null;
            this.labBoderX3.Name = "labBoderX3";
            this.toolTip.SetToolTip(this.labBoderX3, resources.GetString("labBoderX3.ToolTip"));
            // 
            // labBoderX4
            // 
            resources.ApplyResources(this.labBoderX4, "labBoderX4");
            this.labBoderX4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderX4.Font = null;
            this.labBoderX4.Name = "labBoderX4";
            this.toolTip.SetToolTip(this.labBoderX4, resources.GetString("labBoderX4.ToolTip"));
            // 
            // labBoderX5
            // 
            resources.ApplyResources(this.labBoderX5, "labBoderX5");
            this.labBoderX5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderX5.Font = null;
            this.labBoderX5.Name = "labBoderX5";
            this.toolTip.SetToolTip(this.labBoderX5, resources.GetString("labBoderX5.ToolTip"));
            // 
            // labBoderX6
            // 
            resources.ApplyResources(this.labBoderX6, "labBoderX6");
            this.labBoderX6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderX6.Font = null;
            this.labBoderX6.Name = "labBoderX6";
            this.toolTip.SetToolTip(this.labBoderX6, resources.GetString("labBoderX6.ToolTip"));
            // 
            // labBoderX7
            // 
            resources.ApplyResources(this.labBoderX7, "labBoderX7");
            this.labBoderX7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderX7.Font = null;
            this.labBoderX7.Name = "labBoderX7";
            this.toolTip.SetToolTip(this.labBoderX7, resources.GetString("labBoderX7.ToolTip"));
            // 
            // labBoderY1
            // 
            resources.ApplyResources(this.labBoderY1, "labBoderY1");
            this.labBoderY1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderY1.Font = null;
            this.labBoderY1.Name = "labBoderY1";
            this.toolTip.SetToolTip(this.labBoderY1, resources.GetString("labBoderY1.ToolTip"));
            // 
            // labBoderY2
            // 
            resources.ApplyResources(this.labBoderY2, "labBoderY2");
            this.labBoderY2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderY2.Font = null;
            this.labBoderY2.Name = "labBoderY2";
            this.toolTip.SetToolTip(this.labBoderY2, resources.GetString("labBoderY2.ToolTip"));
            // 
            // labBoderY3
            // 
            resources.ApplyResources(this.labBoderY3, "labBoderY3");
            this.labBoderY3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderY3.Font = null;
            this.labBoderY3.Name = "labBoderY3";
            this.toolTip.SetToolTip(this.labBoderY3, resources.GetString("labBoderY3.ToolTip"));
            // 
            // labBoderY4
            // 
            resources.ApplyResources(this.labBoderY4, "labBoderY4");
            this.labBoderY4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderY4.Font = null;
            this.labBoderY4.Name = "labBoderY4";
            this.toolTip.SetToolTip(this.labBoderY4, resources.GetString("labBoderY4.ToolTip"));
            // 
            // labBoderY5
            // 
            resources.ApplyResources(this.labBoderY5, "labBoderY5");
            this.labBoderY5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderY5.Font = null;
            this.labBoderY5.Name = "labBoderY5";
            this.toolTip.SetToolTip(this.labBoderY5, resources.GetString("labBoderY5.ToolTip"));
            // 
            // labBoderY6
            // 
            resources.ApplyResources(this.labBoderY6, "labBoderY6");
            this.labBoderY6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderY6.Font = null;
            this.labBoderY6.Name = "labBoderY6";
            this.toolTip.SetToolTip(this.labBoderY6, resources.GetString("labBoderY6.ToolTip"));
            // 
            // labBoderY7
            // 
            resources.ApplyResources(this.labBoderY7, "labBoderY7");
            this.labBoderY7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labBoderY7.Font = null;
            this.labBoderY7.Name = "labBoderY7";
            this.toolTip.SetToolTip(this.labBoderY7, resources.GetString("labBoderY7.ToolTip"));
            // 
            // imgHelp
            // 
            resources.ApplyResources(this.imgHelp, "imgHelp");
            this.imgHelp.BackgroundImage = null;
            this.imgHelp.Font = null;
            this.imgHelp.Image = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.help;
            this.imgHelp.ImageLocation = null;
            this.imgHelp.Name = "imgHelp";
            this.imgHelp.TabStop = false;
            this.toolTip.SetToolTip(this.imgHelp, resources.GetString("imgHelp.ToolTip"));
            this.imgHelp.MouseHover += new System.EventHandler(this.imgHelp_MouseHover);
            // 
            // labRecommend
            // 
            resources.ApplyResources(this.labRecommend, "labRecommend");
            this.labRecommend.Name = "labRecommend";
            this.toolTip.SetToolTip(this.labRecommend, resources.GetString("labRecommend.ToolTip"));
            // 
            // labImgRecommend
            // 
            resources.ApplyResources(this.labImgRecommend, "labImgRecommend");
            this.labImgRecommend.BackColor = System.Drawing.Color.Gold;
            this.labImgRecommend.Font = null;
            this.labImgRecommend.Name = "labImgRecommend";
            this.toolTip.SetToolTip(this.labImgRecommend, resources.GetString("labImgRecommend.ToolTip"));
            // 
            // AOScheduleControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.imgHelp);
            this.Controls.Add(this.labBoderY1);
            this.Controls.Add(this.labBoderY2);
            this.Controls.Add(this.labBoderY3);
            this.Controls.Add(this.labBoderY4);
            this.Controls.Add(this.labBoderY5);
            this.Controls.Add(this.labBoderY6);
            this.Controls.Add(this.labBoderY7);
            this.Controls.Add(this.labBoderX1);
            this.Controls.Add(this.labBoderX2);
            this.Controls.Add(this.labBoderX3);
            this.Controls.Add(this.labBoderX4);
            this.Controls.Add(this.labBoderX5);
            this.Controls.Add(this.labBoderX6);
            this.Controls.Add(this.labBoderX7);
            this.Controls.Add(this.labWeek4);
            this.Controls.Add(this.labImgStart);
            this.Controls.Add(this.labImgRecommend);
            this.Controls.Add(this.labImgStop);
            this.Controls.Add(this.labRecommend);
            this.Controls.Add(this.labStart);
            this.Controls.Add(this.labStop);
            this.Controls.Add(this.labWeek7);
            this.Controls.Add(this.labWeek6);
            this.Controls.Add(this.labWeek5);
            this.Controls.Add(this.labWeek3);
            this.Controls.Add(this.labWeek2);
            this.Controls.Add(this.labTime24);
            this.Controls.Add(this.labTime20);
            this.Controls.Add(this.labTime16);
            this.Controls.Add(this.labTime12);
            this.Controls.Add(this.labTime8);
            this.Controls.Add(this.labTime4);
            this.Controls.Add(this.labTime0);
            this.Controls.Add(this.labWeek1);
            this.Controls.Add(this.dgvSchedule);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "AOScheduleControl";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.ScheduleControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvSchedule;
        private System.Windows.Forms.Label labWeek1;
        private System.Windows.Forms.Label labWeek2;
        private System.Windows.Forms.Label labWeek3;
        private System.Windows.Forms.Label labWeek5;
        private System.Windows.Forms.Label labWeek4;
        private System.Windows.Forms.Label labWeek6;
        private System.Windows.Forms.Label labWeek7;
        private System.Windows.Forms.Label labStop;
        private System.Windows.Forms.Label labImgStop;
        private System.Windows.Forms.Label labStart;
        private System.Windows.Forms.Label labImgStart;
        private System.Windows.Forms.Label labTime0;
        private System.Windows.Forms.Label labTime4;
        private System.Windows.Forms.Label labTime8;
        private System.Windows.Forms.Label labTime12;
        private System.Windows.Forms.Label labTime16;
        private System.Windows.Forms.Label labTime20;
        private System.Windows.Forms.Label labTime24;
        private System.Windows.Forms.Label labBoderX1;
        private System.Windows.Forms.Label labBoderX2;
        private System.Windows.Forms.Label labBoderX3;
        private System.Windows.Forms.Label labBoderX4;
        private System.Windows.Forms.Label labBoderX5;
        private System.Windows.Forms.Label labBoderX6;
        private System.Windows.Forms.Label labBoderX7;
        private System.Windows.Forms.Label labBoderY1;
        private System.Windows.Forms.Label labBoderY2;
        private System.Windows.Forms.Label labBoderY3;
        private System.Windows.Forms.Label labBoderY4;
        private System.Windows.Forms.Label labBoderY5;
        private System.Windows.Forms.Label labBoderY6;
        private System.Windows.Forms.Label labBoderY7;
        private System.Windows.Forms.PictureBox imgHelp;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label labRecommend;
        private System.Windows.Forms.Label labImgRecommend;

    }
}

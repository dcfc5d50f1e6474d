/*
 * A test window that fills its upper area with an AOStarKWChartView and has three buttons along
 * the bottom that feed it sample data. One button asks the view to generate its own random data.
 * The other two build string-keyed raw records and hand them to a new AOStarKWChartModel bound to
 * the view: a random summary with seven days of random detail, or thirty days of all-zero detail.
 */
namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AOTestChartForm : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The chart view is docked to fill panel1, and all three click handlers send their data to
        /// it.
        /// </summary>
        private AOStarKWChartView aoChartView;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonRandom;
        private System.Windows.Forms.Button buttonRandomRawData;
        private System.Windows.Forms.Button buttonZeroData;

        public AOTestChartForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Lets the view fill itself, with regular random data first and then the quality-change
        /// data.
        /// </summary>
        private void buttonRandom_Click(object sender, EventArgs e)
        {
            this.aoChartView.GenerateRandomData();
            this.aoChartView.GenarateRandomQulityChangeData();
        }

        private void buttonRandomRawData_Click(object sender, EventArgs e)
        {
            // A fresh model is built around the view on every click, and all values, dates
            // included, are passed as strings, so they are converted with ToString here.
            AOStarKWChartModel model = new AOStarKWChartModel(this.aoChartView);
            Random rnd = new Random();

            Dictionary<string, string> summaryValues = new Dictionary<string, string>();
            // rnd.Next(10) yields 0 to 9, so each summary value lies in -5 to 4; for example, Next
            // returning 2 gives "-3".
            summaryValues.Add("star1num", (rnd.Next(10) - 5).ToString());
            summaryValues.Add("star2num", (rnd.Next(10) - 5).ToString());
            summaryValues.Add("star3num", (rnd.Next(10) - 5).ToString());

            model.SetSummaryRawData(summaryValues);

            List<Dictionary<string, string>> detailRecords = new List<Dictionary<string, string>>();

            int days = 7;

            // Starting 7 days back and adding one day per record gives dates from today minus 7
            // through yesterday, so today itself is never included.
            DateTime tmpDate = DateTime.Now.Date.AddDays(-days);

            for (int i = 0; i < days; i++)
            {
                Dictionary<string, string> item = new Dictionary<string, string>();
                item.Add("date", tmpDate.ToString());
                tmpDate = tmpDate.AddDays(1.0);

                // The detail ranges are 0 to 9999, 0 to 19999 and 0 to 29999 for the three keys.
                item.Add("star1num", rnd.Next(10000).ToString());
                item.Add("star2num", rnd.Next(20000).ToString());
                item.Add("star3num", rnd.Next(30000).ToString());

                detailRecords.Add(item);
            }

            model.SetDetailRawData(detailRecords);
        }

        /// <summary>
        /// Only detail records are sent here; unlike the random raw handler, no summary data is
        /// set.
        /// </summary>
        private void buttonZeroData_Click(object sender, EventArgs e)
        {
            AOStarKWChartModel model = new AOStarKWChartModel(this.aoChartView);

            List<Dictionary<string, string>> detailRecords = new List<Dictionary<string, string>>();

            int days = 30;

            // Gives 30 records, dated today minus 30 through yesterday, each with every count "0".
            DateTime tmpDate = DateTime.Now.Date.AddDays(-days);

            for (int i = 0; i < days; i++)
            {
                Dictionary<string, string> item = new Dictionary<string, string>();
                item.Add("date", tmpDate.ToString());
                tmpDate = tmpDate.AddDays(1.0);

                item.Add("star1num", "0");
                item.Add("star2num", "0");
                item.Add("star3num", "0");

                detailRecords.Add(item);
            }

            model.SetDetailRawData(detailRecords);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit dispose (disposing true),
            // never from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.aoChartView = new GarveRel.PhoenixManagementObjects.Design.AO.AOStarKWChartView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonRandomRawData = new System.Windows.Forms.Button();
            this.buttonRandom = new System.Windows.Forms.Button();
            this.buttonZeroData = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // aoChartView
            // 
            this.aoChartView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aoChartView.Location = new System.Drawing.Point(0, 0);
            this.aoChartView.Name = "aoChartView";
            this.aoChartView.Size = new System.Drawing.Size(753, 192);
            this.aoChartView.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.aoChartView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(753, 192);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonZeroData);
            this.panel2.Controls.Add(this.buttonRandomRawData);
            this.panel2.Controls.Add(this.buttonRandom);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 192);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(753, 82);
            this.panel2.TabIndex = 2;
            // 
            // buttonRandomRawData
            // 
            this.buttonRandomRawData.Location = new System.Drawing.Point(331, 22);
            this.buttonRandomRawData.Name = "buttonRandomRawData";
            this.buttonRandomRawData.Size = new System.Drawing.Size(193, 39);
            this.buttonRandomRawData.TabIndex = 1;
            this.buttonRandomRawData.Text = "随机生成原始数据";
            this.buttonRandomRawData.UseVisualStyleBackColor = true;
            this.buttonRandomRawData.Click += new System.EventHandler(this.buttonRandomRawData_Click);
            // 
            // buttonRandom
            // 
            this.buttonRandom.Location = new System.Drawing.Point(144, 22);
            this.buttonRandom.Name = "buttonRandom";
            this.buttonRandom.Size = new System.Drawing.Size(150, 39);
            this.buttonRandom.TabIndex = 0;
            this.buttonRandom.Text = "生成随机数据";
            this.buttonRandom.UseVisualStyleBackColor = true;
            this.buttonRandom.Click += new System.EventHandler(this.buttonRandom_Click);
            // 
            // buttonZeroData
            // 
            this.buttonZeroData.Location = new System.Drawing.Point(546, 22);
            this.buttonZeroData.Name = "buttonZeroData";
            this.buttonZeroData.Size = new System.Drawing.Size(137, 39);
            this.buttonZeroData.TabIndex = 2;
            this.buttonZeroData.Text = "生成全0数据";
            this.buttonZeroData.UseVisualStyleBackColor = true;
            this.buttonZeroData.Click += new System.EventHandler(this.buttonZeroData_Click);
            // 
            // AOTestChartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 274);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "AOTestChartForm";
            this.Text = "AOTestChartForm";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

namespace GarveRel.Search.AdManagement.Setting {
    partial class SEMObjectPerformanceOption {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && ( components != null )) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SEMObjectPerformanceOption ) );
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labLimit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.rbtnCustomer = new System.Windows.Forms.RadioButton();
            this.rbtnThisMonthToToday = new System.Windows.Forms.RadioButton();
            this.rbtnLastMonthToToday = new System.Windows.Forms.RadioButton();
            this.rbtnLastThirtyDays = new System.Windows.Forms.RadioButton();
            this.rbtnLastSevenDays = new System.Windows.Forms.RadioButton();
            this.labCaption = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.numericUpDown ) ).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.labLimit );
            this.groupBox1.Controls.Add( this.label1 );
            this.groupBox1.Controls.Add( this.numericUpDown );
            this.groupBox1.Controls.Add( this.rbtnCustomer );
            this.groupBox1.Controls.Add( this.rbtnThisMonthToToday );
            this.groupBox1.Controls.Add( this.rbtnLastMonthToToday );
            this.groupBox1.Controls.Add( this.rbtnLastThirtyDays );
            this.groupBox1.Controls.Add( this.rbtnLastSevenDays );
            resources.ApplyResources( this.groupBox1, "groupBox1" );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labLimit
            // 
            resources.ApplyResources( this.labLimit, "labLimit" );
            this.labLimit.Name = "labLimit";
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // numericUpDown
            // 
            resources.ApplyResources( this.numericUpDown, "numericUpDown" );
            this.numericUpDown.Maximum = new decimal( new int[] {
            360,
            0,
            0,
            0} );
            this.numericUpDown.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Value = new decimal( new int[] {
            30,
            0,
            0,
            0} );
            // 
            // rbtnCustomer
            // 
            resources.ApplyResources( this.rbtnCustomer, "rbtnCustomer" );
            this.rbtnCustomer.Name = "rbtnCustomer";
            this.rbtnCustomer.UseVisualStyleBackColor = true;
            this.rbtnCustomer.CheckedChanged += new System.EventHandler( this.rbtnCustom_CheckedChanged );
            // 
            // rbtnThisMonthToToday
            // 
            resources.ApplyResources( this.rbtnThisMonthToToday, "rbtnThisMonthToToday" );
            this.rbtnThisMonthToToday.Name = "rbtnThisMonthToToday";
            this.rbtnThisMonthToToday.UseVisualStyleBackColor = true;
            // 
            // rbtnLastMonthToToday
            // 
            resources.ApplyResources( this.rbtnLastMonthToToday, "rbtnLastMonthToToday" );
            this.rbtnLastMonthToToday.Checked = true;
            this.rbtnLastMonthToToday.Name = "rbtnLastMonthToToday";
            this.rbtnLastMonthToToday.TabStop = true;
            this.rbtnLastMonthToToday.UseVisualStyleBackColor = true;
            // 
            // rbtnLastThirtyDays
            // 
            resources.ApplyResources( this.rbtnLastThirtyDays, "rbtnLastThirtyDays" );
            this.rbtnLastThirtyDays.Name = "rbtnLastThirtyDays";
            this.rbtnLastThirtyDays.UseVisualStyleBackColor = true;
            // 
            // rbtnLastSevenDays
            // 
            resources.ApplyResources( this.rbtnLastSevenDays, "rbtnLastSevenDays" );
            this.rbtnLastSevenDays.Name = "rbtnLastSevenDays";
            this.rbtnLastSevenDays.UseVisualStyleBackColor = true;
            // 
            // labCaption
            // 
            resources.ApplyResources( this.labCaption, "labCaption" );
            this.labCaption.Name = "labCaption";
            // 
            // label3
            // 
            resources.ApplyResources( this.label3, "label3" );
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources( this.label4, "label4" );
            this.label4.Name = "label4";
            // 
            // SEMObjectPerformanceOption
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.label4 );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.labCaption );
            this.Controls.Add( this.groupBox1 );
            this.Name = "SEMObjectPerformanceOption";
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.numericUpDown ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtnLastMonthToToday;
        private System.Windows.Forms.RadioButton rbtnLastThirtyDays;
        private System.Windows.Forms.RadioButton rbtnLastSevenDays;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDown;
        private System.Windows.Forms.RadioButton rbtnCustomer;
        private System.Windows.Forms.RadioButton rbtnThisMonthToToday;
        private System.Windows.Forms.Label labCaption;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labLimit;
    }
}

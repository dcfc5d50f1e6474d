using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.Filter
{
    partial class AdvancedFilterDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedFilterDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new SageButton();
            this.FilterNameList_ComboBox = new System.Windows.Forms.ComboBox();
            this.btnOK = new SageButton();
            this.btnRemoveFilter = new SageButton();
            this.btnAddFilter = new SageButton();
            this.pnlFilters = new FiltersPanel();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(103)))), ((int)(((byte)(103)))));
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.ClickMovieFocus);
            // 
            // btnCancel
            // 
            this.btnCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ExtraTextSize = new System.Drawing.Size(2, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FilterNameList_ComboBox
            // 
            this.FilterNameList_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FilterNameList_ComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.FilterNameList_ComboBox, "FilterNameList_ComboBox");
            this.FilterNameList_ComboBox.Name = "FilterNameList_ComboBox";
            this.FilterNameList_ComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterNameList_ComboBox_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.DescriptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnRemoveFilter
            // 
            resources.ApplyResources(this.btnRemoveFilter, "btnRemoveFilter");
            this.btnRemoveFilter.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnRemoveFilter.Name = "btnRemoveFilter";
            this.btnRemoveFilter.StyleName = "AdvancedFilterButton";
            this.btnRemoveFilter.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveFilter.UseVisualStyleBackColor = true;
            this.btnRemoveFilter.Click += new System.EventHandler(this.btnRemoveFilter_Click);
            this.btnRemoveFilter.SizeChanged += new System.EventHandler(this.btnRemoveFilter_SizeChanged);
            // 
            // btnAddFilter
            // 
            this.btnAddFilter.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnAddFilter.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.btnAddFilter, "btnAddFilter");
            this.btnAddFilter.Name = "btnAddFilter";
            this.btnAddFilter.StyleName = "AdvancedFilterButton";
            this.btnAddFilter.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddFilter.UseVisualStyleBackColor = true;
            this.btnAddFilter.Click += new System.EventHandler(this.btnAddFilter_Click);
            this.btnAddFilter.SizeChanged += new System.EventHandler(this.btnAddFilter_SizeChanged);
            // 
            // pnlFilters
            // 
            resources.ApplyResources(this.pnlFilters, "pnlFilters");
            this.pnlFilters.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlFilters.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFilters.Name = "pnlFilters";
            this.pnlFilters.Click += new System.EventHandler(this.ClickMovieFocus);
            // 
            // AdvancedFilterDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAddFilter);
            this.Controls.Add(this.btnRemoveFilter);
            this.Controls.Add(this.pnlFilters);
            this.Controls.Add(this.FilterNameList_ComboBox);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedFilterDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Click += new System.EventHandler(this.ClickMovieFocus);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdvancedFilterDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private SageButton btnCancel;
        private System.Windows.Forms.ComboBox FilterNameList_ComboBox;
        private FiltersPanel pnlFilters;
        private SageButton btnOK;
        private SageButton btnRemoveFilter;
        private SageButton btnAddFilter;
    }
}

/*
 * Dialog that maps the Male and Female flags of AdgroupExcludeGenderTypes to two check boxes. The
 * constructor ticks a box when its flag is set, and ExcludeGenderType ORs the flags of the ticked
 * boxes back together. OK closes through its DialogResult without any check, so an empty choice is
 * accepted.
 */
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// Edits an ad group's gender exclusion: the genders ticked are excluded. It opens with the
    /// value handed in; ExcludeGenderType gives the choice back (None when nothing is ticked).
    /// </summary>
    public class GroupExcludeGenderDialog : SageForm
    {
        private CheckBox cbMale;
        private CheckBox cbFemale;
        private Button btnOK;
        private Button btnCancel;

        public GroupExcludeGenderDialog(AdgroupExcludeGenderTypes excludeGenderType)
        {
            InitializeComponent();
            // Each flag is tested on its own, so a value with both bits set ticks both boxes, and
            // any other bits are ignored.
            this.cbMale.Checked = (excludeGenderType & AdgroupExcludeGenderTypes.Male) == AdgroupExcludeGenderTypes.Male;
            this.cbFemale.Checked = (excludeGenderType & AdgroupExcludeGenderTypes.Female) == AdgroupExcludeGenderTypes.Female;
        }

        /// <summary>
        /// The genders to exclude.
        /// </summary>
        public AdgroupExcludeGenderTypes ExcludeGenderType
        {
            get
            {
                // Because the result starts from None, no ticks return None, and both ticks return
                // Male | Female.
                AdgroupExcludeGenderTypes type = AdgroupExcludeGenderTypes.None;
                if (this.cbMale.Checked)
                {
                    type |= AdgroupExcludeGenderTypes.Male;
                }
                if (this.cbFemale.Checked)
                {
                    type |= AdgroupExcludeGenderTypes.Female;
                }
                return type;
            }
        }

        private void InitializeComponent()
        {
            this.cbMale = new CheckBox();
            this.cbFemale = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // cbMale
            // 
            this.cbMale.AutoSize = true;
            this.cbMale.Location = new Point(20, 16);
            this.cbMale.Name = "cbMale";
            this.cbMale.TabIndex = 0;
            this.cbMale.Text = "排除男性";
            // 
            // cbFemale
            // 
            this.cbFemale.AutoSize = true;
            this.cbFemale.Location = new Point(20, 42);
            this.cbFemale.Name = "cbFemale";
            this.cbFemale.TabIndex = 1;
            this.cbFemale.Text = "排除女性";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(40, 78);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(125, 78);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // GroupExcludeGenderDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(240, 115);
            this.Controls.Add(this.cbMale);
            this.Controls.Add(this.cbFemale);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupExcludeGenderDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "排除性别";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

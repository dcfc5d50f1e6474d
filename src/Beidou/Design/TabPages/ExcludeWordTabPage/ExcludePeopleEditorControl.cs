/*
 * Shows the name of the selected exclude-people entry in a bold label, and picks the text by
 * selection mode. A single selection shows the entry's Name. Several or all selected entries show
 * the shared multi-selected text, and no selection shows an empty label. Multiple mode reuses the
 * all-mode path, and each setter raises ignoreEvent before the label changes and lowers it
 * afterwards.
 */
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.TabPages.ExcludeWordTabPage
{
    public partial class ExcludePeopleEditorControl : SEMObjectGenericNoControlEditorBase
    {
        public ExcludePeopleEditorControl(SelectedObject sourceSEMObjs,
            QuickEditorSourceObject parentSource)
            : base()
        {
            InitializeComponent();
            BindControlData();
        }

        public ExcludePeopleEditorControl()
            : this(null, null)
        {
        }

        public override void BindControlData()
        {
        }

        protected override void SetAllModeControlValue()
        {
            this.ignoreEvent = true;
            this.lblExcludePeopleValue.Text = SR.Beidou_MultiSelected_Value;
            this.ignoreEvent = false;
        }

        protected override void SetNoneModeControlValue()
        {
            this.ignoreEvent = true;
            this.lblExcludePeopleValue.Text = null;
            this.ignoreEvent = false;
        }

        protected override void SetMultipleModeControlValue()
        {
            SetAllModeControlValue();
        }

        protected override void SetSingleModeControlValue()
        {
            this.ignoreEvent = true;
            // Expects selectObject to be a SelectedObject whose ActiveObject is a
            // BeidouExcludePeople; otherwise the "as" casts give null, a NullReferenceException
            // follows, and ignoreEvent stays true.
            SelectedObject selectedSEMObj = this.selectObject as SelectedObject;
            Entity.BeidouExcludePeople word =
                selectedSEMObj.ActiveObject as Entity.BeidouExcludePeople;

            this.lblExcludePeopleValue.Text = word.Name;
            this.ignoreEvent = false;
        }
    }
}

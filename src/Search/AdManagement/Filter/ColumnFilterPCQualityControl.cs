/*
 * Supplies the check boxes for a column filter on PC keyword quality, one box for each level in a
 * fixed list. Each box shows the star image and tooltip for its level. The boxes come from an
 * override of CreateAllCheckBoxes in ColumnFilterCommonCheckBoxControl, with Spacing set to zero.
 */
namespace GarveRel.Search.AdManagement.Filter
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using GarveRel.PhoenixManagementObjects;
    using GarveRel.PhoenixManagementObjects.Design;
    using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
    using GarveRel.Shared;

    public class ColumnFilterPCQualityControl : ColumnFilterCommonCheckBoxControl
    {
        public ColumnFilterPCQualityControl(PhoenixConditionObject phoenixCondition, int phoenixCondtionIndex, IEnumerable<ConditionObject> conditionObject)
            :base(phoenixCondition, phoenixCondtionIndex, conditionObject){}
        
        protected override int Spacing
        {
            get { return 0; }
        }

        protected override IEnumerable<CheckBox> CreateAllCheckBoxes()
        {
            // Each level goes through GetPCQualityType. The list keeps this order, so 3 becomes
            // the last box, after the five two-digit levels.
            var pcQualityTypes = new int[] 
            { 
                11,12,13,21,22,3 
            };
            var checkBoes = new List<CheckBox>();
            foreach (int level in pcQualityTypes)
            {
                PhoenixKeywordQualityType qualityType = PhoenixKeywordQualityDefinition.GetPCQualityType(level);
                var img = PhoenixKeywordQualityUtility.GetQualityStarImage(qualityType);
                var tip = PhoenixKeywordQualityUtility.GetQualityTooltips(qualityType);
                // The box's Tag holds the raw level, not the converted quality type.
                var box = CreateCheckBox(level, img, tip);
                checkBoes.Add(box);
            }
            return checkBoes;
        }

        private CheckBox CreateCheckBox(object value, System.Drawing.Image image, string tooltipText)
        {
            // Text is empty, so the star image is the only visible content. The tooltip text
            // doubles as AccessibleName, which gives accessibility tools a label.
            var box = new CheckBox() 
            { 
                Tag = value, 
                Text = string.Empty, 
                Image = image, 
                Size = new System.Drawing.Size(60, 24),
                AccessibleName = tooltipText
            };
            ToolTipItems.SetToolTip(box, tooltipText);
            return box;
        }
    }
}

/*
 * Sublink-ad configuration for batch URL replace: it exposes one edit entry covering all five
 * sublink URL properties, so a single replacement targets each of them, and it leaves object
 * filtering, prompts and prefix rules to the base class.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    /// <summary>
    /// 高级批量编辑的批量替换URL的原子对象
    /// </summary>
    public class ReplaceUrlSublinkAd : AdvancedReplaceUrlObject<PhoenixSublinkAd>
    {
        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            // The array form groups five property names under one display text instead of listing
            // one entry per sublink.
            List<EditPropertyObject> propertyObjs = new List<EditPropertyObject>
            {
                new EditPropertyObject(SR.EditTool_AdvancedEdit_SublinkAd_All_URLs, new[]
                {
                    PhoenixSublinkAdProperty.Sublink1URL.ToString(),
                    PhoenixSublinkAdProperty.Sublink2URL.ToString(),
                    PhoenixSublinkAdProperty.Sublink3URL.ToString(),
                    PhoenixSublinkAdProperty.Sublink4URL.ToString(),
                    PhoenixSublinkAdProperty.Sublink5URL.ToString(),
                }),
            };

            return propertyObjs;
        }
    }
}

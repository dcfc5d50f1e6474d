/*
 * Configures the advanced replace-text edit for sublink ads with two grouped entries: all five
 * sublink texts and all five sublink URLs. The five URLs are marked as needing an http prefix.
 */
using System.Collections.Generic;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{

    internal class ReplaceTextSublinkAd : AdvancedReplaceTextObject<PhoenixSublinkAd>
    {
        /// <summary>
        /// Both static lists are shared by every instance. GetEditProperties passes them as is, and
        /// s_urlProperties is also the very list that GetNeedHttpPrefixUrlProperties returns.
        /// </summary>
        static List<string> s_nameProperties = new List<string>
            {
                PhoenixSublinkAdProperty.Sublink1.ToString(),
                PhoenixSublinkAdProperty.Sublink2.ToString(),
                PhoenixSublinkAdProperty.Sublink3.ToString(),
                PhoenixSublinkAdProperty.Sublink4.ToString(),
                PhoenixSublinkAdProperty.Sublink5.ToString()
            };

        static List<string> s_urlProperties = new List<string>
            {
                PhoenixSublinkAdProperty.Sublink1URL.ToString(),
                PhoenixSublinkAdProperty.Sublink2URL.ToString(), 
                PhoenixSublinkAdProperty.Sublink3URL.ToString(), 
                PhoenixSublinkAdProperty.Sublink4URL.ToString(), 
                PhoenixSublinkAdProperty.Sublink5URL.ToString()
            };

        public override bool IsReproducible()
        {
            return true;
        }

        /// <summary>
        /// Ad filtering and property mapping are not overridden, so
        /// AdvancedReplaceTextObject&lt;PhoenixSublinkAd&gt; decides them.
        /// </summary>
        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            return new List<EditPropertyObject>
            {
                new EditPropertyObject(SR.EditTool_AdvancedEdit_SublinkAd_All_Names, s_nameProperties),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_SublinkAd_All_URLs, s_urlProperties),
            };
        }

        protected override IEnumerable<string> GetNeedHttpPrefixUrlProperties()
        {
            return s_urlProperties;
        }
    }
}

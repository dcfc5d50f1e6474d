/*
 * Configures the advanced append-text edit for sublink ads with two grouped entries: all five
 * sublink texts together and all five sublink URLs together. The five URL properties are the ones
 * that need an http prefix. Ad filtering and property mapping are not overridden here.
 */
using System.Collections.Generic;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{


    public class AppendTextSublinkAd : AdvancedAppendTextObject<PhoenixSublinkAd>
    {
        /// <summary>
        /// One static list is shared by every instance and returned as is from
        /// GetNeedHttpPrefixUrlProperties, so any change a caller made to it would reach all later
        /// calls.
        /// </summary>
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
        /// Each entry binds one label to a string array of five property names rather than to a
        /// single property.
        /// </summary>
        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            return new List<EditPropertyObject>
            {
                new EditPropertyObject(SR.EditTool_AdvancedEdit_SublinkAd_All_Names, 
                    new string[]{PhoenixSublinkAdProperty.Sublink1.ToString(), 
                        PhoenixSublinkAdProperty.Sublink2.ToString(), 
                        PhoenixSublinkAdProperty.Sublink3.ToString(), 
                        PhoenixSublinkAdProperty.Sublink4.ToString(), 
                        PhoenixSublinkAdProperty.Sublink5.ToString()}),

                new EditPropertyObject(SR.EditTool_AdvancedEdit_SublinkAd_All_URLs, 
                    new string[]{PhoenixSublinkAdProperty.Sublink1URL.ToString(), 
                        PhoenixSublinkAdProperty.Sublink2URL.ToString(), 
                        PhoenixSublinkAdProperty.Sublink3URL.ToString(), 
                        PhoenixSublinkAdProperty.Sublink4URL.ToString(), 
                        PhoenixSublinkAdProperty.Sublink5URL.ToString()})
            };
        }

        protected override IEnumerable<string> GetNeedHttpPrefixUrlProperties()
        {
            return s_urlProperties;
        }
    }
}

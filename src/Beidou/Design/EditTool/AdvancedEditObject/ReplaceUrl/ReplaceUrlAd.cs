/*
 * Configures the URL replacement tool for creatives: its prompt text, which URL properties take an
 * http prefix, and which selected creatives each property may change.
 */
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.EditTool.AdvancedEditObject.ReplaceUrl
{
    public class ReplaceUrlAd : AdvancedReplaceUrlObject<BeidouCreative>
    {
        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            return null;
        }

        public override string GetPromptText(IEnumerable<EditPropertyObject> editProperties)
        {
            // Exactly two chosen properties yield the RemoveAllUrlMessage resource. Any other
            // count defers to the base prompt.
            if (editProperties.Count() == 2)
            {
                return SR.RemoveAllUrlMessage; 
            }
            return base.GetPromptText(editProperties);
        }

        /// <summary>
        /// Only the two show URL properties are exempt. Any other name returns true.
        /// </summary>
        public override bool IsPropertyNeedHttpPrefix(string propertyName)
        {
            if (propertyName == BeidouCreativeProperty.ShowUrl.ToString() ||
                propertyName == BeidouCreativeProperty.MobileShowUrl.ToString()
                )
            {
                return false;
            }
            return true;
        }

        protected override IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property)
        {
            if (property == BeidouCreativeProperty.LinkUrl.ToString() ||
                property == BeidouCreativeProperty.ShowUrl.ToString())
            {
                // Unlike the text tools, ToList materializes the result, so the filter runs here
                // against the objects' current state.
                return semObjs.Where(o => BeidouUtility.CanUpdateCreative(o as BeidouCreative) && (o as BeidouCreative).CampDevice != DeviceType.OnlyM).ToList();
            }
            return semObjs.Where(o => BeidouUtility.CanUpdateCreative(o as BeidouCreative)).ToList();
        }

        protected override string GetAvailableProperty(string property)
        {
            return property;
        }
    }
}

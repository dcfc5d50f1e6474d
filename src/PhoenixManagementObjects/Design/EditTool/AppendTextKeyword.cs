/*
 * Configures the advanced append-text edit for keywords, offering the keyword text, PC link URL
 * and mobile link URL, with an http prefix needed on both links. Which keywords a chosen field
 * reaches depends on the field and on needCopy. The chosen field is mapped through
 * AdvancedEditUrlPropertyUtility's keyword lookup, or kept as given.
 */
using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    public class AppendTextKeyword : AdvancedAppendTextObject<PhoenixOrderItem>
    {
        public override bool IsReproducible()
        {
            return true;
        }

        /// <summary>
        /// Always succeeds, so callers always receive SR.UploadedKeywordAppendWarning as the
        /// prompt.
        /// </summary>
        public override bool TryGetTitlePrompt(out string titlePrompt)
        {
            titlePrompt = SR.UploadedKeywordAppendWarning;
            return true;
        }

        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            return new List<EditPropertyObject>
            {
                new EditPropertyObject(SR.EditTool_AdvancedEdit_KeywordName, PhoenixKeywordProperty.Keyword.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_KeywordLinkUrl, PhoenixKeywordProperty.LinkUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_KeywordMobileLinkUrl, PhoenixKeywordProperty.MobileLinkUrl.ToString()),
            };
        }

        protected override IEnumerable<string> GetNeedHttpPrefixUrlProperties()
        {
            return new List<string>
            {
                PhoenixKeywordProperty.LinkUrl.ToString(),
                PhoenixKeywordProperty.MobileLinkUrl.ToString()
            };
        }

        protected override IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property, bool needCopy)
        {
            // Keyword text reaches every keyword when needCopy is true. Otherwise it reaches only
            // keywords whose LocalStatus is New, so three keywords of which one is New yield just
            // that one.
            if (property == PhoenixKeywordProperty.Keyword.ToString())
            {
                return needCopy ? semObjs : semObjs.Where(o => o.LocalStatus == SEMObjectStatus.New).ToList();
            }
            else if (property == PhoenixKeywordProperty.LinkUrl.ToString())
            {
                // Only the PC link URL is limited, to keywords whose campaign device has a PC URL;
                // the mobile link URL passes through unfiltered.
                return semObjs.Where(o => DeviceUtils.HasPCUrl((o as PhoenixOrderItem).CampaignDevice)).ToList();
            }

            return semObjs;
        }

        protected override string GetAvailableProperty(string property)
        {
            string availableProperty;
            if (AdvancedEditUrlPropertyUtility.TryQueryKeywordAvailableProperty(property, out availableProperty))
            {
                return availableProperty;
            }

            return property;
        }
    }
}

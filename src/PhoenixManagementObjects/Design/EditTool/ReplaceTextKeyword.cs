/*
 * Configures the advanced replace-text edit for keywords: keyword text, PC link URL, mobile link
 * URL, and one entry for both URLs. Both links need an http prefix, and
 * SR.UploadedKeywordReplaceWarning is always given as the title prompt. A chosen field reaches
 * keywords according to the field and needCopy, and property names pass through
 * AdvancedEditUrlPropertyUtility's keyword mapping.
 */
using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    public class ReplaceTextKeyword : AdvancedReplaceTextObject<PhoenixOrderItem>
    {
        public override bool IsReproducible()
        {
            return true;
        }

        public override bool TryGetTitlePrompt(out string titlePrompt)
        {
            titlePrompt = SR.UploadedKeywordReplaceWarning;
            return true;
        }

        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            // The last entry binds both link URLs to one label.
            return new List<EditPropertyObject>
            {
                new EditPropertyObject(SR.EditTool_AdvancedEdit_KeywordName, PhoenixKeywordProperty.Keyword.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_KeywordLinkUrl, PhoenixKeywordProperty.LinkUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_KeywordMobileLinkUrl, PhoenixKeywordProperty.MobileLinkUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_KeywordAllUrl, new string[]{PhoenixKeywordProperty.LinkUrl.ToString(), PhoenixKeywordProperty.MobileLinkUrl.ToString()}),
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
            // With needCopy false, only keywords whose LocalStatus is New take a keyword-text
            // replacement; with it true, all do. For example, two New and three other keywords
            // give two or five.
            if (property == PhoenixKeywordProperty.Keyword.ToString())
            {
                return needCopy ? semObjs : semObjs.Where(o => o.LocalStatus == SEMObjectStatus.New).ToList();
            }
            else if (property == PhoenixKeywordProperty.LinkUrl.ToString())
            {
                // Only the PC link URL is filtered by campaign device; the mobile link URL reaches
                // every keyword.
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

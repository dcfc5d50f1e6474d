/*
 * Holds one list of name/value entries per listed kind of value for the Phoenix filter dialogs.
 * InitData builds them in the constructor, and builds them again on every culture change once
 * SubscribeCultureChangedEvent has run. Each rebuild assigns new lists, so a caller keeps whatever
 * list it read earlier and must read the property again to see new entries. The five server status
 * lists are copied from the MaterialStatusEngine tables while that engine is locked. The other
 * lists come from fixed literals, enum members, quality constants and the device text helper.
 */
using System.Collections.Generic;
using com.phoenix.v2;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
    /// <summary>
    /// The values the Phoenix filter dialogs offer for each listed ValueObjectType: a Name shown
    /// to the user and the value the condition stores. Server statuses are their codes from the
    /// material status tables (as the navigation tree filters on them), the editing status its
    /// SEMObjectStatus member, the validation status a local-state flag and the pause state a
    /// bool. A language change rebuilds the lists.
    /// </summary>
    public class PhoenixValueTypeCollection
    {
        public PhoenixValueTypeCollection()
        {
            InitData();
        }

        /// <summary>
        /// InitData only ever replaces these lists as a whole. Each list's name matches a
        /// ValueObjectType member.
        /// </summary>
        public List<ObjectBase> EditingStatus { get; private set; }
        public List<ObjectBase> ValidationStatus { get; private set; }
        public List<ObjectBase> Paused { get; private set; }
        public List<ObjectBase> CampaignStatus { get; private set; }
        public List<ObjectBase> AdGroupStatus { get; private set; }
        public List<ObjectBase> KeywordStatus { get; private set; }
        public List<ObjectBase> AdStatus { get; private set; }
        public List<ObjectBase> SublinkAdStatus { get; private set; }
        public List<ObjectBase> ShowProbType { get; private set; }
        public List<ObjectBase> MatchType { get; private set; }
        public List<ObjectBase> KeywordQuality { get; private set; }
        public List<ObjectBase> KeywordMobileQuality { get; private set; }
        public List<ObjectBase> CampaignDevice { get; private set; }

        /// <summary>
        /// An event keeps one delegate per subscription, so calling this twice makes each culture
        /// change run InitData twice. Pair every call with UnsubscribeCultureChangedEvent, which
        /// removes one subscription.
        /// </summary>
        public void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        public void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            InitData();
        }

        private void InitData()
        {
            // Values stay boxed SEMObjectStatus members here, while ValidationStatus below stores
            // its flags cast to int, so the stored value type differs between the two lists.
            this.EditingStatus = new List<ObjectBase>
            {
                new ObjectBase("新增", SEMObjectStatus.New),
                new ObjectBase("修改", SEMObjectStatus.Changed),
                new ObjectBase("删除", SEMObjectStatus.Deleted),
                new ObjectBase("未修改", SEMObjectStatus.Original)
            };
            this.ValidationStatus = new List<ObjectBase>
            {
                new ObjectBase("校验警告", (int)SEMObjectStates.ValidationWarning),
                new ObjectBase("校验错误", (int)SEMObjectStates.ValidationError),
                new ObjectBase("下载失败", (int)SEMObjectStates.DownloadError),
                new ObjectBase("上传失败", (int)SEMObjectStates.UploadError)
            };
            // The bool is the paused flag itself: the entry named 启用 holds false and 暂停 holds
            // true.
            this.Paused = new List<ObjectBase>
            {
                new ObjectBase("启用", false),
                new ObjectBase("暂停", true)
            };

            MaterialStatusEngine engine = MaterialStatusEngine.Instance;
            // Locking the engine instance keeps any other code that locks the same instance from
            // running while the five tables are enumerated. Each list is a copy, so later table
            // changes appear only after the next rebuild.
            lock (engine)
            {
                this.CampaignStatus = FromCodes(engine.DicCampaignCode2Text);
                this.AdGroupStatus = FromCodes(engine.DicAdGroupCode2Text);
                this.KeywordStatus = FromCodes(engine.DicKeywordStatusCode2Text);
                this.AdStatus = FromCodes(engine.DicAdCode2Text);
                this.SublinkAdStatus = FromCodes(engine.DicSublinkAdCode2Text);
            }

            // Stored as bare ints 1 and 2, so a condition compares this value as a number.
            this.ShowProbType = new List<ObjectBase>
            {
                new ObjectBase("优选", 1),
                new ObjectBase("轮替", 2)
            };
            this.MatchType = new List<ObjectBase>
            {
                new ObjectBase("精确", KeywordTypeMatchType.ExactMatch),
                new ObjectBase("短语", KeywordTypeMatchType.PhraseMatch),
                new ObjectBase("广泛", KeywordTypeMatchType.AbroadMatch)
            };
            // Six PC levels here but only three mobile levels below, each value a
            // PhoenixKeywordQualityDefinition constant, kept in this order.
            this.KeywordQuality = new List<ObjectBase>
            {
                new ObjectBase("一星(较难优化)", PhoenixKeywordQualityDefinition.PC_QUALITY_ONE_STAR_HARD),
                new ObjectBase("一星", PhoenixKeywordQualityDefinition.PC_QUALITY_ONE_STAR),
                new ObjectBase("一星(较易优化)", PhoenixKeywordQualityDefinition.PC_QUALITY_ONE_STAR_EASY),
                new ObjectBase("二星", PhoenixKeywordQualityDefinition.PC_QUALITY_TWO_STAR),
                new ObjectBase("二星(较易优化)", PhoenixKeywordQualityDefinition.PC_QUALITY_TWO_STAR_EASY),
                new ObjectBase("三星", PhoenixKeywordQualityDefinition.PC_QUALITY_THREE_STAR)
            };
            this.KeywordMobileQuality = new List<ObjectBase>
            {
                new ObjectBase("一星", PhoenixKeywordQualityDefinition.MOBILE_QUALITY_ONE_STAR),
                new ObjectBase("二星", PhoenixKeywordQualityDefinition.MOBILE_QUALITY_TWO_STAR),
                new ObjectBase("三星", PhoenixKeywordQualityDefinition.MOBILE_QUALITY_THREE_STAR)
            };
            // Only DeviceStatus.All and DeviceStatus.OnlyM are offered, both cast to int. Their
            // names come from GetDeviceText and so are read anew on each rebuild.
            this.CampaignDevice = new List<ObjectBase>
            {
                new ObjectBase(CampaignDeviceUtils.GetDeviceText(DeviceStatus.All), (int)DeviceStatus.All),
                new ObjectBase(CampaignDeviceUtils.GetDeviceText(DeviceStatus.OnlyM), (int)DeviceStatus.OnlyM)
            };
        }

        /// <summary>
        /// One entry per status code, in the order of the status table.
        /// </summary>
        private static List<ObjectBase> FromCodes(IDictionary<string, string> code2Text)
        {
            List<ObjectBase> list = new List<ObjectBase>();
            foreach (KeyValuePair<string, string> pair in code2Text)
            {
                // The status code becomes the stored Value and its text the shown Name; an empty
                // table yields an empty list.
                list.Add(new ObjectBase(pair.Value, pair.Key));
            }
            return list;
        }
    }
}

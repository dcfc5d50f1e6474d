/*
 * Provides helpers for building editor grid columns and a shared table of localized column tag and
 * header text. EditorColumnsBuildUtils creates preconfigured columns: a read-only device column
 * with a filter header, and editable link and show URL columns that differ only in input limit.
 * ObjectColumnTextDefinition is a lazily created singleton that fills a dictionary from SR
 * resources on first use. It refills that dictionary whenever CultureChanger.CurrentCultureInfo is
 * a different object from the one recorded at the last fill. UpdateColumnText is its single public
 * entry point: it refreshes the table if needed and copies the tag and header text onto a given
 * column.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
namespace GarveRel.PhoenixManagementObjects.Design
{
    public static class EditorColumnsBuildUtils
    {
        public static void SetColumnFilterHeader(DataGridViewColumn column)
        {
            // Replaces whatever header cell the column already had with a filter header cell.
            column.HeaderCell = new SageGridViewColumnFilterHeaderCell();
        }

        public static DataGridViewTextBoxColumn CreateCampaignDeviceColumn(string propertyName) {
            // Read-only, 130 wide, with a filter header cell. The header text is left for the
            // caller to set, for example through UpdateColumnText.
            return new DataGridViewTextBoxColumn{
                HeaderCell = new SageGridViewColumnFilterHeaderCell(),
                Name = propertyName,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = 130,
            };
        }
        public static EditorGridViewTextBoxEditButtonColumn CreateLinkUrlColumn(string propertyName) {
            // Link URLs accept up to 1024 characters and show URLs up to 36; both columns are 150
            // wide.
            return CreateNormalTextBoxColumn(propertyName, 1024, 150);
        }
        public static EditorGridViewTextBoxEditButtonColumn CreateShowUrlColumn(string propertyName) {
            return CreateNormalTextBoxColumn(propertyName, 36, 150);
        }

        /// <summary>
        /// Shared builder for editable, automatically sorted text columns whose Name is the given
        /// property name.
        /// </summary>
        static EditorGridViewTextBoxEditButtonColumn CreateNormalTextBoxColumn(string propertyName, int maxInputLength, int width) {
            return new EditorGridViewTextBoxEditButtonColumn() {
                Name = propertyName,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = false,
                MaxInputLength = maxInputLength,
                Width = width,
            };
        }
    }

    public class ObjectColumnTextDefinition {

        /// <summary>
        /// Pairs the filter tag text with the header text for one column type. Column types without
        /// a filter field get an empty tag.
        /// </summary>
        class ColumnText {
            public ColumnText(string tagText, string headerText) {
                TagText = tagText;
                HeaderText = headerText;
            }

            public string TagText {
                get;
                set;
            }

            public string HeaderText {
                get;
                set;
            }

            
        }

        #region static...

        static ObjectColumnTextDefinition s_instance;
        static object s_objSync = new object();

        /// <summary>
        /// Double-checked locking. The first check avoids taking the lock once the instance exists,
        /// and the second, inside the lock, stops two threads that both saw null from creating two
        /// instances.
        /// </summary>
        public static ObjectColumnTextDefinition Manager {
            get {
                if (s_instance == null) {
                    lock (s_objSync) {
                        if (s_instance == null) {
                            s_instance = new ObjectColumnTextDefinition();
                        }
                    }
                }

                return s_instance;
            }
        }

        #endregion
      



        /// <summary>
        /// Keyed by column type; filled by InitData and refilled after each culture change.
        /// </summary>
        Dictionary<ObjectColumnType, ColumnText> _objColumnTextDict = new Dictionary<ObjectColumnType, ColumnText> ();

        /// <summary>
        /// The culture the dictionary was last filled for; null means it has not been filled yet.
        /// </summary>
        System.Globalization.CultureInfo _currentCultureInfo;

        private ObjectColumnTextDefinition() { }

        bool CheckCultureChanged() {
            // Compared by reference with !=, so any different CultureInfo object causes a refill,
            // even one for the same culture.
            return _currentCultureInfo == null || _currentCultureInfo != CultureChanger.CurrentCultureInfo;
        }

        void DataInitCompleted() {
            _currentCultureInfo = CultureChanger.CurrentCultureInfo;
        }

        void CheckDataAvailable() {
            if (CheckCultureChanged()) {
                // The dictionary is filled before the culture is recorded, so the recorded culture
                // always matches the text it holds.
                this.InitData();
                this.DataInitCompleted();
            }
        }

        void AddColumnElement(ObjectColumnType columnType, string headerText) {
            // Overload for column types that have no filter field; their tag is an empty string.
            AddColumnElement(columnType, string.Empty, headerText);
        }

        void AddColumnElement(ObjectColumnType columnType, string tagText, string headerText) {
            ColumnText ct = new ColumnText(tagText, headerText);
            // Overwrites existing entries on a refill, since Dictionary.Add would throw for a key
            // that is already present.
            if (_objColumnTextDict.ContainsKey(columnType)) {
                _objColumnTextDict[columnType] = ct;
            } else {
                _objColumnTextDict.Add(columnType, ct);
            }
        }

        /// <summary>
        /// Each entry reads SR at call time, so the stored text is in whichever culture is current
        /// when the refill runs.
        /// </summary>
        void InitData() {
            AddColumnElement(ObjectColumnType.CommonPaused, SR.Filter_FieldObject_Paused, SR.Keyword_Column_Paused);

            AddColumnElement(ObjectColumnType.KeywordName, SR.Filter_FieldObject_KeywordName, SR.Keyword_Column_Name);
            AddColumnElement(ObjectColumnType.KeywordStatus, SR.Filter_FieldObject_KeywordStatus, SR.Keyword_Column_Status);
            AddColumnElement(ObjectColumnType.KeywordMonitorsCount, SR.Keyword_Column_MonitorsCount);
            AddColumnElement(ObjectColumnType.KeywordPrice, SR.Filter_FieldObject_KeywordPrice, SR.Keyword_Column_Price);
            AddColumnElement(ObjectColumnType.KeywordQuality, SR.Filter_FieldObject_Quality, SR.Keyword_Column_Quality);
            AddColumnElement(ObjectColumnType.KeywordMobileQuality, SR.Filter_FieldObject_MobileQuality, SR.Keyword_Column_MobileQuality);
            AddColumnElement(ObjectColumnType.KeywordMatchType, SR.Filter_FieldObject_MatchType, SR.Keyword_Column_Type);
            AddColumnElement(ObjectColumnType.KeywordLinkUrl, SR.Filter_FieldObject_KeywordLinkUrl, SR.Keyword_Column_LinkUrl);
            AddColumnElement(ObjectColumnType.KeywordMLinkUrl, SR.Filter_FieldObject_KeywordMobileLinkUrl, SR.Keyword_Column_MLinkUrl);

            //ad columns...
            AddColumnElement(ObjectColumnType.AdTitle, SR.Filter_FieldObject_AdTitle, SR.Ad_Column_Title);
            AddColumnElement(ObjectColumnType.AdDescription1, SR.Filter_FieldObject_AdDescription1, SR.Ad_Column_Description1);
            AddColumnElement(ObjectColumnType.AdDescription2, SR.Filter_FieldObject_AdDescription2, SR.Ad_Column_Description2);
            AddColumnElement(ObjectColumnType.AdLinkUrl, SR.Filter_FieldObject_AdLinkUrl, SR.Ad_Column_LinkUrl);
            AddColumnElement(ObjectColumnType.AdShowUrl, SR.Filter_FieldObject_AdShowUrl, SR.Ad_Column_ShowUrl);
            AddColumnElement(ObjectColumnType.AdMLinkUrl, SR.Filter_FieldObject_AdMobileLinkUrl, SR.Ad_Column_MLinkUrl);
            AddColumnElement(ObjectColumnType.AdMShowUrl, SR.Filter_FieldObject_AdMobileShowUrl, SR.Ad_Column_MShowUrl);
            AddColumnElement(ObjectColumnType.AdStatus, SR.Filter_FieldObject_AdStatus, SR.Ad_Column_Status);

            AddColumnElement(ObjectColumnType.AdGroupName, SR.Filter_FieldObject_AdGroupName, SR.AdGroup_Column_Name);
            AddColumnElement(ObjectColumnType.AdGroupStatus, SR.Filter_FieldObject_AdGroupStatus, SR.AdGroup_Column_Status);
            AddColumnElement(ObjectColumnType.AdGroupMaxPrice, SR.Filter_FieldObject_AdGroupMaxPrice, SR.AdGroup_Column_MaxPrice);
            AddColumnElement(ObjectColumnType.AdGroupExcludeWord, SR.AdGroup_Column_ExcludeWord);

            AddColumnElement(ObjectColumnType.CampaignName, SR.Filter_FieldObject_CampaignName, SR.Campaign_Column_Name);
            AddColumnElement(ObjectColumnType.CampaignDevice, SR.Filter_FieldObject_CampaignDevice, SR.Campaign_Column_Device);
            AddColumnElement(ObjectColumnType.CampaignMobilePriceRatio, SR.Filter_FieldObject_CampaignMobilePriceRatio, SR.Campaign_Column_MobilePriceRatio);
            AddColumnElement(ObjectColumnType.CampaignStatus, SR.Filter_FieldObject_CampaignStatus, SR.Campaign_Column_Status);
            AddColumnElement(ObjectColumnType.CampaignBudget, SR.Filter_FieldObject_CampaignBudget, SR.Campaign_Column_DailyBudget);
            AddColumnElement(ObjectColumnType.CampaignShowProbType, SR.Filter_FieldObject_ShowProbType, SR.Campaign_Column_ShowProb);
            AddColumnElement(ObjectColumnType.CampaignSchedule, SR.Campaign_Column_Schedule);
            AddColumnElement(ObjectColumnType.CampaignRegionTarget, SR.Campaign_Column_RegionTarget);
            AddColumnElement(ObjectColumnType.CampaignExcludeWord, SR.Campaign_Column_ExcludeWord);
            AddColumnElement(ObjectColumnType.CampaignExcludeIP, SR.Campaign_Column_ExcludeIP);
            AddColumnElement(ObjectColumnType.CampaignBudgetOfflineTime, SR.Campaign_Column_BudgetOfflineTime);
        }

        public void UpdateColumnText(DataGridViewColumn column, ObjectColumnType objColumn) {
            this.CheckDataAvailable();
            ColumnText value;
            // Column types not in the dictionary leave the column unchanged. The header and
            // tooltip receive the same text.
            if (_objColumnTextDict.TryGetValue(objColumn, out value)) {
                column.Tag = value.TagText;
                column.HeaderText = column.ToolTipText = value.HeaderText;
            }
        }
    }
}

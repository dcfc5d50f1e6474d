using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Base of the managers that read the rows of an import sheet into objects of one type. A
    /// subclass names the sheet's columns (header text to property name, with and without the
    /// parent columns) and converts one row; the base maps the sheet's columns onto those
    /// properties, knows the campaigns and ad groups already under the destination, keeps the
    /// parents created by the import and the reason each rejected row was refused, and builds the
    /// table of rows that could not be read.
    /// </summary>
    public abstract class ReadExcelManagerBase
    {
        /// <summary>
        /// Header of the last column of the unrecognized table, which holds the reason.
        /// </summary>
        private const string ReasonColumnName = "原因";

        private readonly ExParameter expara;
        private TemplateParameter templateParameter;

        /// <summary>
        /// Number of leading columns a sheet with parent columns must have; 0 means the count of
        /// GetRequiredColumns.
        /// </summary>
        protected int requiredColumnCountIncludeParent;

        protected ReadExcelManagerBase(ExParameter expara)
        {
            this.expara = expara;
            this.ReadObject = new ReadObject();
            this.InvalidReasons = new Dictionary<int, string>();
            this.NewCampaigns = new List<SEMObjectBase>();
            this.NewAdGroups = new List<SEMObjectBase>();
            this.IndexToPropertyMapping = new Dictionary<int, string>();
            this.InputFlags = new Dictionary<string, bool>();
            this.DictExistParent = new Dictionary<string, Dictionary<string, SEMObjectBase>>();
            this.DictExistCampaign = new Dictionary<string, SEMObjectBase>();
            this.DictNewParent = new Dictionary<string, Dictionary<string, SEMObjectBase>>();
            this.DictNewCampaign = new Dictionary<string, SEMObjectBase>();
        }

        #region Properties

        /// <summary>
        /// The template the import runs with; its extra parameters default to those the manager
        /// was made with.
        /// </summary>
        public TemplateParameter TemplateParameter
        {
            get { return this.templateParameter; }
            set
            {
                this.templateParameter = value;
                if (value != null && value.Expara == null)
                {
                    value.Expara = this.expara;
                }
            }
        }

        /// <summary>What the scan read and what the comparison made of it.</summary>
        public ReadObject ReadObject { get; set; }

        /// <summary>Why a row was refused, by row index (or by order of refusal).</summary>
        public Dictionary<int, string> InvalidReasons { get; private set; }

        /// <summary>Campaigns the import creates because no campaign of that name exists.</summary>
        public List<SEMObjectBase> NewCampaigns { get; set; }

        /// <summary>Ad groups the import creates because no ad group of that name exists.</summary>
        public List<SEMObjectBase> NewAdGroups { get; set; }

        /// <summary>Sheet columns with the parent columns: header text to property name, in sheet order.</summary>
        public Dictionary<string, string> NeedColumns { get; protected set; }

        /// <summary>Sheet columns without the parent columns, in sheet order.</summary>
        public Dictionary<string, string> NeedColumnExcludeParent { get; protected set; }

        /// <summary>Columns the view of ignored rows shows.</summary>
        public Dictionary<string, string> IgnoreViewColumns { get; protected set; }

        /// <summary>
        /// Property read from each sheet column, by the column's 1-based place after the start
        /// column.
        /// </summary>
        protected Dictionary<int, string> IndexToPropertyMapping { get; private set; }

        /// <summary>
        /// Whether the sheet carried the column of a property, by property name; Update copies
        /// only flagged properties.
        /// </summary>
        protected Dictionary<string, bool> InputFlags { get; private set; }

        /// <summary>
        /// Whether this import read the property's column; a property the template has no column
        /// for was not read.
        /// </summary>
        protected bool WasRead(Enum property)
        {
            bool read;
            return InputFlags.TryGetValue(property.ToString(), out read) && read;
        }

        /// <summary>Ad groups already under each campaign of the destination, by campaign name.</summary>
        protected Dictionary<string, Dictionary<string, SEMObjectBase>> DictExistParent { get; private set; }

        /// <summary>Campaigns already under the destination, by name.</summary>
        protected Dictionary<string, SEMObjectBase> DictExistCampaign { get; private set; }

        /// <summary>Ad groups the import created, by campaign name.</summary>
        protected Dictionary<string, Dictionary<string, SEMObjectBase>> DictNewParent { get; private set; }

        /// <summary>Campaigns the import created or took up, by name.</summary>
        protected Dictionary<string, SEMObjectBase> DictNewCampaign { get; private set; }

        #endregion

        #region Template

        /// <summary>
        /// Builds NeedColumns, NeedColumnExcludeParent and IgnoreViewColumns.
        /// </summary>
        public virtual void CreateNeedColumns()
        {
            this.NeedColumns = new Dictionary<string, string>();
            this.NeedColumnExcludeParent = new Dictionary<string, string>();
            this.IgnoreViewColumns = new Dictionary<string, string>();
        }

        /// <summary>
        /// The columns of the current template: with or without the parent columns.
        /// </summary>
        public Dictionary<string, string> GetNeedColumnsByTemplateParameter()
        {
            if (this.NeedColumns == null)
            {
                this.CreateNeedColumns();
            }

            return this.TemplateParameter != null && this.TemplateParameter.IncludeParent
                ? this.NeedColumns
                : this.NeedColumnExcludeParent;
        }

        /// <summary>
        /// Maps each sheet column of the template to its property, clears the input flags and the
        /// parents created by an earlier scan, and indexes the campaigns and ad groups already
        /// under the destination.
        /// </summary>
        public virtual void InitTemplateMapping()
        {
            Dictionary<string, string> columns = this.GetNeedColumnsByTemplateParameter();

            this.IndexToPropertyMapping.Clear();
            int index = 1;
            foreach (string property in columns.Values)
            {
                this.IndexToPropertyMapping.Add(index++, property);
            }

            this.InputFlags.Clear();
            foreach (string property in this.NeedColumns.Values.Concat(this.NeedColumnExcludeParent.Values))
            {
                this.InputFlags[property] = false;
            }

            this.DictNewParent.Clear();
            this.DictNewCampaign.Clear();
            this.InitExistParents();
        }

        /// <summary>
        /// Number of columns of the current template.
        /// </summary>
        public int GetColumnLength()
        {
            return this.GetNeedColumnsByTemplateParameter().Count;
        }

        /// <summary>
        /// The lower-cased headers a sheet must have; by default every column of the template.
        /// </summary>
        public virtual string[] GetRequiredColumns()
        {
            return this.GetNeedColumnsByTemplateParameter().Keys.Select(key => key.ToLower()).ToArray();
        }

        /// <summary>
        /// The least number of columns a sheet must have to match the template.
        /// </summary>
        public int GetRequiredColumnLength()
        {
            if (this.TemplateParameter != null && this.TemplateParameter.IncludeParent && this.requiredColumnCountIncludeParent > 0)
            {
                return this.requiredColumnCountIncludeParent;
            }

            return this.GetRequiredColumns().Length;
        }

        #endregion

        #region Reading

        /// <summary>
        /// Converts one row of the sheet. The base reads nothing: the row is refused and no object
        /// is returned.
        /// </summary>
        public virtual SEMObjectBase Convert(Array array, int row, int startColumn, out ValidationResult result)
        {
            result = new ValidationResult();
            result.Success = false;
            return null;
        }

        /// <summary>
        /// Converts one row of a Beidou sheet under the given parent (null when the row names its
        /// own parents). The base reads nothing: the row is refused and no object is returned.
        /// </summary>
        public virtual SEMObjectBase BeidouConvert(SEMObjectBase parent, Array array, int row, int startColumn, out ValidationResult result)
        {
            result = new ValidationResult();
            result.Success = false;
            return null;
        }

        /// <summary>
        /// The ad group (or, without an ad group name, the campaign) a row with these parent
        /// names goes under.
        /// </summary>
        public abstract SEMObjectBase FindParent(SEMObjectBase parent, string campaignName, string adGroupName);

        /// <summary>
        /// The campaign of this name the import already created, or null.
        /// </summary>
        protected SEMObjectBase FindFromNewCampaigns(string campaignName)
        {
            return this.NewCampaigns.FirstOrDefault(campaign => campaign.Name == campaignName);
        }

        /// <summary>
        /// Merges an imported object into the one already in the account; the base takes over the
        /// imported local state.
        /// </summary>
        public virtual void Update(SEMObjectBase oldObj, SEMObjectBase newObj)
        {
            oldObj.LocalState = newObj.LocalState;
        }

        #endregion

        #region Refused rows

        /// <summary>
        /// The table of the given sheet rows, with the template's columns read from startColumn
        /// on and the reason of each row in the last column.
        /// </summary>
        public DataTable BuildUnRecognized(List<int> rowIndices, Array data, int startColumn)
        {
            List<string> headers = this.GetNeedColumnsByTemplateParameter().Keys.ToList();
            DataTable table = new DataTable();
            foreach (string header in headers)
            {
                table.Columns.Add(header, typeof(string));
            }

            DataColumn reasonColumn = table.Columns.Add(ReasonColumnName, typeof(string));

            int width = data == null ? 0 : Math.Min(headers.Count, data.GetLength(1) - startColumn);
            foreach (int rowIndex in rowIndices)
            {
                DataRow row = table.NewRow();
                for (int column = 0; column < width; column++)
                {
                    object value = data.GetValue(rowIndex, startColumn + column);
                    row[column] = value == null ? string.Empty : value.ToString();
                }

                string reason;
                row[reasonColumn] = this.InvalidReasons.TryGetValue(rowIndex, out reason) ? reason : string.Empty;
                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Moves the rows found in the account unchanged into the unrecognized table with the given
        /// message: the names of their parents when the sheet has parent columns, then their name.
        /// Nothing happens unless the table has rows and room for every column and the message.
        /// </summary>
        public virtual void RevertIgnoredObject(string message)
        {
            DataTable table = this.ReadObject.UnRecognizedTable;
            int columnLength = this.GetColumnLength();
            if (table == null || table.Rows.Count == 0 || (table.Columns.Count - 1) < columnLength)
            {
                return;
            }

            bool includeParent = this.TemplateParameter != null && this.TemplateParameter.IncludeParent;
            int parentColumns = includeParent ? Math.Max(0, this.NeedColumns.Count - this.NeedColumnExcludeParent.Count) : 0;
            foreach (SEMObjectBase semObject in this.ReadObject.DuplicateInAccount)
            {
                DataRow row = table.NewRow();
                List<string> parentNames = new List<string>();
                for (SEMObjectBase ancestor = semObject.Parent; ancestor != null && parentNames.Count < parentColumns; ancestor = ancestor.Parent)
                {
                    parentNames.Insert(0, ancestor.Name);
                }

                int index = parentColumns - parentNames.Count;
                foreach (string name in parentNames)
                {
                    row[index++] = name;
                }

                row[parentColumns] = semObject.Name;
                row[table.Columns.Count - 1] = message;
                table.Rows.Add(row);
            }

            this.ReadObject.DuplicateInAccount.Clear();
        }

        #endregion

        /// <summary>
        /// Indexes the campaigns under the destination (those not deleted) and their ad groups by
        /// name, when the rows name their parents; the first of equal names wins.
        /// </summary>
        private void InitExistParents()
        {
            this.DictExistParent.Clear();
            this.DictExistCampaign.Clear();
            // Only rows that name their own parents are looked up among the existing ones.
            SEMObjectBase destParent = this.TemplateParameter == null ? null : this.TemplateParameter.DestParent;
            if (destParent == null || !this.TemplateParameter.IncludeParent)
            {
                return;
            }

            foreach (SEMObjectBase campaign in destParent.Children)
            {
                if (!(campaign is SEMCampaignBase) || IsDeleted(campaign) || campaign.Name == null
                    || this.DictExistCampaign.ContainsKey(campaign.Name))
                {
                    continue;
                }

                Dictionary<string, SEMObjectBase> adGroups = new Dictionary<string, SEMObjectBase>();
                foreach (SEMObjectBase adGroup in campaign.Children)
                {
                    if (adGroup is SEMAdGroupBase && !IsDeleted(adGroup) && adGroup.Name != null && !adGroups.ContainsKey(adGroup.Name))
                    {
                        adGroups.Add(adGroup.Name, adGroup);
                    }
                }

                this.DictExistCampaign.Add(campaign.Name, campaign);
                this.DictExistParent.Add(campaign.Name, adGroups);
            }
        }

        private static bool IsDeleted(SEMObjectBase semObject)
        {
            return semObject.LocalStatus == SEMObjectStatus.Deleted || semObject.ServerStatus == SEMObjectServerStatus.Deleted;
        }
    }
}

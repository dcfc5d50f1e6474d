using System.Collections.Generic;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Describes the columns a sheet of objects to delete must have: lower-cased header text
    /// mapped to the property it fills, with and without the parent (campaign, ad group) columns,
    /// and the property that names each row. Used as it is for object types that have no delete
    /// columns of their own: it asks for no columns.
    /// </summary>
    public class DeleteManagerBase
    {
        public DeleteManagerBase()
        {
            this.NeedColumns = new Dictionary<string, string>();
            this.NeedColumnExcludeParent = new Dictionary<string, string>();
        }

        /// <summary>
        /// Columns including the parent columns.
        /// </summary>
        public Dictionary<string, string> NeedColumns { get; protected set; }

        /// <summary>
        /// Columns without the parent columns, for sheets whose parent is already known.
        /// </summary>
        public Dictionary<string, string> NeedColumnExcludeParent { get; protected set; }

        /// <summary>
        /// Property that names each row.
        /// </summary>
        public string NameColumn { get; protected set; }

        /// <summary>
        /// True when the objects sit directly under a campaign (no ad-group column).
        /// </summary>
        public bool CampaignLevel { get; set; }

        /// <summary>
        /// Builds NeedColumns, NeedColumnExcludeParent and NameColumn (again after a culture
        /// change, since the headers are localized).
        /// </summary>
        public virtual void CreateNeedColumns()
        {
            this.NeedColumns = new Dictionary<string, string>();
            this.NeedColumnExcludeParent = new Dictionary<string, string>();
        }

        public virtual Dictionary<string, string> GetNeedColumnsWithParent(bool includeParent)
        {
            return includeParent ? this.NeedColumns : this.NeedColumnExcludeParent;
        }

        public virtual int GetColumnLength(bool includeParent)
        {
            return this.GetNeedColumnsWithParent(includeParent).Count;
        }
    }
}

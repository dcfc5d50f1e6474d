using System.Collections.Generic;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Describes the columns a sheet of objects to delete must have: lower-cased header text
    /// mapped to the property it fills, with and without the parent (campaign, ad group) columns,
    /// and the property that names each row.
    /// </summary>
    public abstract class DeleteManagerBase
    {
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
        public abstract void CreateNeedColumns();

        public abstract Dictionary<string, string> GetNeedColumnsWithParent(bool includeParent);

        public abstract int GetColumnLength(bool includeParent);
    }
}

namespace GarveRel.SEMObjectManagement.AO
{
    /// <summary>
    /// Names of the entries an idea item holds in its Properties, as the download task writes them
    /// from the detail data (AODownloadTask.BuildAOIdea).
    /// </summary>
    public static class AOItemProperties
    {
        /// <summary>The account's or campaign's budget type (a BudgetType value).</summary>
        public const string budgetTypeProperty = "bgttype";
        /// <summary>The suggested budget (double).</summary>
        public const string suggestBudget = "suggestbudget";
        /// <summary>The keyword text.</summary>
        public const string showWord = "showword";
        /// <summary>The suggested bid (double).</summary>
        public const string recmbid = "recmbid";
        /// <summary>The suggested match type (KeywordTypeMatchType).</summary>
        public const string recmwmatch = "recmwmatch";
        /// <summary>The campaign a suggested keyword goes into: id (long) and name.</summary>
        public const string recmplanid = "recmplanid";
        public const string recmplanname = "recmplanname";
        /// <summary>The ad group a suggested keyword goes into: id (long) and name.</summary>
        public const string recmunitid = "recmunitid";
        public const string recmunitname = "recmunitname";
        /// <summary>The keyword's own campaign: id (long) and name.</summary>
        public const string planid = "planid";
        public const string planname = "planname";
        /// <summary>The keyword's own ad group: id (long) and name.</summary>
        public const string unitid = "unitid";
        public const string unitname = "unitname";
    }
}

namespace com.phoenix.v2 {

    /// <summary>
    /// Values of ReportRequestType.reportType (an int element on the wire).
    /// </summary>
    public static class ReportType {

        /// <summary>Search-term (reverse search) statistics, as PhoenixReverseSearchTermsWork requests.</summary>
        public const int ST = 6;
    }
}

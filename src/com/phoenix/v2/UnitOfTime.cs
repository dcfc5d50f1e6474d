namespace com.phoenix.v2 {

    /// <summary>
    /// Values of ReportRequestType.unitOfTime (an int element on the wire): 5 is used by the daily builders.
    /// </summary>
    public static class UnitOfTime {

        /// <summary>One row for the whole date range.</summary>
        public const int Summary = 8;
    }
}

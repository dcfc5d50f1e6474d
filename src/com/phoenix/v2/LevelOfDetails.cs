namespace com.phoenix.v2 {

    /// <summary>
    /// Values of ReportRequestType.levelOfDetails (an int element on the wire): 2 account, 3 campaign,
    /// 5 ad group, 7 creative, 11 keyword are used by the other report builders.
    /// </summary>
    public static class LevelOfDetails {

        /// <summary>One row per search term under its keyword and creative.</summary>
        public const int ST = 12;
    }
}

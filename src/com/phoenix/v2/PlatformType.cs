namespace com.phoenix.v2 {

    /// <summary>
    /// Values of ReportRequestType.platform (an int element on the wire).
    /// </summary>
    public static class PlatformType {

        /// <summary>PC search.</summary>
        public const int PC = 1;
    }
}

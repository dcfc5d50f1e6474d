namespace GarveRel.SEMObjects
{
    /// <summary>
    /// The brackets that mark a keyword placeholder such as "{keyword:default}" in ad texts, plain
    /// and escaped for use in a regular expression.
    /// </summary>
    public static class SEMCommon
    {
        public const string BracketLeft = "{";

        public const string BracketRight = "}";

        public const string EscapedBracketLeft = @"\{";

        public const string EscapedBracketRight = @"\}";
    }
}

namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Click keys of the keyword tools and the search term report, passed to TraceUtils.TraceClickActionMain.
    /// The values are only sent to the trace server; they are numbered in order in a block of their own.
    /// </summary>
    public static class ClickAction
    {
        public const int KRG_USERE_INTERFACE_2 = 10101;
        public const int KeywordAssemble_Enter = 10102;
        public const int SRT_Add_Keyword = 10103;
        public const int SRT_Add_Negativeword = 10104;
    }
}

namespace com.phoenix.v2
{
    using System.CodeDom.Compiler;

    public enum KeywordTypeMatchType
    {
        AbroadMatch = 0,
        PhraseMatch = 1,
        ExactMatch = 2,
        BroadDq = 3,
        Unknown = 4
    }

    public enum ScheduleTypeScheduleWeekDay
    {
        Mon = 1,
        Tue = 2,
        Wed = 3,
        Thu = 4,
        Fri = 5,
        Sat = 6,
        Sun = 7
    }

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void apiCompletedEventHandler(object sender, apiCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void estimateKeywordCompletedEventHandler(object sender, estimateKeywordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAccountListCompletedEventHandler(object sender, getAccountListCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAdGroupBySeedWordsCompletedEventHandler(object sender, getAdGroupBySeedWordsCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAttributeByWordCompletedEventHandler(object sender, getAttributeByWordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getIndustryCategoryCompletedEventHandler(object sender, getIndustryCategoryCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.1432")]
    public delegate void getKRByMultiSeedWordCompletedEventHandler(object sender, getKRByMultiSeedWordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.1432")]
    public delegate void getKRCustomCompletedEventHandler(object sender, getKRCustomCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.1432")]
    public delegate void getKRFileIdbySeedWordCompletedEventHandler(object sender, getKRFileIdbySeedWordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.1432")]
    public delegate void getKRFilePathCompletedEventHandler(object sender, getKRFilePathCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.1432")]
    public delegate void getKRFileStateCompletedEventHandler(object sender, getKRFileStateCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.1432")]
    public delegate void getKRQuotaCompletedEventHandler(object sender, getKRQuotaCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getKRbyIndustryCompletedEventHandler(object sender, getKRbyIndustryCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.1432")]
    public delegate void getKRbySeedUrlCompletedEventHandler(object sender, getKRbySeedUrlCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.1432")]
    public delegate void getKRbySeedWordCompletedEventHandler(object sender, getKRbySeedWordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getOuterCountsCompletedEventHandler(object sender, getOuterCountsCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getOuterInfosCompletedEventHandler(object sender, getOuterInfosCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getProfessionalReportIdCompletedEventHandler(object sender, getProfessionalReportIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getReportFileUrlCompletedEventHandler(object sender, getReportFileUrlCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getReportStateCompletedEventHandler(object sender, getReportStateCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.1432")]
    public delegate void getSeedUrlCompletedEventHandler(object sender, getSeedUrlCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.1432")]
    public delegate void getSeedWordCompletedEventHandler(object sender, getSeedWordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getSubAccountListCompletedEventHandler(object sender, getSubAccountListCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getUserAuthCompletedEventHandler(object sender, getUserAuthCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void verifyQuestionCompletedEventHandler(object sender, verifyQuestionCompletedEventArgs e);
}

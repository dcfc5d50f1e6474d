namespace com.phoenix.v3
{
    using System.CodeDom.Compiler;

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAllChangedObjectsCompletedEventHandler(object sender, getAllChangedObjectsCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAllObjectsCompletedEventHandler(object sender, getAllObjectsCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getChangedAdgroupIdCompletedEventHandler(object sender, getChangedAdgroupIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getChangedCampaignIdCompletedEventHandler(object sender, getChangedCampaignIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getChangedIdCompletedEventHandler(object sender, getChangedIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getChangedItemIdCompletedEventHandler(object sender, getChangedItemIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getChangedNewCreativeIdCompletedEventHandler(object sender, getChangedNewCreativeIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getChangedScaleCompletedEventHandler(object sender, getChangedScaleCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getFilePathCompletedEventHandler(object sender, getFilePathCompletedEventArgs e);
}

namespace com.baidu.editor
{
    using System.CodeDom.Compiler;

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getBeidouMobileInfoCompletedEventHandler(object sender, getBeidouMobileInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getLatestNewsCompletedEventHandler(object sender, getLatestNewsCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getMobileInfoCompletedEventHandler(object sender, getMobileInfoCompletedEventArgs e);
}

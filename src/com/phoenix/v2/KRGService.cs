namespace com.phoenix.v2 {
    using GarveRel.PhoenixManagementObjects.OnlineService;


    /// <summary>
    /// Proxy of the ad group recommendation service (v3): ad groups and their keywords proposed for seed words.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="KRGServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v3")]
    public class KRGService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;
        
        private com.phoenix.v2.ResHeader resHeaderValueField;

        private string rawToken;

        public KRGService() {
            this.Url = GarveRel.PhoenixManagementObjects.PhoenixSandBoxSwitcher.ServiceHostV3 + "/KRGService";
        }

        public com.phoenix.v2.AuthHeader AuthHeaderValue
        {
            get
            {
                this.authHeaderValueField.token = CommonUtil.EncryptToken(this.authHeaderValueField.username, rawToken);
                return this.authHeaderValueField;
            }
            set
            {
                this.authHeaderValueField = value;
                this.rawToken = this.authHeaderValueField.token;
            }
        }

        public com.phoenix.v2.ResHeader ResHeaderValue
        {
            get
            {
                return this.resHeaderValueField;
            }
            set
            {
                this.resHeaderValueField = value;
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [GarveRel.Shared.SoapMessageTraceAttribute]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KRGService/getAdGroupBySeedWords", RequestElementName="getAdGroupBySeedWordsRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="getAdGroupBySeedWordsResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("autoAdGroupResults", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AutoAdGroupResult[] getAdGroupBySeedWords([System.Xml.Serialization.XmlElementAttribute("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds, [System.Xml.Serialization.XmlElementAttribute("seedWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] seedWords, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string sessionId) {
            object[] results = this.Invoke("getAdGroupBySeedWords", new object[] {
                        adgroupIds,
                        seedWords});
            sessionId = ((string)(results[1]));
            return ((AutoAdGroupResult[])(results[0]));
        }
    }
}

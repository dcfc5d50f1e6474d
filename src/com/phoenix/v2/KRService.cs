namespace com.phoenix.v2 {
    using GarveRel.PhoenixManagementObjects.OnlineService;


    /// <summary>
    /// Proxy of the keyword recommendation service: keywords recommended from seed words or from an object of the account.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="KRServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v2")]
    public class KRService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;
        
        private com.phoenix.v2.ResHeader resHeaderValueField;

        private string rawToken;

        public KRService() {
            this.Url = GarveRel.PhoenixManagementObjects.PhoenixSandBoxSwitcher.ServiceHost + "/KRService";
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/KRService/getKRbySeedWord", RequestElementName="getKRbySeedWordRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseElementName="getKRbySeedWordResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("krResult", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KRResult[] getKRbySeedWord([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string seedWord, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter) {
            object[] results = this.Invoke("getKRbySeedWord", new object[] {
                        seedWord,
                        seedFilter});
            return ((KRResult[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [GarveRel.Shared.SoapMessageTraceAttribute]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/KRService/getKRByMultiSeedWord", RequestElementName="getKRByMultiSeedWordRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseElementName="getKRByMultiSeedWordResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("krResult", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KRResult[] getKRByMultiSeedWord([System.Xml.Serialization.XmlElementAttribute("seedWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] seedWords, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter) {
            object[] results = this.Invoke("getKRByMultiSeedWord", new object[] {
                        seedWords,
                        seedFilter});
            return ((KRResult[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [GarveRel.Shared.SoapMessageTraceAttribute]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/KRService/getKRCustom", RequestElementName="getKRCustomRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseElementName="getKRCustomResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("krResult", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KRResult[] getKRCustom([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long id, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool idSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int idType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter) {
            object[] results = this.Invoke("getKRCustom", new object[] {
                        id,
                        idSpecified,
                        idType,
                        seedFilter});
            return ((KRResult[])(results[0]));
        }
    }
}

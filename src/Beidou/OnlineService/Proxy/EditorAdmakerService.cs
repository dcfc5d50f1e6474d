namespace GarveRel.Beidou.OnlineService.Proxy {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EditorAdmakerServiceSOAP", Namespace="https://api.baidu.com/sem/admaker/v1")]
    public class EditorAdmakerService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;
        
        private com.phoenix.v2.ResHeader resHeaderValueField;
        
        private string rawToken;
        
        public EditorAdmakerService() {
            this.Url = GarveRel.Beidou.OnlineService.Util.BeidouSandBoxSwitcher.AdMakerServiceHost + "/EditorAdmakerService";
        }
        
        public com.phoenix.v2.AuthHeader AuthHeaderValue {
            get {
                this.authHeaderValueField.token = GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.EncryptToken(this.authHeaderValueField.username, this.rawToken);
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
                this.rawToken = this.authHeaderValueField.token;
            }
        }
        
        public com.phoenix.v2.ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
                GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.CheckTokenResHeader(this.resHeaderValueField);
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/admaker/v1/EditorAdmakerService/getMixedList", RequestElementName="getMixedListRequest", RequestNamespace="https://api.baidu.com/sem/admaker/v1", ResponseElementName="getMixedListResponse", ResponseNamespace="https://api.baidu.com/sem/admaker/v1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        [return: System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MaterSuiteResult[] getMixedList([System.Xml.Serialization.XmlElementAttribute("groupTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int[] groupTypes, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int page, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int pageSize, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int sumpage, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int count) {
            object[] results = this.Invoke("getMixedList", new object[] {
                        groupTypes,
                        page,
                        pageSize});
            sumpage = ((int)(results[1]));
            count = ((int)(results[2]));
            return ((MaterSuiteResult[])(results[0]));
        }
    }
}

namespace GarveRel.Beidou.OnlineService.Proxy {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CodeServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public class CodeService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;
        
        private com.phoenix.v2.ResHeader resHeaderValueField;
        
        private string rawToken;
        
        public CodeService() {
            this.Url = GarveRel.Beidou.OnlineService.Util.BeidouSandBoxSwitcher.ServiceHost + "/CodeService";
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/CodeService/getAllRegion", RequestElementName="getAllRegionRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getAllRegionResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        [return: System.Xml.Serialization.XmlElementAttribute("regions", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RegionType[] getAllRegion() {
            object[] results = this.Invoke("getAllRegion", new object[] {
                        });
            return ((RegionType[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/CodeService/getAllCategory", RequestElementName="getAllCategoryRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getAllCategoryResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        [return: System.Xml.Serialization.XmlElementAttribute("categories", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CategoryType[] getAllCategory() {
            object[] results = this.Invoke("getAllCategory", new object[] {
                        });
            return ((CategoryType[])(results[0]));
        }
    }
}

namespace GarveRel.Beidou.OnlineService.Proxy {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AccountFileServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public class AccountFileService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;
        
        private com.phoenix.v2.ResHeader resHeaderValueField;
        
        private string rawToken;
        
        public AccountFileService() {
            this.Url = GarveRel.Beidou.OnlineService.Util.BeidouSandBoxSwitcher.ServiceHost + "/AccountFileService";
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AccountFileService/getAccountFileId", RequestElementName="getAccountFileIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getAccountFileIdResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        [return: System.Xml.Serialization.XmlElementAttribute("fileId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getAccountFileId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AccountFileRequestType accountFileRequest) {
            object[] results = this.Invoke("getAccountFileId", new object[] {
                        accountFileRequest});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AccountFileService/getAccountFileUrl", RequestElementName="getAccountFileUrlRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getAccountFileUrlResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        [return: System.Xml.Serialization.XmlElementAttribute("filePath", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getAccountFileUrl([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string fileId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string md5) {
            object[] results = this.Invoke("getAccountFileUrl", new object[] {
                        fileId});
            md5 = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AccountFileService/getAccountFileState", RequestElementName="getAccountFileStateRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getAccountFileStateResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        public void getAccountFileState([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string fileId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int isGenerated, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool isGeneratedSpecified) {
            object[] results = this.Invoke("getAccountFileState", new object[] {
                        fileId});
            isGenerated = ((int)(results[0]));
            isGeneratedSpecified = ((bool)(results[1]));
        }
    }
}

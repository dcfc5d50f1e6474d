namespace GarveRel.Beidou.OnlineService.Proxy {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CampaignServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public class CampaignService2 : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;
        
        private com.phoenix.v2.ResHeader resHeaderValueField;
        
        private string rawToken;
        
        public CampaignService2() {
            this.Url = GarveRel.Beidou.OnlineService.Util.BeidouSandBoxSwitcher.ServiceHost + "/CampaignService";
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/CampaignService/getCampaign", RequestElementName="getCampaignRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getCampaignResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        [return: System.Xml.Serialization.XmlElementAttribute("campaignTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CampaignType[] getCampaign() {
            object[] results = this.Invoke("getCampaign", new object[] {
                        });
            return ((CampaignType[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/CampaignService/addCampaign", RequestElementName="addCampaignRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="addCampaignResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        public void addCampaign([System.Xml.Serialization.XmlElementAttribute("campaignTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref CampaignType[] campaignTypes) {
            object[] results = this.Invoke("addCampaign", new object[] {
                        campaignTypes});
            campaignTypes = ((CampaignType[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/CampaignService/updateCampaign", RequestElementName="updateCampaignRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="updateCampaignResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        public void updateCampaign([System.Xml.Serialization.XmlElementAttribute("campaignTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref CampaignType[] campaignTypes) {
            object[] results = this.Invoke("updateCampaign", new object[] {
                        campaignTypes});
            campaignTypes = ((CampaignType[])(results[0]));
        }
    }
}

using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="KRServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
public class KRService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
    
    private com.phoenix.v2.AuthHeader authHeaderValueField;
    
    private com.phoenix.v2.ResHeader resHeaderValueField;
    
    private string rawToken;
    
    public KRService() {
        this.Url = GarveRel.Beidou.OnlineService.Util.BeidouSandBoxSwitcher.ServiceHost + "/KRService";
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
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/KRService/getKRBySeed", RequestElementName="getKRBySeedRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getKRBySeedResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [GarveRel.Shared.SoapMessageTrace]
    [return: System.Xml.Serialization.XmlElementAttribute("krResult", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public KRResultType[] getKRBySeed([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string seed, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int maxNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool maxNumSpecified, [System.Xml.Serialization.XmlElementAttribute("regions", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int[] regions, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int targetType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int aliveDays, [System.Xml.Serialization.XmlElementAttribute("negativeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] negativeWords, [System.Xml.Serialization.XmlElementAttribute("excludeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] excludeWords) {
        object[] results = this.Invoke("getKRBySeed", new object[] {
                    seed,
                    maxNum,
                    maxNumSpecified,
                    regions,
                    targetType,
                    aliveDays,
                    negativeWords,
                    excludeWords});
        return ((KRResultType[])(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/KRService/getKRSuggestBySeed", RequestElementName="getKRSuggestBySeedRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getKRSuggestBySeedResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [GarveRel.Shared.SoapMessageTrace]
    [return: System.Xml.Serialization.XmlElementAttribute("krSuggestResult", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public KRSuggestResultType[] getKRSuggestBySeed([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string seed, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int maxNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool maxNumSpecified, [System.Xml.Serialization.XmlElementAttribute("regions", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int[] regions, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int targetType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int aliveDays, [System.Xml.Serialization.XmlElementAttribute("negativeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] negativeWords, [System.Xml.Serialization.XmlElementAttribute("excludeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] excludeWords) {
        object[] results = this.Invoke("getKRSuggestBySeed", new object[] {
                    seed,
                    maxNum,
                    maxNumSpecified,
                    regions,
                    targetType,
                    aliveDays,
                    negativeWords,
                    excludeWords});
        return ((KRSuggestResultType[])(results[0]));
    }
    
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
    [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/KRService/getKRAndSuggestBySeed", RequestElementName="getKRAndSuggestBySeedRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getKRAndSuggestBySeedResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [GarveRel.Shared.SoapMessageTrace]
    [return: System.Xml.Serialization.XmlElementAttribute("krResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public KRResponse[] getKRAndSuggestBySeed([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string seed, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int maxNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool maxNumSpecified, [System.Xml.Serialization.XmlElementAttribute("regions", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int[] regions, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int targetType, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int aliveDays, [System.Xml.Serialization.XmlElementAttribute("negativeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] negativeWords, [System.Xml.Serialization.XmlElementAttribute("excludeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] excludeWords) {
        object[] results = this.Invoke("getKRAndSuggestBySeed", new object[] {
                    seed,
                    maxNum,
                    maxNumSpecified,
                    regions,
                    targetType,
                    aliveDays,
                    negativeWords,
                    excludeWords});
        return ((KRResponse[])(results[0]));
    }
}

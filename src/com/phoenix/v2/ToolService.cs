namespace com.phoenix.v2 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ToolServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v2")]
    public class ToolService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;
        
        private ResHeader resHeaderValueField;

        private string rawToken;

        private System.Threading.SendOrPostCallback getAttributeByWordOperationCompleted;

        public ToolService() {
            this.Url = GarveRel.PhoenixManagementObjects.PhoenixSandBoxSwitcher.ServiceHost + "/ToolService";
        }

        public AuthHeader AuthHeaderValue
        {
            get
            {
                this.authHeaderValueField.token = GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.EncryptToken(this.authHeaderValueField.username, rawToken);
                return this.authHeaderValueField;
            }
            set
            {
                this.authHeaderValueField = value;
                this.rawToken = this.authHeaderValueField.token;
            }
        }

        public ResHeader ResHeaderValue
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

        public event getAttributeByWordCompletedEventHandler getAttributeByWordCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/ToolService/getAttributeByWord", RequestElementName="getAttributeByWordRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [GarveRel.Shared.SoapMessageTraceAttribute]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("wordAttributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WordAttribute[] getAttributeByWord([System.Xml.Serialization.XmlElementAttribute("searchWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] searchWords, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int attributeType) {
            object[] results = this.Invoke("getAttributeByWord", new object[] {
                        searchWords,
                        attributeType});
            return ((WordAttribute[])(results[0]));
        }

        public System.IAsyncResult BegingetAttributeByWord(string[] searchWords, int attributeType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAttributeByWord", new object[] {
                        searchWords,
                        attributeType}, callback, asyncState);
        }

        public WordAttribute[] EndgetAttributeByWord(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WordAttribute[])(results[0]));
        }

        public void getAttributeByWordAsync(string[] searchWords, int attributeType) {
            this.getAttributeByWordAsync(searchWords, attributeType, null);
        }

        public void getAttributeByWordAsync(string[] searchWords, int attributeType, object userState) {
            if ((this.getAttributeByWordOperationCompleted == null)) {
                this.getAttributeByWordOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAttributeByWordOperationCompleted);
            }
            this.InvokeAsync("getAttributeByWord", new object[] {
                        searchWords,
                        attributeType}, this.getAttributeByWordOperationCompleted, userState);
        }

        private void OngetAttributeByWordOperationCompleted(object arg) {
            if ((this.getAttributeByWordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAttributeByWordCompleted(this, new getAttributeByWordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v2")]
    public class WordAttribute {
        
        private string searchWordField;
        
        private string[] attributesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string searchWord {
            get {
                return this.searchWordField;
            }
            set {
                this.searchWordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("attributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}

namespace GarveRel.Beidou.OnlineService.Proxy {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ProductServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public class ProductService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;

        private com.phoenix.v2.ResHeader resHeaderValueField;
        
        private string rawToken;

        private System.Threading.SendOrPostCallback apiOperationCompleted;
        
        public ProductService() {
            this.Url = GarveRel.Beidou.OnlineService.Util.BeidouSandBoxSwitcher.ServiceHost + "/ProductService";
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
        
        public event apiCompletedEventHandler apiCompleted;
        
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/ProductService/api", RequestElementName="apiRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("responseData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string api([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string serviceName, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string methodName, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string parameterJSON) {
            object[] results = this.Invoke("api", new object[] {
                        serviceName,
                        methodName,
                        parameterJSON});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult Beginapi(string serviceName, string methodName, string parameterJSON, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("api", new object[] {
                        serviceName,
                        methodName,
                        parameterJSON}, callback, asyncState);
        }
        
        public string Endapi(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void apiAsync(string serviceName, string methodName, string parameterJSON) {
            this.apiAsync(serviceName, methodName, parameterJSON, null);
        }
        
        public void apiAsync(string serviceName, string methodName, string parameterJSON, object userState) {
            if ((this.apiOperationCompleted == null)) {
                this.apiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnapiOperationCompleted);
            }
            this.InvokeAsync("api", new object[] {
                        serviceName,
                        methodName,
                        parameterJSON}, this.apiOperationCompleted, userState);
        }

        private void OnapiOperationCompleted(object arg) {
            if ((this.apiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.apiCompleted(this, new apiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}

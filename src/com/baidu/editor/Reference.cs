namespace com.baidu.editor {
    using System.Diagnostics;
    using System;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;
    using GarveRel.Shared;
    using GarveRel.Shared.Online;
    using com.phoenix.v2;
    using GarveRel.PhoenixManagementObjects.OnlineService;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MobileService", Namespace="http://editor.baidu.com/service/MobileService/MobileService.wsdl")]
    public class MobileService : EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;
        
        private com.phoenix.v2.ResHeader resHeaderValueField;
        
        private string rawToken;
        
        private System.Threading.SendOrPostCallback getMobileInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBeidouMobileInfoOperationCompleted;
        
        public MobileService() {
            this.Url = GarveRel.Shared.ConfigManage.ConfigService.GetConfigService<GarveRel.Shared.ConfigManage.IFileConfig>()["EditorServiceUrl"] ?? "http://editor.baidu.com/service/bin/service.fcgi";
        }
        public new com.phoenix.v2.AuthHeader AuthHeaderValue {
            get {
                this.authHeaderValueField.token = CommonUtil.EncryptToken(this.authHeaderValueField.username, this.rawToken);
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
                this.rawToken = this.authHeaderValueField.token;
            }
        }
        public new com.phoenix.v2.ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
                CommonUtil.CheckTokenResHeader(this.resHeaderValueField);
            }
        }
        
        public event getMobileInfoCompletedEventHandler getMobileInfoCompleted;
        
        public event getBeidouMobileInfoCompletedEventHandler getBeidouMobileInfoCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [SoapMessageTraceAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://editor.baidu.com/service/MobileService/getMobileInfo", RequestNamespace="http://editor.baidu.com/service/MobileService", ResponseNamespace="http://editor.baidu.com/service/MobileService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, RequestElementName="getMobileInfoRequest")]
        [return: System.Xml.Serialization.XmlElementAttribute("mobileList")]
        public bool getMobileInfo(long userid, out bool priceList, out double minPriceRatio) {
            object[] results = this.Invoke("getMobileInfo", new object[] {
                        userid});
            priceList = ((bool)(results[1]));
            minPriceRatio = ((double)(results[2]));
            return ((bool)(results[0]));
        }
        public System.IAsyncResult BegingetMobileInfo(long userid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMobileInfo", new object[] {
                        userid}, callback, asyncState);
        }
        
        public bool EndgetMobileInfo(System.IAsyncResult asyncResult, out bool priceList, out double minPriceRatio) {
            object[] results = this.EndInvoke(asyncResult);
            priceList = ((bool)(results[1]));
            minPriceRatio = ((double)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void getMobileInfoAsync(long userid) {
            this.getMobileInfoAsync(userid, null);
        }
        
        public void getMobileInfoAsync(long userid, object userState) {
            if ((this.getMobileInfoOperationCompleted == null)) {
                this.getMobileInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMobileInfoOperationCompleted);
            }
            this.InvokeAsync("getMobileInfo", new object[] {
                        userid}, this.getMobileInfoOperationCompleted, userState);
        }
        
        private void OngetMobileInfoOperationCompleted(object arg) {
            if ((this.getMobileInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMobileInfoCompleted(this, new getMobileInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [SoapMessageTraceAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://editor.baidu.com/service/MobileService/getBeidouMobileInfo", RequestNamespace="http://editor.baidu.com/service/MobileService", ResponseNamespace="http://editor.baidu.com/service/MobileService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, RequestElementName="getBeidouMobileInfoRequest")]
        [return: System.Xml.Serialization.XmlElementAttribute("mobileList")]
        public bool getBeidouMobileInfo(long userid) {
            object[] results = this.Invoke("getBeidouMobileInfo", new object[] {
                        userid});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BegingetBeidouMobileInfo(long userid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getBeidouMobileInfo", new object[] {
                        userid}, callback, asyncState);
        }
        
        public bool EndgetBeidouMobileInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void getBeidouMobileInfoAsync(long userid) {
            this.getBeidouMobileInfoAsync(userid, null);
        }
        
        public void getBeidouMobileInfoAsync(long userid, object userState) {
            if ((this.getBeidouMobileInfoOperationCompleted == null)) {
                this.getBeidouMobileInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBeidouMobileInfoOperationCompleted);
            }
            this.InvokeAsync("getBeidouMobileInfo", new object[] {
                        userid}, this.getBeidouMobileInfoOperationCompleted, userState);
        }
        
        private void OngetBeidouMobileInfoOperationCompleted(object arg) {
            if ((this.getBeidouMobileInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBeidouMobileInfoCompleted(this, new getBeidouMobileInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getMobileInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getMobileInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public bool priceList {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public double minPriceRatio {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[2]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getBeidouMobileInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getBeidouMobileInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
}

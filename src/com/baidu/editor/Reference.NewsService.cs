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
    [System.Web.Services.WebServiceBindingAttribute(Name="NewsService", Namespace="http://editor.baidu.com/service/NewsService.wsdl")]
    public class NewsService : EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;
        
        private com.phoenix.v2.ResHeader resHeaderValueField;
        
        private string rawToken;
        
        private System.Threading.SendOrPostCallback getLatestNewsOperationCompleted;
        
        public NewsService() {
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
        
        public event getLatestNewsCompletedEventHandler getLatestNewsCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://editor.baidu.com/service/NewsService/getLatestNews", RequestNamespace="http://editor.baidu.com/service", ResponseNamespace="http://editor.baidu.com/service", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped, RequestElementName="getLatestNewsRequest")]
        [SoapMessageTraceAttribute()]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("newsArr", IsNullable=true)]
        public News[] getLatestNews([System.Xml.Serialization.XmlElementAttribute("newsInfos", IsNullable=true)] NewsInfo[] newsInfos) {
            object[] results = this.Invoke("getLatestNews", new object[] {
                        newsInfos});
            return ((News[])(results[0]));
        }
        
        public System.IAsyncResult BegingetLatestNews(NewsInfo[] newsInfos, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getLatestNews", new object[] {
                        newsInfos}, callback, asyncState);
        }
        
        public News[] EndgetLatestNews(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((News[])(results[0]));
        }
        
        public void getLatestNewsAsync(NewsInfo[] newsInfos) {
            this.getLatestNewsAsync(newsInfos, null);
        }
        
        public void getLatestNewsAsync(NewsInfo[] newsInfos, object userState) {
            if ((this.getLatestNewsOperationCompleted == null)) {
                this.getLatestNewsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLatestNewsOperationCompleted);
            }
            this.InvokeAsync("getLatestNews", new object[] {
                        newsInfos}, this.getLatestNewsOperationCompleted, userState);
        }
        
        private void OngetLatestNewsOperationCompleted(object arg) {
            if ((this.getLatestNewsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLatestNewsCompleted(this, new getLatestNewsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://editor.baidu.com/service")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class News {
        
        private long idField;
        
        private string titleField;
        
        private string summaryField;
        
        private string linkField;
        
        private int weightField;
        
        private string colorField;
        
        private bool isBoldField;
        
        private int statusField;
        
        private System.DateTime addDateField;
        
        private System.DateTime updateDateField;
        
        public long id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string summary {
            get {
                return this.summaryField;
            }
            set {
                this.summaryField = value;
            }
        }
        
        public string link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
        
        public int weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        public string color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        public bool isBold {
            get {
                return this.isBoldField;
            }
            set {
                this.isBoldField = value;
            }
        }
        
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public System.DateTime addDate {
            get {
                return this.addDateField;
            }
            set {
                this.addDateField = value;
            }
        }
        
        public System.DateTime updateDate {
            get {
                return this.updateDateField;
            }
            set {
                this.updateDateField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://editor.baidu.com/service")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NewsInfo {
        
        private long idField;
        
        private System.DateTime updateDateField;
        
        public long id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public System.DateTime updateDate {
            get {
                return this.updateDateField;
            }
            set {
                this.updateDateField = value;
            }
        }
    }
}

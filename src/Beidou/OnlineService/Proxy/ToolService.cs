namespace GarveRel.Beidou.OnlineService.Proxy {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ToolServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class ToolService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;

        private com.phoenix.v2.ResHeader resHeaderValueField;

        private string rawToken;
        
        private System.Threading.SendOrPostCallback getAdInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFCKeywordByUnitIdsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSiteInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllKeywordPackIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordPackByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllAdvancedPackIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAdvancedPackByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPackByGroupPackIdOperationCompleted;

        /// <remarks/>
        public ToolService() {
            this.Url = GarveRel.Beidou.OnlineService.Util.BeidouSandBoxSwitcher.ServiceHost + "/ToolService";
        }
        
        /// <remarks/>
        public com.phoenix.v2.AuthHeader AuthHeaderValue {
            get {
                this.authHeaderValueField.token = GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.EncryptToken(this.authHeaderValueField.username,this.rawToken);
                return this.authHeaderValueField;
            }
            set { 
                this.authHeaderValueField = value;
                this.rawToken = authHeaderValueField.token;
            }
        }

        /// <remarks/>
        public com.phoenix.v2.ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
                GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.CheckTokenResHeader(this.resHeaderValueField);
            }
        }
        
        /// <remarks/>
        public event getAdInfoCompletedEventHandler getAdInfoCompleted;
        
        /// <remarks/>
        public event getFCKeywordByUnitIdsCompletedEventHandler getFCKeywordByUnitIdsCompleted;
        
        /// <remarks/>
        public event getSiteInfoCompletedEventHandler getSiteInfoCompleted;
        
        /// <remarks/>
        public event getAllKeywordPackIdCompletedEventHandler getAllKeywordPackIdCompleted;
        
        /// <remarks/>
        public event getKeywordPackByIdCompletedEventHandler getKeywordPackByIdCompleted;
        
        /// <remarks/>
        public event getAllAdvancedPackIdCompletedEventHandler getAllAdvancedPackIdCompleted;
        
        /// <remarks/>
        public event getAdvancedPackByIdCompletedEventHandler getAdvancedPackByIdCompleted;
        
        /// <remarks/>
        public event getPackByGroupPackIdCompletedEventHandler getPackByGroupPackIdCompleted;
        
        /// <remarks/>
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/ToolService/getAdInfo", RequestElementName="getAdInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("adInfos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public AdInfo[] getAdInfo([System.Xml.Serialization.XmlElementAttribute("adIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adIds) {
            object[] results = this.Invoke("getAdInfo", new object[] {
                        adIds});
            return ((AdInfo[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BegingetAdInfo(long[] adIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAdInfo", new object[] {
                        adIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public AdInfo[] EndgetAdInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AdInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void getAdInfoAsync(long[] adIds) {
            this.getAdInfoAsync(adIds, null);
        }
        
        /// <remarks/>
        public void getAdInfoAsync(long[] adIds, object userState) {
            if ((this.getAdInfoOperationCompleted == null)) {
                this.getAdInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAdInfoOperationCompleted);
            }
            this.InvokeAsync("getAdInfo", new object[] {
                        adIds}, this.getAdInfoOperationCompleted, userState);
        }
        
        private void OngetAdInfoOperationCompleted(object arg) {
            if ((this.getAdInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAdInfoCompleted(this, new getAdInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/ToolService/getFCKeywordByUnitIds", RequestElementName="getFCKeywordByUnitIdsRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("fcKeywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FCKeyword[] getFCKeywordByUnitIds([System.Xml.Serialization.XmlElementAttribute("unitIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] unitIds) {
            object[] results = this.Invoke("getFCKeywordByUnitIds", new object[] {
                        unitIds});
            return ((FCKeyword[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetFCKeywordByUnitIds(long[] unitIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFCKeywordByUnitIds", new object[] {
                        unitIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public FCKeyword[] EndgetFCKeywordByUnitIds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FCKeyword[])(results[0]));
        }
        
        /// <remarks/>
        public void getFCKeywordByUnitIdsAsync(long[] unitIds) {
            this.getFCKeywordByUnitIdsAsync(unitIds, null);
        }
        
        /// <remarks/>
        public void getFCKeywordByUnitIdsAsync(long[] unitIds, object userState) {
            if ((this.getFCKeywordByUnitIdsOperationCompleted == null)) {
                this.getFCKeywordByUnitIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFCKeywordByUnitIdsOperationCompleted);
            }
            this.InvokeAsync("getFCKeywordByUnitIds", new object[] {
                        unitIds}, this.getFCKeywordByUnitIdsOperationCompleted, userState);
        }
        
        private void OngetFCKeywordByUnitIdsOperationCompleted(object arg) {
            if ((this.getFCKeywordByUnitIdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFCKeywordByUnitIdsCompleted(this, new getFCKeywordByUnitIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/ToolService/getSiteInfo", RequestElementName="getSiteInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [GarveRel.Shared.SoapMessageTrace]
        [return: System.Xml.Serialization.XmlElementAttribute("siteInfos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public SiteInfo[] getSiteInfo([System.Xml.Serialization.XmlElementAttribute("sites", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] sites) {
            object[] results = this.Invoke("getSiteInfo", new object[] {
                        sites});
            return ((SiteInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetSiteInfo(string[] sites, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSiteInfo", new object[] {
                        sites}, callback, asyncState);
        }
        
        /// <remarks/>
        public SiteInfo[] EndgetSiteInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SiteInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void getSiteInfoAsync(string[] sites) {
            this.getSiteInfoAsync(sites, null);
        }
        
        /// <remarks/>
        public void getSiteInfoAsync(string[] sites, object userState) {
            if ((this.getSiteInfoOperationCompleted == null)) {
                this.getSiteInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSiteInfoOperationCompleted);
            }
            this.InvokeAsync("getSiteInfo", new object[] {
                        sites}, this.getSiteInfoOperationCompleted, userState);
        }
        
        private void OngetSiteInfoOperationCompleted(object arg) {
            if ((this.getSiteInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSiteInfoCompleted(this, new getSiteInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/ToolService/getAllKeywordPackId", RequestElementName="getAllKeywordPackIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="getAllKeywordPackIdponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("keywordPackIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public int[] getAllKeywordPackId() {
            object[] results = this.Invoke("getAllKeywordPackId", new object[0]);
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAllKeywordPackId(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllKeywordPackId", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int[] EndgetAllKeywordPackId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void getAllKeywordPackIdAsync() {
            this.getAllKeywordPackIdAsync(null);
        }
        
        /// <remarks/>
        public void getAllKeywordPackIdAsync(object userState) {
            if ((this.getAllKeywordPackIdOperationCompleted == null)) {
                this.getAllKeywordPackIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllKeywordPackIdOperationCompleted);
            }
            this.InvokeAsync("getAllKeywordPackId", new object[0], this.getAllKeywordPackIdOperationCompleted, userState);
        }
        
        private void OngetAllKeywordPackIdOperationCompleted(object arg) {
            if ((this.getAllKeywordPackIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllKeywordPackIdCompleted(this, new getAllKeywordPackIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/ToolService/getKeywordPackById", RequestElementName="getKeywordPackByIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("keywordPackTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KeywordPackType[] getKeywordPackById([System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int[] ids) {
            object[] results = this.Invoke("getKeywordPackById", new object[] {
                        ids});
            return ((KeywordPackType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetKeywordPackById(int[] ids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getKeywordPackById", new object[] {
                        ids}, callback, asyncState);
        }
        
        /// <remarks/>
        public KeywordPackType[] EndgetKeywordPackById(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KeywordPackType[])(results[0]));
        }
        
        /// <remarks/>
        public void getKeywordPackByIdAsync(int[] ids) {
            this.getKeywordPackByIdAsync(ids, null);
        }
        
        /// <remarks/>
        public void getKeywordPackByIdAsync(int[] ids, object userState) {
            if ((this.getKeywordPackByIdOperationCompleted == null)) {
                this.getKeywordPackByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordPackByIdOperationCompleted);
            }
            this.InvokeAsync("getKeywordPackById", new object[] {
                        ids}, this.getKeywordPackByIdOperationCompleted, userState);
        }
        
        private void OngetKeywordPackByIdOperationCompleted(object arg) {
            if ((this.getKeywordPackByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordPackByIdCompleted(this, new getKeywordPackByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/ToolService/getAllAdvancedPackId", RequestElementName="getAllAdvancedPackIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [GarveRel.Shared.SoapMessageTrace]
        [return: System.Xml.Serialization.XmlElementAttribute("advancedPackIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] getAllAdvancedPackId() {
            object[] results = this.Invoke("getAllAdvancedPackId", new object[0]);
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAllAdvancedPackId(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllAdvancedPackId", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int[] EndgetAllAdvancedPackId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void getAllAdvancedPackIdAsync() {
            this.getAllAdvancedPackIdAsync(null);
        }
        
        /// <remarks/>
        public void getAllAdvancedPackIdAsync(object userState) {
            if ((this.getAllAdvancedPackIdOperationCompleted == null)) {
                this.getAllAdvancedPackIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllAdvancedPackIdOperationCompleted);
            }
            this.InvokeAsync("getAllAdvancedPackId", new object[0], this.getAllAdvancedPackIdOperationCompleted, userState);
        }
        
        private void OngetAllAdvancedPackIdOperationCompleted(object arg) {
            if ((this.getAllAdvancedPackIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllAdvancedPackIdCompleted(this, new getAllAdvancedPackIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/ToolService/getAdvancedPackById", RequestElementName="getAdvancedPackByIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("advancedPackTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AdvancedPackType[] getAdvancedPackById([System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int[] ids) {
            object[] results = this.Invoke("getAdvancedPackById", new object[] {
                        ids});
            return ((AdvancedPackType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAdvancedPackById(int[] ids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAdvancedPackById", new object[] {
                        ids}, callback, asyncState);
        }
        
        /// <remarks/>
        public AdvancedPackType[] EndgetAdvancedPackById(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AdvancedPackType[])(results[0]));
        }
        
        /// <remarks/>
        public void getAdvancedPackByIdAsync(int[] ids) {
            this.getAdvancedPackByIdAsync(ids, null);
        }
        
        /// <remarks/>
        public void getAdvancedPackByIdAsync(int[] ids, object userState) {
            if ((this.getAdvancedPackByIdOperationCompleted == null)) {
                this.getAdvancedPackByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAdvancedPackByIdOperationCompleted);
            }
            this.InvokeAsync("getAdvancedPackById", new object[] {
                        ids}, this.getAdvancedPackByIdOperationCompleted, userState);
        }
        
        private void OngetAdvancedPackByIdOperationCompleted(object arg) {
            if ((this.getAdvancedPackByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAdvancedPackByIdCompleted(this, new getAdvancedPackByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/ToolService/getPackByGroupPackId", RequestElementName="GetPackByGroupPackIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="GetPackByGroupPackIdResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("packTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PackType[] getPackByGroupPackId([System.Xml.Serialization.XmlElementAttribute("gpids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] gpids) {
            object[] results = this.Invoke("getPackByGroupPackId", new object[] {
                        gpids});
            return ((PackType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetPackByGroupPackId(long[] gpids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getPackByGroupPackId", new object[] {
                        gpids}, callback, asyncState);
        }
        
        /// <remarks/>
        public PackType[] EndgetPackByGroupPackId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PackType[])(results[0]));
        }
        
        /// <remarks/>
        public void getPackByGroupPackIdAsync(long[] gpids) {
            this.getPackByGroupPackIdAsync(gpids, null);
        }
        
        /// <remarks/>
        public void getPackByGroupPackIdAsync(long[] gpids, object userState) {
            if ((this.getPackByGroupPackIdOperationCompleted == null)) {
                this.getPackByGroupPackIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPackByGroupPackIdOperationCompleted);
            }
            this.InvokeAsync("getPackByGroupPackId", new object[] {
                        gpids}, this.getPackByGroupPackIdOperationCompleted, userState);
        }
        
        private void OngetPackByGroupPackIdOperationCompleted(object arg) {
            if ((this.getPackByGroupPackIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPackByGroupPackIdCompleted(this, new getPackByGroupPackIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class PackType {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int typeField;
        
        private bool typeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class BasicPackType {
        
        private int idField;
        
        private int typeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/nms/v2")]
    public partial class AdvancedPackType {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string nameField;
        
        private bool isOptimizedField;
        
        private bool isOptimizedFieldSpecified;
        
        private BasicPackType[] basicPacksField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isOptimized {
            get {
                return this.isOptimizedField;
            }
            set {
                this.isOptimizedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isOptimizedSpecified {
            get {
                return this.isOptimizedFieldSpecified;
            }
            set {
                this.isOptimizedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("basicPacks", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BasicPackType[] basicPacks {
            get {
                return this.basicPacksField;
            }
            set {
                this.basicPacksField = value;
            }
        }
    }
}

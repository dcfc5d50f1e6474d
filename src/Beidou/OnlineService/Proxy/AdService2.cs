namespace GarveRel.Beidou.OnlineService.Proxy {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AdService2SOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public class AdService2 : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;
        
        private com.phoenix.v2.ResHeader resHeaderValueField;

        private string rawToken;
        
        private System.Threading.SendOrPostCallback addAdOperationCompleted;
        
        private System.Threading.SendOrPostCallback copyAdOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteAdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAdByAdIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAdByGroupIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAdIdByGroupIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback replaceAdOperationCompleted;
        
        private System.Threading.SendOrPostCallback setAdStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateAdOperationCompleted;

        private addAdCompletedEventHandler addAdCompletedHandler;

        private copyAdCompletedEventHandler copyAdCompletedHandler;

        private deleteAdCompletedEventHandler deleteAdCompletedHandler;

        private getAdByAdIdCompletedEventHandler getAdByAdIdCompletedHandler;

        private getAdByGroupIdCompletedEventHandler getAdByGroupIdCompletedHandler;

        private getAdIdByGroupIdCompletedEventHandler getAdIdByGroupIdCompletedHandler;

        private replaceAdCompletedEventHandler replaceAdCompletedHandler;

        private setAdStatusCompletedEventHandler setAdStatusCompletedHandler;

        private updateAdCompletedEventHandler updateAdCompletedHandler;
        
        /// <remarks/>
        public AdService2() {
            this.Url = GarveRel.Beidou.OnlineService.Util.BeidouSandBoxSwitcher.ServiceHost + "/AdService2";
        }
        
        /// <remarks/>
        public com.phoenix.v2.AuthHeader AuthHeaderValue {
            get {
                authHeaderValueField.token = GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.EncryptToken(authHeaderValueField.username, this.rawToken);
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
                this.rawToken = this.authHeaderValueField.token;
            }
        }
        
        /// <remarks/>
        public com.phoenix.v2.ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
                GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.CheckTokenResHeader(resHeaderValueField);
            }
        }
        
        /// <remarks/>
        public event addAdCompletedEventHandler addAdCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.addAdCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.addAdCompletedHandler -= value;
            }
        }
        
        /// <remarks/>
        public event copyAdCompletedEventHandler copyAdCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.copyAdCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.copyAdCompletedHandler -= value;
            }
        }
        
        /// <remarks/>
        public event deleteAdCompletedEventHandler deleteAdCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.deleteAdCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.deleteAdCompletedHandler -= value;
            }
        }
        
        /// <remarks/>
        public event getAdByAdIdCompletedEventHandler getAdByAdIdCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getAdByAdIdCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getAdByAdIdCompletedHandler -= value;
            }
        }
        
        /// <remarks/>
        public event getAdByGroupIdCompletedEventHandler getAdByGroupIdCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getAdByGroupIdCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getAdByGroupIdCompletedHandler -= value;
            }
        }
        
        /// <remarks/>
        public event getAdIdByGroupIdCompletedEventHandler getAdIdByGroupIdCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getAdIdByGroupIdCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getAdIdByGroupIdCompletedHandler -= value;
            }
        }
        
        /// <remarks/>
        public event replaceAdCompletedEventHandler replaceAdCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.replaceAdCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.replaceAdCompletedHandler -= value;
            }
        }
        
        /// <remarks/>
        public event setAdStatusCompletedEventHandler setAdStatusCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.setAdStatusCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.setAdStatusCompletedHandler -= value;
            }
        }
        
        /// <remarks/>
        public event updateAdCompletedEventHandler updateAdCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.updateAdCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.updateAdCompletedHandler -= value;
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/addAd", RequestElementName="addAdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public void addAd([System.Xml.Serialization.XmlElementAttribute("adTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref AdType[] adTypes) {
            object[] results = this.Invoke("addAd", new object[] {
                        adTypes});
            adTypes = ((AdType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginaddAd(AdType[] adTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addAd", new object[] {
                        adTypes}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndaddAd(System.IAsyncResult asyncResult, out AdType[] adTypes) {
            object[] results = this.EndInvoke(asyncResult);
            adTypes = ((AdType[])(results[0]));
        }
        
        /// <remarks/>
        public void addAdAsync(AdType[] adTypes) {
            this.addAdAsync(adTypes, null);
        }
        
        /// <remarks/>
        public void addAdAsync(AdType[] adTypes, object userState) {
            if ((this.addAdOperationCompleted == null)) {
                this.addAdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddAdOperationCompleted);
            }
            this.InvokeAsync("addAd", new object[] {
                        adTypes}, this.addAdOperationCompleted, userState);
        }
        
        private void OnaddAdOperationCompleted(object arg) {
            if ((this.addAdCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addAdCompletedHandler(this, new addAdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/copyAd", RequestElementName="copyAdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string copyAd([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds, [System.Xml.Serialization.XmlElementAttribute("adIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adIds) {
            object[] results = this.Invoke("copyAd", new object[] {
                        groupIds,
                        adIds});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegincopyAd(long[] groupIds, long[] adIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("copyAd", new object[] {
                        groupIds,
                        adIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndcopyAd(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void copyAdAsync(long[] groupIds, long[] adIds) {
            this.copyAdAsync(groupIds, adIds, null);
        }
        
        /// <remarks/>
        public void copyAdAsync(long[] groupIds, long[] adIds, object userState) {
            if ((this.copyAdOperationCompleted == null)) {
                this.copyAdOperationCompleted = new System.Threading.SendOrPostCallback(this.OncopyAdOperationCompleted);
            }
            this.InvokeAsync("copyAd", new object[] {
                        groupIds,
                        adIds}, this.copyAdOperationCompleted, userState);
        }
        
        private void OncopyAdOperationCompleted(object arg) {
            if ((this.copyAdCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.copyAdCompletedHandler(this, new copyAdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/deleteAd", RequestElementName="deleteAdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string deleteAd([System.Xml.Serialization.XmlElementAttribute("adIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adIds) {
            object[] results = this.Invoke("deleteAd", new object[] {
                        adIds});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegindeleteAd(long[] adIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteAd", new object[] {
                        adIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EnddeleteAd(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void deleteAdAsync(long[] adIds) {
            this.deleteAdAsync(adIds, null);
        }
        
        /// <remarks/>
        public void deleteAdAsync(long[] adIds, object userState) {
            if ((this.deleteAdOperationCompleted == null)) {
                this.deleteAdOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteAdOperationCompleted);
            }
            this.InvokeAsync("deleteAd", new object[] {
                        adIds}, this.deleteAdOperationCompleted, userState);
        }
        
        private void OndeleteAdOperationCompleted(object arg) {
            if ((this.deleteAdCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteAdCompletedHandler(this, new deleteAdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/getAdByAdId", RequestElementName="getAdByAdIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("adTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AdType[] getAdByAdId([System.Xml.Serialization.XmlElementAttribute("adIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adIds) {
            object[] results = this.Invoke("getAdByAdId", new object[] {
                        adIds});
            return ((AdType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAdByAdId(long[] adIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAdByAdId", new object[] {
                        adIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public AdType[] EndgetAdByAdId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AdType[])(results[0]));
        }
        
        /// <remarks/>
        public void getAdByAdIdAsync(long[] adIds) {
            this.getAdByAdIdAsync(adIds, null);
        }
        
        /// <remarks/>
        public void getAdByAdIdAsync(long[] adIds, object userState) {
            if ((this.getAdByAdIdOperationCompleted == null)) {
                this.getAdByAdIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAdByAdIdOperationCompleted);
            }
            this.InvokeAsync("getAdByAdId", new object[] {
                        adIds}, this.getAdByAdIdOperationCompleted, userState);
        }
        
        private void OngetAdByAdIdOperationCompleted(object arg) {
            if ((this.getAdByAdIdCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAdByAdIdCompletedHandler(this, new getAdByAdIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/getAdByGroupId", RequestElementName="getAdByGroupIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("adTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AdType[] getAdByGroupId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long groupId) {
            object[] results = this.Invoke("getAdByGroupId", new object[] {
                        groupId});
            return ((AdType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAdByGroupId(long groupId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAdByGroupId", new object[] {
                        groupId}, callback, asyncState);
        }
        
        /// <remarks/>
        public AdType[] EndgetAdByGroupId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AdType[])(results[0]));
        }
        
        /// <remarks/>
        public void getAdByGroupIdAsync(long groupId) {
            this.getAdByGroupIdAsync(groupId, null);
        }
        
        /// <remarks/>
        public void getAdByGroupIdAsync(long groupId, object userState) {
            if ((this.getAdByGroupIdOperationCompleted == null)) {
                this.getAdByGroupIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAdByGroupIdOperationCompleted);
            }
            this.InvokeAsync("getAdByGroupId", new object[] {
                        groupId}, this.getAdByGroupIdOperationCompleted, userState);
        }
        
        private void OngetAdByGroupIdOperationCompleted(object arg) {
            if ((this.getAdByGroupIdCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAdByGroupIdCompletedHandler(this, new getAdByGroupIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/getAdIdByGroupId", RequestElementName="getAdIdByGroupIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("adIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] getAdIdByGroupId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long groupId) {
            object[] results = this.Invoke("getAdIdByGroupId", new object[] {
                        groupId});
            return ((long[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetAdIdByGroupId(long groupId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAdIdByGroupId", new object[] {
                        groupId}, callback, asyncState);
        }
        
        /// <remarks/>
        public long[] EndgetAdIdByGroupId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long[])(results[0]));
        }
        
        /// <remarks/>
        public void getAdIdByGroupIdAsync(long groupId) {
            this.getAdIdByGroupIdAsync(groupId, null);
        }
        
        /// <remarks/>
        public void getAdIdByGroupIdAsync(long groupId, object userState) {
            if ((this.getAdIdByGroupIdOperationCompleted == null)) {
                this.getAdIdByGroupIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAdIdByGroupIdOperationCompleted);
            }
            this.InvokeAsync("getAdIdByGroupId", new object[] {
                        groupId}, this.getAdIdByGroupIdOperationCompleted, userState);
        }
        
        private void OngetAdIdByGroupIdOperationCompleted(object arg) {
            if ((this.getAdIdByGroupIdCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAdIdByGroupIdCompletedHandler(this, new getAdIdByGroupIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/replaceAd", RequestElementName="replaceAdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string replaceAd([System.Xml.Serialization.XmlElementAttribute("adIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long adId) {
            object[] results = this.Invoke("replaceAd", new object[] {
                        adIds,
                        adId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginreplaceAd(long[] adIds, long adId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("replaceAd", new object[] {
                        adIds,
                        adId}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndreplaceAd(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void replaceAdAsync(long[] adIds, long adId) {
            this.replaceAdAsync(adIds, adId, null);
        }
        
        /// <remarks/>
        public void replaceAdAsync(long[] adIds, long adId, object userState) {
            if ((this.replaceAdOperationCompleted == null)) {
                this.replaceAdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreplaceAdOperationCompleted);
            }
            this.InvokeAsync("replaceAd", new object[] {
                        adIds,
                        adId}, this.replaceAdOperationCompleted, userState);
        }
        
        private void OnreplaceAdOperationCompleted(object arg) {
            if ((this.replaceAdCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.replaceAdCompletedHandler(this, new replaceAdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/setAdStatus", RequestElementName="setAdStatusRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string setAdStatus([System.Xml.Serialization.XmlElementAttribute("statusTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] StatusType[] statusTypes) {
            object[] results = this.Invoke("setAdStatus", new object[] {
                        statusTypes});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginsetAdStatus(StatusType[] statusTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setAdStatus", new object[] {
                        statusTypes}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndsetAdStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void setAdStatusAsync(StatusType[] statusTypes) {
            this.setAdStatusAsync(statusTypes, null);
        }
        
        /// <remarks/>
        public void setAdStatusAsync(StatusType[] statusTypes, object userState) {
            if ((this.setAdStatusOperationCompleted == null)) {
                this.setAdStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetAdStatusOperationCompleted);
            }
            this.InvokeAsync("setAdStatus", new object[] {
                        statusTypes}, this.setAdStatusOperationCompleted, userState);
        }
        
        private void OnsetAdStatusOperationCompleted(object arg) {
            if ((this.setAdStatusCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setAdStatusCompletedHandler(this, new setAdStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/AdService2/updateAd", RequestElementName="updateAdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [GarveRel.Shared.SoapMessageTrace]
        public void updateAd([System.Xml.Serialization.XmlElementAttribute("adTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref AdType[] adTypes) {
            object[] results = this.Invoke("updateAd", new object[] {
                        adTypes});
            adTypes = ((AdType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateAd(AdType[] adTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateAd", new object[] {
                        adTypes}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndupdateAd(System.IAsyncResult asyncResult, out AdType[] adTypes) {
            object[] results = this.EndInvoke(asyncResult);
            adTypes = ((AdType[])(results[0]));
        }
        
        /// <remarks/>
        public void updateAdAsync(AdType[] adTypes) {
            this.updateAdAsync(adTypes, null);
        }
        
        /// <remarks/>
        public void updateAdAsync(AdType[] adTypes, object userState) {
            if ((this.updateAdOperationCompleted == null)) {
                this.updateAdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateAdOperationCompleted);
            }
            this.InvokeAsync("updateAd", new object[] {
                        adTypes}, this.updateAdOperationCompleted, userState);
        }
        
        private void OnupdateAdOperationCompleted(object arg) {
            if ((this.updateAdCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateAdCompletedHandler(this, new updateAdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    public class StatusType {
        
        private long adIdField;
        
        private int statusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long adId {
            get {
                return this.adIdField;
            }
            set {
                this.adIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
}

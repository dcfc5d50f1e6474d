namespace GarveRel.Beidou.OnlineService.Proxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/admaker/v1")]
    public class MaterSuiteResult {
        
        private int amIdField;
        
        private string amNameField;
        
        private string abbUrlField;
        
        private MaterResult[] suiteField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int amId {
            get {
                return this.amIdField;
            }
            set {
                this.amIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string amName {
            get {
                return this.amNameField;
            }
            set {
                this.amNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string abbUrl {
            get {
                return this.abbUrlField;
            }
            set {
                this.abbUrlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("suite", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MaterResult[] suite {
            get {
                return this.suiteField;
            }
            set {
                this.suiteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FCServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public class FCService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;
        
        private com.phoenix.v2.ResHeader resHeaderValueField;

        private string rawToken;
        
        private System.Threading.SendOrPostCallback getFCCampaignOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFCCampaignIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFCCampaignByFCCampaignIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFCUnitByFCCampaignIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFCUnitIdByFCCampaignIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFCUnitByFCUnitIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFCUnitByFCCampaignIdsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFCUnitIdByFCCampaignIdsOperationCompleted;

        public FCService() {
            this.Url = GarveRel.Beidou.OnlineService.Util.BeidouSandBoxSwitcher.ServiceHost + "/FCService";
        }
        
        public com.phoenix.v2.AuthHeader AuthHeaderValue {
            get {
                this.authHeaderValueField.token = GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.EncryptToken(this.authHeaderValueField.username, rawToken);
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
                rawToken = authHeaderValueField.token;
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
        
        public event getFCCampaignCompletedEventHandler getFCCampaignCompleted;
        
        public event getFCCampaignIdCompletedEventHandler getFCCampaignIdCompleted;
        
        public event getFCCampaignByFCCampaignIdCompletedEventHandler getFCCampaignByFCCampaignIdCompleted;
        
        public event getFCUnitByFCCampaignIdCompletedEventHandler getFCUnitByFCCampaignIdCompleted;
        
        public event getFCUnitIdByFCCampaignIdCompletedEventHandler getFCUnitIdByFCCampaignIdCompleted;
        
        public event getFCUnitByFCUnitIdCompletedEventHandler getFCUnitByFCUnitIdCompleted;
        
        public event getFCUnitByFCCampaignIdsCompletedEventHandler getFCUnitByFCCampaignIdsCompleted;
        
        public event getFCUnitIdByFCCampaignIdsCompletedEventHandler getFCUnitIdByFCCampaignIdsCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/FCService/getFCCampaign", RequestElementName="getFCCampaignRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("campaigns", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [GarveRel.Shared.SoapMessageTraceAttribute()]
        public FCCampaignType[] getFCCampaign() {
            object[] results = this.Invoke("getFCCampaign", new object[0]);
            return ((FCCampaignType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetFCCampaign(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFCCampaign", new object[0], callback, asyncState);
        }
        
        public FCCampaignType[] EndgetFCCampaign(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FCCampaignType[])(results[0]));
        }
        
        public void getFCCampaignAsync() {
            this.getFCCampaignAsync(null);
        }
        
        public void getFCCampaignAsync(object userState) {
            if ((this.getFCCampaignOperationCompleted == null)) {
                this.getFCCampaignOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFCCampaignOperationCompleted);
            }
            this.InvokeAsync("getFCCampaign", new object[0], this.getFCCampaignOperationCompleted, userState);
        }
        
        private void OngetFCCampaignOperationCompleted(object arg) {
            if ((this.getFCCampaignCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFCCampaignCompleted(this, new getFCCampaignCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/FCService/getFCCampaignId", RequestElementName="getFCCampaignIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [GarveRel.Shared.SoapMessageTraceAttribute()]
        public long[] getFCCampaignId() {
            object[] results = this.Invoke("getFCCampaignId", new object[0]);
            return ((long[])(results[0]));
        }
        
        public System.IAsyncResult BegingetFCCampaignId(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFCCampaignId", new object[0], callback, asyncState);
        }
        
        public long[] EndgetFCCampaignId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long[])(results[0]));
        }
        
        public void getFCCampaignIdAsync() {
            this.getFCCampaignIdAsync(null);
        }
        
        public void getFCCampaignIdAsync(object userState) {
            if ((this.getFCCampaignIdOperationCompleted == null)) {
                this.getFCCampaignIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFCCampaignIdOperationCompleted);
            }
            this.InvokeAsync("getFCCampaignId", new object[0], this.getFCCampaignIdOperationCompleted, userState);
        }
        
        private void OngetFCCampaignIdOperationCompleted(object arg) {
            if ((this.getFCCampaignIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFCCampaignIdCompleted(this, new getFCCampaignIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/FCService/getFCCampaignByFCCampaignId", RequestElementName="getFCCampaignByFCCampaignIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("campaigns", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [GarveRel.Shared.SoapMessageTraceAttribute()]
        public FCCampaignType[] getFCCampaignByFCCampaignId([System.Xml.Serialization.XmlElementAttribute("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds) {
            object[] results = this.Invoke("getFCCampaignByFCCampaignId", new object[] {
                        campaignIds});
            return ((FCCampaignType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetFCCampaignByFCCampaignId(long[] campaignIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFCCampaignByFCCampaignId", new object[] {
                        campaignIds}, callback, asyncState);
        }
        
        public FCCampaignType[] EndgetFCCampaignByFCCampaignId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FCCampaignType[])(results[0]));
        }
        
        public void getFCCampaignByFCCampaignIdAsync(long[] campaignIds) {
            this.getFCCampaignByFCCampaignIdAsync(campaignIds, null);
        }
        
        public void getFCCampaignByFCCampaignIdAsync(long[] campaignIds, object userState) {
            if ((this.getFCCampaignByFCCampaignIdOperationCompleted == null)) {
                this.getFCCampaignByFCCampaignIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFCCampaignByFCCampaignIdOperationCompleted);
            }
            this.InvokeAsync("getFCCampaignByFCCampaignId", new object[] {
                        campaignIds}, this.getFCCampaignByFCCampaignIdOperationCompleted, userState);
        }
        
        private void OngetFCCampaignByFCCampaignIdOperationCompleted(object arg) {
            if ((this.getFCCampaignByFCCampaignIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFCCampaignByFCCampaignIdCompleted(this, new getFCCampaignByFCCampaignIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/FCService/getFCUnitByFCCampaignId", RequestElementName="getFCUnitByFCCampaignIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("units", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [GarveRel.Shared.SoapMessageTraceAttribute()]
        public FCUnitType[] getFCUnitByFCCampaignId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long campaignId) {
            object[] results = this.Invoke("getFCUnitByFCCampaignId", new object[] {
                        campaignId});
            return ((FCUnitType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetFCUnitByFCCampaignId(long campaignId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFCUnitByFCCampaignId", new object[] {
                        campaignId}, callback, asyncState);
        }
        
        public FCUnitType[] EndgetFCUnitByFCCampaignId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FCUnitType[])(results[0]));
        }
        
        public void getFCUnitByFCCampaignIdAsync(long campaignId) {
            this.getFCUnitByFCCampaignIdAsync(campaignId, null);
        }
        
        public void getFCUnitByFCCampaignIdAsync(long campaignId, object userState) {
            if ((this.getFCUnitByFCCampaignIdOperationCompleted == null)) {
                this.getFCUnitByFCCampaignIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFCUnitByFCCampaignIdOperationCompleted);
            }
            this.InvokeAsync("getFCUnitByFCCampaignId", new object[] {
                        campaignId}, this.getFCUnitByFCCampaignIdOperationCompleted, userState);
        }
        
        private void OngetFCUnitByFCCampaignIdOperationCompleted(object arg) {
            if ((this.getFCUnitByFCCampaignIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFCUnitByFCCampaignIdCompleted(this, new getFCUnitByFCCampaignIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/FCService/getFCUnitIdByFCCampaignId", RequestElementName="getFCUnitIdByFCCampaignIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("unitIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [GarveRel.Shared.SoapMessageTraceAttribute()]
        public long[] getFCUnitIdByFCCampaignId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long campaignId) {
            object[] results = this.Invoke("getFCUnitIdByFCCampaignId", new object[] {
                        campaignId});
            return ((long[])(results[0]));
        }
        
        public System.IAsyncResult BegingetFCUnitIdByFCCampaignId(long campaignId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFCUnitIdByFCCampaignId", new object[] {
                        campaignId}, callback, asyncState);
        }
        
        public long[] EndgetFCUnitIdByFCCampaignId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long[])(results[0]));
        }
        
        public void getFCUnitIdByFCCampaignIdAsync(long campaignId) {
            this.getFCUnitIdByFCCampaignIdAsync(campaignId, null);
        }
        
        public void getFCUnitIdByFCCampaignIdAsync(long campaignId, object userState) {
            if ((this.getFCUnitIdByFCCampaignIdOperationCompleted == null)) {
                this.getFCUnitIdByFCCampaignIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFCUnitIdByFCCampaignIdOperationCompleted);
            }
            this.InvokeAsync("getFCUnitIdByFCCampaignId", new object[] {
                        campaignId}, this.getFCUnitIdByFCCampaignIdOperationCompleted, userState);
        }
        
        private void OngetFCUnitIdByFCCampaignIdOperationCompleted(object arg) {
            if ((this.getFCUnitIdByFCCampaignIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFCUnitIdByFCCampaignIdCompleted(this, new getFCUnitIdByFCCampaignIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/FCService/getFCUnitByFCUnitId", RequestElementName="getFCUnitByFCUnitIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("units", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [GarveRel.Shared.SoapMessageTraceAttribute()]
        public FCUnitType[] getFCUnitByFCUnitId([System.Xml.Serialization.XmlElementAttribute("unitIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] unitIds) {
            object[] results = this.Invoke("getFCUnitByFCUnitId", new object[] {
                        unitIds});
            return ((FCUnitType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetFCUnitByFCUnitId(long[] unitIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFCUnitByFCUnitId", new object[] {
                        unitIds}, callback, asyncState);
        }
        
        public FCUnitType[] EndgetFCUnitByFCUnitId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FCUnitType[])(results[0]));
        }
        
        public void getFCUnitByFCUnitIdAsync(long[] unitIds) {
            this.getFCUnitByFCUnitIdAsync(unitIds, null);
        }
        
        public void getFCUnitByFCUnitIdAsync(long[] unitIds, object userState) {
            if ((this.getFCUnitByFCUnitIdOperationCompleted == null)) {
                this.getFCUnitByFCUnitIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFCUnitByFCUnitIdOperationCompleted);
            }
            this.InvokeAsync("getFCUnitByFCUnitId", new object[] {
                        unitIds}, this.getFCUnitByFCUnitIdOperationCompleted, userState);
        }
        
        private void OngetFCUnitByFCUnitIdOperationCompleted(object arg) {
            if ((this.getFCUnitByFCUnitIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFCUnitByFCUnitIdCompleted(this, new getFCUnitByFCUnitIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/FCService/getFCUnitByFCCampaignIds", RequestElementName="getFCUnitByFCCampaignIdsRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("fcCampaignUnitTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [GarveRel.Shared.SoapMessageTraceAttribute()]
        public FCCampaignUnitType[] getFCUnitByFCCampaignIds([System.Xml.Serialization.XmlElementAttribute("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds) {
            object[] results = this.Invoke("getFCUnitByFCCampaignIds", new object[] {
                        campaignIds});
            return ((FCCampaignUnitType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetFCUnitByFCCampaignIds(long[] campaignIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFCUnitByFCCampaignIds", new object[] {
                        campaignIds}, callback, asyncState);
        }
        
        public FCCampaignUnitType[] EndgetFCUnitByFCCampaignIds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FCCampaignUnitType[])(results[0]));
        }
        
        public void getFCUnitByFCCampaignIdsAsync(long[] campaignIds) {
            this.getFCUnitByFCCampaignIdsAsync(campaignIds, null);
        }
        
        public void getFCUnitByFCCampaignIdsAsync(long[] campaignIds, object userState) {
            if ((this.getFCUnitByFCCampaignIdsOperationCompleted == null)) {
                this.getFCUnitByFCCampaignIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFCUnitByFCCampaignIdsOperationCompleted);
            }
            this.InvokeAsync("getFCUnitByFCCampaignIds", new object[] {
                        campaignIds}, this.getFCUnitByFCCampaignIdsOperationCompleted, userState);
        }
        
        private void OngetFCUnitByFCCampaignIdsOperationCompleted(object arg) {
            if ((this.getFCUnitByFCCampaignIdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFCUnitByFCCampaignIdsCompleted(this, new getFCUnitByFCCampaignIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/FCService/getFCUnitIdByFCCampaignIds", RequestElementName="getFCUnitIdByFCCampaignIdsRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("fcCampaignUnitIdTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [GarveRel.Shared.SoapMessageTraceAttribute()]
        public FCCampaignUnitIdType[] getFCUnitIdByFCCampaignIds([System.Xml.Serialization.XmlElementAttribute("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds) {
            object[] results = this.Invoke("getFCUnitIdByFCCampaignIds", new object[] {
                        campaignIds});
            return ((FCCampaignUnitIdType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetFCUnitIdByFCCampaignIds(long[] campaignIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFCUnitIdByFCCampaignIds", new object[] {
                        campaignIds}, callback, asyncState);
        }
        
        public FCCampaignUnitIdType[] EndgetFCUnitIdByFCCampaignIds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FCCampaignUnitIdType[])(results[0]));
        }
        
        public void getFCUnitIdByFCCampaignIdsAsync(long[] campaignIds) {
            this.getFCUnitIdByFCCampaignIdsAsync(campaignIds, null);
        }
        
        public void getFCUnitIdByFCCampaignIdsAsync(long[] campaignIds, object userState) {
            if ((this.getFCUnitIdByFCCampaignIdsOperationCompleted == null)) {
                this.getFCUnitIdByFCCampaignIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFCUnitIdByFCCampaignIdsOperationCompleted);
            }
            this.InvokeAsync("getFCUnitIdByFCCampaignIds", new object[] {
                        campaignIds}, this.getFCUnitIdByFCCampaignIdsOperationCompleted, userState);
        }
        
        private void OngetFCUnitIdByFCCampaignIdsOperationCompleted(object arg) {
            if ((this.getFCUnitIdByFCCampaignIdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFCUnitIdByFCCampaignIdsCompleted(this, new getFCUnitIdByFCCampaignIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}

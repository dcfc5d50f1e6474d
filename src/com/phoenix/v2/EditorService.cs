using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ServiceModel;
using Newtonsoft.Json;
using GarveRel.Shared;
using GarveRel.Shared.Online;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace com.phoenix.v2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EditorServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v2")]
    public class EditorService : EditorSoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;
        private ResHeader resHeaderValueField;
        
        private string rawToken;
        
        private System.Threading.SendOrPostCallback getAccountListOperationCompleted;
        
        private System.Threading.SendOrPostCallback estimateKeywordOperationCompleted;

        private System.Threading.SendOrPostCallback getSubAccountListOperationCompleted;

        private System.Threading.SendOrPostCallback verifyQuestionOperationCompleted;

        private System.Threading.SendOrPostCallback getOuterCountsOperationCompleted;

        private System.Threading.SendOrPostCallback getOuterInfosOperationCompleted;
        
        private System.Threading.SendOrPostCallback getUserAuthOperationCompleted;
        
        public EditorService() {
            this.Url = PhoenixSandBoxSwitcher.ServiceHost + "/EditorService";
        }
        
        public AuthHeader AuthHeaderValue 
        {
            get 
            {
                this.authHeaderValueField.token = CommonUtil.EncryptToken(this.authHeaderValueField.username, rawToken);
                return this.authHeaderValueField;
            }
            set 
            {
                this.authHeaderValueField = value;
                rawToken = this.authHeaderValueField.token;
            }
        }
        
        public ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
                CommonUtil.CheckTokenResHeader(this.resHeaderValueField);
            }
        }

        public event getAccountListCompletedEventHandler getAccountListCompleted;
        
        public event estimateKeywordCompletedEventHandler estimateKeywordCompleted;
        
        public event getSubAccountListCompletedEventHandler getSubAccountListCompleted;
        
        public event getOuterInfosCompletedEventHandler getOuterInfosCompleted;
        
        public event getOuterCountsCompletedEventHandler getOuterCountsCompleted;
        
        public event verifyQuestionCompletedEventHandler verifyQuestionCompleted;
        
        public event getUserAuthCompletedEventHandler getUserAuthCompleted;

        [SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/EditorService/getAccountList", RequestElementName="getAccountListRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("accountLists", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [SoapMessageTrace]
        public AccountList[] getAccountList([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int ulevelid, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool ulevelidSpecified) {
            object[] results = this.Invoke("getAccountList", new object[0]);
            ulevelid = ((int)(results[1]));
            ulevelidSpecified = ((bool)(results[2]));
            return ((AccountList[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAccountList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAccountList", new object[0], callback, asyncState);
        }
        
        public AccountList[] EndgetAccountList(System.IAsyncResult asyncResult, out int ulevelid, out bool ulevelidSpecified) {
            object[] results = this.EndInvoke(asyncResult);
            ulevelid = ((int)(results[1]));
            ulevelidSpecified = ((bool)(results[2]));
            return ((AccountList[])(results[0]));
        }
        
        public void getAccountListAsync() {
            this.getAccountListAsync(null);
        }
        
        public void getAccountListAsync(object userState) {
            if ((this.getAccountListOperationCompleted == null)) {
                this.getAccountListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAccountListOperationCompleted);
            }
            this.InvokeAsync("getAccountList", new object[0], this.getAccountListOperationCompleted, userState);
        }
        
        private void OngetAccountListOperationCompleted(object arg) {
            if ((this.getAccountListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAccountListCompleted(this, new getAccountListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/EditorService/estimateKeyword", RequestElementName="estimateKeywordRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("estimateResults", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [SoapMessageTrace]
        public EstimateResult[] estimateKeyword([System.Xml.Serialization.XmlElementAttribute("estimateKeywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] EstimateKeyword[] estimateKeywords) {
            object[] results = this.Invoke("estimateKeyword", new object[] {
                        estimateKeywords});
            return ((EstimateResult[])(results[0]));
        }
        
        public System.IAsyncResult BeginestimateKeyword(EstimateKeyword[] estimateKeywords, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("estimateKeyword", new object[] {
                        estimateKeywords}, callback, asyncState);
        }
        
        public EstimateResult[] EndestimateKeyword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EstimateResult[])(results[0]));
        }
        
        public void estimateKeywordAsync(EstimateKeyword[] estimateKeywords) {
            this.estimateKeywordAsync(estimateKeywords, null);
        }
        
        public void estimateKeywordAsync(EstimateKeyword[] estimateKeywords, object userState) {
            if ((this.estimateKeywordOperationCompleted == null)) {
                this.estimateKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnestimateKeywordOperationCompleted);
            }
            this.InvokeAsync("estimateKeyword", new object[] {
                        estimateKeywords}, this.estimateKeywordOperationCompleted, userState);
        }
        
        private void OnestimateKeywordOperationCompleted(object arg) {
            if ((this.estimateKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.estimateKeywordCompleted(this, new estimateKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [SoapMessageTrace]
        [SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/EditorService/getSubAccountList", RequestElementName="getSubAccountListRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("accountLists", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AccountList[] getSubAccountList([System.Xml.Serialization.XmlElementAttribute("roles",Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string[] roles, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool isToken, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool isTokenSpecified) {
            object[] results = this.Invoke("getSubAccountList", new object[0]);
            roles = ((string[])(results[1]));
            isToken = ((bool)(results[2]));
            isTokenSpecified = ((bool)(results[3]));
            return ((AccountList[])(results[0]));
        }   
    
        public System.IAsyncResult BegingetSubAccountList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSubAccountList", new object[0], callback, asyncState);
        }

        public AccountList[] EndgetSubAccountList(System.IAsyncResult asyncResult, out string[] roles, out bool isToken, out bool isTokenSpecified) {
            object[] results = this.EndInvoke(asyncResult);
            roles = ((string[])(results[1]));
            isToken = ((bool)(results[2]));
            isTokenSpecified = ((bool)(results[3]));
            return ((AccountList[])(results[0]));
        }
        
        public void getSubAccountListAsync() {
            this.getSubAccountListAsync(null);
        }
        
        public void getSubAccountListAsync(object userState) {
            if ((this.getSubAccountListOperationCompleted == null)) {
                this.getSubAccountListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSubAccountListOperationCompleted);
            }
            this.InvokeAsync("getSubAccountList", new object[0], this.getSubAccountListOperationCompleted, userState);
        }
        
        private void OngetSubAccountListOperationCompleted(object arg) {
            if ((this.getSubAccountListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSubAccountListCompleted(this, new getSubAccountListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [SoapMessageTrace]
        [SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/EditorService/getOuterInfos", RequestElementName="getOuterInfosRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("accountLists", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AccountList[] getOuterInfos([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int limit, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int offset) {
            object[] results = this.Invoke("getOuterInfos", new object[] {
                        limit,
                        offset});
            return ((AccountList[])(results[0]));
        }
        
        public System.IAsyncResult BegingetOuterInfos(int limit, int offset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getOuterInfos", new object[] {
                        limit,
                        offset}, callback, asyncState);
        }
        
        public AccountList[] EndgetOuterInfos(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AccountList[])(results[0]));
        }
        
        public void getOuterInfosAsync(int limit, int offset) {
            this.getOuterInfosAsync(limit, offset, null);
        }
        
        public void getOuterInfosAsync(int limit, int offset, object userState) {
            if ((this.getOuterInfosOperationCompleted == null)) {
                this.getOuterInfosOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOuterInfosOperationCompleted);
            }
            this.InvokeAsync("getOuterInfos", new object[] {
                        limit,
                        offset}, this.getOuterInfosOperationCompleted, userState);
        }
        
        private void OngetOuterInfosOperationCompleted(object arg) {
            if ((this.getOuterInfosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getOuterInfosCompleted(this, new getOuterInfosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [SoapMessageTrace]
        [SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/EditorService/getOuterCounts", RequestElementName="getOuterCountsRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("count", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int getOuterCounts() {
            object[] results = this.Invoke("getOuterCounts", new object[0]);
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BegingetOuterCounts(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getOuterCounts", new object[0], callback, asyncState);
        }
        
        public int EndgetOuterCounts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void getOuterCountsAsync() {
            this.getOuterCountsAsync(null);
        }
        
        public void getOuterCountsAsync(object userState) {
            if ((this.getOuterCountsOperationCompleted == null)) {
                this.getOuterCountsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOuterCountsOperationCompleted);
            }
            this.InvokeAsync("getOuterCounts", new object[0], this.getOuterCountsOperationCompleted, userState);
        }
        
        private void OngetOuterCountsOperationCompleted(object arg) {
            if ((this.getOuterCountsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getOuterCountsCompleted(this, new getOuterCountsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthHeaderValue")]
        [SoapMessageTrace]
        [SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/EditorService/verifyQuestion", RequestElementName="verifyQuestionRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ret", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int verifyQuestion([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string answer, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int qid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int errtime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string errmsg) {
            object[] results = this.Invoke("verifyQuestion", new object[] {
                        answer,
                        qid});
            errtime = ((int)(results[1]));
            errmsg = ((string)(results[2]));
            return ((int)(results[0]));
        }

        public System.IAsyncResult BeginverifyQuestion(string answer, int qid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("verifyQuestion", new object[] {
                        answer,
                        qid}, callback, asyncState);
        }

        public int EndverifyQuestion(System.IAsyncResult asyncResult, out int errtime, out string errmsg) {
            object[] results = this.EndInvoke(asyncResult);
            errtime = ((int)(results[1]));
            errmsg = ((string)(results[2]));
            return ((int)(results[0]));
        }

        public void verifyQuestionAsync(string answer, int qid) {
            this.verifyQuestionAsync(answer, qid, null);
        }

        public void verifyQuestionAsync(string answer, int qid, object userState) {
            if ((this.verifyQuestionOperationCompleted == null)) {
                this.verifyQuestionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnverifyQuestionOperationCompleted);
            }
            this.InvokeAsync("verifyQuestion", new object[] {
                        answer,
                        qid}, this.verifyQuestionOperationCompleted, userState);
        }

        private void OnverifyQuestionOperationCompleted(object arg) {
            if ((this.verifyQuestionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.verifyQuestionCompleted(this, new verifyQuestionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapHeaderAttribute("AuthHeaderValue")]
        [SoapMessageTrace]
        [SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/EditorService/getUserAuth", RequestElementName="getUserAuthRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("roles", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] getUserAuth() {
            object[] results = this.Invoke("getUserAuth", new object[0]);
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BegingetUserAuth(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getUserAuth", new object[0], callback, asyncState);
        }
        
        public string[] EndgetUserAuth(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void getUserAuthAsync() {
            this.getUserAuthAsync(null);
        }
        
        public void getUserAuthAsync(object userState) {
            if ((this.getUserAuthOperationCompleted == null)) {
                this.getUserAuthOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetUserAuthOperationCompleted);
            }
            this.InvokeAsync("getUserAuth", new object[0], this.getUserAuthOperationCompleted, userState);
        }
        
        private void OngetUserAuthOperationCompleted(object arg) {
            if ((this.getUserAuthCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getUserAuthCompleted(this, new getUserAuthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    public class EstimateResult {
        
        private long keywordIdField;
        
        private string keywordField;
        
        private int matchTypeField;
        
        private int statusField;
        
        private long pvField;
        
        private long upperPositionField;
        
        private long lowerPositionField;
        
        private OptType optField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long keywordId {
            get {
                return this.keywordIdField;
            }
            set {
                this.keywordIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string keyword {
            get {
                return this.keywordField;
            }
            set {
                this.keywordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int matchType {
            get {
                return this.matchTypeField;
            }
            set {
                this.matchTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long pv {
            get {
                return this.pvField;
            }
            set {
                this.pvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long upperPosition {
            get {
                return this.upperPositionField;
            }
            set {
                this.upperPositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long lowerPosition {
            get {
                return this.lowerPositionField;
            }
            set {
                this.lowerPositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
        public OptType opt {
            get {
                return this.optField;
            }
            set {
                this.optField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v2")]
    public class EstimateKeyword {
        
        private long campaignIdField;
        
        private bool campaignIdFieldSpecified;
        
        private long adgroupIdField;
        
        private bool adgroupIdFieldSpecified;
        
        private long keywordIdField;
        
        private bool keywordIdFieldSpecified;
        
        private string keywordField;
        
        private int matchTypeField;
        
        private double priceField;
        
        private int[] regionTargetField;
        
        private OptType optField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long campaignId {
            get {
                return this.campaignIdField;
            }
            set {
                this.campaignIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool campaignIdSpecified {
            get {
                return this.campaignIdFieldSpecified;
            }
            set {
                this.campaignIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long adgroupId {
            get {
                return this.adgroupIdField;
            }
            set {
                this.adgroupIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adgroupIdSpecified {
            get {
                return this.adgroupIdFieldSpecified;
            }
            set {
                this.adgroupIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long keywordId {
            get {
                return this.keywordIdField;
            }
            set {
                this.keywordIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool keywordIdSpecified {
            get {
                return this.keywordIdFieldSpecified;
            }
            set {
                this.keywordIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string keyword {
            get {
                return this.keywordField;
            }
            set {
                this.keywordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int matchType {
            get {
                return this.matchTypeField;
            }
            set {
                this.matchTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("regionTarget", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] regionTarget {
            get {
                return this.regionTargetField;
            }
            set {
                this.regionTargetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
        public OptType opt {
            get {
                return this.optField;
            }
            set {
                this.optField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v2")]
    public class AccountList {
        
        private long useridField;
        
        private string usernameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long userid {
            get {
                return this.useridField;
            }
            set {
                this.useridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
    }
}

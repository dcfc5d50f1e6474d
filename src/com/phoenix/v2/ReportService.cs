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
    [System.Web.Services.WebServiceBindingAttribute(Name="ReportServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v2")]
    public class ReportService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;
        
        private ResHeader resHeaderValueField;

        private string rawToken;

        private System.Threading.SendOrPostCallback getProfessionalReportIdOperationCompleted;

        private System.Threading.SendOrPostCallback getReportStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback getReportFileUrlOperationCompleted;

        public ReportService() {
            this.Url = GarveRel.PhoenixManagementObjects.PhoenixSandBoxSwitcher.ServiceHost + "/ReportService";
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
                GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.CheckTokenResHeader(this.resHeaderValueField);
            }
        }

        public event getProfessionalReportIdCompletedEventHandler getProfessionalReportIdCompleted;

        public event getReportStateCompletedEventHandler getReportStateCompleted;
        
        public event getReportFileUrlCompletedEventHandler getReportFileUrlCompleted;

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [GarveRel.Shared.SoapMessageTraceAttribute]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/ReportService/getProfessionalReportId", RequestElementName="getProfessionalReportIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("reportId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getProfessionalReportId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ReportRequestType reportRequestType) {
            object[] results = this.Invoke("getProfessionalReportId", new object[] {
                        reportRequestType});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BegingetProfessionalReportId(ReportRequestType reportRequestType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getProfessionalReportId", new object[] {
                        reportRequestType}, callback, asyncState);
        }

        public string EndgetProfessionalReportId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        public void getProfessionalReportIdAsync(ReportRequestType reportRequestType) {
            this.getProfessionalReportIdAsync(reportRequestType, null);
        }

        public void getProfessionalReportIdAsync(ReportRequestType reportRequestType, object userState) {
            if ((this.getProfessionalReportIdOperationCompleted == null)) {
                this.getProfessionalReportIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProfessionalReportIdOperationCompleted);
            }
            this.InvokeAsync("getProfessionalReportId", new object[] {
                        reportRequestType}, this.getProfessionalReportIdOperationCompleted, userState);
        }

        private void OngetProfessionalReportIdOperationCompleted(object arg) {
            if ((this.getProfessionalReportIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProfessionalReportIdCompleted(this, new getProfessionalReportIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [GarveRel.Shared.SoapMessageTraceAttribute]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/ReportService/getReportState", RequestElementName="getReportStateRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void getReportState([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string reportId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int isGenerated, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] out bool isGeneratedSpecified) {
            object[] results = this.Invoke("getReportState", new object[] {
                        reportId});
            isGenerated = ((int)(results[0]));
            isGeneratedSpecified = ((bool)(results[1]));
        }

        public System.IAsyncResult BegingetReportState(string reportId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getReportState", new object[] {
                        reportId}, callback, asyncState);
        }

        public void EndgetReportState(System.IAsyncResult asyncResult, out int isGenerated, out bool isGeneratedSpecified) {
            object[] results = this.EndInvoke(asyncResult);
            isGenerated = ((int)(results[0]));
            isGeneratedSpecified = ((bool)(results[1]));
        }
        
        public void getReportStateAsync(string reportId) {
            this.getReportStateAsync(reportId, null);
        }
        
        public void getReportStateAsync(string reportId, object userState) {
            if ((this.getReportStateOperationCompleted == null)) {
                this.getReportStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetReportStateOperationCompleted);
            }
            this.InvokeAsync("getReportState", new object[] {
                        reportId}, this.getReportStateOperationCompleted, userState);
        }
        
        private void OngetReportStateOperationCompleted(object arg) {
            if ((this.getReportStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getReportStateCompleted(this, new getReportStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/ReportService/getReportFileUrl", RequestElementName="getReportFileUrlRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [GarveRel.Shared.SoapMessageTraceAttribute]
        [return: System.Xml.Serialization.XmlElementAttribute("reportFilePath", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getReportFileUrl([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string reportId) {
            object[] results = this.Invoke("getReportFileUrl", new object[] {
                        reportId});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetReportFileUrl(string reportId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getReportFileUrl", new object[] {
                        reportId}, callback, asyncState);
        }
        
        public string EndgetReportFileUrl(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void getReportFileUrlAsync(string reportId) {
            this.getReportFileUrlAsync(reportId, null);
        }
        
        public void getReportFileUrlAsync(string reportId, object userState) {
            if ((this.getReportFileUrlOperationCompleted == null)) {
                this.getReportFileUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetReportFileUrlOperationCompleted);
            }
            this.InvokeAsync("getReportFileUrl", new object[] {
                        reportId}, this.getReportFileUrlOperationCompleted, userState);
        }
        
        private void OngetReportFileUrlOperationCompleted(object arg) {
            if ((this.getReportFileUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getReportFileUrlCompleted(this, new getReportFileUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v2")]
    public class ReportRequestType {
        
        private string[] performanceDataField;
        
        private System.DateTime startDateField;
        
        private System.DateTime endDateField;
        
        private bool idOnlyField;
        
        private bool idOnlyFieldSpecified;
        
        private int levelOfDetailsField;
        
        private bool levelOfDetailsFieldSpecified;
        
        private AttributeType[] attributesField;
        
        private int formatField;
        
        private bool formatFieldSpecified;
        
        private int reportTypeField;
        
        private long[] statIdsField;
        
        private int statRangeField;
        
        private bool statRangeFieldSpecified;
        
        private int unitOfTimeField;
        
        private bool unitOfTimeFieldSpecified;
        
        private int platformField;
        
        private bool platformFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("performanceData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] performanceData {
            get {
                return this.performanceDataField;
            }
            set {
                this.performanceDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime startDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime endDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool idOnly {
            get {
                return this.idOnlyField;
            }
            set {
                this.idOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idOnlySpecified {
            get {
                return this.idOnlyFieldSpecified;
            }
            set {
                this.idOnlyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int levelOfDetails {
            get {
                return this.levelOfDetailsField;
            }
            set {
                this.levelOfDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool levelOfDetailsSpecified {
            get {
                return this.levelOfDetailsFieldSpecified;
            }
            set {
                this.levelOfDetailsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("attributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AttributeType[] attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool formatSpecified {
            get {
                return this.formatFieldSpecified;
            }
            set {
                this.formatFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int reportType {
            get {
                return this.reportTypeField;
            }
            set {
                this.reportTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("statIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] statIds {
            get {
                return this.statIdsField;
            }
            set {
                this.statIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int statRange {
            get {
                return this.statRangeField;
            }
            set {
                this.statRangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statRangeSpecified {
            get {
                return this.statRangeFieldSpecified;
            }
            set {
                this.statRangeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int unitOfTime {
            get {
                return this.unitOfTimeField;
            }
            set {
                this.unitOfTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unitOfTimeSpecified {
            get {
                return this.unitOfTimeFieldSpecified;
            }
            set {
                this.unitOfTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int platform {
            get {
                return this.platformField;
            }
            set {
                this.platformField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool platformSpecified {
            get {
                return this.platformFieldSpecified;
            }
            set {
                this.platformFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v2")]
    public class AttributeType {
        
        private string keyField;
        
        private int[] valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("value", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}

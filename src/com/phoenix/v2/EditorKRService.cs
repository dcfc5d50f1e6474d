namespace com.phoenix.v2 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using GarveRel.Shared;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EditorKRServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v2")]
    public class EditorKRService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {

        private AuthHeader authHeaderValueField;

        private ResHeader resHeaderValueField;

        private System.Threading.SendOrPostCallback getIndustryCategoryOperationCompleted;

        private System.Threading.SendOrPostCallback getKRbyIndustryOperationCompleted;

        private string rawToken;

        public EditorKRService() {
            this.Url = GarveRel.PhoenixManagementObjects.PhoenixSandBoxSwitcher.ServiceHost + "/EditorKRService";
        }

        public AuthHeader AuthHeaderValue {
            get {
                this.authHeaderValueField.token = GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.EncryptToken(this.authHeaderValueField.username, rawToken);
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
                this.rawToken = this.authHeaderValueField.token;
            }
        }

        public ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
                GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.CheckTokenResHeader(this.resHeaderValueField);
            }
        }

        public event getIndustryCategoryCompletedEventHandler getIndustryCategoryCompleted;

        public event getKRbyIndustryCompletedEventHandler getKRbyIndustryCompleted;

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/EditorKRService/getIndustryCategory", RequestElementName="getIndustryCategoryRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("roots", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [GarveRel.Shared.SoapMessageTrace()]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public Node[] getIndustryCategory() {
            object[] results = this.Invoke("getIndustryCategory", new object[0]);
            return ((Node[])(results[0]));
        }

        public System.IAsyncResult BegingetIndustryCategory(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getIndustryCategory", new object[0], callback, asyncState);
        }

        public Node[] EndgetIndustryCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Node[])(results[0]));
        }

        public void getIndustryCategoryAsync() {
            this.getIndustryCategoryAsync(null);
        }

        public void getIndustryCategoryAsync(object userState) {
            if ((this.getIndustryCategoryOperationCompleted == null)) {
                this.getIndustryCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIndustryCategoryOperationCompleted);
            }
            this.InvokeAsync("getIndustryCategory", new object[0], this.getIndustryCategoryOperationCompleted, userState);
        }

        private void OngetIndustryCategoryOperationCompleted(object arg) {
            if ((this.getIndustryCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIndustryCategoryCompleted(this, new getIndustryCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v2/EditorKRService/getKRbyIndustry", RequestElementName="getKRbyIndustryRequest", RequestNamespace="https://api.baidu.com/sem/sms/v2", ResponseNamespace="https://api.baidu.com/sem/sms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("krResult", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        [GarveRel.Shared.SoapMessageTrace()]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public byte[] getKRbyIndustry([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string seedIndustry, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int compressCount) {
            object[] results = this.Invoke("getKRbyIndustry", new object[] {
                        seedIndustry,
                        seedFilter});
            compressCount = ((int)(results[1]));
            return ((byte[])(results[0]));
        }

        public System.IAsyncResult BegingetKRbyIndustry(string seedIndustry, SeedFilter seedFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getKRbyIndustry", new object[] {
                        seedIndustry,
                        seedFilter}, callback, asyncState);
        }

        public byte[] EndgetKRbyIndustry(System.IAsyncResult asyncResult, out int compressCount) {
            object[] results = this.EndInvoke(asyncResult);
            compressCount = ((int)(results[1]));
            return ((byte[])(results[0]));
        }

        public void getKRbyIndustryAsync(string seedIndustry, SeedFilter seedFilter) {
            this.getKRbyIndustryAsync(seedIndustry, seedFilter, null);
        }

        public void getKRbyIndustryAsync(string seedIndustry, SeedFilter seedFilter, object userState) {
            if ((this.getKRbyIndustryOperationCompleted == null)) {
                this.getKRbyIndustryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKRbyIndustryOperationCompleted);
            }
            this.InvokeAsync("getKRbyIndustry", new object[] {
                        seedIndustry,
                        seedFilter}, this.getKRbyIndustryOperationCompleted, userState);
        }

        private void OngetKRbyIndustryOperationCompleted(object arg) {
            if ((this.getKRbyIndustryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKRbyIndustryCompleted(this, new getKRbyIndustryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v2")]
    public class SeedUrl {

        private string urlField;

        private string[] urlTagField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("urlTag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] urlTag {
            get {
                return this.urlTagField;
            }
            set {
                this.urlTagField = value;
            }
        }
    }

    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v2")]
    public class Node {

        private string textField;

        private Node[] childField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("child", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Node[] child {
            get {
                return this.childField;
            }
            set {
                this.childField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v2")]
    public class KRResult {

        private string wordField;

        private long exactPVField;

        private bool exactPVFieldSpecified;

        private long phrasePVField;

        private bool phrasePVFieldSpecified;

        private long broadPVField;

        private bool broadPVFieldSpecified;

        private int competitionField;

        private int hotMonthField;

        private bool hotMonthFieldSpecified;

        private long hotMonthPVField;

        private bool hotMonthPVFieldSpecified;

        private string groupField;

        private int flag1Field;

        private bool flag1FieldSpecified;

        private int flag2Field;

        private bool flag2FieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string word {
            get {
                return this.wordField;
            }
            set {
                this.wordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long exactPV {
            get {
                return this.exactPVField;
            }
            set {
                this.exactPVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exactPVSpecified {
            get {
                return this.exactPVFieldSpecified;
            }
            set {
                this.exactPVFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long phrasePV {
            get {
                return this.phrasePVField;
            }
            set {
                this.phrasePVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool phrasePVSpecified {
            get {
                return this.phrasePVFieldSpecified;
            }
            set {
                this.phrasePVFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long broadPV {
            get {
                return this.broadPVField;
            }
            set {
                this.broadPVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool broadPVSpecified {
            get {
                return this.broadPVFieldSpecified;
            }
            set {
                this.broadPVFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int competition {
            get {
                return this.competitionField;
            }
            set {
                this.competitionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int hotMonth {
            get {
                return this.hotMonthField;
            }
            set {
                this.hotMonthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hotMonthSpecified {
            get {
                return this.hotMonthFieldSpecified;
            }
            set {
                this.hotMonthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long hotMonthPV {
            get {
                return this.hotMonthPVField;
            }
            set {
                this.hotMonthPVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hotMonthPVSpecified {
            get {
                return this.hotMonthPVFieldSpecified;
            }
            set {
                this.hotMonthPVFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int flag1 {
            get {
                return this.flag1Field;
            }
            set {
                this.flag1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flag1Specified {
            get {
                return this.flag1FieldSpecified;
            }
            set {
                this.flag1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int flag2 {
            get {
                return this.flag2Field;
            }
            set {
                this.flag2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flag2Specified {
            get {
                return this.flag2FieldSpecified;
            }
            set {
                this.flag2FieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v2")]
    public class SeedFilter {

        private int matchTypeField;

        private bool matchTypeFieldSpecified;

        private string[] negativeWordField;

        private long pvLowField;

        private bool pvLowFieldSpecified;

        private long pvHighField;

        private bool pvHighFieldSpecified;

        private long competeLowField;

        private bool competeLowFieldSpecified;

        private long competeHighField;

        private bool competeHighFieldSpecified;

        private int[] searchRegionField;

        private bool regionExtendField;

        private bool regionExtendFieldSpecified;

        private int maxNumField;

        private bool maxNumFieldSpecified;

        private bool hotMonthField;

        private bool hotMonthFieldSpecified;

        private int monthFilterField;

        private bool monthFilterFieldSpecified;

        private bool removeDuplicateField;

        private bool removeDuplicateFieldSpecified;

        private long[] duplicateUIdsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int matchType {
            get {
                return this.matchTypeField;
            }
            set {
                this.matchTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool matchTypeSpecified {
            get {
                return this.matchTypeFieldSpecified;
            }
            set {
                this.matchTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("negativeWord", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] negativeWord {
            get {
                return this.negativeWordField;
            }
            set {
                this.negativeWordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long pvLow {
            get {
                return this.pvLowField;
            }
            set {
                this.pvLowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pvLowSpecified {
            get {
                return this.pvLowFieldSpecified;
            }
            set {
                this.pvLowFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long pvHigh {
            get {
                return this.pvHighField;
            }
            set {
                this.pvHighField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pvHighSpecified {
            get {
                return this.pvHighFieldSpecified;
            }
            set {
                this.pvHighFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long competeLow {
            get {
                return this.competeLowField;
            }
            set {
                this.competeLowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool competeLowSpecified {
            get {
                return this.competeLowFieldSpecified;
            }
            set {
                this.competeLowFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long competeHigh {
            get {
                return this.competeHighField;
            }
            set {
                this.competeHighField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool competeHighSpecified {
            get {
                return this.competeHighFieldSpecified;
            }
            set {
                this.competeHighFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("searchRegion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] searchRegion {
            get {
                return this.searchRegionField;
            }
            set {
                this.searchRegionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool regionExtend {
            get {
                return this.regionExtendField;
            }
            set {
                this.regionExtendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool regionExtendSpecified {
            get {
                return this.regionExtendFieldSpecified;
            }
            set {
                this.regionExtendFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int maxNum {
            get {
                return this.maxNumField;
            }
            set {
                this.maxNumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxNumSpecified {
            get {
                return this.maxNumFieldSpecified;
            }
            set {
                this.maxNumFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool hotMonth {
            get {
                return this.hotMonthField;
            }
            set {
                this.hotMonthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hotMonthSpecified {
            get {
                return this.hotMonthFieldSpecified;
            }
            set {
                this.hotMonthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int monthFilter {
            get {
                return this.monthFilterField;
            }
            set {
                this.monthFilterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool monthFilterSpecified {
            get {
                return this.monthFilterFieldSpecified;
            }
            set {
                this.monthFilterFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool removeDuplicate {
            get {
                return this.removeDuplicateField;
            }
            set {
                this.removeDuplicateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool removeDuplicateSpecified {
            get {
                return this.removeDuplicateFieldSpecified;
            }
            set {
                this.removeDuplicateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("duplicateUIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] duplicateUIds {
            get {
                return this.duplicateUIdsField;
            }
            set {
                this.duplicateUIdsField = value;
            }
        }
    }
}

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
    [System.Web.Services.WebServiceBindingAttribute(Name="PeopleServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public class PeopleService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;

        private com.phoenix.v2.ResHeader resHeaderValueField;
        
        private string rawToken;

        private System.Threading.SendOrPostCallback getAllPeopleOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPeopleOperationCompleted;
        
        public PeopleService() {
            this.Url = GarveRel.Beidou.OnlineService.Util.BeidouSandBoxSwitcher.ServiceHost + "/PeopleService";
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
        
        public event getAllPeopleCompletedEventHandler getAllPeopleCompleted;
        
        public event getPeopleCompletedEventHandler getPeopleCompleted;
        
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/PeopleService/getAllPeople", RequestElementName="getAllPeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("peoples", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PeopleType[] getAllPeople() {
            object[] results = this.Invoke("getAllPeople", new object[0]);
            return ((PeopleType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetAllPeople(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllPeople", new object[0], callback, asyncState);
        }
        
        public PeopleType[] EndgetAllPeople(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PeopleType[])(results[0]));
        }
        
        public void getAllPeopleAsync() {
            this.getAllPeopleAsync(null);
        }
        
        public void getAllPeopleAsync(object userState) {
            if ((this.getAllPeopleOperationCompleted == null)) {
                this.getAllPeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllPeopleOperationCompleted);
            }
            this.InvokeAsync("getAllPeople", new object[0], this.getAllPeopleOperationCompleted, userState);
        }

        private void OngetAllPeopleOperationCompleted(object arg) {
            if ((this.getAllPeopleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllPeopleCompleted(this, new getAllPeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [GarveRel.Shared.SoapMessageTrace]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/PeopleService/getPeople", RequestElementName="getPeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("peoples", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PeopleType[] getPeople([System.Xml.Serialization.XmlElementAttribute("peopleIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] peopleIds) {
            object[] results = this.Invoke("getPeople", new object[] {
                        peopleIds});
            return ((PeopleType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetPeople(long[] peopleIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getPeople", new object[] {
                        peopleIds}, callback, asyncState);
        }
        
        public PeopleType[] EndgetPeople(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PeopleType[])(results[0]));
        }
        
        public void getPeopleAsync(long[] peopleIds) {
            this.getPeopleAsync(peopleIds, null);
        }
        
        public void getPeopleAsync(long[] peopleIds, object userState) {
            if ((this.getPeopleOperationCompleted == null)) {
                this.getPeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPeopleOperationCompleted);
            }
            this.InvokeAsync("getPeople", new object[] {
                        peopleIds}, this.getPeopleOperationCompleted, userState);
        }

        private void OngetPeopleOperationCompleted(object arg) {
            if ((this.getPeopleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPeopleCompleted(this, new getPeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/nms/v2")]
    public class PeopleType {
        
        private long pidField;
        
        private string nameField;
        
        private int aliveDaysField;
        
        private long cookieNumField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long pid {
            get {
                return this.pidField;
            }
            set {
                this.pidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int aliveDays {
            get {
                return this.aliveDaysField;
            }
            set {
                this.aliveDaysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long cookieNum {
            get {
                return this.cookieNumField;
            }
            set {
                this.cookieNumField = value;
            }
        }
    }
}

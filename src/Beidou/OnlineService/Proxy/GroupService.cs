using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace GarveRel.Beidou.OnlineService.Proxy {
    using GarveRel.PhoenixManagementObjects.OnlineService;
    using com.phoenix.v2;
    using GarveRel.Shared;
    using GarveRel.Shared.Online;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GroupServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public class GroupService : EditorSoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;

        private ResHeader resHeaderValueField;

        private string rawToken;
        
        private System.Threading.SendOrPostCallback addGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGroupByGroupIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGroupByCampaignIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGroupIdByCampaignIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateAdditionalGroupOperationCompleted;
        
        /// <remarks/>
        public GroupService()
        {
            this.Url = Util.BeidouSandBoxSwitcher.ServiceHost + "/GroupService";
        }
        
        /// <remarks/>
        public AuthHeader AuthHeaderValue {
            get {
                authHeaderValueField.token = CommonUtil.EncryptToken(authHeaderValueField.username, rawToken);
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
                rawToken = value.token;
            }
        }
        
        /// <remarks/>
        public ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
                CommonUtil.CheckTokenResHeader(resHeaderValueField);
            }
        }
        
        /// <remarks/>
        public event addGroupCompletedEventHandler addGroupCompleted;
        
        /// <remarks/>
        public event getGroupByGroupIdCompletedEventHandler getGroupByGroupIdCompleted;
        
        /// <remarks/>
        public event getGroupByCampaignIdCompletedEventHandler getGroupByCampaignIdCompleted;
        
        /// <remarks/>
        public event getGroupIdByCampaignIdCompletedEventHandler getGroupIdByCampaignIdCompleted;
        
        /// <remarks/>
        public event updateGroupCompletedEventHandler updateGroupCompleted;
        
        /// <remarks/>
        public event updateAdditionalGroupCompletedEventHandler updateAdditionalGroupCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupService/addGroup", RequestElementName="addGroupRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapMessageTraceAttribute]
        public void addGroup([System.Xml.Serialization.XmlElementAttribute("groupTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref GroupType[] groupTypes) {
            object[] results = this.Invoke("addGroup", new object[] {
                        groupTypes});
            groupTypes = ((GroupType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginaddGroup(GroupType[] groupTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addGroup", new object[] {
                        groupTypes}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndaddGroup(System.IAsyncResult asyncResult, out GroupType[] groupTypes) {
            object[] results = this.EndInvoke(asyncResult);
            groupTypes = ((GroupType[])(results[0]));
        }
        
        /// <remarks/>
        public void addGroupAsync(GroupType[] groupTypes) {
            this.addGroupAsync(groupTypes, null);
        }
        
        /// <remarks/>
        public void addGroupAsync(GroupType[] groupTypes, object userState) {
            if ((this.addGroupOperationCompleted == null)) {
                this.addGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddGroupOperationCompleted);
            }
            this.InvokeAsync("addGroup", new object[] {
                        groupTypes}, this.addGroupOperationCompleted, userState);
        }
        
        private void OnaddGroupOperationCompleted(object arg) {
            if ((this.addGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addGroupCompleted(this, new addGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupService/getGroupByGroupId", RequestElementName="getGroupByGroupIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapMessageTraceAttribute]
        [return: System.Xml.Serialization.XmlElementAttribute("groupTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GroupType[] getGroupByGroupId([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getGroupByGroupId", new object[] {
                        groupIds});
            return ((GroupType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetGroupByGroupId(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getGroupByGroupId", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public GroupType[] EndgetGroupByGroupId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GroupType[])(results[0]));
        }
        
        /// <remarks/>
        public void getGroupByGroupIdAsync(long[] groupIds) {
            this.getGroupByGroupIdAsync(groupIds, null);
        }
        
        /// <remarks/>
        public void getGroupByGroupIdAsync(long[] groupIds, object userState) {
            if ((this.getGroupByGroupIdOperationCompleted == null)) {
                this.getGroupByGroupIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetGroupByGroupIdOperationCompleted);
            }
            this.InvokeAsync("getGroupByGroupId", new object[] {
                        groupIds}, this.getGroupByGroupIdOperationCompleted, userState);
        }
        
        private void OngetGroupByGroupIdOperationCompleted(object arg) {
            if ((this.getGroupByGroupIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getGroupByGroupIdCompleted(this, new getGroupByGroupIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupService/getGroupByCampaignId", RequestElementName="getGroupByCampaignIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapMessageTraceAttribute]
        [return: System.Xml.Serialization.XmlElementAttribute("groupTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GroupType[] getGroupByCampaignId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long campaignId) {
            object[] results = this.Invoke("getGroupByCampaignId", new object[] {
                        campaignId});
            return ((GroupType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetGroupByCampaignId(long campaignId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getGroupByCampaignId", new object[] {
                        campaignId}, callback, asyncState);
        }
        
        /// <remarks/>
        public GroupType[] EndgetGroupByCampaignId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GroupType[])(results[0]));
        }
        
        /// <remarks/>
        public void getGroupByCampaignIdAsync(long campaignId) {
            this.getGroupByCampaignIdAsync(campaignId, null);
        }
        
        /// <remarks/>
        public void getGroupByCampaignIdAsync(long campaignId, object userState) {
            if ((this.getGroupByCampaignIdOperationCompleted == null)) {
                this.getGroupByCampaignIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetGroupByCampaignIdOperationCompleted);
            }
            this.InvokeAsync("getGroupByCampaignId", new object[] {
                        campaignId}, this.getGroupByCampaignIdOperationCompleted, userState);
        }
        
        private void OngetGroupByCampaignIdOperationCompleted(object arg) {
            if ((this.getGroupByCampaignIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getGroupByCampaignIdCompleted(this, new getGroupByCampaignIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupService/getGroupIdByCampaignId", RequestElementName="getGroupIdByCampaignIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapMessageTraceAttribute]
        [return: System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] getGroupIdByCampaignId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long campaignId) {
            object[] results = this.Invoke("getGroupIdByCampaignId", new object[] {
                        campaignId});
            return ((long[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetGroupIdByCampaignId(long campaignId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getGroupIdByCampaignId", new object[] {
                        campaignId}, callback, asyncState);
        }
        
        /// <remarks/>
        public long[] EndgetGroupIdByCampaignId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long[])(results[0]));
        }
        
        /// <remarks/>
        public void getGroupIdByCampaignIdAsync(long campaignId) {
            this.getGroupIdByCampaignIdAsync(campaignId, null);
        }
        
        /// <remarks/>
        public void getGroupIdByCampaignIdAsync(long campaignId, object userState) {
            if ((this.getGroupIdByCampaignIdOperationCompleted == null)) {
                this.getGroupIdByCampaignIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetGroupIdByCampaignIdOperationCompleted);
            }
            this.InvokeAsync("getGroupIdByCampaignId", new object[] {
                        campaignId}, this.getGroupIdByCampaignIdOperationCompleted, userState);
        }
        
        private void OngetGroupIdByCampaignIdOperationCompleted(object arg) {
            if ((this.getGroupIdByCampaignIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getGroupIdByCampaignIdCompleted(this, new getGroupIdByCampaignIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupService/updateGroup", RequestElementName="updateGroupRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapMessageTraceAttribute]
        public void updateGroup([System.Xml.Serialization.XmlElementAttribute("groupTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref GroupType[] groupTypes) {
            object[] results = this.Invoke("updateGroup", new object[] {
                        groupTypes});
            groupTypes = ((GroupType[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginupdateGroup(GroupType[] groupTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateGroup", new object[] {
                        groupTypes}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndupdateGroup(System.IAsyncResult asyncResult, out GroupType[] groupTypes) {
            object[] results = this.EndInvoke(asyncResult);
            groupTypes = ((GroupType[])(results[0]));
        }
        
        /// <remarks/>
        public void updateGroupAsync(GroupType[] groupTypes) {
            this.updateGroupAsync(groupTypes, null);
        }
        
        /// <remarks/>
        public void updateGroupAsync(GroupType[] groupTypes, object userState) {
            if ((this.updateGroupOperationCompleted == null)) {
                this.updateGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateGroupOperationCompleted);
            }
            this.InvokeAsync("updateGroup", new object[] {
                        groupTypes}, this.updateGroupOperationCompleted, userState);
        }
        
        private void OnupdateGroupOperationCompleted(object arg) {
            if ((this.updateGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateGroupCompleted(this, new updateGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupService/updateAdditionalGroup", RequestElementName="UpdateAdditionalGroupRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="UpdateAdditionalGroupResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapMessageTraceAttribute]
        [return: System.Xml.Serialization.XmlElementAttribute("additionalGroupTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AdditionalGroupType[] updateAdditionalGroup([System.Xml.Serialization.XmlElementAttribute("groupTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] AdditionalGroupType[] groupTypes) {
            object[] results = this.Invoke("updateAdditionalGroup", new object[] {
                        groupTypes});
            return ((AdditionalGroupType[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginupdateAdditionalGroup(AdditionalGroupType[] groupTypes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateAdditionalGroup", new object[] {
                        groupTypes}, callback, asyncState);
        }
        
        /// <remarks/>
        public AdditionalGroupType[] EndupdateAdditionalGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AdditionalGroupType[])(results[0]));
        }
        
        /// <remarks/>
        public void updateAdditionalGroupAsync(AdditionalGroupType[] groupTypes) {
            this.updateAdditionalGroupAsync(groupTypes, null);
        }
        
        /// <remarks/>
        public void updateAdditionalGroupAsync(AdditionalGroupType[] groupTypes, object userState) {
            if ((this.updateAdditionalGroupOperationCompleted == null)) {
                this.updateAdditionalGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateAdditionalGroupOperationCompleted);
            }
            this.InvokeAsync("updateAdditionalGroup", new object[] {
                        groupTypes}, this.updateAdditionalGroupOperationCompleted, userState);
        }
        
        private void OnupdateAdditionalGroupOperationCompleted(object arg) {
            if ((this.updateAdditionalGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateAdditionalGroupCompleted(this, new updateAdditionalGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    public class AdditionalGroupType {
        
        private long groupIdField;
        
        private string groupNameField;
        
        private int priceField;
        
        private bool priceFieldSpecified;
        
        private int statusField;
        
        private bool statusFieldSpecified;
        
        private int typeField;
        
        private bool typeFieldSpecified;
        
        private int excludeGenderField;
        
        private bool excludeGenderFieldSpecified;
        
        private int targetTypeField;
        
        private bool targetTypeFieldSpecified;
        
        private bool isAllRegionField;
        
        private bool isAllRegionFieldSpecified;
        
        private bool isAllSiteField;
        
        private bool isAllSiteFieldSpecified;
        
        private bool isItEnabledField;
        
        private bool isItEnabledFieldSpecified;
        
        private int other1Field;
        
        private bool other1FieldSpecified;
        
        private string other2Field;
        
        private int reserved1Field;
        
        private bool reserved1FieldSpecified;
        
        private string reserved2Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long groupId {
            get {
                return this.groupIdField;
            }
            set {
                this.groupIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string groupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priceSpecified {
            get {
                return this.priceFieldSpecified;
            }
            set {
                this.priceFieldSpecified = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int excludeGender {
            get {
                return this.excludeGenderField;
            }
            set {
                this.excludeGenderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool excludeGenderSpecified {
            get {
                return this.excludeGenderFieldSpecified;
            }
            set {
                this.excludeGenderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int targetType {
            get {
                return this.targetTypeField;
            }
            set {
                this.targetTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetTypeSpecified {
            get {
                return this.targetTypeFieldSpecified;
            }
            set {
                this.targetTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isAllRegion {
            get {
                return this.isAllRegionField;
            }
            set {
                this.isAllRegionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isAllRegionSpecified {
            get {
                return this.isAllRegionFieldSpecified;
            }
            set {
                this.isAllRegionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isAllSite {
            get {
                return this.isAllSiteField;
            }
            set {
                this.isAllSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isAllSiteSpecified {
            get {
                return this.isAllSiteFieldSpecified;
            }
            set {
                this.isAllSiteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isItEnabled {
            get {
                return this.isItEnabledField;
            }
            set {
                this.isItEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isItEnabledSpecified {
            get {
                return this.isItEnabledFieldSpecified;
            }
            set {
                this.isItEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int other1 {
            get {
                return this.other1Field;
            }
            set {
                this.other1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool other1Specified {
            get {
                return this.other1FieldSpecified;
            }
            set {
                this.other1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string other2 {
            get {
                return this.other2Field;
            }
            set {
                this.other2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int reserved1 {
            get {
                return this.reserved1Field;
            }
            set {
                this.reserved1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reserved1Specified {
            get {
                return this.reserved1FieldSpecified;
            }
            set {
                this.reserved1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string reserved2 {
            get {
                return this.reserved2Field;
            }
            set {
                this.reserved2Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/nms/v2")]
    public class GroupType {
        
        private long groupIdField;
        
        private bool groupIdFieldSpecified;
        
        private long campaignIdField;
        
        private bool campaignIdFieldSpecified;
        
        private string groupNameField;
        
        private int priceField;
        
        private bool priceFieldSpecified;
        
        private int typeField;
        
        private bool typeFieldSpecified;
        
        private int statusField;
        
        private bool statusFieldSpecified;
        
        private int excludeGenderField;
        
        private bool excludeGenderFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long groupId {
            get {
                return this.groupIdField;
            }
            set {
                this.groupIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool groupIdSpecified {
            get {
                return this.groupIdFieldSpecified;
            }
            set {
                this.groupIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long campaignId {
            get {
                return this.campaignIdField;
            }
            set {
                this.campaignIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool campaignIdSpecified {
            get {
                return this.campaignIdFieldSpecified;
            }
            set {
                this.campaignIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string groupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priceSpecified {
            get {
                return this.priceFieldSpecified;
            }
            set {
                this.priceFieldSpecified = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int excludeGender {
            get {
                return this.excludeGenderField;
            }
            set {
                this.excludeGenderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool excludeGenderSpecified {
            get {
                return this.excludeGenderFieldSpecified;
            }
            set {
                this.excludeGenderFieldSpecified = value;
            }
        }
    }
}

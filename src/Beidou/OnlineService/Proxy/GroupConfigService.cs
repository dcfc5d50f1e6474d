namespace GarveRel.Beidou.OnlineService.Proxy {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GroupConfigServiceSOAP", Namespace="https://api.baidu.com/sem/nms/v2")]
    public class GroupConfigService : GarveRel.Shared.Online.EditorSoapHttpClientProtocol {
        
        private com.phoenix.v2.AuthHeader authHeaderValueField;
        
        private com.phoenix.v2.ResHeader resHeaderValueField;
        
        private string rawToken;
        
        private System.Threading.SendOrPostCallback getTargetInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback setTargetInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTradeSitePriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback setTradeSitePriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSiteUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback setSiteUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSiteConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback setSiteConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRegionConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback setRegionConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback getExcludeSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback setExcludeSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback getExcludeIpOperationCompleted;
        
        private System.Threading.SendOrPostCallback setExcludeIpOperationCompleted;
        
        private System.Threading.SendOrPostCallback addRtRelationOperationCompleted;
        
        private System.Threading.SendOrPostCallback addVtPeopleOperationCompleted;
        
        private System.Threading.SendOrPostCallback addSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback addTradeOperationCompleted;
        
        private System.Threading.SendOrPostCallback addRegionOperationCompleted;
        
        private System.Threading.SendOrPostCallback addExcludeIpOperationCompleted;
        
        private System.Threading.SendOrPostCallback addExcludeSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteRtRelationOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteVtPeopleOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteTradeOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteRegionOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteExcludeIpOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteExcludeSiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback getInterestInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback setKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback setInterestInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback addKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback addInterestInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteInterestInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback addTradePriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteTradePriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback addSitePriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteSitePriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback setPackInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPackInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback addPackInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback deletePackInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback setPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback setExcludeKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback getExcludeKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback addExcludeKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteExcludeKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback setExcludePeopleOperationCompleted;
        
        private System.Threading.SendOrPostCallback getExcludePeopleOperationCompleted;
        
        private System.Threading.SendOrPostCallback addExcludePeopleOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteExcludePeopleOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordByWordIdOperationCompleted;

        private getTargetInfoCompletedEventHandler getTargetInfoCompletedHandler;
        private setTargetInfoCompletedEventHandler setTargetInfoCompletedHandler;
        private getTradeSitePriceCompletedEventHandler getTradeSitePriceCompletedHandler;
        private setTradeSitePriceCompletedEventHandler setTradeSitePriceCompletedHandler;
        private getSiteUrlCompletedEventHandler getSiteUrlCompletedHandler;
        private setSiteUrlCompletedEventHandler setSiteUrlCompletedHandler;
        private getSiteConfigCompletedEventHandler getSiteConfigCompletedHandler;
        private setSiteConfigCompletedEventHandler setSiteConfigCompletedHandler;
        private getRegionConfigCompletedEventHandler getRegionConfigCompletedHandler;
        private setRegionConfigCompletedEventHandler setRegionConfigCompletedHandler;
        private getExcludeSiteCompletedEventHandler getExcludeSiteCompletedHandler;
        private setExcludeSiteCompletedEventHandler setExcludeSiteCompletedHandler;
        private getExcludeIpCompletedEventHandler getExcludeIpCompletedHandler;
        private setExcludeIpCompletedEventHandler setExcludeIpCompletedHandler;
        private addRtRelationCompletedEventHandler addRtRelationCompletedHandler;
        private addVtPeopleCompletedEventHandler addVtPeopleCompletedHandler;
        private addSiteCompletedEventHandler addSiteCompletedHandler;
        private addTradeCompletedEventHandler addTradeCompletedHandler;
        private addRegionCompletedEventHandler addRegionCompletedHandler;
        private addExcludeIpCompletedEventHandler addExcludeIpCompletedHandler;
        private addExcludeSiteCompletedEventHandler addExcludeSiteCompletedHandler;
        private deleteRtRelationCompletedEventHandler deleteRtRelationCompletedHandler;
        private deleteVtPeopleCompletedEventHandler deleteVtPeopleCompletedHandler;
        private deleteSiteCompletedEventHandler deleteSiteCompletedHandler;
        private deleteTradeCompletedEventHandler deleteTradeCompletedHandler;
        private deleteRegionCompletedEventHandler deleteRegionCompletedHandler;
        private deleteExcludeIpCompletedEventHandler deleteExcludeIpCompletedHandler;
        private deleteExcludeSiteCompletedEventHandler deleteExcludeSiteCompletedHandler;
        private getInterestInfoCompletedEventHandler getInterestInfoCompletedHandler;
        private setKeywordCompletedEventHandler setKeywordCompletedHandler;
        private getKeywordCompletedEventHandler getKeywordCompletedHandler;
        private setInterestInfoCompletedEventHandler setInterestInfoCompletedHandler;
        private addKeywordCompletedEventHandler addKeywordCompletedHandler;
        private deleteKeywordCompletedEventHandler deleteKeywordCompletedHandler;
        private addInterestInfoCompletedEventHandler addInterestInfoCompletedHandler;
        private deleteInterestInfoCompletedEventHandler deleteInterestInfoCompletedHandler;
        private addTradePriceCompletedEventHandler addTradePriceCompletedHandler;
        private deleteTradePriceCompletedEventHandler deleteTradePriceCompletedHandler;
        private addSitePriceCompletedEventHandler addSitePriceCompletedHandler;
        private deleteSitePriceCompletedEventHandler deleteSitePriceCompletedHandler;
        private setPackInfoCompletedEventHandler setPackInfoCompletedHandler;
        private getPackInfoCompletedEventHandler getPackInfoCompletedHandler;
        private addPackInfoCompletedEventHandler addPackInfoCompletedHandler;
        private deletePackInfoCompletedEventHandler deletePackInfoCompletedHandler;
        private setPriceCompletedEventHandler setPriceCompletedHandler;
        private getPriceCompletedEventHandler getPriceCompletedHandler;
        private setExcludeKeywordCompletedEventHandler setExcludeKeywordCompletedHandler;
        private getExcludeKeywordCompletedEventHandler getExcludeKeywordCompletedHandler;
        private addExcludeKeywordCompletedEventHandler addExcludeKeywordCompletedHandler;
        private deleteExcludeKeywordCompletedEventHandler deleteExcludeKeywordCompletedHandler;
        private setExcludePeopleCompletedEventHandler setExcludePeopleCompletedHandler;
        private getExcludePeopleCompletedEventHandler getExcludePeopleCompletedHandler;
        private addExcludePeopleCompletedEventHandler addExcludePeopleCompletedHandler;
        private deleteExcludePeopleCompletedEventHandler deleteExcludePeopleCompletedHandler;
        private getKeywordByWordIdCompletedEventHandler getKeywordByWordIdCompletedHandler;
    
        public GroupConfigService() {
            this.Url = GarveRel.Beidou.OnlineService.Util.BeidouSandBoxSwitcher.ServiceHost + "/GroupConfigService";
        }
        
        public com.phoenix.v2.AuthHeader AuthHeaderValue {
            get {
                this.authHeaderValueField.token = GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.EncryptToken(this.authHeaderValueField.username, rawToken);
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
        
        public event getTargetInfoCompletedEventHandler getTargetInfoCompleted {
            add {
                this.getTargetInfoCompletedHandler += value;
            }
            remove {
                this.getTargetInfoCompletedHandler -= value;
            }
        }
        
        public event setTargetInfoCompletedEventHandler setTargetInfoCompleted {
            add {
                this.setTargetInfoCompletedHandler += value;
            }
            remove {
                this.setTargetInfoCompletedHandler -= value;
            }
        }
        
        public event getTradeSitePriceCompletedEventHandler getTradeSitePriceCompleted {
            add {
                this.getTradeSitePriceCompletedHandler += value;
            }
            remove {
                this.getTradeSitePriceCompletedHandler -= value;
            }
        }

        public event setTradeSitePriceCompletedEventHandler setTradeSitePriceCompleted {
            add {
                this.setTradeSitePriceCompletedHandler += value;
            }
            remove {
                this.setTradeSitePriceCompletedHandler -= value;
            }
        }
        
        public event getSiteUrlCompletedEventHandler getSiteUrlCompleted {
            add {
                this.getSiteUrlCompletedHandler += value;
            }
            remove {
                this.getSiteUrlCompletedHandler -= value;
            }
        }
        
        public event setSiteUrlCompletedEventHandler setSiteUrlCompleted {
            add {
                this.setSiteUrlCompletedHandler += value;
            }
            remove {
                this.setSiteUrlCompletedHandler -= value;
            }
        }
        
        public event getSiteConfigCompletedEventHandler getSiteConfigCompleted {
            add {
                this.getSiteConfigCompletedHandler += value;
            }
            remove {
                this.getSiteConfigCompletedHandler -= value;
            }
        }
        
        public event setSiteConfigCompletedEventHandler setSiteConfigCompleted {
            add {
                this.setSiteConfigCompletedHandler += value;
            }
            remove {
                this.setSiteConfigCompletedHandler -= value;
            }
        }
        
        public event getRegionConfigCompletedEventHandler getRegionConfigCompleted {
            add {
                this.getRegionConfigCompletedHandler += value;
            }
            remove {
                this.getRegionConfigCompletedHandler -= value;
            }
        }
        
        public event setRegionConfigCompletedEventHandler setRegionConfigCompleted {
            add {
                this.setRegionConfigCompletedHandler += value;
            }
            remove {
                this.setRegionConfigCompletedHandler -= value;
            }
        }
        
        public event getExcludeSiteCompletedEventHandler getExcludeSiteCompleted {
            add {
                this.getExcludeSiteCompletedHandler += value;
            }
            remove {
                this.getExcludeSiteCompletedHandler -= value;
            }
        }
        
        public event setExcludeSiteCompletedEventHandler setExcludeSiteCompleted {
            add {
                this.setExcludeSiteCompletedHandler += value;
            }
            remove {
                this.setExcludeSiteCompletedHandler -= value;
            }
        }
        
        public event getExcludeIpCompletedEventHandler getExcludeIpCompleted {
            add {
                this.getExcludeIpCompletedHandler += value;
            }
            remove {
                this.getExcludeIpCompletedHandler -= value;
            }
        }
        
        public event setExcludeIpCompletedEventHandler setExcludeIpCompleted {
            add {
                this.setExcludeIpCompletedHandler += value;
            }
            remove {
                this.setExcludeIpCompletedHandler -= value;
            }
        }
        
        public event addRtRelationCompletedEventHandler addRtRelationCompleted {
            add {
                this.addRtRelationCompletedHandler += value;
            }
            remove {
                this.addRtRelationCompletedHandler -= value;
            }
        }
        
        public event addVtPeopleCompletedEventHandler addVtPeopleCompleted {
            add {
                this.addVtPeopleCompletedHandler += value;
            }
            remove {
                this.addVtPeopleCompletedHandler -= value;
            }
        }

        public event addSiteCompletedEventHandler addSiteCompleted {
            add {
                this.addSiteCompletedHandler += value;
            }
            remove {
                this.addSiteCompletedHandler -= value;
            }
        }
        
        public event addTradeCompletedEventHandler addTradeCompleted {
            add {
                this.addTradeCompletedHandler += value;
            }
            remove {
                this.addTradeCompletedHandler -= value;
            }
        }
        
        public event addRegionCompletedEventHandler addRegionCompleted {
            add {
                this.addRegionCompletedHandler += value;
            }
            remove {
                this.addRegionCompletedHandler -= value;
            }
        }
        
        public event addExcludeIpCompletedEventHandler addExcludeIpCompleted {
            add {
                this.addExcludeIpCompletedHandler += value;
            }
            remove {
                this.addExcludeIpCompletedHandler -= value;
            }
        }

        public event addExcludeSiteCompletedEventHandler addExcludeSiteCompleted {
            add {
                this.addExcludeSiteCompletedHandler += value;
            }
            remove {
                this.addExcludeSiteCompletedHandler -= value;
            }
        }
        
        public event deleteRtRelationCompletedEventHandler deleteRtRelationCompleted {
            add {
                this.deleteRtRelationCompletedHandler += value;
            }
            remove {
                this.deleteRtRelationCompletedHandler -= value;
            }
        }
        
        public event deleteVtPeopleCompletedEventHandler deleteVtPeopleCompleted {
            add {
                this.deleteVtPeopleCompletedHandler += value;
            }
            remove {
                this.deleteVtPeopleCompletedHandler -= value;
            }
        }
        
        public event deleteSiteCompletedEventHandler deleteSiteCompleted {
            add {
                this.deleteSiteCompletedHandler += value;
            }
            remove {
                this.deleteSiteCompletedHandler -= value;
            }
        }
        
        public event deleteTradeCompletedEventHandler deleteTradeCompleted {
            add {
                this.deleteTradeCompletedHandler += value;
            }
            remove {
                this.deleteTradeCompletedHandler -= value;
            }
        }
        
        public event deleteRegionCompletedEventHandler deleteRegionCompleted {
            add {
                this.deleteRegionCompletedHandler += value;
            }
            remove {
                this.deleteRegionCompletedHandler -= value;
            }
        }

        public event deleteExcludeIpCompletedEventHandler deleteExcludeIpCompleted {
            add {
                this.deleteExcludeIpCompletedHandler += value;
            }
            remove {
                this.deleteExcludeIpCompletedHandler -= value;
            }
        }
        
        public event deleteExcludeSiteCompletedEventHandler deleteExcludeSiteCompleted {
            add {
                this.deleteExcludeSiteCompletedHandler += value;
            }
            remove {
                this.deleteExcludeSiteCompletedHandler -= value;
            }
        }
        
        public event getInterestInfoCompletedEventHandler getInterestInfoCompleted {
            add {
                this.getInterestInfoCompletedHandler += value;
            }
            remove {
                this.getInterestInfoCompletedHandler -= value;
            }
        }
        
        public event setKeywordCompletedEventHandler setKeywordCompleted {
            add {
                this.setKeywordCompletedHandler += value;
            }
            remove {
                this.setKeywordCompletedHandler -= value;
            }
        }
        
        public event getKeywordCompletedEventHandler getKeywordCompleted {
            add {
                this.getKeywordCompletedHandler += value;
            }
            remove {
                this.getKeywordCompletedHandler -= value;
            }
        }
        
        public event setInterestInfoCompletedEventHandler setInterestInfoCompleted {
            add {
                this.setInterestInfoCompletedHandler += value;
            }
            remove {
                this.setInterestInfoCompletedHandler -= value;
            }
        }
        
        public event addKeywordCompletedEventHandler addKeywordCompleted {
            add {
                this.addKeywordCompletedHandler += value;
            }
            remove {
                this.addKeywordCompletedHandler -= value;
            }
        }
        
        public event deleteKeywordCompletedEventHandler deleteKeywordCompleted {
            add {
                this.deleteKeywordCompletedHandler += value;
            }
            remove {
                this.deleteKeywordCompletedHandler -= value;
            }
        }
        
        public event addInterestInfoCompletedEventHandler addInterestInfoCompleted {
            add {
                this.addInterestInfoCompletedHandler += value;
            }
            remove {
                this.addInterestInfoCompletedHandler -= value;
            }
        }
        
        public event deleteInterestInfoCompletedEventHandler deleteInterestInfoCompleted {
            add {
                this.deleteInterestInfoCompletedHandler += value;
            }
            remove {
                this.deleteInterestInfoCompletedHandler -= value;
            }
        }
        
        public event addTradePriceCompletedEventHandler addTradePriceCompleted {
            add {
                this.addTradePriceCompletedHandler += value;
            }
            remove {
                this.addTradePriceCompletedHandler -= value;
            }
        }
        
        public event deleteTradePriceCompletedEventHandler deleteTradePriceCompleted {
            add {
                this.deleteTradePriceCompletedHandler += value;
            }
            remove {
                this.deleteTradePriceCompletedHandler -= value;
            }
        }
        
        public event addSitePriceCompletedEventHandler addSitePriceCompleted {
            add {
                this.addSitePriceCompletedHandler += value;
            }
            remove {
                this.addSitePriceCompletedHandler -= value;
            }
        }
        
        public event deleteSitePriceCompletedEventHandler deleteSitePriceCompleted {
            add {
                this.deleteSitePriceCompletedHandler += value;
            }
            remove {
                this.deleteSitePriceCompletedHandler -= value;
            }
        }
        
        public event setPackInfoCompletedEventHandler setPackInfoCompleted {
            add {
                this.setPackInfoCompletedHandler += value;
            }
            remove {
                this.setPackInfoCompletedHandler -= value;
            }
        }
        
        public event getPackInfoCompletedEventHandler getPackInfoCompleted {
            add {
                this.getPackInfoCompletedHandler += value;
            }
            remove {
                this.getPackInfoCompletedHandler -= value;
            }
        }
        
        public event addPackInfoCompletedEventHandler addPackInfoCompleted {
            add {
                this.addPackInfoCompletedHandler += value;
            }
            remove {
                this.addPackInfoCompletedHandler -= value;
            }
        }
        
        public event deletePackInfoCompletedEventHandler deletePackInfoCompleted {
            add {
                this.deletePackInfoCompletedHandler += value;
            }
            remove {
                this.deletePackInfoCompletedHandler -= value;
            }
        }
        
        public event setPriceCompletedEventHandler setPriceCompleted {
            add {
                this.setPriceCompletedHandler += value;
            }
            remove {
                this.setPriceCompletedHandler -= value;
            }
        }
        
        public event getPriceCompletedEventHandler getPriceCompleted {
            add {
                this.getPriceCompletedHandler += value;
            }
            remove {
                this.getPriceCompletedHandler -= value;
            }
        }
        
        public event setExcludeKeywordCompletedEventHandler setExcludeKeywordCompleted {
            add {
                this.setExcludeKeywordCompletedHandler += value;
            }
            remove {
                this.setExcludeKeywordCompletedHandler -= value;
            }
        }
        
        public event getExcludeKeywordCompletedEventHandler getExcludeKeywordCompleted {
            add {
                this.getExcludeKeywordCompletedHandler += value;
            }
            remove {
                this.getExcludeKeywordCompletedHandler -= value;
            }
        }
        
        public event addExcludeKeywordCompletedEventHandler addExcludeKeywordCompleted {
            add {
                this.addExcludeKeywordCompletedHandler += value;
            }
            remove {
                this.addExcludeKeywordCompletedHandler -= value;
            }
        }
        
        public event deleteExcludeKeywordCompletedEventHandler deleteExcludeKeywordCompleted {
            add {
                this.deleteExcludeKeywordCompletedHandler += value;
            }
            remove {
                this.deleteExcludeKeywordCompletedHandler -= value;
            }
        }
        
        public event setExcludePeopleCompletedEventHandler setExcludePeopleCompleted {
            add {
                this.setExcludePeopleCompletedHandler += value;
            }
            remove {
                this.setExcludePeopleCompletedHandler -= value;
            }
        }
        
        public event getExcludePeopleCompletedEventHandler getExcludePeopleCompleted {
            add {
                this.getExcludePeopleCompletedHandler += value;
            }
            remove {
                this.getExcludePeopleCompletedHandler -= value;
            }
        }
        
        public event addExcludePeopleCompletedEventHandler addExcludePeopleCompleted {
            add {
                this.addExcludePeopleCompletedHandler += value;
            }
            remove {
                this.addExcludePeopleCompletedHandler -= value;
            }
        }
        
        public event deleteExcludePeopleCompletedEventHandler deleteExcludePeopleCompleted {
            add {
                this.deleteExcludePeopleCompletedHandler += value;
            }
            remove {
                this.deleteExcludePeopleCompletedHandler -= value;
            }
        }
        
        public event getKeywordByWordIdCompletedEventHandler getKeywordByWordIdCompleted {
            add {
                this.getKeywordByWordIdCompletedHandler += value;
            }
            remove {
                this.getKeywordByWordIdCompletedHandler -= value;
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getTargetInfo", RequestElementName="getTargetInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("targetInfos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public TargetInfoType[] getTargetInfo([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getTargetInfo", new object[] {
                        groupIds});
            return ((TargetInfoType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetTargetInfo(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTargetInfo", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        public TargetInfoType[] EndgetTargetInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TargetInfoType[])(results[0]));
        }
        
        public void getTargetInfoAsync(long[] groupIds) {
            this.getTargetInfoAsync(groupIds, null);
        }
        
        public void getTargetInfoAsync(long[] groupIds, object userState) {
            if ((this.getTargetInfoOperationCompleted == null)) {
                this.getTargetInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTargetInfoOperationCompleted);
            }
            this.InvokeAsync("getTargetInfo", new object[] {
                        groupIds}, this.getTargetInfoOperationCompleted, userState);
        }
        
        private void OngetTargetInfoOperationCompleted(object arg) {
            if ((this.getTargetInfoCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTargetInfoCompletedHandler(this, new getTargetInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setTargetInfo", RequestElementName="setTargetInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setTargetInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] TargetInfoType targetInfo) {
            object[] results = this.Invoke("setTargetInfo", new object[] {
                        targetInfo});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetTargetInfo(TargetInfoType targetInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setTargetInfo", new object[] {
                        targetInfo}, callback, asyncState);
        }
        
        public string EndsetTargetInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setTargetInfoAsync(TargetInfoType targetInfo) {
            this.setTargetInfoAsync(targetInfo, null);
        }
        
        public void setTargetInfoAsync(TargetInfoType targetInfo, object userState) {
            if ((this.setTargetInfoOperationCompleted == null)) {
                this.setTargetInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetTargetInfoOperationCompleted);
            }
            this.InvokeAsync("setTargetInfo", new object[] {
                        targetInfo}, this.setTargetInfoOperationCompleted, userState);
        }
        
        private void OnsetTargetInfoOperationCompleted(object arg) {
            if ((this.setTargetInfoCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setTargetInfoCompletedHandler(this, new setTargetInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getTradeSitePrice", RequestElementName="getTradeSitePriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("tradeSitePrices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public TradeSitePriceType[] getTradeSitePrice([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getTradeSitePrice", new object[] {
                        groupIds});
            return ((TradeSitePriceType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetTradeSitePrice(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTradeSitePrice", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        public TradeSitePriceType[] EndgetTradeSitePrice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((TradeSitePriceType[])(results[0]));
        }
        
        public void getTradeSitePriceAsync(long[] groupIds) {
            this.getTradeSitePriceAsync(groupIds, null);
        }
        
        public void getTradeSitePriceAsync(long[] groupIds, object userState) {
            if ((this.getTradeSitePriceOperationCompleted == null)) {
                this.getTradeSitePriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTradeSitePriceOperationCompleted);
            }
            this.InvokeAsync("getTradeSitePrice", new object[] {
                        groupIds}, this.getTradeSitePriceOperationCompleted, userState);
        }
        
        private void OngetTradeSitePriceOperationCompleted(object arg) {
            if ((this.getTradeSitePriceCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTradeSitePriceCompletedHandler(this, new getTradeSitePriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setTradeSitePrice", RequestElementName="setTradeSitePriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setTradeSitePrice([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] TradeSitePriceType tradeSitePrice) {
            object[] results = this.Invoke("setTradeSitePrice", new object[] {
                        tradeSitePrice});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetTradeSitePrice(TradeSitePriceType tradeSitePrice, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setTradeSitePrice", new object[] {
                        tradeSitePrice}, callback, asyncState);
        }
        
        public string EndsetTradeSitePrice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setTradeSitePriceAsync(TradeSitePriceType tradeSitePrice) {
            this.setTradeSitePriceAsync(tradeSitePrice, null);
        }
        
        public void setTradeSitePriceAsync(TradeSitePriceType tradeSitePrice, object userState) {
            if ((this.setTradeSitePriceOperationCompleted == null)) {
                this.setTradeSitePriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetTradeSitePriceOperationCompleted);
            }
            this.InvokeAsync("setTradeSitePrice", new object[] {
                        tradeSitePrice}, this.setTradeSitePriceOperationCompleted, userState);
        }
        
        private void OnsetTradeSitePriceOperationCompleted(object arg) {
            if ((this.setTradeSitePriceCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setTradeSitePriceCompletedHandler(this, new setTradeSitePriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getSiteUrl", RequestElementName="getSiteUrlRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("siteUrls", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public SiteUrlType[] getSiteUrl([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getSiteUrl", new object[] {
                        groupIds});
            return ((SiteUrlType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetSiteUrl(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSiteUrl", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        public SiteUrlType[] EndgetSiteUrl(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SiteUrlType[])(results[0]));
        }
        
        public void getSiteUrlAsync(long[] groupIds) {
            this.getSiteUrlAsync(groupIds, null);
        }
        
        public void getSiteUrlAsync(long[] groupIds, object userState) {
            if ((this.getSiteUrlOperationCompleted == null)) {
                this.getSiteUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSiteUrlOperationCompleted);
            }
            this.InvokeAsync("getSiteUrl", new object[] {
                        groupIds}, this.getSiteUrlOperationCompleted, userState);
        }
        
        private void OngetSiteUrlOperationCompleted(object arg) {
            if ((this.getSiteUrlCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSiteUrlCompletedHandler(this, new getSiteUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setSiteUrl", RequestElementName="setSiteUrlRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setSiteUrl([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SiteUrlType siteUrl) {
            object[] results = this.Invoke("setSiteUrl", new object[] {
                        siteUrl});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetSiteUrl(SiteUrlType siteUrl, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setSiteUrl", new object[] {
                        siteUrl}, callback, asyncState);
        }
        
        public string EndsetSiteUrl(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setSiteUrlAsync(SiteUrlType siteUrl) {
            this.setSiteUrlAsync(siteUrl, null);
        }
        
        public void setSiteUrlAsync(SiteUrlType siteUrl, object userState) {
            if ((this.setSiteUrlOperationCompleted == null)) {
                this.setSiteUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetSiteUrlOperationCompleted);
            }
            this.InvokeAsync("setSiteUrl", new object[] {
                        siteUrl}, this.setSiteUrlOperationCompleted, userState);
        }
        
        private void OnsetSiteUrlOperationCompleted(object arg) {
            if ((this.setSiteUrlCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setSiteUrlCompletedHandler(this, new setSiteUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getSiteConfig", RequestElementName="getSiteConfigRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("siteConfigs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public SiteConfigType[] getSiteConfig([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getSiteConfig", new object[] {
                        groupIds});
            return ((SiteConfigType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetSiteConfig(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSiteConfig", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        public SiteConfigType[] EndgetSiteConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SiteConfigType[])(results[0]));
        }
        
        public void getSiteConfigAsync(long[] groupIds) {
            this.getSiteConfigAsync(groupIds, null);
        }
        
        public void getSiteConfigAsync(long[] groupIds, object userState) {
            if ((this.getSiteConfigOperationCompleted == null)) {
                this.getSiteConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSiteConfigOperationCompleted);
            }
            this.InvokeAsync("getSiteConfig", new object[] {
                        groupIds}, this.getSiteConfigOperationCompleted, userState);
        }
        
        private void OngetSiteConfigOperationCompleted(object arg) {
            if ((this.getSiteConfigCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSiteConfigCompletedHandler(this, new getSiteConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setSiteConfig", RequestElementName="setSiteConfigRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setSiteConfig([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SiteConfigType siteConfig) {
            object[] results = this.Invoke("setSiteConfig", new object[] {
                        siteConfig});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetSiteConfig(SiteConfigType siteConfig, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setSiteConfig", new object[] {
                        siteConfig}, callback, asyncState);
        }
        
        public string EndsetSiteConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setSiteConfigAsync(SiteConfigType siteConfig) {
            this.setSiteConfigAsync(siteConfig, null);
        }
        
        public void setSiteConfigAsync(SiteConfigType siteConfig, object userState) {
            if ((this.setSiteConfigOperationCompleted == null)) {
                this.setSiteConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetSiteConfigOperationCompleted);
            }
            this.InvokeAsync("setSiteConfig", new object[] {
                        siteConfig}, this.setSiteConfigOperationCompleted, userState);
        }
        
        private void OnsetSiteConfigOperationCompleted(object arg) {
            if ((this.setSiteConfigCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setSiteConfigCompletedHandler(this, new setSiteConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getRegionConfig", RequestElementName="getRegionConfigRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("regionConfigs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public RegionConfigType[] getRegionConfig([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getRegionConfig", new object[] {
                        groupIds});
            return ((RegionConfigType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetRegionConfig(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getRegionConfig", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        public RegionConfigType[] EndgetRegionConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RegionConfigType[])(results[0]));
        }
        
        public void getRegionConfigAsync(long[] groupIds) {
            this.getRegionConfigAsync(groupIds, null);
        }
        
        public void getRegionConfigAsync(long[] groupIds, object userState) {
            if ((this.getRegionConfigOperationCompleted == null)) {
                this.getRegionConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRegionConfigOperationCompleted);
            }
            this.InvokeAsync("getRegionConfig", new object[] {
                        groupIds}, this.getRegionConfigOperationCompleted, userState);
        }
        
        private void OngetRegionConfigOperationCompleted(object arg) {
            if ((this.getRegionConfigCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRegionConfigCompletedHandler(this, new getRegionConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setRegionConfig", RequestElementName="setRegionConfigRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setRegionConfig([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] RegionConfigType regionConfig) {
            object[] results = this.Invoke("setRegionConfig", new object[] {
                        regionConfig});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetRegionConfig(RegionConfigType regionConfig, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setRegionConfig", new object[] {
                        regionConfig}, callback, asyncState);
        }
        
        public string EndsetRegionConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setRegionConfigAsync(RegionConfigType regionConfig) {
            this.setRegionConfigAsync(regionConfig, null);
        }
        
        public void setRegionConfigAsync(RegionConfigType regionConfig, object userState) {
            if ((this.setRegionConfigOperationCompleted == null)) {
                this.setRegionConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetRegionConfigOperationCompleted);
            }
            this.InvokeAsync("setRegionConfig", new object[] {
                        regionConfig}, this.setRegionConfigOperationCompleted, userState);
        }
        
        private void OnsetRegionConfigOperationCompleted(object arg) {
            if ((this.setRegionConfigCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setRegionConfigCompletedHandler(this, new setRegionConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getExcludeSite", RequestElementName="getExcludeSiteRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("excludeSites", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public ExcludeSiteType[] getExcludeSite([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getExcludeSite", new object[] {
                        groupIds});
            return ((ExcludeSiteType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetExcludeSite(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getExcludeSite", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        public ExcludeSiteType[] EndgetExcludeSite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ExcludeSiteType[])(results[0]));
        }
        
        public void getExcludeSiteAsync(long[] groupIds) {
            this.getExcludeSiteAsync(groupIds, null);
        }
        
        public void getExcludeSiteAsync(long[] groupIds, object userState) {
            if ((this.getExcludeSiteOperationCompleted == null)) {
                this.getExcludeSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetExcludeSiteOperationCompleted);
            }
            this.InvokeAsync("getExcludeSite", new object[] {
                        groupIds}, this.getExcludeSiteOperationCompleted, userState);
        }
        
        private void OngetExcludeSiteOperationCompleted(object arg) {
            if ((this.getExcludeSiteCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getExcludeSiteCompletedHandler(this, new getExcludeSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setExcludeSite", RequestElementName="setExcludeSiteRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setExcludeSite([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ExcludeSiteType excludeSite) {
            object[] results = this.Invoke("setExcludeSite", new object[] {
                        excludeSite});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetExcludeSite(ExcludeSiteType excludeSite, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setExcludeSite", new object[] {
                        excludeSite}, callback, asyncState);
        }
        
        public string EndsetExcludeSite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setExcludeSiteAsync(ExcludeSiteType excludeSite) {
            this.setExcludeSiteAsync(excludeSite, null);
        }
        
        public void setExcludeSiteAsync(ExcludeSiteType excludeSite, object userState) {
            if ((this.setExcludeSiteOperationCompleted == null)) {
                this.setExcludeSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetExcludeSiteOperationCompleted);
            }
            this.InvokeAsync("setExcludeSite", new object[] {
                        excludeSite}, this.setExcludeSiteOperationCompleted, userState);
        }
        
        private void OnsetExcludeSiteOperationCompleted(object arg) {
            if ((this.setExcludeSiteCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setExcludeSiteCompletedHandler(this, new setExcludeSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getExcludeIp", RequestElementName="getExcludeIpRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("excludeIps", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public ExcludeIpType[] getExcludeIp([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getExcludeIp", new object[] {
                        groupIds});
            return ((ExcludeIpType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetExcludeIp(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getExcludeIp", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        public ExcludeIpType[] EndgetExcludeIp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ExcludeIpType[])(results[0]));
        }
        
        public void getExcludeIpAsync(long[] groupIds) {
            this.getExcludeIpAsync(groupIds, null);
        }
        
        public void getExcludeIpAsync(long[] groupIds, object userState) {
            if ((this.getExcludeIpOperationCompleted == null)) {
                this.getExcludeIpOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetExcludeIpOperationCompleted);
            }
            this.InvokeAsync("getExcludeIp", new object[] {
                        groupIds}, this.getExcludeIpOperationCompleted, userState);
        }
        
        private void OngetExcludeIpOperationCompleted(object arg) {
            if ((this.getExcludeIpCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getExcludeIpCompletedHandler(this, new getExcludeIpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setExcludeIp", RequestElementName="setExcludeIpRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setExcludeIp([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ExcludeIpType excludeIp) {
            object[] results = this.Invoke("setExcludeIp", new object[] {
                        excludeIp});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetExcludeIp(ExcludeIpType excludeIp, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setExcludeIp", new object[] {
                        excludeIp}, callback, asyncState);
        }
        
        public string EndsetExcludeIp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setExcludeIpAsync(ExcludeIpType excludeIp) {
            this.setExcludeIpAsync(excludeIp, null);
        }
        
        public void setExcludeIpAsync(ExcludeIpType excludeIp, object userState) {
            if ((this.setExcludeIpOperationCompleted == null)) {
                this.setExcludeIpOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetExcludeIpOperationCompleted);
            }
            this.InvokeAsync("setExcludeIp", new object[] {
                        excludeIp}, this.setExcludeIpOperationCompleted, userState);
        }
        
        private void OnsetExcludeIpOperationCompleted(object arg) {
            if ((this.setExcludeIpCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setExcludeIpCompletedHandler(this, new setExcludeIpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addRtRelation", RequestElementName="addRtRelationRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addRtRelation([System.Xml.Serialization.XmlElementAttribute("rtRelations", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupRtItemType[] rtRelations) {
            object[] results = this.Invoke("addRtRelation", new object[] {
                        rtRelations});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddRtRelation(GroupRtItemType[] rtRelations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addRtRelation", new object[] {
                        rtRelations}, callback, asyncState);
        }
        
        public string EndaddRtRelation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addRtRelationAsync(GroupRtItemType[] rtRelations) {
            this.addRtRelationAsync(rtRelations, null);
        }
        
        public void addRtRelationAsync(GroupRtItemType[] rtRelations, object userState) {
            if ((this.addRtRelationOperationCompleted == null)) {
                this.addRtRelationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddRtRelationOperationCompleted);
            }
            this.InvokeAsync("addRtRelation", new object[] {
                        rtRelations}, this.addRtRelationOperationCompleted, userState);
        }
        
        private void OnaddRtRelationOperationCompleted(object arg) {
            if ((this.addRtRelationCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addRtRelationCompletedHandler(this, new addRtRelationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addVtPeople", RequestElementName="addVtPeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addVtPeople([System.Xml.Serialization.XmlElementAttribute("vtPeoples", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupVtItemType[] vtPeoples) {
            object[] results = this.Invoke("addVtPeople", new object[] {
                        vtPeoples});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddVtPeople(GroupVtItemType[] vtPeoples, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addVtPeople", new object[] {
                        vtPeoples}, callback, asyncState);
        }
        
        public string EndaddVtPeople(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addVtPeopleAsync(GroupVtItemType[] vtPeoples) {
            this.addVtPeopleAsync(vtPeoples, null);
        }
        
        public void addVtPeopleAsync(GroupVtItemType[] vtPeoples, object userState) {
            if ((this.addVtPeopleOperationCompleted == null)) {
                this.addVtPeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddVtPeopleOperationCompleted);
            }
            this.InvokeAsync("addVtPeople", new object[] {
                        vtPeoples}, this.addVtPeopleOperationCompleted, userState);
        }
        
        private void OnaddVtPeopleOperationCompleted(object arg) {
            if ((this.addVtPeopleCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addVtPeopleCompletedHandler(this, new addVtPeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addSite", RequestElementName="addSiteRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addSite([System.Xml.Serialization.XmlElementAttribute("sites", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupSiteType[] sites) {
            object[] results = this.Invoke("addSite", new object[] {
                        sites});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddSite(GroupSiteType[] sites, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addSite", new object[] {
                        sites}, callback, asyncState);
        }
        
        public string EndaddSite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addSiteAsync(GroupSiteType[] sites) {
            this.addSiteAsync(sites, null);
        }
        
        public void addSiteAsync(GroupSiteType[] sites, object userState) {
            if ((this.addSiteOperationCompleted == null)) {
                this.addSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddSiteOperationCompleted);
            }
            this.InvokeAsync("addSite", new object[] {
                        sites}, this.addSiteOperationCompleted, userState);
        }
        
        private void OnaddSiteOperationCompleted(object arg) {
            if ((this.addSiteCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addSiteCompletedHandler(this, new addSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addTrade", RequestElementName="addTradeRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addTrade([System.Xml.Serialization.XmlElementAttribute("trades", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupTradeType[] trades) {
            object[] results = this.Invoke("addTrade", new object[] {
                        trades});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddTrade(GroupTradeType[] trades, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addTrade", new object[] {
                        trades}, callback, asyncState);
        }
        
        public string EndaddTrade(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addTradeAsync(GroupTradeType[] trades) {
            this.addTradeAsync(trades, null);
        }
        
        public void addTradeAsync(GroupTradeType[] trades, object userState) {
            if ((this.addTradeOperationCompleted == null)) {
                this.addTradeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddTradeOperationCompleted);
            }
            this.InvokeAsync("addTrade", new object[] {
                        trades}, this.addTradeOperationCompleted, userState);
        }
        
        private void OnaddTradeOperationCompleted(object arg) {
            if ((this.addTradeCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addTradeCompletedHandler(this, new addTradeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addRegion", RequestElementName="addRegionRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addRegion([System.Xml.Serialization.XmlElementAttribute("regions", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupRegionType[] regions) {
            object[] results = this.Invoke("addRegion", new object[] {
                        regions});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddRegion(GroupRegionType[] regions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addRegion", new object[] {
                        regions}, callback, asyncState);
        }
        
        public string EndaddRegion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addRegionAsync(GroupRegionType[] regions) {
            this.addRegionAsync(regions, null);
        }
        
        public void addRegionAsync(GroupRegionType[] regions, object userState) {
            if ((this.addRegionOperationCompleted == null)) {
                this.addRegionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddRegionOperationCompleted);
            }
            this.InvokeAsync("addRegion", new object[] {
                        regions}, this.addRegionOperationCompleted, userState);
        }
        
        private void OnaddRegionOperationCompleted(object arg) {
            if ((this.addRegionCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addRegionCompletedHandler(this, new addRegionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addExcludeIp", RequestElementName="addExcludeIpRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addExcludeIp([System.Xml.Serialization.XmlElementAttribute("excludeIps", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeIpType[] excludeIps) {
            object[] results = this.Invoke("addExcludeIp", new object[] {
                        excludeIps});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddExcludeIp(GroupExcludeIpType[] excludeIps, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addExcludeIp", new object[] {
                        excludeIps}, callback, asyncState);
        }
        
        public string EndaddExcludeIp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addExcludeIpAsync(GroupExcludeIpType[] excludeIps) {
            this.addExcludeIpAsync(excludeIps, null);
        }
        
        public void addExcludeIpAsync(GroupExcludeIpType[] excludeIps, object userState) {
            if ((this.addExcludeIpOperationCompleted == null)) {
                this.addExcludeIpOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddExcludeIpOperationCompleted);
            }
            this.InvokeAsync("addExcludeIp", new object[] {
                        excludeIps}, this.addExcludeIpOperationCompleted, userState);
        }
        
        private void OnaddExcludeIpOperationCompleted(object arg) {
            if ((this.addExcludeIpCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addExcludeIpCompletedHandler(this, new addExcludeIpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addExcludeSite", RequestElementName="addExcludeSiteRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addExcludeSite([System.Xml.Serialization.XmlElementAttribute("excludeSites", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeSiteType[] excludeSites) {
            object[] results = this.Invoke("addExcludeSite", new object[] {
                        excludeSites});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddExcludeSite(GroupExcludeSiteType[] excludeSites, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addExcludeSite", new object[] {
                        excludeSites}, callback, asyncState);
        }
        
        public string EndaddExcludeSite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addExcludeSiteAsync(GroupExcludeSiteType[] excludeSites) {
            this.addExcludeSiteAsync(excludeSites, null);
        }
        
        public void addExcludeSiteAsync(GroupExcludeSiteType[] excludeSites, object userState) {
            if ((this.addExcludeSiteOperationCompleted == null)) {
                this.addExcludeSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddExcludeSiteOperationCompleted);
            }
            this.InvokeAsync("addExcludeSite", new object[] {
                        excludeSites}, this.addExcludeSiteOperationCompleted, userState);
        }
        
        private void OnaddExcludeSiteOperationCompleted(object arg) {
            if ((this.addExcludeSiteCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addExcludeSiteCompletedHandler(this, new addExcludeSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteRtRelation", RequestElementName="deleteRtRelationRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteRtRelation([System.Xml.Serialization.XmlElementAttribute("rtRelations", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupRtItemType[] rtRelations) {
            object[] results = this.Invoke("deleteRtRelation", new object[] {
                        rtRelations});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteRtRelation(GroupRtItemType[] rtRelations, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteRtRelation", new object[] {
                        rtRelations}, callback, asyncState);
        }
        
        public string EnddeleteRtRelation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteRtRelationAsync(GroupRtItemType[] rtRelations) {
            this.deleteRtRelationAsync(rtRelations, null);
        }
        
        public void deleteRtRelationAsync(GroupRtItemType[] rtRelations, object userState) {
            if ((this.deleteRtRelationOperationCompleted == null)) {
                this.deleteRtRelationOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteRtRelationOperationCompleted);
            }
            this.InvokeAsync("deleteRtRelation", new object[] {
                        rtRelations}, this.deleteRtRelationOperationCompleted, userState);
        }
        
        private void OndeleteRtRelationOperationCompleted(object arg) {
            if ((this.deleteRtRelationCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteRtRelationCompletedHandler(this, new deleteRtRelationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteVtPeople", RequestElementName="deleteVtPeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteVtPeople([System.Xml.Serialization.XmlElementAttribute("vtPeoples", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupVtItemType[] vtPeoples) {
            object[] results = this.Invoke("deleteVtPeople", new object[] {
                        vtPeoples});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteVtPeople(GroupVtItemType[] vtPeoples, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteVtPeople", new object[] {
                        vtPeoples}, callback, asyncState);
        }
        
        public string EnddeleteVtPeople(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteVtPeopleAsync(GroupVtItemType[] vtPeoples) {
            this.deleteVtPeopleAsync(vtPeoples, null);
        }
        
        public void deleteVtPeopleAsync(GroupVtItemType[] vtPeoples, object userState) {
            if ((this.deleteVtPeopleOperationCompleted == null)) {
                this.deleteVtPeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteVtPeopleOperationCompleted);
            }
            this.InvokeAsync("deleteVtPeople", new object[] {
                        vtPeoples}, this.deleteVtPeopleOperationCompleted, userState);
        }
        
        private void OndeleteVtPeopleOperationCompleted(object arg) {
            if ((this.deleteVtPeopleCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteVtPeopleCompletedHandler(this, new deleteVtPeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteSite", RequestElementName="deleteSiteRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteSite([System.Xml.Serialization.XmlElementAttribute("sites", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupSiteType[] sites) {
            object[] results = this.Invoke("deleteSite", new object[] {
                        sites});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteSite(GroupSiteType[] sites, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteSite", new object[] {
                        sites}, callback, asyncState);
        }
        
        public string EnddeleteSite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteSiteAsync(GroupSiteType[] sites) {
            this.deleteSiteAsync(sites, null);
        }
        
        public void deleteSiteAsync(GroupSiteType[] sites, object userState) {
            if ((this.deleteSiteOperationCompleted == null)) {
                this.deleteSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteSiteOperationCompleted);
            }
            this.InvokeAsync("deleteSite", new object[] {
                        sites}, this.deleteSiteOperationCompleted, userState);
        }
        
        private void OndeleteSiteOperationCompleted(object arg) {
            if ((this.deleteSiteCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteSiteCompletedHandler(this, new deleteSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteTrade", RequestElementName="deleteTradeRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteTrade([System.Xml.Serialization.XmlElementAttribute("trades", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupTradeType[] trades) {
            object[] results = this.Invoke("deleteTrade", new object[] {
                        trades});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteTrade(GroupTradeType[] trades, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteTrade", new object[] {
                        trades}, callback, asyncState);
        }
        
        public string EnddeleteTrade(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteTradeAsync(GroupTradeType[] trades) {
            this.deleteTradeAsync(trades, null);
        }
        
        public void deleteTradeAsync(GroupTradeType[] trades, object userState) {
            if ((this.deleteTradeOperationCompleted == null)) {
                this.deleteTradeOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteTradeOperationCompleted);
            }
            this.InvokeAsync("deleteTrade", new object[] {
                        trades}, this.deleteTradeOperationCompleted, userState);
        }
        
        private void OndeleteTradeOperationCompleted(object arg) {
            if ((this.deleteTradeCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteTradeCompletedHandler(this, new deleteTradeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteRegion", RequestElementName="deleteRegionRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteRegion([System.Xml.Serialization.XmlElementAttribute("regions", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupRegionType[] regions) {
            object[] results = this.Invoke("deleteRegion", new object[] {
                        regions});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteRegion(GroupRegionType[] regions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteRegion", new object[] {
                        regions}, callback, asyncState);
        }
        
        public string EnddeleteRegion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteRegionAsync(GroupRegionType[] regions) {
            this.deleteRegionAsync(regions, null);
        }
        
        public void deleteRegionAsync(GroupRegionType[] regions, object userState) {
            if ((this.deleteRegionOperationCompleted == null)) {
                this.deleteRegionOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteRegionOperationCompleted);
            }
            this.InvokeAsync("deleteRegion", new object[] {
                        regions}, this.deleteRegionOperationCompleted, userState);
        }
        
        private void OndeleteRegionOperationCompleted(object arg) {
            if ((this.deleteRegionCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteRegionCompletedHandler(this, new deleteRegionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteExcludeIp", RequestElementName="deleteExcludeIpRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteExcludeIp([System.Xml.Serialization.XmlElementAttribute("excludeIps", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeIpType[] excludeIps) {
            object[] results = this.Invoke("deleteExcludeIp", new object[] {
                        excludeIps});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteExcludeIp(GroupExcludeIpType[] excludeIps, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteExcludeIp", new object[] {
                        excludeIps}, callback, asyncState);
        }
        
        public string EnddeleteExcludeIp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteExcludeIpAsync(GroupExcludeIpType[] excludeIps) {
            this.deleteExcludeIpAsync(excludeIps, null);
        }
        
        public void deleteExcludeIpAsync(GroupExcludeIpType[] excludeIps, object userState) {
            if ((this.deleteExcludeIpOperationCompleted == null)) {
                this.deleteExcludeIpOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteExcludeIpOperationCompleted);
            }
            this.InvokeAsync("deleteExcludeIp", new object[] {
                        excludeIps}, this.deleteExcludeIpOperationCompleted, userState);
        }
        
        private void OndeleteExcludeIpOperationCompleted(object arg) {
            if ((this.deleteExcludeIpCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteExcludeIpCompletedHandler(this, new deleteExcludeIpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteExcludeSite", RequestElementName="deleteExcludeSiteRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteExcludeSite([System.Xml.Serialization.XmlElementAttribute("excludeSites", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeSiteType[] excludeSites) {
            object[] results = this.Invoke("deleteExcludeSite", new object[] {
                        excludeSites});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteExcludeSite(GroupExcludeSiteType[] excludeSites, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteExcludeSite", new object[] {
                        excludeSites}, callback, asyncState);
        }
        
        public string EnddeleteExcludeSite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteExcludeSiteAsync(GroupExcludeSiteType[] excludeSites) {
            this.deleteExcludeSiteAsync(excludeSites, null);
        }
        
        public void deleteExcludeSiteAsync(GroupExcludeSiteType[] excludeSites, object userState) {
            if ((this.deleteExcludeSiteOperationCompleted == null)) {
                this.deleteExcludeSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteExcludeSiteOperationCompleted);
            }
            this.InvokeAsync("deleteExcludeSite", new object[] {
                        excludeSites}, this.deleteExcludeSiteOperationCompleted, userState);
        }
        
        private void OndeleteExcludeSiteOperationCompleted(object arg) {
            if ((this.deleteExcludeSiteCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteExcludeSiteCompletedHandler(this, new deleteExcludeSiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getInterestInfo", RequestElementName="getInterestInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("interestInfos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public InterestInfoType[] getInterestInfo([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getInterestInfo", new object[] {
                        groupIds});
            return ((InterestInfoType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetInterestInfo(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInterestInfo", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        public InterestInfoType[] EndgetInterestInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((InterestInfoType[])(results[0]));
        }
        
        public void getInterestInfoAsync(long[] groupIds) {
            this.getInterestInfoAsync(groupIds, null);
        }
        
        public void getInterestInfoAsync(long[] groupIds, object userState) {
            if ((this.getInterestInfoOperationCompleted == null)) {
                this.getInterestInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetInterestInfoOperationCompleted);
            }
            this.InvokeAsync("getInterestInfo", new object[] {
                        groupIds}, this.getInterestInfoOperationCompleted, userState);
        }
        
        private void OngetInterestInfoOperationCompleted(object arg) {
            if ((this.getInterestInfoCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getInterestInfoCompletedHandler(this, new getInterestInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setKeyword", RequestElementName="setKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setKeyword([System.Xml.Serialization.XmlElementAttribute("keywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupKeywordItemType[] keywords) {
            object[] results = this.Invoke("setKeyword", new object[] {
                        keywords});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetKeyword(GroupKeywordItemType[] keywords, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setKeyword", new object[] {
                        keywords}, callback, asyncState);
        }
        
        public string EndsetKeyword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setKeywordAsync(GroupKeywordItemType[] keywords) {
            this.setKeywordAsync(keywords, null);
        }
        
        public void setKeywordAsync(GroupKeywordItemType[] keywords, object userState) {
            if ((this.setKeywordOperationCompleted == null)) {
                this.setKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetKeywordOperationCompleted);
            }
            this.InvokeAsync("setKeyword", new object[] {
                        keywords}, this.setKeywordOperationCompleted, userState);
        }
        
        private void OnsetKeywordOperationCompleted(object arg) {
            if ((this.setKeywordCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setKeywordCompletedHandler(this, new setKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getKeyword", RequestElementName="getKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("keywordTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public KeywordType[] getKeyword([System.Xml.Serialization.XmlElementAttribute("keywordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] keywordIds) {
            object[] results = this.Invoke("getKeyword", new object[] {
                        keywordIds});
            return ((KeywordType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetKeyword(long[] keywordIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getKeyword", new object[] {
                        keywordIds}, callback, asyncState);
        }
        
        public KeywordType[] EndgetKeyword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KeywordType[])(results[0]));
        }
        
        public void getKeywordAsync(long[] keywordIds) {
            this.getKeywordAsync(keywordIds, null);
        }
        
        public void getKeywordAsync(long[] keywordIds, object userState) {
            if ((this.getKeywordOperationCompleted == null)) {
                this.getKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordOperationCompleted);
            }
            this.InvokeAsync("getKeyword", new object[] {
                        keywordIds}, this.getKeywordOperationCompleted, userState);
        }
        
        private void OngetKeywordOperationCompleted(object arg) {
            if ((this.getKeywordCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordCompletedHandler(this, new getKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setInterestInfo", RequestElementName="setInterestInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setInterestInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] InterestInfoType interestInfo) {
            object[] results = this.Invoke("setInterestInfo", new object[] {
                        interestInfo});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetInterestInfo(InterestInfoType interestInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setInterestInfo", new object[] {
                        interestInfo}, callback, asyncState);
        }
        
        public string EndsetInterestInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setInterestInfoAsync(InterestInfoType interestInfo) {
            this.setInterestInfoAsync(interestInfo, null);
        }
        
        public void setInterestInfoAsync(InterestInfoType interestInfo, object userState) {
            if ((this.setInterestInfoOperationCompleted == null)) {
                this.setInterestInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetInterestInfoOperationCompleted);
            }
            this.InvokeAsync("setInterestInfo", new object[] {
                        interestInfo}, this.setInterestInfoOperationCompleted, userState);
        }
        
        private void OnsetInterestInfoOperationCompleted(object arg) {
            if ((this.setInterestInfoCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setInterestInfoCompletedHandler(this, new setInterestInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addKeyword", RequestElementName="addKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addKeyword([System.Xml.Serialization.XmlElementAttribute("keywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupKeywordItemType[] keywords) {
            object[] results = this.Invoke("addKeyword", new object[] {
                        keywords});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddKeyword(GroupKeywordItemType[] keywords, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addKeyword", new object[] {
                        keywords}, callback, asyncState);
        }
        
        public string EndaddKeyword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addKeywordAsync(GroupKeywordItemType[] keywords) {
            this.addKeywordAsync(keywords, null);
        }
        
        public void addKeywordAsync(GroupKeywordItemType[] keywords, object userState) {
            if ((this.addKeywordOperationCompleted == null)) {
                this.addKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddKeywordOperationCompleted);
            }
            this.InvokeAsync("addKeyword", new object[] {
                        keywords}, this.addKeywordOperationCompleted, userState);
        }
        
        private void OnaddKeywordOperationCompleted(object arg) {
            if ((this.addKeywordCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addKeywordCompletedHandler(this, new addKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteKeyword", RequestElementName="deleteKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteKeyword([System.Xml.Serialization.XmlElementAttribute("keywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupKeywordItemType[] keywords) {
            object[] results = this.Invoke("deleteKeyword", new object[] {
                        keywords});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteKeyword(GroupKeywordItemType[] keywords, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteKeyword", new object[] {
                        keywords}, callback, asyncState);
        }
        
        public string EnddeleteKeyword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteKeywordAsync(GroupKeywordItemType[] keywords) {
            this.deleteKeywordAsync(keywords, null);
        }
        
        public void deleteKeywordAsync(GroupKeywordItemType[] keywords, object userState) {
            if ((this.deleteKeywordOperationCompleted == null)) {
                this.deleteKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteKeywordOperationCompleted);
            }
            this.InvokeAsync("deleteKeyword", new object[] {
                        keywords}, this.deleteKeywordOperationCompleted, userState);
        }
        
        private void OndeleteKeywordOperationCompleted(object arg) {
            if ((this.deleteKeywordCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteKeywordCompletedHandler(this, new deleteKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addInterestInfo", RequestElementName="addInterestInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addInterestInfo([System.Xml.Serialization.XmlElementAttribute("interests", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupInterestInfoType[] interests) {
            object[] results = this.Invoke("addInterestInfo", new object[] {
                        interests});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddInterestInfo(GroupInterestInfoType[] interests, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addInterestInfo", new object[] {
                        interests}, callback, asyncState);
        }
        
        public string EndaddInterestInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addInterestInfoAsync(GroupInterestInfoType[] interests) {
            this.addInterestInfoAsync(interests, null);
        }
        
        public void addInterestInfoAsync(GroupInterestInfoType[] interests, object userState) {
            if ((this.addInterestInfoOperationCompleted == null)) {
                this.addInterestInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddInterestInfoOperationCompleted);
            }
            this.InvokeAsync("addInterestInfo", new object[] {
                        interests}, this.addInterestInfoOperationCompleted, userState);
        }
        
        private void OnaddInterestInfoOperationCompleted(object arg) {
            if ((this.addInterestInfoCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addInterestInfoCompletedHandler(this, new addInterestInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteInterestInfo", RequestElementName="deleteInterestInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteInterestInfo([System.Xml.Serialization.XmlElementAttribute("interests", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupInterestInfoType[] interests) {
            object[] results = this.Invoke("deleteInterestInfo", new object[] {
                        interests});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteInterestInfo(GroupInterestInfoType[] interests, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteInterestInfo", new object[] {
                        interests}, callback, asyncState);
        }
        
        public string EnddeleteInterestInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteInterestInfoAsync(GroupInterestInfoType[] interests) {
            this.deleteInterestInfoAsync(interests, null);
        }
        
        public void deleteInterestInfoAsync(GroupInterestInfoType[] interests, object userState) {
            if ((this.deleteInterestInfoOperationCompleted == null)) {
                this.deleteInterestInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteInterestInfoOperationCompleted);
            }
            this.InvokeAsync("deleteInterestInfo", new object[] {
                        interests}, this.deleteInterestInfoOperationCompleted, userState);
        }
        
        private void OndeleteInterestInfoOperationCompleted(object arg) {
            if ((this.deleteInterestInfoCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteInterestInfoCompletedHandler(this, new deleteInterestInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addTradePrice", RequestElementName="addTradePriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addTradePrice([System.Xml.Serialization.XmlElementAttribute("tradePrices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupTradePriceType[] tradePrices) {
            object[] results = this.Invoke("addTradePrice", new object[] {
                        tradePrices});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddTradePrice(GroupTradePriceType[] tradePrices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addTradePrice", new object[] {
                        tradePrices}, callback, asyncState);
        }
        
        public string EndaddTradePrice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addTradePriceAsync(GroupTradePriceType[] tradePrices) {
            this.addTradePriceAsync(tradePrices, null);
        }
        
        public void addTradePriceAsync(GroupTradePriceType[] tradePrices, object userState) {
            if ((this.addTradePriceOperationCompleted == null)) {
                this.addTradePriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddTradePriceOperationCompleted);
            }
            this.InvokeAsync("addTradePrice", new object[] {
                        tradePrices}, this.addTradePriceOperationCompleted, userState);
        }
        
        private void OnaddTradePriceOperationCompleted(object arg) {
            if ((this.addTradePriceCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addTradePriceCompletedHandler(this, new addTradePriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteTradePrice", RequestElementName="deleteTradePriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteTradePrice([System.Xml.Serialization.XmlElementAttribute("tradePrices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupTradeType[] tradePrices) {
            object[] results = this.Invoke("deleteTradePrice", new object[] {
                        tradePrices});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteTradePrice(GroupTradeType[] tradePrices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteTradePrice", new object[] {
                        tradePrices}, callback, asyncState);
        }
        
        public string EnddeleteTradePrice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteTradePriceAsync(GroupTradeType[] tradePrices) {
            this.deleteTradePriceAsync(tradePrices, null);
        }
        
        public void deleteTradePriceAsync(GroupTradeType[] tradePrices, object userState) {
            if ((this.deleteTradePriceOperationCompleted == null)) {
                this.deleteTradePriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteTradePriceOperationCompleted);
            }
            this.InvokeAsync("deleteTradePrice", new object[] {
                        tradePrices}, this.deleteTradePriceOperationCompleted, userState);
        }
        
        private void OndeleteTradePriceOperationCompleted(object arg) {
            if ((this.deleteTradePriceCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteTradePriceCompletedHandler(this, new deleteTradePriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addSitePrice", RequestElementName="addSitePriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addSitePrice([System.Xml.Serialization.XmlElementAttribute("sitePrices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupSitePriceType[] sitePrices) {
            object[] results = this.Invoke("addSitePrice", new object[] {
                        sitePrices});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddSitePrice(GroupSitePriceType[] sitePrices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addSitePrice", new object[] {
                        sitePrices}, callback, asyncState);
        }
        
        public string EndaddSitePrice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addSitePriceAsync(GroupSitePriceType[] sitePrices) {
            this.addSitePriceAsync(sitePrices, null);
        }
        
        public void addSitePriceAsync(GroupSitePriceType[] sitePrices, object userState) {
            if ((this.addSitePriceOperationCompleted == null)) {
                this.addSitePriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddSitePriceOperationCompleted);
            }
            this.InvokeAsync("addSitePrice", new object[] {
                        sitePrices}, this.addSitePriceOperationCompleted, userState);
        }
        
        private void OnaddSitePriceOperationCompleted(object arg) {
            if ((this.addSitePriceCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addSitePriceCompletedHandler(this, new addSitePriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteSitePrice", RequestElementName="deleteSitePriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteSitePrice([System.Xml.Serialization.XmlElementAttribute("sitePrices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupSiteType[] sitePrices) {
            object[] results = this.Invoke("deleteSitePrice", new object[] {
                        sitePrices});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteSitePrice(GroupSiteType[] sitePrices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteSitePrice", new object[] {
                        sitePrices}, callback, asyncState);
        }
        
        public string EnddeleteSitePrice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteSitePriceAsync(GroupSiteType[] sitePrices) {
            this.deleteSitePriceAsync(sitePrices, null);
        }
        
        public void deleteSitePriceAsync(GroupSiteType[] sitePrices, object userState) {
            if ((this.deleteSitePriceOperationCompleted == null)) {
                this.deleteSitePriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteSitePriceOperationCompleted);
            }
            this.InvokeAsync("deleteSitePrice", new object[] {
                        sitePrices}, this.deleteSitePriceOperationCompleted, userState);
        }
        
        private void OndeleteSitePriceOperationCompleted(object arg) {
            if ((this.deleteSitePriceCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteSitePriceCompletedHandler(this, new deleteSitePriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setPackInfo", RequestElementName="setPackInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setPackInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] PackInfoType packInfo) {
            object[] results = this.Invoke("setPackInfo", new object[] {
                        packInfo});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetPackInfo(PackInfoType packInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setPackInfo", new object[] {
                        packInfo}, callback, asyncState);
        }
        
        public string EndsetPackInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setPackInfoAsync(PackInfoType packInfo) {
            this.setPackInfoAsync(packInfo, null);
        }
        
        public void setPackInfoAsync(PackInfoType packInfo, object userState) {
            if ((this.setPackInfoOperationCompleted == null)) {
                this.setPackInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetPackInfoOperationCompleted);
            }
            this.InvokeAsync("setPackInfo", new object[] {
                        packInfo}, this.setPackInfoOperationCompleted, userState);
        }
        
        private void OnsetPackInfoOperationCompleted(object arg) {
            if ((this.setPackInfoCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setPackInfoCompletedHandler(this, new setPackInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getPackInfo", RequestElementName="getPackInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("packInfoTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public PackInfoType[] getPackInfo([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getPackInfo", new object[] {
                        groupIds});
            return ((PackInfoType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetPackInfo(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getPackInfo", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        public PackInfoType[] EndgetPackInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PackInfoType[])(results[0]));
        }
        
        public void getPackInfoAsync(long[] groupIds) {
            this.getPackInfoAsync(groupIds, null);
        }
        
        public void getPackInfoAsync(long[] groupIds, object userState) {
            if ((this.getPackInfoOperationCompleted == null)) {
                this.getPackInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPackInfoOperationCompleted);
            }
            this.InvokeAsync("getPackInfo", new object[] {
                        groupIds}, this.getPackInfoOperationCompleted, userState);
        }
        
        private void OngetPackInfoOperationCompleted(object arg) {
            if ((this.getPackInfoCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPackInfoCompletedHandler(this, new getPackInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addPackInfo", RequestElementName="addPackInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addPackInfo([System.Xml.Serialization.XmlElementAttribute("packs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupPackItemType[] packs) {
            object[] results = this.Invoke("addPackInfo", new object[] {
                        packs});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddPackInfo(GroupPackItemType[] packs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addPackInfo", new object[] {
                        packs}, callback, asyncState);
        }
        
        public string EndaddPackInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addPackInfoAsync(GroupPackItemType[] packs) {
            this.addPackInfoAsync(packs, null);
        }
        
        public void addPackInfoAsync(GroupPackItemType[] packs, object userState) {
            if ((this.addPackInfoOperationCompleted == null)) {
                this.addPackInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddPackInfoOperationCompleted);
            }
            this.InvokeAsync("addPackInfo", new object[] {
                        packs}, this.addPackInfoOperationCompleted, userState);
        }
        
        private void OnaddPackInfoOperationCompleted(object arg) {
            if ((this.addPackInfoCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addPackInfoCompletedHandler(this, new addPackInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deletePackInfo", RequestElementName="deletePackInfoRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deletePackInfo([System.Xml.Serialization.XmlElementAttribute("packs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupPackItemType[] packs) {
            object[] results = this.Invoke("deletePackInfo", new object[] {
                        packs});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeletePackInfo(GroupPackItemType[] packs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deletePackInfo", new object[] {
                        packs}, callback, asyncState);
        }
        
        public string EnddeletePackInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deletePackInfoAsync(GroupPackItemType[] packs) {
            this.deletePackInfoAsync(packs, null);
        }
        
        public void deletePackInfoAsync(GroupPackItemType[] packs, object userState) {
            if ((this.deletePackInfoOperationCompleted == null)) {
                this.deletePackInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeletePackInfoOperationCompleted);
            }
            this.InvokeAsync("deletePackInfo", new object[] {
                        packs}, this.deletePackInfoOperationCompleted, userState);
        }
        
        private void OndeletePackInfoOperationCompleted(object arg) {
            if ((this.deletePackInfoCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deletePackInfoCompletedHandler(this, new deletePackInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setPrice", RequestElementName="setPriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setPrice([System.Xml.Serialization.XmlElementAttribute("prices", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] PriceType[] prices) {
            object[] results = this.Invoke("setPrice", new object[] {
                        prices});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetPrice(PriceType[] prices, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setPrice", new object[] {
                        prices}, callback, asyncState);
        }
        
        public string EndsetPrice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setPriceAsync(PriceType[] prices) {
            this.setPriceAsync(prices, null);
        }
        
        public void setPriceAsync(PriceType[] prices, object userState) {
            if ((this.setPriceOperationCompleted == null)) {
                this.setPriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetPriceOperationCompleted);
            }
            this.InvokeAsync("setPrice", new object[] {
                        prices}, this.setPriceOperationCompleted, userState);
        }
        
        private void OnsetPriceOperationCompleted(object arg) {
            if ((this.setPriceCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setPriceCompletedHandler(this, new setPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getPrice", RequestElementName="getPriceRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("priceTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public PriceType[] getPrice([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getPrice", new object[] {
                        groupIds});
            return ((PriceType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetPrice(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getPrice", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        public PriceType[] EndgetPrice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PriceType[])(results[0]));
        }
        
        public void getPriceAsync(long[] groupIds) {
            this.getPriceAsync(groupIds, null);
        }
        
        public void getPriceAsync(long[] groupIds, object userState) {
            if ((this.getPriceOperationCompleted == null)) {
                this.getPriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPriceOperationCompleted);
            }
            this.InvokeAsync("getPrice", new object[] {
                        groupIds}, this.getPriceOperationCompleted, userState);
        }
        
        private void OngetPriceOperationCompleted(object arg) {
            if ((this.getPriceCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPriceCompletedHandler(this, new getPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setExcludeKeyword", RequestElementName="setExcludeKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setExcludeKeyword([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ExcludeKeywordType excludeKeyword) {
            object[] results = this.Invoke("setExcludeKeyword", new object[] {
                        excludeKeyword});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetExcludeKeyword(ExcludeKeywordType excludeKeyword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setExcludeKeyword", new object[] {
                        excludeKeyword}, callback, asyncState);
        }
        
        public string EndsetExcludeKeyword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setExcludeKeywordAsync(ExcludeKeywordType excludeKeyword) {
            this.setExcludeKeywordAsync(excludeKeyword, null);
        }
        
        public void setExcludeKeywordAsync(ExcludeKeywordType excludeKeyword, object userState) {
            if ((this.setExcludeKeywordOperationCompleted == null)) {
                this.setExcludeKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetExcludeKeywordOperationCompleted);
            }
            this.InvokeAsync("setExcludeKeyword", new object[] {
                        excludeKeyword}, this.setExcludeKeywordOperationCompleted, userState);
        }
        
        private void OnsetExcludeKeywordOperationCompleted(object arg) {
            if ((this.setExcludeKeywordCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setExcludeKeywordCompletedHandler(this, new setExcludeKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getExcludeKeyword", RequestElementName="getExcludeKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("excludeKeywordTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public ExcludeKeywordType[] getExcludeKeyword([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getExcludeKeyword", new object[] {
                        groupIds});
            return ((ExcludeKeywordType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetExcludeKeyword(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getExcludeKeyword", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        public ExcludeKeywordType[] EndgetExcludeKeyword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ExcludeKeywordType[])(results[0]));
        }
        
        public void getExcludeKeywordAsync(long[] groupIds) {
            this.getExcludeKeywordAsync(groupIds, null);
        }
        
        public void getExcludeKeywordAsync(long[] groupIds, object userState) {
            if ((this.getExcludeKeywordOperationCompleted == null)) {
                this.getExcludeKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetExcludeKeywordOperationCompleted);
            }
            this.InvokeAsync("getExcludeKeyword", new object[] {
                        groupIds}, this.getExcludeKeywordOperationCompleted, userState);
        }
        
        private void OngetExcludeKeywordOperationCompleted(object arg) {
            if ((this.getExcludeKeywordCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getExcludeKeywordCompletedHandler(this, new getExcludeKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addExcludeKeyword", RequestElementName="addExcludeKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addExcludeKeyword([System.Xml.Serialization.XmlElementAttribute("excludeKeywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeKeywordType[] excludeKeywords) {
            object[] results = this.Invoke("addExcludeKeyword", new object[] {
                        excludeKeywords});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddExcludeKeyword(GroupExcludeKeywordType[] excludeKeywords, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addExcludeKeyword", new object[] {
                        excludeKeywords}, callback, asyncState);
        }
        
        public string EndaddExcludeKeyword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addExcludeKeywordAsync(GroupExcludeKeywordType[] excludeKeywords) {
            this.addExcludeKeywordAsync(excludeKeywords, null);
        }
        
        public void addExcludeKeywordAsync(GroupExcludeKeywordType[] excludeKeywords, object userState) {
            if ((this.addExcludeKeywordOperationCompleted == null)) {
                this.addExcludeKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddExcludeKeywordOperationCompleted);
            }
            this.InvokeAsync("addExcludeKeyword", new object[] {
                        excludeKeywords}, this.addExcludeKeywordOperationCompleted, userState);
        }
        
        private void OnaddExcludeKeywordOperationCompleted(object arg) {
            if ((this.addExcludeKeywordCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addExcludeKeywordCompletedHandler(this, new addExcludeKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteExcludeKeyword", RequestElementName="deleteExcludeKeywordRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteExcludeKeyword([System.Xml.Serialization.XmlElementAttribute("excludeKeywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludeKeywordType[] excludeKeywords) {
            object[] results = this.Invoke("deleteExcludeKeyword", new object[] {
                        excludeKeywords});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteExcludeKeyword(GroupExcludeKeywordType[] excludeKeywords, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteExcludeKeyword", new object[] {
                        excludeKeywords}, callback, asyncState);
        }
        
        public string EnddeleteExcludeKeyword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteExcludeKeywordAsync(GroupExcludeKeywordType[] excludeKeywords) {
            this.deleteExcludeKeywordAsync(excludeKeywords, null);
        }
        
        public void deleteExcludeKeywordAsync(GroupExcludeKeywordType[] excludeKeywords, object userState) {
            if ((this.deleteExcludeKeywordOperationCompleted == null)) {
                this.deleteExcludeKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteExcludeKeywordOperationCompleted);
            }
            this.InvokeAsync("deleteExcludeKeyword", new object[] {
                        excludeKeywords}, this.deleteExcludeKeywordOperationCompleted, userState);
        }
        
        private void OndeleteExcludeKeywordOperationCompleted(object arg) {
            if ((this.deleteExcludeKeywordCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteExcludeKeywordCompletedHandler(this, new deleteExcludeKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/setExcludePeople", RequestElementName="setExcludePeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string setExcludePeople([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ExcludePeopleType excludePeople) {
            object[] results = this.Invoke("setExcludePeople", new object[] {
                        excludePeople});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginsetExcludePeople(ExcludePeopleType excludePeople, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setExcludePeople", new object[] {
                        excludePeople}, callback, asyncState);
        }
        
        public string EndsetExcludePeople(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void setExcludePeopleAsync(ExcludePeopleType excludePeople) {
            this.setExcludePeopleAsync(excludePeople, null);
        }
        
        public void setExcludePeopleAsync(ExcludePeopleType excludePeople, object userState) {
            if ((this.setExcludePeopleOperationCompleted == null)) {
                this.setExcludePeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetExcludePeopleOperationCompleted);
            }
            this.InvokeAsync("setExcludePeople", new object[] {
                        excludePeople}, this.setExcludePeopleOperationCompleted, userState);
        }
        
        private void OnsetExcludePeopleOperationCompleted(object arg) {
            if ((this.setExcludePeopleCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setExcludePeopleCompletedHandler(this, new setExcludePeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getExcludePeople", RequestElementName="getExcludePeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("getExcludePeopleTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public ExcludePeopleType[] getExcludePeople([System.Xml.Serialization.XmlElementAttribute("groupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] groupIds) {
            object[] results = this.Invoke("getExcludePeople", new object[] {
                        groupIds});
            return ((ExcludePeopleType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetExcludePeople(long[] groupIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getExcludePeople", new object[] {
                        groupIds}, callback, asyncState);
        }
        
        public ExcludePeopleType[] EndgetExcludePeople(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ExcludePeopleType[])(results[0]));
        }
        
        public void getExcludePeopleAsync(long[] groupIds) {
            this.getExcludePeopleAsync(groupIds, null);
        }
        
        public void getExcludePeopleAsync(long[] groupIds, object userState) {
            if ((this.getExcludePeopleOperationCompleted == null)) {
                this.getExcludePeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetExcludePeopleOperationCompleted);
            }
            this.InvokeAsync("getExcludePeople", new object[] {
                        groupIds}, this.getExcludePeopleOperationCompleted, userState);
        }
        
        private void OngetExcludePeopleOperationCompleted(object arg) {
            if ((this.getExcludePeopleCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getExcludePeopleCompletedHandler(this, new getExcludePeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/addExcludePeople", RequestElementName="addExcludePeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string addExcludePeople([System.Xml.Serialization.XmlElementAttribute("excludePeoples", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludePeopleType[] excludePeoples) {
            object[] results = this.Invoke("addExcludePeople", new object[] {
                        excludePeoples});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginaddExcludePeople(GroupExcludePeopleType[] excludePeoples, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addExcludePeople", new object[] {
                        excludePeoples}, callback, asyncState);
        }
        
        public string EndaddExcludePeople(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void addExcludePeopleAsync(GroupExcludePeopleType[] excludePeoples) {
            this.addExcludePeopleAsync(excludePeoples, null);
        }
        
        public void addExcludePeopleAsync(GroupExcludePeopleType[] excludePeoples, object userState) {
            if ((this.addExcludePeopleOperationCompleted == null)) {
                this.addExcludePeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddExcludePeopleOperationCompleted);
            }
            this.InvokeAsync("addExcludePeople", new object[] {
                        excludePeoples}, this.addExcludePeopleOperationCompleted, userState);
        }
        
        private void OnaddExcludePeopleOperationCompleted(object arg) {
            if ((this.addExcludePeopleCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addExcludePeopleCompletedHandler(this, new addExcludePeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/deleteExcludePeople", RequestElementName="deleteExcludePeopleRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("response", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public string deleteExcludePeople([System.Xml.Serialization.XmlElementAttribute("excludePeoples", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GroupExcludePeopleType[] excludePeoples) {
            object[] results = this.Invoke("deleteExcludePeople", new object[] {
                        excludePeoples});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteExcludePeople(GroupExcludePeopleType[] excludePeoples, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteExcludePeople", new object[] {
                        excludePeoples}, callback, asyncState);
        }
        
        public string EnddeleteExcludePeople(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void deleteExcludePeopleAsync(GroupExcludePeopleType[] excludePeoples) {
            this.deleteExcludePeopleAsync(excludePeoples, null);
        }
        
        public void deleteExcludePeopleAsync(GroupExcludePeopleType[] excludePeoples, object userState) {
            if ((this.deleteExcludePeopleOperationCompleted == null)) {
                this.deleteExcludePeopleOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteExcludePeopleOperationCompleted);
            }
            this.InvokeAsync("deleteExcludePeople", new object[] {
                        excludePeoples}, this.deleteExcludePeopleOperationCompleted, userState);
        }
        
        private void OndeleteExcludePeopleOperationCompleted(object arg) {
            if ((this.deleteExcludePeopleCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteExcludePeopleCompletedHandler(this, new deleteExcludePeopleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/nms/v2/GroupConfigService/getKeywordByWordId", RequestElementName="GetKeywordByWordIdRequest", RequestNamespace="https://api.baidu.com/sem/nms/v2", ResponseElementName="GetKeywordByWordIdResponse", ResponseNamespace="https://api.baidu.com/sem/nms/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("wordTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [Shared.SoapMessageTrace()]
        public WordType[] getKeywordByWordId([System.Xml.Serialization.XmlElementAttribute("wordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] wordIds) {
            object[] results = this.Invoke("getKeywordByWordId", new object[] {
                        wordIds});
            return ((WordType[])(results[0]));
        }
        
        public System.IAsyncResult BegingetKeywordByWordId(long[] wordIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getKeywordByWordId", new object[] {
                        wordIds}, callback, asyncState);
        }
        
        public WordType[] EndgetKeywordByWordId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WordType[])(results[0]));
        }
        
        public void getKeywordByWordIdAsync(long[] wordIds) {
            this.getKeywordByWordIdAsync(wordIds, null);
        }
        
        public void getKeywordByWordIdAsync(long[] wordIds, object userState) {
            if ((this.getKeywordByWordIdOperationCompleted == null)) {
                this.getKeywordByWordIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordByWordIdOperationCompleted);
            }
            this.InvokeAsync("getKeywordByWordId", new object[] {
                        wordIds}, this.getKeywordByWordIdOperationCompleted, userState);
        }
        
        private void OngetKeywordByWordIdOperationCompleted(object arg) {
            if ((this.getKeywordByWordIdCompletedHandler != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordByWordIdCompletedHandler(this, new getKeywordByWordIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}

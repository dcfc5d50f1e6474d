#pragma warning disable 1591

namespace com.baidu.editor {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MobileServiceBinding", Namespace="http://api.baidu.com/sem/editor/v2")]
    public partial class MobileService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("DebugHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/editor/v2/getMobileInfo", RequestNamespace="http://api.baidu.com/sem/editor/v2", ResponseNamespace="http://api.baidu.com/sem/editor/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public bool getMobileInfo(long userid, out bool isSpecialBidPriceAccount, out double minSpecialBidPriceRatio) {
            object[] results = this.Invoke("getMobileInfo", new object[] {
                        userid});
            isSpecialBidPriceAccount = ((bool)(results[1]));
            minSpecialBidPriceRatio = ((double)(results[2]));
            return ((bool)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("DebugHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.baidu.com/sem/editor/v2/getBeidouMobileInfo", RequestNamespace="http://api.baidu.com/sem/editor/v2", ResponseNamespace="http://api.baidu.com/sem/editor/v2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public bool getBeidouMobileInfo(long userid) {
            object[] results = this.Invoke("getBeidouMobileInfo", new object[] {
                        userid});
            return ((bool)(results[0]));
        }
    }
}

#pragma warning restore 1591

#pragma warning disable 1591

namespace com.phoenix.v2 {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://api.baidu.com/sem/sms/v3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="https://api.baidu.com/sem/sms/v3", IsNullable=false)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class GetCampaignByCampaignIdResponse {
        
        private CampaignType[] campaignTypesField;
        
        [System.Xml.Serialization.XmlElementAttribute("campaignTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public CampaignType[] campaignTypes {
            get {
                return this.campaignTypesField;
            }
            set {
                this.campaignTypesField = value;
            }
        }
    }
}

#pragma warning restore 1591

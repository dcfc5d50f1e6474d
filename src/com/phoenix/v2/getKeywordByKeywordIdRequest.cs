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
    public class getKeywordByKeywordIdRequest {
        
        private long[] keywordIdsField;
        private int getTempField;
        private bool getTempFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("keywordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public long[] keywordIds {
            get {
                return this.keywordIdsField;
            }
            set {
                this.keywordIdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int getTemp {
            get {
                return this.getTempField;
            }
            set {
                this.getTempField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool getTempSpecified {
            get {
                return this.getTempFieldSpecified;
            }
            set {
                this.getTempFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591

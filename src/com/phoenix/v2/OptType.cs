#pragma warning disable 1591

namespace com.phoenix.v2 {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
    [System.Xml.Serialization.XmlRootAttribute("opt", Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class OptType {
        
        private StringMapItemType[] optStringField;
        private IntMapItemType[] optIntField;
        private LongMapItemType[] optLongField;
        private FloatMapItemType[] optFloatField;
        private DoubleMapItemType[] optDoubleField;

        [System.Xml.Serialization.XmlElementAttribute("optString", Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public StringMapItemType[] optString {
            get {
                return this.optStringField;
            }
            set {
                this.optStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("optInt", Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public IntMapItemType[] optInt {
            get {
                return this.optIntField;
            }
            set {
                this.optIntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("optLong", Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public LongMapItemType[] optLong {
            get {
                return this.optLongField;
            }
            set {
                this.optLongField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("optFloat", Order=3)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public FloatMapItemType[] optFloat {
            get {
                return this.optFloatField;
            }
            set {
                this.optFloatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("optDouble", Order=4)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public DoubleMapItemType[] optDouble {
            get {
                return this.optDoubleField;
            }
            set {
                this.optDoubleField = value;
            }
        }
    }
}

#pragma warning restore 1591

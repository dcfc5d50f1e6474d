namespace GarveRel.Beidou.OnlineService.Proxy {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/nms/v2")]
    public class GroupInterestInfoType {
        
        private long groupIdField;
        
        private long[] interestIdsField;
        
        private long[] exceptInterestIdsField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("interestIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] interestIds {
            get {
                return this.interestIdsField;
            }
            set {
                this.interestIdsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("exceptInterestIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] exceptInterestIds {
            get {
                return this.exceptInterestIdsField;
            }
            set {
                this.exceptInterestIdsField = value;
            }
        }
    }
}

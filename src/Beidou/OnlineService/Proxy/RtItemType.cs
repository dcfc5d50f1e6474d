namespace GarveRel.Beidou.OnlineService.Proxy {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/nms/v2")]
    public class RtItemType {
        
        private int aliveDaysField;
        
        private RtRelationType[] rtRelationListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int aliveDays {
            get {
                return this.aliveDaysField;
            }
            set {
                this.aliveDaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("rtRelationList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RtRelationType[] rtRelationList {
            get {
                return this.rtRelationListField;
            }
            set {
                this.rtRelationListField = value;
            }
        }
    }
}

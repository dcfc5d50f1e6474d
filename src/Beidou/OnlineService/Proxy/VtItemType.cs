namespace GarveRel.Beidou.OnlineService.Proxy {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/nms/v2")]
    public class VtItemType {
        
        private long[] relatedPeopleIdsField;
        
        private long[] unRelatePeopleIdsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("relatedPeopleIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] relatedPeopleIds {
            get {
                return this.relatedPeopleIdsField;
            }
            set {
                this.relatedPeopleIdsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("unRelatePeopleIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] unRelatePeopleIds {
            get {
                return this.unRelatePeopleIdsField;
            }
            set {
                this.unRelatePeopleIdsField = value;
            }
        }
    }
}

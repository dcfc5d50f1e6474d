namespace GarveRel.Beidou.OnlineService.Proxy {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/nms/v2")]
    public class RtRelationType {
        
        private int relationTypeField;
        
        private long fcPlanIdField;
        
        private string fcPlanNameField;
        
        private long fcUnitIdField;
        
        private bool fcUnitIdFieldSpecified;
        
        private string fcUnitNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int relationType {
            get {
                return this.relationTypeField;
            }
            set {
                this.relationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long fcPlanId {
            get {
                return this.fcPlanIdField;
            }
            set {
                this.fcPlanIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fcPlanName {
            get {
                return this.fcPlanNameField;
            }
            set {
                this.fcPlanNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long fcUnitId {
            get {
                return this.fcUnitIdField;
            }
            set {
                this.fcUnitIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fcUnitIdSpecified {
            get {
                return this.fcUnitIdFieldSpecified;
            }
            set {
                this.fcUnitIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fcUnitName {
            get {
                return this.fcUnitNameField;
            }
            set {
                this.fcUnitNameField = value;
            }
        }
    }
}

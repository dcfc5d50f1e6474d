namespace com.phoenix.v2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v2")]
    public class FolderMonitor {
        
        private long folderIdField;
        
        private bool folderIdFieldSpecified;
        private Monitor[] monitorsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long folderId {
            get {
                return this.folderIdField;
            }
            set {
                this.folderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool folderIdSpecified {
            get {
                return this.folderIdFieldSpecified;
            }
            set {
                this.folderIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("monitors", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Monitor[] monitors {
            get {
                return this.monitorsField;
            }
            set {
                this.monitorsField = value;
            }
        }
    }
}

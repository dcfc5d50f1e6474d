namespace com.phoenix.v3 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v3")]
    public class FilePathType {
        
        private string accountFilePathField;
        private string accountFileMd5Field;
        private string campaignFilePathField;
        private string campaignFileMd5Field;
        private string adgroupFilePathField;
        private string adgroupFileMd5Field;
        private string keywordFilePathField;
        private string keywordFileMd5Field;
        private string creativeFilePathField;
        private string creativeFileMd5Field;
        private string[] newCreativeFilePathsField;
        private string[] newCreativeFileMd5sField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string accountFilePath {
            get {
                return this.accountFilePathField;
            }
            set {
                this.accountFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string accountFileMd5 {
            get {
                return this.accountFileMd5Field;
            }
            set {
                this.accountFileMd5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string campaignFilePath {
            get {
                return this.campaignFilePathField;
            }
            set {
                this.campaignFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string campaignFileMd5 {
            get {
                return this.campaignFileMd5Field;
            }
            set {
                this.campaignFileMd5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string adgroupFilePath {
            get {
                return this.adgroupFilePathField;
            }
            set {
                this.adgroupFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string adgroupFileMd5 {
            get {
                return this.adgroupFileMd5Field;
            }
            set {
                this.adgroupFileMd5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string keywordFilePath {
            get {
                return this.keywordFilePathField;
            }
            set {
                this.keywordFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string keywordFileMd5 {
            get {
                return this.keywordFileMd5Field;
            }
            set {
                this.keywordFileMd5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string creativeFilePath {
            get {
                return this.creativeFilePathField;
            }
            set {
                this.creativeFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string creativeFileMd5 {
            get {
                return this.creativeFileMd5Field;
            }
            set {
                this.creativeFileMd5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("newCreativeFilePaths", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] newCreativeFilePaths {
            get {
                return this.newCreativeFilePathsField;
            }
            set {
                this.newCreativeFilePathsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("newCreativeFileMd5s", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] newCreativeFileMd5s {
            get {
                return this.newCreativeFileMd5sField;
            }
            set {
                this.newCreativeFileMd5sField = value;
            }
        }
    }
}

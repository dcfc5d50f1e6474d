#pragma warning disable 1591

namespace com.phoenix.v3 {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v3")]
    [System.Runtime.Serialization.DataContractAttribute()]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string accountFilePath {
            get {
                return this.accountFilePathField;
            }
            set {
                this.accountFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string accountFileMd5 {
            get {
                return this.accountFileMd5Field;
            }
            set {
                this.accountFileMd5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string campaignFilePath {
            get {
                return this.campaignFilePathField;
            }
            set {
                this.campaignFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string campaignFileMd5 {
            get {
                return this.campaignFileMd5Field;
            }
            set {
                this.campaignFileMd5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string adgroupFilePath {
            get {
                return this.adgroupFilePathField;
            }
            set {
                this.adgroupFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string adgroupFileMd5 {
            get {
                return this.adgroupFileMd5Field;
            }
            set {
                this.adgroupFileMd5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string keywordFilePath {
            get {
                return this.keywordFilePathField;
            }
            set {
                this.keywordFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string keywordFileMd5 {
            get {
                return this.keywordFileMd5Field;
            }
            set {
                this.keywordFileMd5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string creativeFilePath {
            get {
                return this.creativeFilePathField;
            }
            set {
                this.creativeFilePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string creativeFileMd5 {
            get {
                return this.creativeFileMd5Field;
            }
            set {
                this.creativeFileMd5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("newCreativeFilePaths", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string[] newCreativeFilePaths {
            get {
                return this.newCreativeFilePathsField;
            }
            set {
                this.newCreativeFilePathsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("newCreativeFileMd5s", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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

#pragma warning restore 1591

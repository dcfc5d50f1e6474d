#pragma warning disable 1591

namespace com.phoenix.v2 {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/sms/v3")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CampaignType {
        
        private long campaignIdField;
        private bool campaignIdFieldSpecified;
        private string campaignNameField;
        private double budgetField;
        private bool budgetFieldSpecified;
        private int[] regionTargetField;
        private string[] negativeWordsField;
        private string[] exactNegativeWordsField;
        private ScheduleType[] scheduleField;
        private OfflineTimeType[] budgetOfflineTimeField;
        private string[] excludeIpField;
        private int showProbField;
        private bool showProbFieldSpecified;
        private int deviceField;
        private bool deviceFieldSpecified;
        private double priceRatioField;
        private bool priceRatioFieldSpecified;
        private bool pauseField;
        private bool pauseFieldSpecified;
        private int statusField;
        private bool statusFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public long campaignId {
            get {
                return this.campaignIdField;
            }
            set {
                this.campaignIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool campaignIdSpecified {
            get {
                return this.campaignIdFieldSpecified;
            }
            set {
                this.campaignIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string campaignName {
            get {
                return this.campaignNameField;
            }
            set {
                this.campaignNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public double budget {
            get {
                return this.budgetField;
            }
            set {
                this.budgetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool budgetSpecified {
            get {
                return this.budgetFieldSpecified;
            }
            set {
                this.budgetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("regionTarget", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int[] regionTarget {
            get {
                return this.regionTargetField;
            }
            set {
                this.regionTargetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("negativeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string[] negativeWords {
            get {
                return this.negativeWordsField;
            }
            set {
                this.negativeWordsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("exactNegativeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string[] exactNegativeWords {
            get {
                return this.exactNegativeWordsField;
            }
            set {
                this.exactNegativeWordsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("schedule", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public ScheduleType[] schedule {
            get {
                return this.scheduleField;
            }
            set {
                this.scheduleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("budgetOfflineTime", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public OfflineTimeType[] budgetOfflineTime {
            get {
                return this.budgetOfflineTimeField;
            }
            set {
                this.budgetOfflineTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("excludeIp", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string[] excludeIp {
            get {
                return this.excludeIpField;
            }
            set {
                this.excludeIpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int showProb {
            get {
                return this.showProbField;
            }
            set {
                this.showProbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool showProbSpecified {
            get {
                return this.showProbFieldSpecified;
            }
            set {
                this.showProbFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool deviceSpecified {
            get {
                return this.deviceFieldSpecified;
            }
            set {
                this.deviceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public double priceRatio {
            get {
                return this.priceRatioField;
            }
            set {
                this.priceRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool priceRatioSpecified {
            get {
                return this.priceRatioFieldSpecified;
            }
            set {
                this.priceRatioFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public bool pause {
            get {
                return this.pauseField;
            }
            set {
                this.pauseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool pauseSpecified {
            get {
                return this.pauseFieldSpecified;
            }
            set {
                this.pauseFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591

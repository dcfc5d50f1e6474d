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
    public class AccountInfoType
    {
        private long useridField;
        private bool useridFieldSpecified;
        private double balanceField;
        private bool balanceFieldSpecified;
        private double costField;
        private bool costFieldSpecified;
        private double paymentField;
        private bool paymentFieldSpecified;
        private double budgetTypeField;
        private bool budgetTypeFieldSpecified;
        private double budgetField;
        private bool budgetFieldSpecified;
        private int[] regionTargetField;
        private string[] excludeIpField;
        private string[] openDomainsField;
        private string regDomainField;
        private OfflineTimeType[] budgetOfflineTimeField;
        private double[] weeklyBudgetField;
        private OptType optField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public long userid
        {
            get
            {
                return this.useridField;
            }
            set
            {
                this.useridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool useridSpecified
        {
            get
            {
                return this.useridFieldSpecified;
            }
            set
            {
                this.useridFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)] 
        public double balance
        {
            get
            {
                return this.balanceField;
            }
            set
            {
                this.balanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool balanceSpecified
        {
            get
            {
                return this.balanceFieldSpecified;
            }
            set
            {
                this.balanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)] 
        public double cost
        {
            get
            {
                return this.costField;
            }
            set
            {
                this.costField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool costSpecified
        {
            get
            {
                return this.costFieldSpecified;
            }
            set
            {
                this.costFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)] 
        public double payment
        {
            get
            {
                return this.paymentField;
            }
            set
            {
                this.paymentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool paymentSpecified
        {
            get
            {
                return this.paymentFieldSpecified;
            }
            set
            {
                this.paymentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)] 
        public double budgetType
        {
            get
            {
                return this.budgetTypeField;
            }
            set
            {
                this.budgetTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool budgetTypeSpecified
        {
            get
            {
                return this.budgetTypeFieldSpecified;
            }
            set
            {
                this.budgetTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)] 
        public double budget
        {
            get
            {
                return this.budgetField;
            }
            set
            {
                this.budgetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        public bool budgetSpecified
        {
            get
            {
                return this.budgetFieldSpecified;
            }
            set
            {
                this.budgetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("regionTarget", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)] 
        public int[] regionTarget
        {
            get
            {
                return this.regionTargetField;
            }
            set
            {
                this.regionTargetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("excludeIp", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)] 
        public string[] excludeIp
        {
            get
            {
                return this.excludeIpField;
            }
            set
            {
                this.excludeIpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("openDomains", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)] 
        public string[] openDomains
        {
            get
            {
                return this.openDomainsField;
            }
            set
            {
                this.openDomainsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)] 
        public string regDomain
        {
            get
            {
                return this.regDomainField;
            }
            set
            {
                this.regDomainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("budgetOfflineTime", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)] 
        public OfflineTimeType[] budgetOfflineTime
        {
            get
            {
                return this.budgetOfflineTimeField;
            }
            set
            {
                this.budgetOfflineTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("weeklyBudget", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)] 
        public double[] weeklyBudget
        {
            get
            {
                return this.weeklyBudgetField;
            }
            set
            {
                this.weeklyBudgetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://api.baidu.com/sem/common/v2", Order=12)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)] 
        public OptType opt
        {
            get
            {
                return this.optField;
            }
            set
            {
                this.optField = value;
            }
        }
    }
}

#pragma warning restore 1591

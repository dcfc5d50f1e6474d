namespace GarveRel.Beidou.OnlineService.Proxy {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/nms/v2")]
    public class TradeSitePriceType {
        
        private long groupIdField;
        
        private TradePriceType[] tradePriceListField;
        
        private SitePriceType[] sitePriceListField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("tradePriceList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TradePriceType[] tradePriceList {
            get {
                return this.tradePriceListField;
            }
            set {
                this.tradePriceListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sitePriceList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SitePriceType[] sitePriceList {
            get {
                return this.sitePriceListField;
            }
            set {
                this.sitePriceListField = value;
            }
        }
    }
}

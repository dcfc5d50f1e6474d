using System.Xml.Serialization;


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/nms/v2")]
public class KRResponse {
    
    private KRResultType[] recommWordVosField;
    
    private RelatedWordType[] relatedWordVosField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("recommWordVos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public KRResultType[] recommWordVos {
        get {
            return this.recommWordVosField;
        }
        set {
            this.recommWordVosField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("relatedWordVos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public RelatedWordType[] relatedWordVos {
        get {
            return this.relatedWordVosField;
        }
        set {
            this.relatedWordVosField = value;
        }
    }
}

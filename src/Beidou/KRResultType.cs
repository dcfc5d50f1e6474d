using System.Xml.Serialization;


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.baidu.com/sem/nms/v2")]
public class KRResultType {
    
    private string wordField;
    
    private long avgShowCntField;
    
    private long uvField;
    
    private int cmpDegreeField;
    
    private string kwRootField;
    
    private long reasonIdField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string word {
        get {
            return this.wordField;
        }
        set {
            this.wordField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public long avgShowCnt {
        get {
            return this.avgShowCntField;
        }
        set {
            this.avgShowCntField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public long uv {
        get {
            return this.uvField;
        }
        set {
            this.uvField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int cmpDegree {
        get {
            return this.cmpDegreeField;
        }
        set {
            this.cmpDegreeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string kwRoot {
        get {
            return this.kwRootField;
        }
        set {
            this.kwRootField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public long reasonId {
        get {
            return this.reasonIdField;
        }
        set {
            this.reasonIdField = value;
        }
    }
}

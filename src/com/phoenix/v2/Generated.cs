/*
 * Defines the data shapes used in request and response headers: an authentication header, a
 * response header carrying status, quota and a list of failures, a failure entry, and a response
 * holding a single string. The header types derive from SoapHeader so they can travel as SOAP
 * headers. Each member carries both an XmlElement and a DataMember Order, so the XML serializer
 * and the data-contract serializer write elements in the same fixed order. A bool property named
 * after a member plus "Specified" follows the XmlSerializer convention: it decides whether that
 * value is written and tells whether it was present when read. These flags are excluded from both
 * serializers.
 */
using System.Xml.Serialization;

#pragma warning disable 1591

namespace com.phoenix.v2 {

/// <remarks/>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
[global::System.Runtime.Serialization.DataContractAttribute()]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public partial class AuthHeader : global::System.Web.Services.Protocols.SoapHeader {

    /// <summary>
    /// Written first (Order 0) in the authentication header, followed by password, token, target,
    /// accessToken and account_type in Order 1 to 5.
    /// </summary>
    private string usernameField;

    /// <summary>
    /// Kept as a plain string and written as element Order 1 whenever it is non-null.
    /// </summary>
    private string passwordField;

    private string tokenField;

    /// <summary>
    /// Order 3 in the header; like the other strings, a null value leaves the element out of the
    /// XML output.
    /// </summary>
    private string targetField;

    private string accessTokenField;

    /// <summary>
    /// A value type, so it is always 0 rather than null when unset; account_typeFieldSpecified
    /// tells an unset 0 from a real one in XML.
    /// </summary>
    private int account_typeField;

    /// <summary>
    /// When false, XmlSerializer leaves account_type out entirely. The data-contract serializer
    /// ignores this flag and always writes account_type.
    /// </summary>
    private bool account_typeFieldSpecified;

    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string username {
        // Plain accessor pairs with no checks, so any value, including null, is stored and
        // serialized as given.
        get {
            return this.usernameField;
        }
        set {
            this.usernameField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string password {
        get {
            return this.passwordField;
        }
        set {
            this.passwordField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string token {
        get {
            return this.tokenField;
        }
        set {
            this.tokenField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public string target {
        get {
            return this.targetField;
        }
        set {
            this.targetField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public string accessToken {
        get {
            return this.accessTokenField;
        }
        set {
            this.accessTokenField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
    public int account_type {
        get {
            return this.account_typeField;
        }
        set {
            this.account_typeField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
    public bool account_typeSpecified {
        get {
            return this.account_typeFieldSpecified;
        }
        set {
            this.account_typeFieldSpecified = value;
        }
    }
}

/// <remarks/>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
[global::System.Runtime.Serialization.DataContractAttribute()]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public partial class ResHeader : global::System.Web.Services.Protocols.SoapHeader {

    /// <summary>
    /// First element of the response header; read and written as a plain string.
    /// </summary>
    private string descField;

    /// <summary>
    /// XmlElement("failures") on an array writes each Failure as its own repeated failures element
    /// with no wrapper; a null array writes none.
    /// </summary>
    private Failure[] failuresField;

    /// <summary>
    /// Paired with oprsFieldSpecified, so an absent count reads as 0 with the flag false rather
    /// than failing.
    /// </summary>
    private int oprsField;

    private bool oprsFieldSpecified;

    /// <summary>
    /// Same pattern as oprs: the value and its flag are set together when the element is present.
    /// </summary>
    private int oprtimeField;

    private bool oprtimeFieldSpecified;

    /// <summary>
    /// AccountServiceEncap passes this value to SetQuota after an account read without checking
    /// quotaSpecified, so an absent quota arrives there as 0.
    /// </summary>
    private int quotaField;

    private bool quotaFieldSpecified;

    /// <summary>
    /// Passed to SetRQuota in the same way as quota, so an absent value also arrives as 0.
    /// </summary>
    private int rquotaField;

    private bool rquotaFieldSpecified;

    /// <summary>
    /// Has no Specified flag, so XmlSerializer always writes status, as 0 when it was never set.
    /// </summary>
    private int statusField;

    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string desc {
        // Accessors here mirror the field one to one; the Specified properties below are the only
        // extra state.
        get {
            return this.descField;
        }
        set {
            this.descField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
    [global::System.Xml.Serialization.XmlElementAttribute("failures", Order=1)]
    public Failure[] failures {
        get {
            return this.failuresField;
        }
        set {
            this.failuresField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public int oprs {
        get {
            return this.oprsField;
        }
        set {
            this.oprsField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
    public bool oprsSpecified {
        get {
            return this.oprsFieldSpecified;
        }
        set {
            this.oprsFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public int oprtime {
        get {
            return this.oprtimeField;
        }
        set {
            this.oprtimeField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
    public bool oprtimeSpecified {
        get {
            return this.oprtimeFieldSpecified;
        }
        set {
            this.oprtimeFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public int quota {
        get {
            return this.quotaField;
        }
        set {
            this.quotaField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
    public bool quotaSpecified {
        // Set by XmlSerializer to true when quota is present in a message; nothing in
        // AccountServiceEncap reads it.
        get {
            return this.quotaFieldSpecified;
        }
        set {
            this.quotaFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
    public int rquota {
        get {
            return this.rquotaField;
        }
        set {
            this.rquotaField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Runtime.Serialization.IgnoreDataMemberAttribute()]
    public bool rquotaSpecified {
        get {
            return this.rquotaFieldSpecified;
        }
        set {
            this.rquotaFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
    public int status {
        // The last element (Order 6), written after every counter.
        get {
            return this.statusField;
        }
        set {
            this.statusField = value;
        }
    }
}

/// <remarks/>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
[global::System.Runtime.Serialization.DataContractAttribute()]
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public partial class Failure {

    /// <summary>
    /// Failure has no XmlRoot attribute, so it appears only inside another element, such as
    /// ResHeader's failures list.
    /// </summary>
    private int codeField;

    /// <summary>
    /// The four Failure members are written in the order code, message, position, content, fixed by
    /// Order 0 to 3.
    /// </summary>
    private string messageField;

    /// <summary>
    /// Stored as a string, not a number, so it is passed on as received.
    /// </summary>
    private string positionField;

    private string contentField;

    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public int code {
        get {
            return this.codeField;
        }
        set {
            this.codeField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string message {
        get {
            return this.messageField;
        }
        set {
            this.messageField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string position {
        get {
            return this.positionField;
        }
        set {
            this.positionField = value;
        }
    }
    
    /// <remarks/>
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
    [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public string content {
        get {
            return this.contentField;
        }
        set {
            this.contentField = value;
        }
    }
}

/// <remarks/>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://api.baidu.com/sem/sms/v2")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="https://api.baidu.com/sem/sms/v2", IsNullable=false)]
[global::System.Runtime.Serialization.DataContractAttribute()]
public partial class deleteMonitorWordResponse {

    /// <summary>
    /// Belongs to a different XML namespace than the header types, and AnonymousType means its type
    /// name is not written to the schema as a named type.
    /// </summary>
    private string responseField;

    /// <remarks/>
    [global::System.Xml.Serialization.XmlElementAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
    public string response {
        // A missing element leaves this null.
        get {
            return this.responseField;
        }
        set {
            this.responseField = value;
        }
    }
}
}
#pragma warning restore 1591

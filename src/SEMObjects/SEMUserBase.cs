using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace GarveRel.SEMObjects
{
  /// <summary>
  /// A user of a search engine: the login (user name, password, token, target account) and what
  /// the login returned (roles, token user, UC id, session). Its children are its accounts.
  /// </summary>
  [Serializable]
  public abstract class SEMUserBase : SEMObjectBase
  {
    /// <summary>
    /// The hash of the password as stored; when empty, the users hash Password on reading.
    /// </summary>
    protected string hashedPsd;

    protected SEMUserBase()
    {
    }

    protected SEMUserBase(long id)
      : base(id)
    {
    }

    public override SEMObjectType ObjectType
    {
      get { return SEMObjectType.User; }
    }

    /// <summary>
    /// The account the user works on.
    /// </summary>
    public abstract string Target { get; set; }

    public abstract string UserName { get; set; }

    public abstract string Password { get; set; }

    public abstract string HashedPsd { get; set; }

    public abstract string Token { get; }

    /// <summary>
    /// The user's accounts: its children.
    /// </summary>
    [Browsable(false)]
    [XmlIgnore]
    public SEMObjectCollection<SEMObjectBase> Accounts
    {
      get { return this.Children; }
    }

    /// <summary>
    /// The role levels the login returned.
    /// </summary>
    [Browsable(false)]
    public int[] UserRoles { get; set; }

    [Browsable(false)]
    public bool IsTokenUser { get; set; }

    [Browsable(false)]
    public long UcID { get; set; }

    /// <summary>
    /// Session of the login; while set, it is sent in place of the password.
    /// </summary>
    [Browsable(false)]
    [XmlIgnore]
    public string SessionID { get; set; }
  }
}

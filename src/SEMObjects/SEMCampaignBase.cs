using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace GarveRel.SEMObjects
{
  /// <summary>
  /// A campaign of an account. Its children are its ad groups.
  /// </summary>
  [Serializable]
  public abstract class SEMCampaignBase : SEMObjectBase
  {
    protected SEMCampaignBase()
    {
    }

    protected SEMCampaignBase(long id)
      : base(id)
    {
    }

    public override SEMObjectType ObjectType
    {
      get { return SEMObjectType.Campaign; }
    }

    /// <summary>
    /// When the campaign was last downloaded; null when never.
    /// </summary>
    [Browsable(false)]
    public DateTime? LastDownloadDate { get; set; }

    [Browsable(false)]
    [XmlIgnore]
    public SEMAccountBase ParentAccount
    {
      get { return (SEMAccountBase)Parent; }
      set { Parent = value; }
    }

    /// <summary>
    /// The ad groups of the campaign: its children.
    /// </summary>
    [Browsable(false)]
    [XmlIgnore]
    public virtual SEMObjectCollection<SEMObjectBase> AdGroups
    {
      get { return Children; }
      set { Children = value; }
    }
  }
}

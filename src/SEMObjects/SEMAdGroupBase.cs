using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace GarveRel.SEMObjects
{
  /// <summary>
  /// An ad group of a campaign. Its ads are its children; its keywords stand in a collection of
  /// their own, whose changes reach the management and change services as the children's do.
  /// </summary>
  [Serializable]
  public abstract class SEMAdGroupBase : SEMObjectBase
  {
    [NonSerialized()]
    private SEMObjectCollection<SEMOrderItemBase> keywords;

    protected SEMAdGroupBase()
    {
    }

    protected SEMAdGroupBase(long id)
      : base(id)
    {
    }

    public override SEMObjectType ObjectType
    {
      get { return SEMObjectType.AdGroup; }
    }

    [Browsable(false)]
    [XmlIgnore]
    public SEMCampaignBase ParentCampaign
    {
      get { return (SEMCampaignBase)Parent; }
      set { Parent = value; }
    }

    /// <summary>
    /// The ads of the ad group: its children.
    /// </summary>
    [Browsable(false)]
    [XmlIgnore]
    public virtual SEMObjectCollection<SEMObjectBase> Ads
    {
      get { return Children; }
      set { Children = value; }
    }

    /// <summary>
    /// The keywords of the ad group; reading it creates the collection.
    /// </summary>
    [Browsable(false)]
    [XmlIgnore]
    public virtual SEMObjectCollection<SEMOrderItemBase> Keywords
    {
      get
      {
        EnsureKeywordsCollection();
        return keywords;
      }
      set
      {
        if (keywords != null)
        {
          keywords.CollectionChanging -= new CollectionChangeEventHandler(this.OnKeywordsCollectionChanging);
          keywords.CollectionChanged -= new CollectionChangeEventHandler(this.OnKeywordsCollectionChanged);
          keywords.CollectionBatchChanging -= new CollectionBatchChangeEventHandler(this.OnKeywordsCollectionBatchChanging);
          keywords.CollectionBatchChanged -= new CollectionBatchChangeEventHandler(this.OnKeywordsCollectionBatchChanged);
        }
        keywords = value;
        OnNewKeywordsCollection();
      }
    }

    /// <summary>
    /// Whether the keyword collection has been created.
    /// </summary>
    [Browsable(false)]
    public virtual bool IsKeywordsPopulated
    {
      get { return keywords != null; }
    }

    protected virtual void EnsureKeywordsCollection()
    {
      if (keywords == null)
      {
        lock (this)
        {
          if (keywords == null)
          {
            keywords = new SEMObjectCollection<SEMOrderItemBase>(this);
            OnNewKeywordsCollection();
          }
        }
      }
    }

    /// <summary>
    /// The children are the ads, so a Phoenix ad group's children load its ads (its
    /// ChildObjectDetailType names its keywords, which Keywords holds).
    /// </summary>
    protected override void OnNewChildrenCollection()
    {
      base.OnNewChildrenCollection();
      if (IsChildrenPopulated && SearchEngineID == SearchEngineType.Phoenix)
      {
        Children.ElementType = SEMObjectDetailType.PhoenixAd;
      }
    }

    protected virtual void OnNewKeywordsCollection()
    {
      if (keywords != null)
      {
        keywords.CollectionChanging += new CollectionChangeEventHandler(this.OnKeywordsCollectionChanging);
        keywords.CollectionChanged += new CollectionChangeEventHandler(this.OnKeywordsCollectionChanged);
        keywords.CollectionBatchChanging += new CollectionBatchChangeEventHandler(this.OnKeywordsCollectionBatchChanging);
        keywords.CollectionBatchChanged += new CollectionBatchChangeEventHandler(this.OnKeywordsCollectionBatchChanged);
      }
    }

    private void OnKeywordsCollectionChanging(object sender, CollectionChangeEventArgs e)
    {
      OnSEMObjectCollectionChanging<SEMOrderItemBase>(keywords, e);
    }

    private void OnKeywordsCollectionChanged(object sender, CollectionChangeEventArgs e)
    {
      OnSEMObjectCollectionChanged<SEMOrderItemBase>(keywords, e);
    }

    private void OnKeywordsCollectionBatchChanging(object sender, CollectionBatchChangeEventArgs e)
    {
      OnSEMObjectCollectionBatchChanging<SEMOrderItemBase>(keywords, e);
    }

    private void OnKeywordsCollectionBatchChanged(object sender, CollectionBatchChangeEventArgs e)
    {
      OnSEMObjectCollectionBatchChanged<SEMOrderItemBase>(keywords, e);
    }
  }
}

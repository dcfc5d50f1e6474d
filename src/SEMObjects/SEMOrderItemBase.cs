using System;

namespace GarveRel.SEMObjects
{
  /// <summary>
  /// A keyword (order item) of an ad group.
  /// </summary>
  [Serializable]
  public abstract class SEMOrderItemBase : SEMObjectBase
  {
    protected SEMOrderItemBase()
    {
    }

    protected SEMOrderItemBase(long id)
      : base(id)
    {
    }

    public override SEMObjectType ObjectType
    {
      get { return SEMObjectType.OrderItem; }
    }

    public override bool IsLeafObject
    {
      get { return true; }
    }

    /// <summary>
    /// An ad group holds its keywords in Keywords (its children are its ads).
    /// </summary>
    public override void RemoveFromParent()
    {
      SEMAdGroupBase adGroup = Parent as SEMAdGroupBase;
      if (adGroup != null && adGroup.IsKeywordsPopulated)
      {
        adGroup.Keywords.Remove(this);
      }
    }
  }
}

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
  }
}

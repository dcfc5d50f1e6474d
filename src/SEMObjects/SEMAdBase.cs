/*
 * Base for ad objects: marks them as leaf objects of type Ad and exposes their parent as an ad
 * group, kept in the inherited Parent slot.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace GarveRel.SEMObjects
{
  /// <summary>
  /// An ad (creative) of an ad group.
  /// </summary>
  [Serializable]
  public abstract class SEMAdBase : SEMObjectBase
  {
    protected SEMAdBase()
    {
    }

    protected SEMAdBase(long id)
      : base(id)
    {
    }

    public override SEMObjectType ObjectType
    {
      get { return SEMObjectType.Ad; }
    }

    public override bool IsLeafObject
    {
      get { return true; }
    }

    [Browsable(false)]
    [XmlIgnore]
    public SEMAdGroupBase ParentAdGroup
    {
      // A direct cast, so it throws InvalidCastException when Parent holds something other than an
      // SEMAdGroupBase; a null Parent gives null.
      get { return (SEMAdGroupBase)Parent; }
      set { Parent = value; }
    }
  }
}

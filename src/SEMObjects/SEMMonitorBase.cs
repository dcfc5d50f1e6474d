using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace GarveRel.SEMObjects
{
  /// <summary>
  /// A monitor: an object watched in a monitor folder, which is its parent.
  /// </summary>
  [Serializable]
  public abstract class SEMMonitorBase : SEMObjectBase
  {
    protected SEMMonitorBase()
    {
    }

    protected SEMMonitorBase(long id)
      : base(id)
    {
    }

    public override SEMObjectType ObjectType
    {
      get { return SEMObjectType.Monitor; }
    }

    public override bool IsLeafObject
    {
      get { return true; }
    }

    [Browsable(false)]
    [XmlIgnore]
    public SEMObjectBase ParentFolder
    {
      get { return Parent; }
      set { Parent = value; }
    }
  }
}

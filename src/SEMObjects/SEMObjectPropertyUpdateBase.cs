using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjects
{
  /// <summary>
  /// Turns an edit of one property on a set of objects into the updates to store: which property
  /// (as the database names it) of which objects. By default a property is stored under its own
  /// name on the objects themselves; an object type whose property maps otherwise overrides
  /// TryTransformPropertyName and TryQeurySpecialUpdateData.
  /// </summary>
  public abstract class SEMObjectPropertyUpdateBase
  {
    /// <summary>
    /// Names the object and the stored property behind a property of semObj.
    /// </summary>
    public virtual bool TryTransformPropertyName(SEMObjectBase semObj, out SEMObjectBase targetSemObj, string sourcePropName, out string dbPropName)
    {
      targetSemObj = semObj;
      dbPropName = sourcePropName;
      return true;
    }

    /// <summary>
    /// Lists the updates for setting propertyName on semObjs; false when there is none.
    /// </summary>
    public virtual bool TryQueryUpdateData(IEnumerable<SEMObjectBase> semObjs, string propertyName, out List<KeyValuePair<string, IEnumerable<SEMObjectBase>>> updateData)
    {
      if (null == semObjs || 0 == semObjs.Count())
      {
        updateData = null;
        return false;
      }

      updateData = new List<KeyValuePair<string, IEnumerable<SEMObjectBase>>>();
      if (!TryQeurySpecialUpdateData(semObjs, propertyName, updateData))
      {
        AddItem(updateData, propertyName, semObjs);
      }

      return updateData.Count > 0;
    }

    /// <summary>
    /// Adds the updates of a property that does not map to itself; false when propertyName is
    /// not such a property.
    /// </summary>
    protected virtual bool TryQeurySpecialUpdateData(IEnumerable<SEMObjectBase> semObjs, string propertyName, List<KeyValuePair<string, IEnumerable<SEMObjectBase>>> updateData)
    {
      return false;
    }

    /// <summary>
    /// Queues the update of propertyName on semObjs, unless there is no object to update.
    /// </summary>
    protected void AddItem(List<KeyValuePair<string, IEnumerable<SEMObjectBase>>> updateData, string propertyName, IEnumerable<SEMObjectBase> semObjs)
    {
      if (semObjs != null && semObjs.Any())
      {
        updateData.Add(new KeyValuePair<string, IEnumerable<SEMObjectBase>>(propertyName, semObjs));
      }
    }
  }
}

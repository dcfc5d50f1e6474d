/*
 * Applies keyword property updates to monitors by unwrapping each monitor's MonitorObject as a
 * PhoenixOrderItem and running the inherited keyword mapping on it. As a result, the target object
 * and the grouped objects are order items, not the monitors passed in.
 */
namespace GarveRel.PhoenixManagementObjects
{
    using System.Linq;
    using System.Collections.Generic;

    using GarveRel.Shared;
    using GarveRel.SEMObjects;
    
    public class PhoenixMonitorPropertyUpdate : PhoenixKeywordPropertyUpdate
    {
        public override bool TryTransformPropertyName(SEMObjectBase semObj, out SEMObjectBase targetSemObj, string sourcePropName, out string dbPropName)
        {
            var monitor = semObj as PhoenixMonitor;
            var obj = monitor.MonitorObject as PhoenixOrderItem;
            return base.TryTransformPropertyName(obj, out targetSemObj, sourcePropName, out dbPropName);
        }

        public override bool TryQueryUpdateData(IEnumerable<SEMObjectBase> semObjs, string propertyName, out List<KeyValuePair<string, IEnumerable<SEMObjectBase>>> updateData)
        {
            // Null or empty input gives false with updateData left null, so callers must check the
            // return value before reading it.
            if(null == semObjs || 0 == semObjs.Count())
            {
                updateData = null;
                return false;
            }

            var objs = new List<SEMObjectBase>();
            // Each element must be a PhoenixMonitor or the foreach cast throws; monitors whose
            // object is not an order item are skipped.
            foreach(PhoenixMonitor monitor in semObjs)
            {
                var order = monitor.MonitorObject as PhoenixOrderItem;
                if(null != order)
                {
                    objs.Add(order);
                }
            }

            updateData = new List<KeyValuePair<string, IEnumerable<SEMObjectBase>>>();
            // When the keyword special path does not handle the property, the order items are
            // grouped under the unchanged property name.
            if(!TryQeurySpecialUpdateData(objs, propertyName, updateData))
            {
                AddItem(updateData, propertyName, objs);
            }

            return updateData.Count > 0;
        }
    }
}

/*
 * Internal conversion contract with the same five overload shapes as the public conversion
 * interface. It covers single or many objects, an optional target detail type, an optional
 * destination parent, and an includeChildren flag on every overload.
 */
using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    internal interface ISEMObjectConversionEngine
    {
        SEMObjectBase ConvertTo(SEMObjectBase from, bool includeChildren);

        IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> from, bool includeChildren);

        SEMObjectBase ConvertTo(SEMObjectBase from, SEMObjectDetailType targetType, bool includeChildren);

        IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> from, SEMObjectDetailType targetType, bool includeChildren);

        /// <summary>
        /// This is the only overload that receives a destination parent.
        /// </summary>
        IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren);
    }
}

/*
 * Public contract for turning SEM objects into other SEM objects. There are overloads for one
 * object or a sequence, with or without an explicit detail type. One overload also takes a
 * destination parent. The includeChildren flag on each overload says whether children are
 * converted too.
 */
using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    public interface ISEMObjectConversion
    {
        SEMObjectBase ConvertTo(SEMObjectBase fromObject, bool includeChildren);

        IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> fromObjects, bool includeChildren);

        IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> fromObjects, SEMObjectDetailType targetType, bool includeChildren);

        /// <summary>
        /// Adds the parent under which the converted objects are placed.
        /// </summary>
        IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> fromObjects, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren);

        SEMObjectBase ConvertTo(SEMObjectBase fromObject, SEMObjectDetailType targetType, bool includeChildren);
    }
}

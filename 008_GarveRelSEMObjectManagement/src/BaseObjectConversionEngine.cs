using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// A conversion engine of one search engine. Subclasses convert single objects; a list is
    /// converted item by item, and items that convert to null are left out.
    /// </summary>
    internal abstract class BaseObjectConversionEngine : ISEMObjectConversionEngine
    {
        public abstract SEMObjectBase ConvertTo(SEMObjectBase from, bool includeChildren);

        public abstract SEMObjectBase ConvertTo(SEMObjectBase from, SEMObjectDetailType targetType, bool includeChildren);

        public abstract SEMObjectBase ConvertTo(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren);

        public virtual IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> from, bool includeChildren)
        {
            var results = new List<SEMObjectBase>();
            foreach (SEMObjectBase source in from)
            {
                SEMObjectBase converted = ConvertTo(source, includeChildren);
                if (converted != null)
                {
                    results.Add(converted);
                }
            }
            return results;
        }

        public virtual IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> from, SEMObjectDetailType targetType, bool includeChildren)
        {
            var results = new List<SEMObjectBase>();
            foreach (SEMObjectBase source in from)
            {
                SEMObjectBase converted = ConvertTo(source, targetType, includeChildren);
                if (converted != null)
                {
                    results.Add(converted);
                }
            }
            return results;
        }

        public virtual IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            var results = new List<SEMObjectBase>();
            foreach (SEMObjectBase source in from)
            {
                SEMObjectBase converted = ConvertTo(source, toParent, targetType, includeChildren);
                if (converted != null)
                {
                    results.Add(converted);
                }
            }
            return results;
        }
    }
}

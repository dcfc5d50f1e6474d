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

        /// <summary>
        /// Converts the children of from, with their own children, into a new child collection of
        /// to: each child keeps its detail type and gets to as its parent while it is converted,
        /// and children that convert to null are left out. A source without children leaves the
        /// target's own collection in place.
        /// </summary>
        protected void ConvertChildren(SEMObjectBase from, SEMObjectBase to)
        {
            if (from.Children == null || from.Children.Count == 0)
            {
                return;
            }
            to.Children = new SEMObjectCollection<SEMObjectBase>(to);
            foreach (SEMObjectBase child in from.Children)
            {
                SEMObjectBase converted = ConvertTo(child, to, child.ObjectDetailType, true);
                if (converted != null)
                {
                    to.Children.Add(converted);
                }
            }
        }
    }
}

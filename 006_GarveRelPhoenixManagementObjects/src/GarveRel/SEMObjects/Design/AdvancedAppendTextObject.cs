using System.Collections.Generic;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Appending text for one kind of object. A derived class names the properties offered
    /// (GetEditProperties) and may narrow the objects a property applies to, map a property to
    /// the one stored on the object, and name the URL properties that get "http://" put in front.
    /// </summary>
    public abstract class AdvancedAppendTextObject<T> : IAdvancedAppendText where T : SEMObjectBase
    {
        public abstract IEnumerable<EditPropertyObject> GetEditProperties();

        public virtual bool IsReproducible()
        {
            return false;
        }

        public virtual bool TryGetTitlePrompt(out string titlePrompt)
        {
            titlePrompt = null;
            return false;
        }

        protected virtual IEnumerable<string> GetNeedHttpPrefixUrlProperties()
        {
            return new string[0];
        }

        /// <summary>
        /// Objects the property can be edited on; needCopy tells whether they will be copied.
        /// </summary>
        protected virtual IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property, bool needCopy)
        {
            return semObjs;
        }

        /// <summary>
        /// Property stored on the object for an offered property.
        /// </summary>
        protected virtual string GetAvailableProperty(string property)
        {
            return property;
        }
    }
}

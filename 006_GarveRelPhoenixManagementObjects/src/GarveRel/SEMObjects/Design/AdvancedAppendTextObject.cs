using System.Collections.Generic;
using System.Linq;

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

        /// <summary>
        /// The objects of type T the property applies to, the property to write and their new
        /// values (one per object, same order): appendText put after (atEnd) or before the current
        /// text, with "http://" in front for the URL properties that need it.
        /// </summary>
        public void RunAppendText(IEnumerable<SEMObjectBase> semObjs, string property, string appendText, bool atEnd, bool needCopy,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out List<string> results)
        {
            updateSemObjs = new List<SEMObjectBase>();
            results = new List<string>();
            targetProperty = GetAvailableProperty(property);
            bool needPrefix = GetNeedHttpPrefixUrlProperties().Contains(property);
            foreach (SEMObjectBase semObj in GetAvailableSemObjs(semObjs.Where(o => o is T), property, needCopy))
            {
                object value;
                string current = semObj.GetValue(targetProperty, out value) && value != null ? value.ToString() : string.Empty;
                string newValue = atEnd ? current + appendText : appendText + current;
                if (needPrefix)
                {
                    newValue = SEMObjectDesignUtils.AutoHttpPrefix(newValue);
                }
                if (newValue != current)
                {
                    updateSemObjs.Add(semObj);
                    results.Add(newValue);
                }
            }
        }
    }
}

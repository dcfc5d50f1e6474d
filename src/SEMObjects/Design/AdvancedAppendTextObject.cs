using System.Collections.Generic;
using System.Linq;
using GarveRel.DataAccess.FastReflection;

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
        /// Number of objects at least one of the properties can be appended to.
        /// </summary>
        public int GetAppendItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> properties, bool needCopy)
        {
            HashSet<SEMObjectBase> objects = new HashSet<SEMObjectBase>();
            foreach (string property in properties)
            {
                objects.UnionWith(GetAvailableSemObjs(OfType(semObjs), property, needCopy));
            }
            return objects.Count;
        }

        /// <summary>
        /// The objects whose property changes, the property to write and the new values (the
        /// text put before or after each current value; one per object, same order).
        /// </summary>
        public void RunAppendText(IEnumerable<SEMObjectBase> semObjs, string property, string appendText, bool before,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out List<string> results)
        {
            updateSemObjs = new List<SEMObjectBase>();
            results = new List<string>();
            targetProperty = GetAvailableProperty(property);
            if (string.IsNullOrEmpty(appendText))
            {
                return;
            }
            foreach (SEMObjectBase semObj in GetAvailableSemObjs(OfType(semObjs), property, false))
            {
                updateSemObjs.Add(semObj);
                results.Add(Append(property, GetText(semObj, targetProperty), appendText, before));
            }
        }

        /// <summary>
        /// Copies of the objects with the text appended to each property in the copies.
        /// </summary>
        public IEnumerable<SEMObjectBase> CopyAndAppendSEMObjects(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> properties,
            string appendText, bool before)
        {
            List<SEMObjectBase> sources = OfType(semObjs).ToList();
            Dictionary<SEMObjectBase, SEMObjectBase> copies = new Dictionary<SEMObjectBase, SEMObjectBase>();
            foreach (string property in properties)
            {
                string targetProperty = GetAvailableProperty(property);
                foreach (SEMObjectBase semObj in GetAvailableSemObjs(sources, property, true))
                {
                    SEMObjectBase copy;
                    if (!copies.TryGetValue(semObj, out copy))
                    {
                        copy = semObj.Clone();
                        copies.Add(semObj, copy);
                    }
                    copy.SetValue(targetProperty, Append(property, GetText(copy, targetProperty), appendText, before));
                }
            }
            // Copies keep the order of the selection.
            return sources.Where(copies.ContainsKey).Select(o => copies[o]).ToList();
        }

        private string Append(string property, string current, string appendText, bool before)
        {
            string value = before ? appendText + current : current + appendText;
            return GetNeedHttpPrefixUrlProperties().Contains(property) ? SEMObjectDesignUtils.AutoHttpPrefix(value) : value;
        }

        private static IEnumerable<SEMObjectBase> OfType(IEnumerable<SEMObjectBase> semObjs)
        {
            return semObjs.Where(o => o is T);
        }

        private static string GetText(SEMObjectBase semObj, string property)
        {
            object value;
            // An object whose GetValue does not name the property (the Beidou ones) is read through
            // its public property of that name, as the property boxes read it.
            return (semObj.GetValue(property, out value) || ReflectionPropertyInfoCache.TryGetValue(semObj, property, out value))
                && value != null ? value.ToString() : string.Empty;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GarveRel.DataAccess.FastReflection;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Find-and-replace for one kind of object. A derived class names the properties offered
    /// (GetEditProperties) and may narrow the objects a property applies to, map a property to
    /// the one stored on the object, and name the URL properties that get "http://" put in front.
    /// </summary>
    public abstract class AdvancedReplaceTextObject<T> : IAdvancedReplaceText where T : SEMObjectBase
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
        /// Number of objects in which at least one of the properties matches.
        /// </summary>
        public int GetMatchedItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> properties, Regex regex, bool needCopy)
        {
            HashSet<SEMObjectBase> matched = new HashSet<SEMObjectBase>();
            foreach (string property in properties)
            {
                string targetProperty = GetAvailableProperty(property);
                foreach (SEMObjectBase semObj in GetAvailableSemObjs(OfType(semObjs), property, needCopy))
                {
                    if (regex.IsMatch(GetText(semObj, targetProperty)))
                    {
                        matched.Add(semObj);
                    }
                }
            }
            return matched.Count;
        }

        /// <summary>
        /// The objects whose property changes, the property to write and the new values (one per
        /// object, same order).
        /// </summary>
        public void RunReplaceText(IEnumerable<SEMObjectBase> semObjs, string property, Regex regex, string replaceText,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out List<string> results)
        {
            updateSemObjs = new List<SEMObjectBase>();
            results = new List<string>();
            targetProperty = GetAvailableProperty(property);
            foreach (SEMObjectBase semObj in GetAvailableSemObjs(OfType(semObjs), property, false))
            {
                string newValue;
                if (TryReplace(semObj, property, targetProperty, regex, replaceText, out newValue))
                {
                    updateSemObjs.Add(semObj);
                    results.Add(newValue);
                }
            }
        }

        /// <summary>
        /// Copies of the objects in which at least one property matches, with the text replaced
        /// in the copies.
        /// </summary>
        public IEnumerable<SEMObjectBase> CopyAndReplaceSEMOBjects(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> properties,
            Regex regex, string replaceText)
        {
            List<SEMObjectBase> sources = OfType(semObjs).ToList();
            Dictionary<SEMObjectBase, SEMObjectBase> copies = new Dictionary<SEMObjectBase, SEMObjectBase>();
            foreach (string property in properties)
            {
                string targetProperty = GetAvailableProperty(property);
                foreach (SEMObjectBase semObj in GetAvailableSemObjs(sources, property, true))
                {
                    SEMObjectBase copy;
                    string current = copies.TryGetValue(semObj, out copy) ? GetText(copy, targetProperty) : GetText(semObj, targetProperty);
                    if (!regex.IsMatch(current))
                    {
                        continue;
                    }
                    if (copy == null)
                    {
                        copy = semObj.Clone();
                        copies.Add(semObj, copy);
                    }
                    string text = Prefix(property, regex.Replace(current, replaceText));
                    // A copy whose SetValue does not name the property (the Beidou ones) takes it through
                    // its public property of that name, as the store's update writes it.
                    if (!copy.SetValue(targetProperty, text))
                    {
                        ReflectionPropertyInfoCache.GetPropertyAccessor(copy, targetProperty)?.SetValue(copy, text);
                    }
                }
            }
            // Copies keep the order of the selection.
            return sources.Where(copies.ContainsKey).Select(o => copies[o]).ToList();
        }

        private bool TryReplace(SEMObjectBase semObj, string property, string targetProperty, Regex regex, string replaceText, out string newValue)
        {
            string current = GetText(semObj, targetProperty);
            newValue = null;
            if (!regex.IsMatch(current))
            {
                return false;
            }
            newValue = Prefix(property, regex.Replace(current, replaceText));
            return newValue != current;
        }

        private string Prefix(string property, string value)
        {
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

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GarveRel.DataAccess.FastReflection;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// URL operations for one kind of object. A derived class names the URL properties offered
    /// (GetEditProperties) and may narrow the objects a property applies to, map a property to
    /// the one stored on the object, and say which URLs get "http://" put in front.
    /// </summary>
    public abstract class AdvancedReplaceUrlObject<T> : IAdvancedReplaceUrl where T : SEMObjectBase
    {
        public abstract IEnumerable<EditPropertyObject> GetEditProperties();

        /// <summary>
        /// Names the properties an operation will change.
        /// </summary>
        public virtual string GetPromptText(IEnumerable<EditPropertyObject> editProperties)
        {
            return string.Join(", ", editProperties.Select(p => p.Text).ToArray());
        }

        public virtual bool IsPropertyNeedHttpPrefix(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Objects the property can be edited on.
        /// </summary>
        protected virtual IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property)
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

        #region Counts
        /// <summary>
        /// Objects with a URL to delete in at least one of the properties.
        /// </summary>
        public int GetDeleteItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> propertyNames)
        {
            return CountObjects(semObjs, propertyNames, (property, url) => url.Length > 0);
        }

        /// <summary>
        /// Objects whose URL in at least one of the properties differs from the new one.
        /// </summary>
        public int GetReplaceItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> propertyNames, string replaceText)
        {
            return CountObjects(semObjs, propertyNames, (property, url) => url != GetReplaceValue(property, replaceText));
        }

        public int GetReplaceItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> propertyNames, List<string> replaceTexts)
        {
            HashSet<SEMObjectBase> changed = new HashSet<SEMObjectBase>();
            int index = 0;
            foreach (string property in propertyNames)
            {
                string replaceText = replaceTexts.Count == 1 ? replaceTexts[0] : replaceTexts[index];
                CollectObjects(semObjs, property, (p, url) => url != GetReplaceValue(p, replaceText), changed);
                index++;
            }
            return changed.Count;
        }

        /// <summary>
        /// Objects with a URL to append to in at least one of the properties.
        /// </summary>
        public int GetAppendItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> propertyNames)
        {
            return CountObjects(semObjs, propertyNames, (property, url) => url.Length > 0);
        }

        /// <summary>
        /// Objects whose URL in at least one of the properties has the query parameter
        /// (removeParam is a regular expression for the parameter name).
        /// </summary>
        public int GetRemoveUrlParameterItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> propertyNames, string removeParam)
        {
            return CountObjects(semObjs, propertyNames, (property, url) => RemoveParameter(url, removeParam) != url);
        }
        #endregion

        #region Queries
        public void QueryDeleteUrlSemObjs(IEnumerable<SEMObjectBase> sourceObjs, string property,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty)
        {
            targetProperty = GetAvailableProperty(property);
            updateSemObjs = new List<SEMObjectBase>();
            CollectObjects(sourceObjs, property, (p, url) => url.Length > 0, updateSemObjs);
        }

        public void QueryReplaceUrlSemObjs(IEnumerable<SEMObjectBase> sourceObjs, string property, string replaceText,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out string result)
        {
            targetProperty = GetAvailableProperty(property);
            string newUrl = GetReplaceValue(property, replaceText);
            result = newUrl;
            updateSemObjs = new List<SEMObjectBase>();
            CollectObjects(sourceObjs, property, (p, url) => url != newUrl, updateSemObjs);
        }

        /// <summary>
        /// The text is added to the end of every non-empty URL.
        /// </summary>
        public void QueryAppendUrlSemObjs(IEnumerable<SEMObjectBase> sourceObjs, string property, string appendText,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out List<string> results)
        {
            QueryChanges(sourceObjs, property, url => url.Length > 0 ? url + appendText : url,
                out updateSemObjs, out targetProperty, out results);
        }

        public void QueryRemoveUrlParameterSemObjs(IEnumerable<SEMObjectBase> sourceObjs, string property, string removeParam,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out List<string> results)
        {
            QueryChanges(sourceObjs, property, url => RemoveParameter(url, removeParam),
                out updateSemObjs, out targetProperty, out results);
        }
        #endregion

        #region Helpers
        private string GetReplaceValue(string property, string replaceText)
        {
            return IsPropertyNeedHttpPrefix(property) ? SEMObjectDesignUtils.AutoHttpPrefix(replaceText) : replaceText;
        }

        private void QueryChanges(IEnumerable<SEMObjectBase> sourceObjs, string property, Func<string, string> change,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out List<string> results)
        {
            targetProperty = GetAvailableProperty(property);
            updateSemObjs = new List<SEMObjectBase>();
            results = new List<string>();
            foreach (SEMObjectBase semObj in GetAvailableSemObjs(sourceObjs.Where(o => o is T), property))
            {
                string url = GetUrl(semObj, targetProperty);
                string newUrl = change(url);
                if (newUrl != url)
                {
                    updateSemObjs.Add(semObj);
                    results.Add(newUrl);
                }
            }
        }

        private int CountObjects(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> propertyNames, Func<string, string, bool> willChange)
        {
            HashSet<SEMObjectBase> changed = new HashSet<SEMObjectBase>();
            foreach (string property in propertyNames)
            {
                CollectObjects(semObjs, property, willChange, changed);
            }
            return changed.Count;
        }

        private void CollectObjects(IEnumerable<SEMObjectBase> semObjs, string property, Func<string, string, bool> willChange, ICollection<SEMObjectBase> into)
        {
            string targetProperty = GetAvailableProperty(property);
            foreach (SEMObjectBase semObj in GetAvailableSemObjs(semObjs.Where(o => o is T), property))
            {
                if (willChange(property, GetUrl(semObj, targetProperty)) && !into.Contains(semObj))
                {
                    into.Add(semObj);
                }
            }
        }

        /// <summary>
        /// Drops every name=value pair of the query whose name matches paramPattern; the "?" goes
        /// too when no pair is left. The fragment (#...) is kept.
        /// </summary>
        private static string RemoveParameter(string url, string paramPattern)
        {
            int queryStart = url.IndexOf('?');
            if (queryStart < 0 || string.IsNullOrEmpty(paramPattern))
            {
                return url;
            }
            int fragmentStart = url.IndexOf('#', queryStart);
            string fragment = fragmentStart >= 0 ? url.Substring(fragmentStart) : string.Empty;
            string query = fragmentStart >= 0 ? url.Substring(queryStart + 1, fragmentStart - queryStart - 1) : url.Substring(queryStart + 1);

            Regex name = new Regex("^(?:" + paramPattern + ")$", RegexOptions.IgnoreCase);
            string[] pairs = query.Split('&');
            List<string> kept = new List<string>();
            foreach (string pair in pairs)
            {
                int equal = pair.IndexOf('=');
                string pairName = equal >= 0 ? pair.Substring(0, equal) : pair;
                if (!name.IsMatch(pairName))
                {
                    kept.Add(pair);
                }
            }
            if (kept.Count == pairs.Length)
            {
                return url;
            }
            string start = url.Substring(0, queryStart);
            return (kept.Count > 0 ? start + "?" + string.Join("&", kept.ToArray()) : start) + fragment;
        }

        private static string GetUrl(SEMObjectBase semObj, string property)
        {
            object value;
            // An object whose GetValue does not name the property (the Beidou ones) is read through
            // its public property of that name, as the property boxes read it.
            return (semObj.GetValue(property, out value) || ReflectionPropertyInfoCache.TryGetValue(semObj, property, out value))
                && value != null ? value.ToString() : string.Empty;
        }
        #endregion
    }
}

using System.Collections.Generic;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// URL operations on selected objects: delete, replace, append to, or remove a query
    /// parameter from the chosen URL properties. The Get*Count methods count the objects that
    /// would change; the Query* methods give the objects, the property to write and the values.
    /// </summary>
    public interface IAdvancedReplaceUrl
    {
        IEnumerable<EditPropertyObject> GetEditProperties();

        string GetPromptText(IEnumerable<EditPropertyObject> editProperties);

        int GetDeleteItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> propertyNames);

        int GetReplaceItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> propertyNames, string replaceText);

        /// <summary>One replacement per property, in the order of propertyNames.</summary>
        int GetReplaceItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> propertyNames, List<string> replaceTexts);

        int GetAppendItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> propertyNames);

        int GetRemoveUrlParameterItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> propertyNames, string removeParam);

        void QueryDeleteUrlSemObjs(IEnumerable<SEMObjectBase> sourceObjs, string property,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty);

        void QueryReplaceUrlSemObjs(IEnumerable<SEMObjectBase> sourceObjs, string property, string replaceText,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out string result);

        void QueryAppendUrlSemObjs(IEnumerable<SEMObjectBase> sourceObjs, string property, string appendText,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out List<string> results);

        void QueryRemoveUrlParameterSemObjs(IEnumerable<SEMObjectBase> sourceObjs, string property, string removeParam,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out List<string> results);
    }
}

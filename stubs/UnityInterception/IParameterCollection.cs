// Stand-in for Microsoft.Practices.Unity.InterceptionExtension.IParameterCollection
// (Unity 2.x/3.x): the arguments of an intercepted call, by position, with their names.
using System.Collections;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    public interface IParameterCollection : IList
    {
        string ParameterName(int index);
    }
}

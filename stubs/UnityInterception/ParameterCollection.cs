// Part of the stand-in for Unity's interception: the arguments of an intercepted call with the
// names of their parameters.
using System.Collections;
using System.Reflection;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    internal class ParameterCollection : ArrayList, IParameterCollection
    {
        private readonly ParameterInfo[] parameters;

        public ParameterCollection(ParameterInfo[] parameters, object[] arguments)
            : base(arguments)
        {
            this.parameters = parameters;
        }

        public string ParameterName(int index)
        {
            return parameters[index].Name;
        }
    }
}

using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace GarveRel.Shared
{
    /// <summary>
    /// Lets files saved by earlier versions deserialize: type and assembly names under the
    /// former "VeldaBex" prefix, and of the assemblies the program was formerly split into, are
    /// read as the types of this program's assembly of the same full name.
    /// </summary>
    public class VeldaBexToGarveRelDeserializationBinder : SerializationBinder
    {
        private const string OldPrefix = "VeldaBex";
        private const string NewPrefix = "GarveRel";

        public override Type BindToType(string assemblyName, string typeName)
        {
            string newTypeName = typeName.Replace(OldPrefix, NewPrefix);
            string newAssemblyName = assemblyName.Replace(OldPrefix, NewPrefix);

            Type type = Type.GetType(newTypeName + ", " + newAssemblyName, false);
            if (type != null)
                return type;

            // The former assemblies are built into one assembly now, so a type of one of them is
            // looked up by its full name in this one.
            if (new AssemblyName(newAssemblyName).Name.StartsWith(NewPrefix, StringComparison.Ordinal))
            {
                type = typeof(VeldaBexToGarveRelDeserializationBinder).Assembly.GetType(newTypeName, false);
                if (type != null)
                    return type;
            }
            return Type.GetType(newTypeName, false) ?? Type.GetType(typeName + ", " + assemblyName, false);
        }
    }
}

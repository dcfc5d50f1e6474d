using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace GarveRel.Tests
{
    /// <summary>
    /// The tests run on a data folder of their own, made for the run, and leave the user's alone: the program keeps
    /// its settings, stores and logs under the local application data (LocationInstance.PathCustomerSetting), which
    /// Mono takes from $XDG_DATA_HOME, else $HOME/.local/share. Before any test touches the program, the folder
    /// "UserData" beside the test assembly is made anew and set as $XDG_DATA_HOME; it stays after the run to be read.
    /// </summary>
    internal static class DataFolder
    {
        [ModuleInitializer]
        internal static void Make()
        {
            string folder = Path.Combine(Path.GetDirectoryName(typeof(DataFolder).Assembly.Location), "UserData");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>net48 lacks the attribute the compiler looks for by name to make a module initializer.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

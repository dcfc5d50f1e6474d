/*
 * Lazily creates one shared holder and loads TestConfig from the program's base directory the
 * first time Instance is read. A missing, empty or unreadable file gives a fresh TestConfig
 * instead of failing.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace GarveRel.Shared.ConfigManage
{
    /// <summary>
    /// Holds the test settings (TestConfig), read once from TestConfig.xml beside the program.
    /// Without that file every setting is null and the callers use their defaults.
    /// </summary>
    public sealed class TestConfigEngine
    {
        private const string ConfigFileName = "TestConfig.xml";

        private static readonly object syncRoot = new object();
        private static TestConfigEngine instance;

        private TestConfigEngine()
        {
            // The path is based on the application base directory, not the current directory, so a
            // change of working directory does not change which file is read.
            Config = Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigFileName));
        }

        public static TestConfigEngine Instance
        {
            get
            {
                // Double-checked locking: the lock is taken only while no instance exists, and the
                // check inside the lock stops two threads from both loading.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new TestConfigEngine();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Set once by the constructor. There is no reload.
        /// </summary>
        public TestConfig Config { get; private set; }

        private static TestConfig Load(string path)
        {
            if (!File.Exists(path))
            {
                return new TestConfig();
            }
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    // The null-coalescing guard means Config is never null.
                    return (TestConfig)new XmlSerializer(typeof(TestConfig)).Deserialize(stream) ?? new TestConfig();
                }
            }
            catch (Exception ex)
            {
                // Any read or parse error is logged and defaults are returned, so a bad file does
                // not stop the program.
                ExceptionHandler.LogError(ex);
                return new TestConfig();
            }
        }
    }
}

/*
 * Reads four string attributes of a section, TNFTestModeSwitch, Url, Username and Password, and
 * exposes the first as a boolean. All four are declared as strings with an empty default and no
 * options, collected once in the static constructor and returned by the Properties override. The
 * string getters return the stored text through ToString.
 */
using System.Configuration;

namespace GarveRel.OptionConfig
{
    public class EditorTNFSection : ConfigurationSection
    {
        private static ConfigurationPropertyCollection properties;

        private static ConfigurationProperty tnfTestModeSwitch;

        private static ConfigurationProperty tnfTestModeUrl;

        private static ConfigurationProperty tnfTestModeUserName;

        private static ConfigurationProperty tnfTestModePassword;

        /// <summary>
        /// These names are both the attribute names in the file and the keys the accessors pass to
        /// the base indexer, so renaming one changes the expected markup.
        /// </summary>
        private const string TNFTestMode_Switch = "TNFTestModeSwitch";

        private const string TNFTestMode_Url = "Url";

        private const string TNFTestMode_UserName = "Username";

        private const string TNFTestMode_Password = "Password";


        static EditorTNFSection()
        {
            properties = new ConfigurationPropertyCollection();
            tnfTestModeSwitch = new ConfigurationProperty(TNFTestMode_Switch, typeof(string), string.Empty, ConfigurationPropertyOptions.None);
            tnfTestModeUrl = new ConfigurationProperty(TNFTestMode_Url, typeof(string), string.Empty, ConfigurationPropertyOptions.None);
            tnfTestModeUserName = new ConfigurationProperty(TNFTestMode_UserName, typeof(string), string.Empty, ConfigurationPropertyOptions.None);
            tnfTestModePassword = new ConfigurationProperty(TNFTestMode_Password, typeof(string), string.Empty, ConfigurationPropertyOptions.None);

            properties.Add(tnfTestModeSwitch);
            properties.Add(tnfTestModeUrl);
            properties.Add(tnfTestModeUserName);
            properties.Add(tnfTestModePassword);

        }
        public EditorTNFSection()
            : base()
        {

        }

        public bool TNFTestModeSwitch
        {
            get
            {
                // Text that bool.TryParse rejects, such as an empty value or "yes", yields false;
                // "True" or "false" in any letter case parse to their value.
                bool isOn = false;
                var parsed = bool.TryParse(base[TNFTestMode_Switch].ToString(), out isOn);
                if (!parsed)
                {
                    return parsed;
                }
                return isOn;
            }
            set
            {
                // The setter stores the bool itself; the getter turns it back into text with
                // ToString and parses it, so a written value reads back unchanged.
                base[TNFTestMode_Switch] = value;
            }
        }

        public string TNFTestModeUrl
        {
            get
            {
                return base[TNFTestMode_Url].ToString();
            }
            set
            {
                base[TNFTestMode_Url] = value;
            }
        }

        public string TNFTestModeUserName
        {
            get
            {
                return base[TNFTestMode_UserName].ToString();
            }
            set
            {
                base[TNFTestMode_UserName] = value;
            }
        }

        public string TNFTestModePassword
        {
            get
            {
                return base[TNFTestMode_Password].ToString();
            }
            set
            {
                base[TNFTestMode_Password] = value;
            }
        }
        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return properties;
            }
        }
    }
}

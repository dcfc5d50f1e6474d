/*
 * Describes one configuration element with a required string attribute, type, and two optional
 * nullable long attributes, accountID and userID. The attribute names live in constants shared by
 * the static ConfigurationProperty definitions and the [ConfigurationProperty] attributes. The
 * static constructor fills one property collection for all instances, and the Properties override
 * returns it. The accessors read and write through the base indexer keyed by the
 * ConfigurationProperty objects rather than by name.
 */
using System.Configuration;

namespace GarveRel.OptionConfig
{
    public sealed class CurrentAccountElement : ConfigurationElement
    {
        private const string TYPE = "type";
        private const string ACCOUNT_ID = "accountID";
        private const string USER_ID = "userID";

        private static ConfigurationProperty typeProp;

        private static ConfigurationProperty accountIDProp;

        private static ConfigurationProperty userIDProp;

        private static ConfigurationPropertyCollection properties;


        static CurrentAccountElement()
        {
            //initialize properties. And add all of them to the collection.
            typeProp = new ConfigurationProperty(TYPE, typeof(string), string.Empty, ConfigurationPropertyOptions.IsRequired);
            // Declared as long? with a null default, so a missing accountID or userID reads back
            // as null instead of zero.
            accountIDProp = new ConfigurationProperty(ACCOUNT_ID, typeof(long?), null);
            userIDProp = new ConfigurationProperty(USER_ID, typeof(long?), null);

            properties = new ConfigurationPropertyCollection();
            properties.Add(typeProp);
            properties.Add(accountIDProp);
            properties.Add(userIDProp);
        }

        public CurrentAccountElement()
            : base()
        {
        }

        [ConfigurationProperty(TYPE, IsKey = true, IsRequired = true)]
        public string TypeProp
        {
            get
            {
                // The indexer is keyed by the ConfigurationProperty object, so the constants and
                // the static fields must describe the same attribute.
                return (string)base[typeProp];
            }
            set
            {
                base[typeProp] = value;
            }
        }

        [ConfigurationProperty(ACCOUNT_ID, IsRequired = false)]
        public long? AccountID
        {
            get
            {
                return (long?)base[accountIDProp];
            }
            set
            {
                base[accountIDProp] = value;
            }
        }

        [ConfigurationProperty(USER_ID, IsRequired = false)]
        public long? UserID
        {
            get
            {
                return (long?)base[userIDProp];
            }
            set
            {
                base[userIDProp] = value;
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

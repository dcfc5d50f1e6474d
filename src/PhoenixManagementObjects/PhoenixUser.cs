/*
 * Represents a login for the Phoenix service, keeping name, password and target in a native
 * AuthHeader and filling its token from either a sandbox value or a built-in value. Whenever the
 * name is set, the user's ID is derived from the lower-cased user name. Each instance takes its
 * own hash code from a global counter. Static helpers build users from data reader rows, one at a
 * time, as a list, or keyed by ID.
 */
namespace GarveRel.PhoenixManagementObjects
{
    using com.phoenix.v2;
    using Newtonsoft.Json;
    using GarveRel.SEMObjects;
    using System;
    using System.Data;
    using System.ComponentModel;
    using GarveRel.Shared;
    using GarveRel.Shared.ConfigManage;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    public class PhoenixUser : SEMUserBase
    {
        private const string InternalToken = "YOUR_PHOENIX_API_TOKEN";
        private int hashCode;
        /// <summary>
        /// Field initializers run before the constructor bodies, so this value is ready when the
        /// constructors read Token; a null configured sandbox token falls back to the literal.
        /// </summary>
        private readonly string SandBoxToken = TestConfigEngine.Instance.Config.PhoenixSandBoxToken ?? "YOUR_PHOENIX_SANDBOX_TOKEN";
        private AuthHeader nativeUser = new AuthHeader();

        public PhoenixUser()
        {
            nativeUser = new AuthHeader();
            // The token is copied once at construction, so changing the sandbox switch later does
            // not change the header of an existing user.
            nativeUser.token = Token;
            // Hash codes come from a shared counter rather than from ID or name, so two users with
            // the same name still hash differently.
            hashCode = GlobalAutoIncrement.AutoIncrementInt;
        }

        public PhoenixUser(long id): base(id)
        {
            nativeUser = new AuthHeader();
            nativeUser.token = Token;
            // The ID is set here, but setting UserName later replaces it with the hash of the
            // name.
            this.ID = id;
            hashCode = GlobalAutoIncrement.AutoIncrementInt;
        }

        public PhoenixUser(string username, string password)
        {
            nativeUser = new AuthHeader();
            nativeUser.token = Token;
            UserName = username;
            Password = password;
            hashCode = GlobalAutoIncrement.AutoIncrementInt;
        }

        public PhoenixUser(string username, string password, int[] ulevelid)
            : this(username, password)
        {
            UserRoles = ulevelid;            
        }

        public PhoenixUser(string username, string password, int[] userRoles, bool isTokenUser) : this(username, password)
        {
            UserRoles = userRoles;
            IsTokenUser = isTokenUser;
        }

        public override object NativeObject
        {
            get { return NativeUser; }
            // Any value that is not an AuthHeader throws InvalidCastException.
            set { NativeUser = (AuthHeader)value; }
        }

        public AuthHeader NativeUser
        {
            get { return nativeUser; }
            set { nativeUser = value; }
        }

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixUser; }
        }

        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixAccount; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        public override string Name
        {
            get { return UserName; }
            set { UserName = value; }
        }

        public override string Target
        {
            get { return nativeUser.target; }
            set
            {
                // The change is passed through GetPropertyChanger while a ChangedMapDisabler scope
                // is open; both scopes are disposed after the assignment, inner one first.
                using(new ChangedMapDisabler())
                {
                    using(GetPropertyChanger("Target", nativeUser.target, value))
                    {
                        nativeUser.target = value;
                    }
                } 
            }
        }

        public override SearchEngineType SearchEngineID
        {
            get { return SearchEngineType.Phoenix; }
        }

        public override string UserName
        {
            get { return nativeUser.username; }
            set
            {
                using(new ChangedMapDisabler())
                {
                    using(GetPropertyChanger("UserName", nativeUser.username, value))
                    {                        
                        nativeUser.username = value;
                        // A null name leaves the previous ID in place; otherwise names differing
                        // only in letter case, such as "Abc" and "abc", get the same ID.
                        if(value != null)
                        {
                            ID = SEMObjectUtils.GetLargeLongHashCode(nativeUser.username.ToLower());
                        }
                    }
                }
            }
        }

        [TypeConverter("GarveRel.SearchEngineObjects.Design.PasswordTypeConverter, GarveRel.SearchEngineObjects.Design")]
        public override string Password
        {
            get { return nativeUser.password; }
            set
            {
                using(new ChangedMapDisabler())
                {
                    using(GetPropertyChanger("Password", nativeUser.password, value))
                    {
                        nativeUser.password = value;
                    }
                }
            }
        }

        public override string HashedPsd
        {
            get
            {
                // With no stored hash, every read hashes the current Password again without
                // caching it; users loaded from a reader return the stored column value instead.
                if(string.IsNullOrEmpty(hashedPsd))
                {
                    return EncryptUtils.GetHash(Password);
                }
                return hashedPsd;
            }
            set
            {
                hashedPsd = value;
            }
        }

        public override string Token
        {
            get
            {
                // The choice is made on each read, so it follows PhoenixSandBoxSwitcher at the
                // time of the call.
                if(PhoenixSandBoxSwitcher.UseSandBox)
                {
                    return SandBoxToken;
                }
                return InternalToken;
            }
        }

        public static PhoenixUser ConvertReaderToPhoenixUser(IDataReader reader)
        {
            var user = new PhoenixUser();
            // The ID parsed here is replaced by the name hash when the UserName set below is
            // non-null.
            user.ID = long.Parse(reader["Id"].ToString());
            user.LocalStatus = (SEMObjectStatus)reader["LocalStatus"];
            user.LocalState = (SEMObjectStates)reader["LocalState"];
            user.LastUpdateTime = (DateTime)reader["LastUpdateTime"];
            user.UserName = reader["UserName"] as string;
            // The Password column goes into HashedPsd, so Password itself is not set from the row.
            user.HashedPsd = reader["Password"] as string;
            user.ServerStatus = (SEMObjectServerStatus)reader["ServerStatus"];
            user.HasChangedChild = (bool)reader["HasChangedChild"];
            // Checks for the column before reading so rows without an account column can still be
            // converted.
            if(PhoenixUtility.HasColumn(reader, "AccountId"))
            {
                user.AccountId = long.Parse(reader["AccountId"].ToString());
            }
            // UserRoles is stored in the row as an XML-serialized int array.
            user.UserRoles = XmlEncodingUtility.GetObjectFromXml<int[]>(reader["UserRoles"] as string);
            return user;
        }

        public static PhoenixUser ConvertReaderToPhoenixUser(IDataReader reader, bool hasPerformanceData)
        {
            var user = ConvertReaderToPhoenixUser(reader);
            if(hasPerformanceData)
            {
                user.Performance = SEMObjectSimplePerfBase.ConvertFromReader(reader);
            }
            return user;
        }

        public static List<SEMObjectBase> ConvertReaderToPhoenixUsers(IDataReader reader, bool hasPerformanceData)
        {
            var users = new List<SEMObjectBase>();
            while(reader.Read())
            {
                users.Add(ConvertReaderToPhoenixUser(reader, hasPerformanceData));
            }
            return users;
        }

        public static IDictionary<long, SEMObjectBase> ConvertReaderToPhoenixUsers2(IDataReader reader)
        {
            var users = new Dictionary<long, SEMObjectBase>();
            while(reader.Read())
            {
                var user = ConvertReaderToPhoenixUser(reader);
                // Dictionary.Add throws ArgumentException when two rows end up with the same ID,
                // including two names whose hashes match.
                users.Add(user.id, user);
            }
            return users;
        }

        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            var toUser = toObject as PhoenixUser;
            if(null != toUser)
            {
                // UserName is copied after Password, and its setter recomputes the target's ID
                // from the name before the base copy runs; a target that is not a PhoenixUser gets
                // only the base copy.
                toUser.Password = Password;
                toUser.UserName = UserName;
                toUser.UserRoles = UserRoles;
                toUser.IsTokenUser = IsTokenUser;
                toUser.UcID = UcID;
                toUser.SessionID = SessionID;
            }            
            return base.CopyTo(toObject, deepCopy);
        }

        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            // No user ever counts as a duplicate of another object.
            return false;
        }

        public override int GetHashCode()
        {
            // Returns the per-instance counter value, not a value derived from ID or name.
            return hashCode;
        }
    }
}

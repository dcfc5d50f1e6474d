/*
 * Holds the login credentials and session details of a Beidou user and keeps them inside a
 * com.phoenix.v2.AuthHeader that is exposed as NativeObject. Every constructor builds a fresh
 * header and copies the current Token into it; UserName, Password and Target read and write
 * straight through to that header. Setting UserName also rewrites ID from a hash of the
 * lower-cased name, so ID follows the login name. Hash codes come from a value taken at
 * construction rather than from any field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarveRel.Beidou.Manager;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.Util;

using GarveRel.LocationManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// Represent a single search engine user/role.
    /// </summary>
    public class BeidouUser : SEMUserBase
    {
        /// <summary>
        /// Token returns this constant when the sandbox switch is off.
        /// </summary>
        private const string InternalToken = "YOUR_API_TOKEN";
        /// <summary>
        /// Read from the test configuration, falling back to the literal when the setting is null.
        /// As an instance field initializer it runs before any constructor body, so Token is usable
        /// inside the constructors.
        /// </summary>
        private readonly string SandBoxToken = TestConfigEngine.Instance.Config.BeidouSandBoxToken ?? "YOUR_SANDBOX_TOKEN";

        /// <summary>
        /// Fixed per instance at construction, so GetHashCode does not change when UserName, ID or
        /// other fields change.
        /// </summary>
        private int hashCode;


        /// <summary>
        /// conn to the api
        /// </summary>
        private com.phoenix.v2.AuthHeader nativeUser = new com.phoenix.v2.AuthHeader();

        /// <summary>
        /// constructor
        /// </summary>
        public BeidouUser()
        {
            this.nativeUser = new com.phoenix.v2.AuthHeader();
            // Token is read once here: the header keeps the sandbox or non-sandbox value in effect
            // at construction, and a later change of BeidouSandBoxSwitcher.UseSandBox does not
            // update it.
            this.nativeUser.token = this.Token;

            this.hashCode = GlobalAutoIncrement.AutoIncrementInt;
        }

        /// <summary>
        /// parameterized constructor.
        /// </summary>
        /// <param name="id"></param>
        public BeidouUser(long id)
            : base(id)
        {
            this.nativeUser = new com.phoenix.v2.AuthHeader();
            this.nativeUser.token = this.Token;
            // ID is assigned directly here; a later UserName assignment would replace it with the
            // name hash.
            this.ID = id;

            this.hashCode = GlobalAutoIncrement.AutoIncrementInt;
        }

        /// <summary>
        /// parameterized constructor(username and password).
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public BeidouUser(string username, string password)
        {
            this.nativeUser = new com.phoenix.v2.AuthHeader();
            this.nativeUser.token = this.Token;

            // ID is not passed in: the UserName setter derives it, so "Abc" and "abc" end up with
            // the same ID.
            UserName = username;
            Password = password;

            this.hashCode = GlobalAutoIncrement.AutoIncrementInt;
        }

        /// <summary>
        /// parameterized constructor
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="userRoles"></param>
        public BeidouUser(string username, string password, int[] userRoles)
            : this(username, password)
        {
            this.UserRoles = userRoles;
        }

        /// <summary>
        /// parameter constructor (include "isToken,ucID,sessionID")
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="isToken"></param>
        /// <param name="userRoles"></param>
        /// <param name="ucid"></param>
        /// <param name="sessionid"></param>
        public BeidouUser(string username, string password, bool isToken, int[] userRoles, long ucid, string sessionid)
            : this(username, password)
        {
            this.UserRoles = userRoles;

            // These three are plain assignments made after the two-argument constructor has
            // already set the header, credentials and ID.
            this.IsTokenUser = isToken;
            this.UcID = ucid;
            this.SessionID = sessionid;
        }

        #region Properties

        /// <summary>
        /// API对象
        /// </summary>
        public override object NativeObject
        {
            get
            {
                return NativeUser;
            }
            set
            {
                // The cast throws InvalidCastException for any other type; null is accepted and
                // replaces the header.
                NativeUser = (com.phoenix.v2.AuthHeader)value;
            }
        }

        /// <summary>
        /// conn to the api
        /// </summary>
        public com.phoenix.v2.AuthHeader NativeUser
        {
            get { return nativeUser; }
            set
            {
                nativeUser = value;
            }
        }

        /// <summary>
        /// Detail type of this SEM object.
        /// </summary>
        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouUser; }
        }


        /// <summary>
        /// child类型
        /// </summary>
        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouAccount; }
        }

        /// <summary>
        /// 父类型
        /// </summary>
        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.Unknown; }
        }

        /// <summary>
        /// Name of the search engine user.
        /// </summary>
        public override string Name
        {
            get
            {
                return this.UserName;
            }
            set
            {
                this.UserName = value;
            }
        }

        /// <summary>
        /// Target URL or host name of the web site.
        /// </summary>
        public override string Target
        {
            get
            {
                return this.nativeUser.target;
            }
            set
            {
                // Like UserName and Password, the change goes through GetPropertyChanger while a
                // ChangedMapDisabler is active.
                using (new ChangedMapDisabler())
                {
                    using (this.GetPropertyChanger("Target", this.nativeUser.target, value))
                    {
                        this.nativeUser.target = value;
                    }
                }
            }
        }


        /// <summary>
        /// Search engine id.
        /// </summary>
        public override SearchEngineType SearchEngineID
        {
            get { return SearchEngineType.Beidou; }
        }

        /// <summary>
        /// Whether this user is deleted in search engine server side.
        /// </summary>
        public override bool IsServerDeleted
        {
            get { return (SEMObjectServerStatus.Deleted == ServerStatus); }
        }


        /// <summary>
        /// 用户名
        /// </summary>
        public override string UserName
        {
            get
            {
                return nativeUser.username;
            }
            set
            {
                using (new ChangedMapDisabler())
                {
                    using (this.GetPropertyChanger("UserName", nativeUser.username, value))
                    {
                        nativeUser.username = value;
                        
                        //让ID自动与用户名保持关联
                        if (value != null)
                        {
                            // Lower-casing before hashing keeps ID case-insensitive; a null name
                            // leaves the previous ID in place, and the ID change happens inside
                            // the same changer scopes.
                            this.ID =  SEMObjectUtils.GetLargeLongHashCode(nativeUser.username.ToLower());
                        }
                       
                    }
                }
            }
        }
        
        /// <summary>
        /// 明文密码
        /// </summary>
        [TypeConverter("GarveRel.SearchEngineObjects.Design.PasswordTypeConverter, GarveRel.SearchEngineObjects.Design")]
        public override string Password
        {
            get
            {
                return nativeUser.password;
            }

            set
            {
                using (new ChangedMapDisabler())
                {
                    using (this.GetPropertyChanger("Password", nativeUser.password, value))
                    {
                        this.nativeUser.password = value;
                    }
                }
            }
        }

        /// <summary>
        /// 密文
        /// </summary>
        public override string HashedPsd
        {
            get
            {
                // With no stored hash the value is computed from the current Password on every
                // read; once a non-empty hash is stored it is returned even if Password later
                // changes, and storing an empty string returns to the computed form.
                if (string.IsNullOrEmpty(this.hashedPsd))
                {
                    return EncryptUtils.GetHash(Password);
                }
                return this.hashedPsd;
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
                // Chosen on each read from the switch, so Token can differ from the token already
                // copied into nativeUser.
                return BeidouSandBoxSwitcher.UseSandBox ? this.SandBoxToken : InternalToken; 
            }
        }         
        #endregion


        #region public method

        /// <summary>
        /// 复制对象信息到目标对象
        /// </summary>
        /// <param name="toObject"></param>
        /// <param name="deepCopy"></param>
        /// <returns></returns>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            BeidouUser user = toObject as BeidouUser;
            if (user != null)
            {
                // Password is set before UserName, and the UserName setter on the target
                // recomputes its ID from the copied name; UserRoles is an array, so both users
                // share the same instance.
                user.Password = this.Password;
                user.UserName = this.UserName;
                user.UserRoles = this.UserRoles;
                user.IsTokenUser = this.IsTokenUser;
                user.UcID = this.UcID;
                user.SessionID = this.SessionID;
            }

            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>
        /// 验证是否重复
        /// </summary>
        /// <param name="semObject"></param>
        /// <returns></returns>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            // No user is ever reported as a duplicate of another object.
            return false;
        }

        /// <summary>
        /// 重载Obj hashcode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Returns the value captured at construction, independent of the object's fields.
            return this.hashCode;
        }
        #endregion        
    }
}

/*
 * Holds the signed-in account for each of two engines and drives the login and account-list calls
 * to the online service. Setting CurrentBeidouAccount or CurrentPhoenixAccount writes the account
 * and user IDs into the matching mapping of the CurrentAccountSection, then saves the file config.
 * RegisterOnlineService copies time-outs and batch limits from configuration into the online
 * service singletons. Each login step builds a new EditorLoginServiceEncap with the OnlineTimeOut
 * current at that moment. GetManagedAccounts fetches the accessible accounts, caches large full
 * account lists per user, and refuses users holding certain role levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using com.phoenix.v2;
using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.OptionConfig;
using GarveRel.Shared.ConfigManage;
using GarveRel.PhoenixManagementObjects;
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.SEMObjectManagement
{
	public class LoginManager
	{
		/// <summary>
		/// Created eagerly with the class, so the constructor reads configuration on first use of
		/// LoginManager.
		/// </summary>
		private static LoginManager manager = new LoginManager();
		private static Dictionary<long, List<AccountList>> beidouAccountDic = new Dictionary<long, List<AccountList>>();
		private SEMAccountBase currentBeidouAccount;
		private SEMAccountBase currentPhoenixAccount;
        private CurrentAccountSection section;
		public Action InitAccountList;

		/// <summary>
		/// If no IFileConfig service is available, section stays null and the account setters skip
		/// updating the mappings.
		/// </summary>
		private LoginManager()
		{
            IFileConfig config = ConfigService.GetConfigService<IFileConfig>();
            if (config != null)
            {
                this.section = config.GetUserConfig<CurrentAccountSection>();
            }
		}
        public static LoginManager Manager
		{
			get { return manager; }
		}

		public SEMAccountBase CurrentBeidouAccount
		{
			get { return currentBeidouAccount; }
			set {
				// The field is assigned first because CurrentBeidouUser, read below, derives the
				// user from it.
				currentBeidouAccount = value;
                if (section != null)
                {
                    if (currentBeidouAccount != null)
                    {
                        section.AllMappings[(int)EngineType.NewBeidou].AccountID = currentBeidouAccount.ID;
                        section.AllMappings[(int)EngineType.NewBeidou].UserID = CurrentBeidouUser.ID;
                    }
                    else
                    {
                        section.AllMappings[(int)EngineType.NewBeidou].AccountID = null;
                        section.AllMappings[(int)EngineType.NewBeidou].UserID = null;
                    }
                }
				// Saving runs even when section is null. Only ConfigException is logged; any other
				// exception reaches the caller.
				try {
                    ConfigService.GetConfigService<IFileConfig>().Save(false);
				} catch (ConfigException e) {
					ExceptionHandler.LogError(e);
				}
			}
		}

		public SEMUserBase CurrentBeidouUser
		{
			get
			{
				if (this.currentBeidouAccount != null) {
					return currentBeidouAccount.ParentUser;
				} else {
					return null;
				}
			}
		}

		public SEMAccountBase CurrentPhoenixAccount
		{
			get { return currentPhoenixAccount; }
			// Follows the same rules as CurrentBeidouAccount, using the Phoenix mapping slot.
			set {
				currentPhoenixAccount = value;
                if (section != null)
                {
                    if (currentPhoenixAccount != null)
                    {
                        section.AllMappings[(int)EngineType.Phoenix].AccountID = currentPhoenixAccount.ID;
                        section.AllMappings[(int)EngineType.Phoenix].UserID = CurrentPhoenixUser.ID;
                    }
                    else
                    {
                        section.AllMappings[(int)EngineType.Phoenix].AccountID = null;
                        section.AllMappings[(int)EngineType.Phoenix].UserID = null;
                    }
                }
				try {
                    ConfigService.GetConfigService<IFileConfig>().Save(false);
				} catch (ConfigException e) {
					ExceptionHandler.LogError(e);
				}
			}
		}

		public SEMUserBase CurrentPhoenixUser
		{
			get
			{
				if (this.CurrentPhoenixAccount != null) {
					return CurrentPhoenixAccount.ParentUser;
				} else {
					return null;
				}
			}
		}

		public IEnumerable<AccountList> CurrentBeidouUserAccountList { get; private set; }
        public IEnumerable<AccountList> CurrentPhoenixUserAccountList { get; private set; }

		public static IEnumerable<AccountList> GetManagedAccounts(SEMUserBase user, ref bool isTokenUser, out int[] userRoles, out IEnumerable<AccountList> accWMList, bool needGetWMList)
		{
			EditorServiceEncap phoenixService = new EditorServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, user);
			string[] roles;
			accWMList = null;

            List<AccountList> allAccountList = null;

            IEnumerable<AccountList> accList = null;
			Beidou.BeidouAccountListCache<List<AccountList>> cacheInstance = Beidou.BeidouAccountListCache<List<AccountList>>.CreateInstance();
            // The cached full list is used only when needGetWMList is false and the cache holds a
            // non-empty list for this user ID. The accounts are still fetched from the service in
            // that case, and the list that call returns is discarded.
            if (!needGetWMList && cacheInstance.TryGet(user.ID.ToString(), out allAccountList) && allAccountList != null && allAccountList.Count > 0)
            {
                List<AccountList> listTmp = null;
                accList = phoenixService.GetAccountList(user, out roles, out isTokenUser, out listTmp, false);
            }
            else
            {
                accList = phoenixService.GetAccountList(user, out roles, out isTokenUser, out allAccountList, true);
                // Only lists with more than 500 entries are cached. With 600 accounts, the entry
                // is replaced and persisted, and a later call with needGetWMList false reuses it;
                // with 500 or fewer, nothing is cached. Cache errors are logged and the fetched
                // result is still returned.
                if (allAccountList.Count > 500)
                {
                    try
                    {
                        if (cacheInstance.ContainsKey(user.ID.ToString()))
                        {
                            cacheInstance.Remove(user.ID.ToString(), true);
                        }
                        cacheInstance.Set(user.ID.ToString(), allAccountList);
                        cacheInstance.PersistAllCacheData();
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.LogError(e);
                    }
                }
            }

            accWMList = allAccountList;
			userRoles = null;

            // userRoles stays null when the service reports no roles. Otherwise, any role for
            // which the role map returns -1 is dropped.
            if (roles != null && roles.Length > 0)
            {
                List<int> tmpUserRoles = new List<int>();
                for (int i = 0; i < roles.Length; i++)
                {
                    int rolelv = PhoenixRoleMapEngine.Instance.GetLevelByRole(roles[i]);
                    if (rolelv != -1)
                    {
                        tmpUserRoles.Add(rolelv);
                    }
                }

                userRoles = tmpUserRoles.ToArray();

                // Role levels 20801 and 20301 block login: an exception is thrown after the lists
                // have already been fetched and cached.
                if (userRoles.Contains(20801) || userRoles.Contains(20301))
                    throw new Exception("不允许登录！");
            }

			return accList;
		}

        /// <summary>
        /// Returns true on success and never returns false: every exception from
        /// GetManagedAccounts, including the role refusal, is logged and rethrown.
        /// needGetBeidouList is passed on as needGetWMList.
        /// </summary>
        public static bool CheckUserPwd(SEMUserBase user, ref bool isTokenUser, out int[] userRoles, out IEnumerable<AccountList> AccountsList, out IEnumerable<AccountList> WMAccountsList, bool needGetBeidouList)
		{
			userRoles = null;
			AccountsList = null;
			WMAccountsList = null;

			try {
				AccountsList = GetManagedAccounts(user, ref isTokenUser, out userRoles, out WMAccountsList, needGetBeidouList);
				return true;
            }
            catch (Exception e)
            {
                ExceptionHandler.LogError(e);
                throw;
            }
		}

        public static void RegisterOnlineService()
        {
            IFileConfig section = ConfigService.GetConfigService<IFileConfig>();
            EngineSandBoxSection pheonix = section.GetUserConfig<EngineSandBoxSection>();
            // Both engines read the same EngineSandBoxSection, each from its own EngineType slot
            // of AllMappings.
            EngineSandBoxSection beidou = pheonix;
            BaiduObjectDownloadSection objSection = section.GetUserConfig<BaiduObjectDownloadSection>();
            int timeOut;
            // A missing or non-numeric "TimeOut" entry falls back to 120, which becomes the
            // CommandTimeOut for both services.
            if (!int.TryParse(section["TimeOut"], out timeOut))
            {
                timeOut = 2 * 60;
            }
            // The configured TimeOut is multiplied by 1000, so 30 becomes 30000.
            PhoenixOnlineService.OnlineService.OnlineTimeOut = pheonix.AllMappings[(int)EngineType.Phoenix].TimeOut * 1000;
            PhoenixOnlineService.OnlineService.CommandTimeOut = timeOut;
            PhoenixOnlineService.OnlineService.MaxNumberOfKeywordsInBatch = objSection.MaxKeywordsNumber;
            PhoenixOnlineService.OnlineService.MaxNumberOfAdsInBatch = objSection.MaxAdsNumber;
            PhoenixOnlineService.OnlineService.MaxNumberOfUnitsInBatch = objSection.MaxAdGroupsNumber;
            PhoenixOnlineService.OnlineService.MaxNumberOfPlansInBatch = objSection.MaxCampaignsNumber;

            GarveRel.Beidou.OnlineService.Manager.BeidouOnlineService.OnlineService.OnlineTimeOut = beidou.AllMappings[(int)EngineType.NewBeidou].TimeOut * 1000;
            GarveRel.Beidou.OnlineService.Manager.BeidouOnlineService.OnlineService.CommandTimeOut = timeOut;
        }

		/// <summary>
		/// Any failure of the connection test is replaced by an exception carrying
		/// SR.OnlineServiceNotAvailable, and the original exception is not kept.
		/// </summary>
		public bool PreLogin(SEMUserBase user, ref AuthCode authCodeImg)
		{
			DateTime serverTime = DateTime.UtcNow;
			try {
				PhoenixOnlineService.OnlineService.InternalTestConnection(out serverTime);
			} catch (Exception) {
				throw new Exception(SR.OnlineServiceNotAvailable);
			}
			
            EditorLoginServiceEncap loginService = new EditorLoginServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, user);
			bool isOK = loginService.PreLogin(ref authCodeImg);
			
            return isOK;
		}

		/// <summary>
		/// DoLogin, VerifyQuestion, SendSms and VerifySms each pass straight through to a fresh
		/// EditorLoginServiceEncap for the user. This class keeps no state between those steps.
		/// </summary>
		public bool DoLogin(SEMUserBase user, string authCodeinput, string imgssid)
		{
            EditorLoginServiceEncap loginService = new EditorLoginServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, user);
			return loginService.DoLogin(authCodeinput, imgssid);
		}

		public VerifyResult VerifyQuestion(SEMUserBase user, string answer, int qid, out int errTimes, out string errMsg)
		{
            EditorLoginServiceEncap loginService = new EditorLoginServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, user);
			return loginService.VerifyQuestion(answer, qid, out errTimes, out errMsg);
		}

		public bool SendSms(SEMUserBase user, string mobile)
		{
            EditorLoginServiceEncap loginService = new EditorLoginServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, user);
			return loginService.SendSms(mobile);
		}

		public VerifyResult VerifySms(SEMUserBase user, string code, out int errTimes, out string errMsg)
		{
            EditorLoginServiceEncap loginService = new EditorLoginServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, user);
			return loginService.VerifySms(code, out errTimes, out errMsg);
		}

        public static HashSet<long> InvalidatePassword = new HashSet<long>();
	}
}

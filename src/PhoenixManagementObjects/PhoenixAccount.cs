/*
 * Represents a Phoenix search-engine account in the SEM object tree, with a PhoenixUser as its
 * parent and Phoenix campaigns as its children. Budget, balance, cost and payment are each stored
 * as a raw amount plus a "specified" flag, and exposed as nullable values in which only positive
 * amounts count. Tracked setters make their assignment inside a GetPropertyChanger scope that is
 * given the old and new values. Static factories build accounts from data-reader rows. CopyTo and
 * CopyValue transfer the account-specific fields before handing the target to the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.ComponentModel;
using GarveRel.SEMObjects;


namespace GarveRel.PhoenixManagementObjects
{
    public class PhoenixAccount : SEMAccountBase
    {
        /// <summary>
        /// These are the codes that BudgetType reports: 0 for no budget limit, 1 for a daily budget
        /// and 2 for a weekly budget. The syntax validator compares BudgetType against 1 and 2 to
        /// choose its allowed range.
        /// </summary>
        public static int NO_LIMIT = 0;
        public static int BUDGET_DAY = 1;
        public static int BUDGET_WEEK = 2;

        /// <summary>
        /// Starts at 1, the daily code. The BudgetType getter reports this default as 0 until a
        /// positive Budget has been set.
        /// </summary>
        private int budgetType = 1;

        private int quota;
        private int rquota;
        /// <summary>
        /// The raw budget amount. Budget exposes it only while budgetSpecified is true, but
        /// OriBudget reads it whatever the flag says.
        /// </summary>
        private double budget;
        private bool budgetSpecified;
        /// <summary>
        /// Defaults to true, which is also the value the reader factory uses when the column is
        /// DBNull.
        /// </summary>
        private bool reviewedServerSideChange = true;
        private string[] regionTarget;
        private string[] excludeIp;
        private string name;
        private double balance;
        private bool balanceSpecified;
        private double cost;
        private bool costSpecified;
        private double payment;
        private bool paymentSpecified;
        private bool isOnlyMobileAccount;

        #region 特价附加属性
        //是否为特价账户
        private bool isSpecialBidPriceAccount;
        //最低特价关键词比例
        private double minSpecialBidPriceRatio = 0.2;
        #endregion

        #region 构造函数,辅助方法

        /// <summary>
        /// Called by the parameterless and id constructors. The constructors that take a user reach
        /// it through the this() chain.
        /// </summary>
        private void Initialize()
        {
        }

        public PhoenixAccount()
            : base()
        {
            this.Initialize();
        }

        public PhoenixAccount(long id)
            : base(id)
        {
            this.Initialize();
        }

        /// <summary>
        /// Chains through the parameterless constructor, so Initialize has already run by the time
        /// ParentUser is set.
        /// </summary>
        public PhoenixAccount(PhoenixUser user)
            : this()
        {
            this.ParentUser = user;
        }

        /// <summary>
        /// Sets ID and AccountId to the same id, the same pairing the reader factory makes.
        /// </summary>
        public PhoenixAccount(PhoenixUser user, long id)
            : this(user)
        {
            this.ID = id;
            this.AccountId = id;
        }

        #endregion
        #region 重载,实现属性

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixAccount; }
        }

        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixCampaign; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixUser; }
        }
        /* set method for Id
        */
        [Browsable(false)]
        [XmlIgnore]
        public override long ID
        {
            get
            {
                return base.ID;
            }
            set
            {
                base.ID = value;
            }
        }
        /// <summary>
        /// A name set explicitly takes priority. If none is set, the parent user's name is used,
        /// and if there is no parent either the result is an empty string rather than null.
        /// </summary>
        [XmlIgnore]
        public override string Name
        {
            get
            {
                if (name != null)
                    return name;
                if (ParentUser != null)
                    return ParentUser.Name;

                return string.Empty;
            }
            set
            {
                name = value;
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public PhoenixUser ParentUser
        {
            // Parent is cast with as, so a parent of any other type reads back as null.
            get { return this.Parent as PhoenixUser; }
            set { this.Parent = value; }
        }

        public override SearchEngineType SearchEngineID
        {
            get { return SearchEngineType.Phoenix; }
        }

        /// <summary>
        /// A stored 1 is reported as 1 only while Budget has a value, and as 0 otherwise; any other
        /// stored code is returned unchanged. For example, budgetType 1 with no budget returns 0,
        /// while budgetType 2 returns 2 even when no budget is set.
        /// </summary>
        public int BudgetType
        {
            get
            {
                if (budgetType == 1)
                {
                    if (this.Budget != null)
                        return 1;
                    else return 0;
                }
                else return budgetType;
            }
            set
            {
                // The field is assigned inside the using scope that GetPropertyChanger opens with
                // the old and new values; every tracked setter in this class follows this pattern.
                using (GetPropertyChanger("BudgetType", budgetType, value))
                {
                    budgetType = value;
                }
            }
        }

        /// <summary>
        /// Null, zero or a negative value only clears budgetSpecified, leaving the old amount in
        /// the field. For example, setting 500 and then null makes Budget return null while
        /// OriBudget still returns 500.
        /// </summary>
        public double? Budget
        {
            get
            {
                if (this.budgetSpecified && budget > 0)
                    return budget;
                return null;
            }
            set
            {
                using (GetPropertyChanger("Budget", budget, value))
                {
                    if (value != null && value.Value > 0)
                    {
                        this.budget = value.Value;
                        this.budgetSpecified = true;
                    }
                    else
                        this.budgetSpecified = false;
                }
            }
        }

        /// <summary>
        /// 周预算，如果为null则根据周预算(=budget*days)创建
        /// </summary>
        public double[] WeeklyBudget { get; set; }

        /// <summary>
        /// Ignores budgetSpecified, so it returns any positive stored amount, including one that
        /// Budget currently reports as null.
        /// </summary>
        public double? OriBudget
        {
            get
            {
                if (budget > 0)
                    return budget;
                else
                    return null;
            }
        }

        public bool ReviewedServerSideChange
        {
            get { return reviewedServerSideChange; }
            set
            {
                using (GetPropertyChanger("ReviewedServerSideChange", reviewedServerSideChange, value))
                {
                    reviewedServerSideChange = value;
                }
            }
        }
        public string[] RegionTarget
        {
            get { return regionTarget; }
            set
            {
                using (GetPropertyChanger("RegionTarget", regionTarget, value))
                {
                    regionTarget = value;
                }
            }
        }
        public string[] ExcludeIp
        {
            get { return excludeIp; }
            set
            {
                using (GetPropertyChanger("ExcludeIp", excludeIp, value))
                {
                    excludeIp = value;
                }
            }
        }

        /// <summary>
        /// Balance, Cost and Payment follow the same rule as Budget: only a positive value is
        /// stored and marked specified, and anything else reads back as null. For example, setting
        /// Balance to 0 makes it return null.
        /// </summary>
        public double? Balance
        {
            get
            {
                if (balanceSpecified && balance > 0)
                    return balance;
                return null;
            }
            set
            {
                using (GetPropertyChanger("Balance", this.balance, value))
                {
                    if (value != null && value.Value > 0)
                    {
                        this.balance = value.Value;
                        this.balanceSpecified = true;
                    }
                    else
                        this.balanceSpecified = false;
                }
            }
        }
        public double? Cost
        {
            get
            {
                if (costSpecified && this.cost > 0)
                    return this.cost;
                return null;
            }
            set
            {
                using (GetPropertyChanger("Cost", this.cost, value))
                {
                    if (value != null && value.Value > 0)
                    {
                        this.cost = value.Value;
                        this.costSpecified = true;
                    }
                    else
                        this.costSpecified = false;
                }
            }
        }
        public double? Payment
        {
            get
            {
                if (paymentSpecified && this.payment > 0)
                    return this.payment;
                return null;
            }
            set
            {
                using (GetPropertyChanger("Payment", this.payment, value))
                {
                    if (value != null && value.Value > 0)
                    {
                        this.payment = value.Value;
                        this.paymentSpecified = true;
                    }
                    else
                        this.paymentSpecified = false;
                }
            }
        }

        /// <summary>
        /// Read-only here. Quota is changed only through SetQuota, which routes the change through
        /// GetPropertyChanger.
        /// </summary>
        public int Quota
        {
            get
            {
                return quota;
            }
        }
        public int RQuota
        {
            get
            {
                return rquota;
            }
        }

        public bool? Convertible { get; set; }

        public bool IsOnlyMobileAccount
        {
            get { return isOnlyMobileAccount; }
            set { isOnlyMobileAccount = value; }
        }

        public bool IsSpecialBidPriceAccount
        {
            get { return isSpecialBidPriceAccount; }
            set { isSpecialBidPriceAccount = value; }
        }

        public double MinSpecialBidPriceRatio
        {
            get { return minSpecialBidPriceRatio; }
            set { minSpecialBidPriceRatio = value; }
        }

        /// <summary>
        /// Used by the reader factory and by both copy methods, so quota changes there go through
        /// the same change scope as any other setter.
        /// </summary>
        public void SetQuota(int newQuota)
        {
            using (GetPropertyChanger("Quota", quota, newQuota))
            {
                quota = newQuota;
            }
        }

        public void SetRQuota(int newRQuota)
        {
            using (GetPropertyChanger("RQuota", rquota, newRQuota))
            {
                rquota = newRQuota;
            }
        }
        #endregion

        #region 工厂方法
        /// <summary>
        /// Maps the reader's current row to an account without advancing the reader, so the caller
        /// must already have called Read. The columns cast directly (LocalStatus, LocalState,
        /// LastUpdateTime, Quota, RQuota, ServerStatus, HasChangedChild) must not be DBNull, or the
        /// cast throws.
        /// </summary>
        public static PhoenixAccount ConvertReaderToPhoenixAccount(IDataReader reader)
        {
            PhoenixAccount account = new PhoenixAccount();

            account.ID = long.Parse(reader["Id"].ToString());
            account.LocalStatus = (SEMObjectStatus)reader["LocalStatus"];
            account.LocalState = (SEMObjectStates)reader["LocalState"];
            account.LastUpdateTime = (DateTime)reader["LastUpdateTime"];

            // A stored budget of zero or less goes through the Budget setter and ends up
            // unspecified, exactly as DBNull does.
            if (reader["Budget"] != DBNull.Value)
                account.Budget = (double)reader["Budget"];
            else
                account.Budget = null;
            // When the column is DBNull the name stays unset. No parent is assigned here, so Name
            // then reads as an empty string.
            if (reader["Name"] != DBNull.Value)
                account.Name = reader["Name"] as string;
            account.RegionTarget = XmlEncodingUtility.GetStringArray(reader["RegionTarget"] as string);
            account.ExcludeIp = XmlEncodingUtility.GetStringArray(reader["ExcludeIp"] as string);
            account.SetQuota((int)reader["Quota"]);
            account.SetRQuota((int)reader["RQuota"]);
            if (reader["LastDownloadDate"] != DBNull.Value)
                account.LastDownloadDate = (DateTime)reader["LastDownloadDate"];
            else
                account.LastDownloadDate = null;

            // Only ParentID is filled in; ParentUser stays null until the caller links the account
            // to a user.
            account.ParentID = long.Parse(reader["ParentId"].ToString());

            account.ServerStatus = (SEMObjectServerStatus)reader["ServerStatus"];

            if (reader["ReviewedServerSideChange"] != DBNull.Value)
                account.ReviewedServerSideChange = (bool)reader["ReviewedServerSideChange"];
            else
                account.ReviewedServerSideChange = true;

            account.HasChangedChild = (bool)reader["HasChangedChild"];

            // AccountId is kept equal to ID, as in the (user, id) constructor.
            account.AccountId = account.ID;

            //about Financial feature

            if (reader["payment"] != DBNull.Value)
                account.Payment = (double)reader["payment"];
            else
                account.Payment = null;

            // The financial columns payment, cost and balance are looked up by lowercase names. As
            // with Budget, a value of zero or less becomes null through the setters.
            if (reader["cost"] != DBNull.Value)
                account.Cost = (double)reader["cost"];
            else
                account.Cost = null;

            if (reader["balance"] != DBNull.Value)
                account.Balance = (double)reader["balance"];
            else
                account.Balance = null;

            return account;
        }

        /// <summary>
        /// Performance figures are read from the same row, so the query must include those columns
        /// whenever hasPerformanceData is true.
        /// </summary>
        public static PhoenixAccount ConvertReaderToPhoenixAccount(IDataReader reader, bool hasPerformanceData)
        {
            PhoenixAccount account = ConvertReaderToPhoenixAccount(reader);
            if (hasPerformanceData)
                account.Performance = SEMObjectSimplePerfBase.ConvertFromReader(reader);
            return account;
        }


        /// <summary>
        /// Advances the reader itself and builds one account per row until Read returns false. An
        /// empty result set gives an empty list, and the items are typed as SEMObjectBase.
        /// </summary>
        public static List<SEMObjectBase> ConvertReaderToPhoenixAccounts(IDataReader reader, bool hasPerformanceData)
        {
            List<SEMObjectBase> accounts = new List<SEMObjectBase>();
            while (reader.Read())
            {
                accounts.Add(ConvertReaderToPhoenixAccount(reader, hasPerformanceData));
            }
            return accounts;
        }
        #endregion

        #region 拷贝,比较,检测重复
        /// <summary>
        /// Returns null and copies nothing when the target is not a PhoenixAccount. Budget is read
        /// through its getter, so an unspecified or non-positive budget arrives as null and stays
        /// unspecified on the target.
        /// </summary>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            PhoenixAccount phoenixAccount = toObject as PhoenixAccount;
            if (phoenixAccount != null)
            {
                phoenixAccount.Budget = this.Budget;
                // Copies the normalised BudgetType, so a daily type with no budget arrives as 0;
                // CopyValue copies the raw field instead and would carry 1.
                phoenixAccount.budgetType = this.BudgetType;
                // Assigned by reference, so the source and the target share the same WeeklyBudget
                // array afterwards.
                phoenixAccount.WeeklyBudget = this.WeeklyBudget;

                phoenixAccount.Balance = this.Balance;
                phoenixAccount.RegionTarget = SEMObjectUtils.CloneStringArray(this.RegionTarget);
                phoenixAccount.ExcludeIp = SEMObjectUtils.CloneStringArray(this.ExcludeIp);
                phoenixAccount.SetQuota(this.Quota);
                phoenixAccount.SetRQuota(this.RQuota);
                phoenixAccount.LastDownloadDate = this.LastDownloadDate;
                phoenixAccount.ReviewedServerSideChange = this.ReviewedServerSideChange;
                phoenixAccount.IsOnlyMobileAccount = IsOnlyMobileAccount;
                phoenixAccount.IsSpecialBidPriceAccount = this.IsSpecialBidPriceAccount;
                phoenixAccount.MinSpecialBidPriceRatio = this.MinSpecialBidPriceRatio;

                // The base class copies its own fields after the Phoenix-specific ones have been
                // set.
                return base.CopyTo(phoenixAccount, deepCopy);
            }
            return null;
        }

        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            PhoenixAccount phoenixAccount = toObject as PhoenixAccount;
            if (phoenixAccount != null)
            {
                phoenixAccount.Budget = this.Budget;
                // Reads the raw budgetType field, unlike CopyTo, which copies the value normalised
                // by the getter.
                phoenixAccount.budgetType = this.budgetType;
                phoenixAccount.WeeklyBudget = this.WeeklyBudget;

                phoenixAccount.Balance = this.Balance;
                phoenixAccount.RegionTarget = SEMObjectUtils.CloneStringArray(this.RegionTarget);
                phoenixAccount.ExcludeIp = SEMObjectUtils.CloneStringArray(this.ExcludeIp);
                phoenixAccount.SetQuota(this.Quota);
                phoenixAccount.SetRQuota(this.RQuota);
                phoenixAccount.LastDownloadDate = this.LastDownloadDate;
                phoenixAccount.ReviewedServerSideChange = this.ReviewedServerSideChange;
                phoenixAccount.IsOnlyMobileAccount = IsOnlyMobileAccount;
                phoenixAccount.IsSpecialBidPriceAccount = this.IsSpecialBidPriceAccount;
                phoenixAccount.MinSpecialBidPriceRatio = this.MinSpecialBidPriceRatio;

                return base.CopyValue(toObject);
            }
            return null;
        }


        /// <summary>
        /// Reports "not a duplicate" for any object passed in.
        /// </summary>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            return false;
        }
        #endregion

        #region Value Operation
        /// <summary>
        /// Returns true only when the base class handles the property. Any exception, including an
        /// Enum.Parse failure on a name that is not a PhoenixAccountProperty member, is caught and
        /// reported as false.
        /// </summary>
        public override bool SetValue(string propertyName, object value)
        {
            try
            {
                if (!base.SetValue(propertyName, value))
                {
                    PhoenixAccountProperty accountProperty = (PhoenixAccountProperty)Enum.Parse(typeof(PhoenixAccountProperty), propertyName);
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Returns a new, empty account with no parent, ID or budget set.
        /// </summary>
        public override SEMObjectBase CreateNew()
        {
            return new PhoenixAccount();
        }
    }
}

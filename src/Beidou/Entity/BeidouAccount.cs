/*
 * Models a Beidou account in the SEM object tree, between a BeidouUser parent and BeidouCampaign
 * children. Quota, RQuota, Balance and ReviewedServerSideChange are written inside
 * GetPropertyChanger scopes, which receive the property name and the old and new values. CopyTo
 * and CopyValue reuse those setters before handing off to the base class. Name falls back to the
 * parent user's name, and static trades come from the shared trade engine rather than from the
 * account.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Manager;

namespace GarveRel.Beidou.Entity
{
    public class BeidouAccount : SEMAccountBase
    {
        /// <summary>
        /// Raw balance, which the Balance getter reports only while balanceSpecified is true.
        /// </summary>
        private double balance;
        private bool balanceSpecified;
        private int quota;
        private int rquota;
        private List<long> loadedCampIds;

        /// <summary>
        /// Read from the BeidouTradeEngine singleton on each access, so every account returns the
        /// same sequence.
        /// </summary>
        public IEnumerable<BeidouStaticTrade> StaticTrades
        {
            get { return BeidouTradeEngine.Instance.StaticTradeList; }
        }
        private void Initialize()
        { }

        /// <summary>
        /// Starts empty rather than null, so Name falls back to the parent user only after it has
        /// been set to null.
        /// </summary>
        private string name = "";
        private bool reviewedServerSideChange = true;

        public BeidouAccount()
        {
            Initialize();
        }

        public BeidouAccount(long id)
            : base(id)
        {
            Initialize();
        }

        public BeidouAccount(BeidouUser user)
        {
            Initialize();
            this.ParentUser = user;
        }

        /// <summary>
        /// Chains to the user constructor first, then writes the id to both ID and base AccountId
        /// so the two match.
        /// </summary>
        public BeidouAccount(BeidouUser user, long id)
            : this(user)
        {
            this.ID = id;
            base.AccountId = id;
        }

        public override SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouAccount; }
        }

        public override SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouCampaign; }
        }

        public override SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.BeidouUser; }
        }

        public override SearchEngineType SearchEngineID
        {
            get { return SearchEngineType.Beidou; }
        }

        /// <summary>
        /// Only an exact Deleted server status counts.
        /// </summary>
        public override bool IsServerDeleted
        {
            get { return SEMObjectServerStatus.Deleted == this.ServerStatus; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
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

        [XmlIgnore]
        public override string Name
        {
            get
            {
                if (this.name != null)
                {
                    return this.name;
                }

                if (this.ParentUser != null)
                {
                    return this.ParentUser.Name;
                }

                return string.Empty;
            }
            set
            {
                this.name = value;
            }
        }

        public override SEMObjectType ObjectType
        {
            get
            {
                return SEMObjectType.Account;
            }
        }

        public List<long> LoadedCampIds
        {
            get
            {
                // Created on first read so callers can add ids without a null check; assigning
                // null makes the next read return a fresh empty list.
                if (this.loadedCampIds == null)
                {
                    loadedCampIds = new List<long>();
                }
                return this.loadedCampIds;
            }
            set
            {
                this.loadedCampIds = value;
            }
        }

        public double? Balance
        {
			// A stored balance is reported only if it was set to a value above zero.
			get => this.balanceSpecified && this.balance > 0.0 ? new double?(this.balance) : null;
			
			set
            {
                using (GetPropertyChanger("Balance", this.balance, value))
                {
					// Null, zero or negative input clears the flag but leaves the old number in
					// balance: set 50 then 0, and the getter returns null while the field still
					// holds 50, which the next changer receives as the old value.
					if (value.HasValue && value > 0.0)
                    {
                        this.balance = value.Value;
                        this.balanceSpecified = true;
                    }
                    else
                    {
                        this.balanceSpecified = false;
                    }
                }
            }
        }

        public bool ReviewedServerSideChange
        {
            get
            {
                return this.reviewedServerSideChange;
            }
            set
            {
                using (GetPropertyChanger("ReviewedServerSideChange", this.reviewedServerSideChange, value))
                {
                    this.reviewedServerSideChange = value;
                }
            }
        }

        /// <summary>
        /// Read-only here; SetQuota changes it inside the property changer.
        /// </summary>
        public int Quota
        {
            get
            {
                return this.quota;
            }
        }

        public int RQuota
        {
            get
            {
                return this.rquota;
            }
        }

        public void SetQuota(int newQuota)
        {
            using (GetPropertyChanger("Quota", this.quota, newQuota))
            {
                this.quota = newQuota;
            }
        }

        public void SetRQuota(int newRQuota)
        {
            using (GetPropertyChanger("RQuota", this.rquota, newRQuota))
            {
                this.rquota = newRQuota;
            }
        }

        /// <summary>
        /// Returns null when the target is not a BeidouAccount; otherwise copies the quotas through
        /// their setters, LastDownloadDate and the review flag, then returns what base.CopyTo
        /// gives.
        /// </summary>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            BeidouAccount account = toObject as BeidouAccount;

            if (account != null)
            {
                account.SetQuota(this.Quota);
                account.SetRQuota(this.RQuota);

                account.LastDownloadDate = this.LastDownloadDate;

                account.ReviewedServerSideChange = this.ReviewedServerSideChange;

                return base.CopyTo(account, deepCopy);
            }
            return null;
        }

        /// <summary>
        /// Copies the same account fields as CopyTo, but finishes with base.CopyValue, which takes
        /// no deep-copy flag.
        /// </summary>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            BeidouAccount account = toObject as BeidouAccount;

            if (account != null)
            {
                account.SetQuota(this.Quota);
                account.SetRQuota(this.RQuota);

                account.LastDownloadDate = this.LastDownloadDate;

                account.ReviewedServerSideChange = this.ReviewedServerSideChange;

                return base.CopyValue(toObject);
            }
            return null;
        }

        /// <summary>
        /// Accounts are never reported as duplicates of another object.
        /// </summary>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            return false;
        }

    }
}

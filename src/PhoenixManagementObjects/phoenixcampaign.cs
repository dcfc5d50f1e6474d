/*
 * Wraps a native CampaignType record as an editable campaign in the SEM object tree, with an
 * account as parent and ad groups as children. Most properties read and write the native record
 * directly, and the value setters wrap each write in a GetPropertyChanger scope given the property
 * name, old value and new value. Schedule and budget offline times are also kept in private arrays
 * of a second type, and their setters convert them into the native form. A campaign is built
 * blank, from a native record or from a data reader row. CopyTo and CopyValue rebuild the target's
 * native record and copy values through the same setters, and GetValue and SetValue give
 * name-based access to five settings on top of the base ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Data;
using GarveRel.SEMObjects;
using com.phoenix.v2;
using GarveRel.LocationManagement;
using GarveRel.Shared;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.PhoenixManagementObjects
{
    public class PhoenixCampaign : SEMCampaignBase
    {
        #region Fields

        /// <summary>
        /// Schedule entries in the ScheduleTypeSchedule form, kept beside the native ScheduleType
        /// array. The Schedule setter writes both forms, the CampaignType constructor fills only
        /// this one from the native array, and the blank constructors leave it null.
        /// </summary>
        private ScheduleTypeSchedule[] _schedule;
        /// <summary>
        /// Offline times in the PhoenixBudgetOfflineTime form, kept beside the native
        /// OfflineTimeType array in the same way as _schedule.
        /// </summary>
        private PhoenixBudgetOfflineTime[] _budgetOfflineTime;

        #endregion Fields

        void Initialize()
        {
        }

        #region Constructors

        /// <summary>
        /// Blank campaign: the native record starts with device 0 and price ratio 1.0, with no
        /// parent, schedule or offline times.
        /// </summary>
        public PhoenixCampaign()
        {
            NativeCampaign = CreateNewCampaignTypeInstance();
            Initialize();
        }

        /// <summary>
        /// The id goes to base(id) and then through the ID setter again. That setter writes the
        /// native campaignId only when id is above zero, so new PhoenixCampaign(0) keeps the native
        /// id at its default and ID reads back the field.
        /// </summary>
        public PhoenixCampaign(long id)
            : base(id)
        {
            NativeCampaign = CreateNewCampaignTypeInstance();
            this.ID = id;
            Initialize();
        }

        /// <summary>
        /// Blank campaign attached to the given account through the base Parent.
        /// </summary>
        public PhoenixCampaign(PhoenixAccount account)
        {
            NativeCampaign = CreateNewCampaignTypeInstance();
            Initialize();
            ParentAccount = account;
        }

        /// <summary>
        /// Adopts the given record itself rather than a copy, so later edits through this object
        /// change plan. The fields are filled directly, not through the setters, so no change
        /// scopes run during construction.
        /// </summary>
        public PhoenixCampaign(CampaignType plan, PhoenixAccount account)
        {
            // A budget of 0 is treated as no budget: clearing budgetSpecified makes the Budget
            // getter return null.
            if (plan.budget == 0)
            {
                plan.budgetSpecified = false;
            }

            // A region list of exactly 36 entries is replaced by the single value 0. Lists of any
            // other length, including empty ones, are kept as they are.
            if (plan.regionTarget != null && plan.regionTarget.Length == 36)
            {
                plan.regionTarget = new int[] { 0 };
            }
            // endHour and startHour map to endTime and startTime, and the integer weekDay is cast
            // to the enum. The native array stays on plan, so both forms hold the same entries,
            // and a null native schedule leaves _schedule null.
            if (plan.schedule != null)
            {
                _schedule = Array.ConvertAll<ScheduleType, ScheduleTypeSchedule>(plan.schedule, (st) => new ScheduleTypeSchedule()
                {
                    endTime = st.endHour,
                    startTime = st.startHour,
                    weekDay = (ScheduleTypeScheduleWeekDay)st.weekDay
                });
            }

            if (plan.budgetOfflineTime != null)
            {
                // Each native offline time becomes a new PhoenixBudgetOfflineTime with the same
                // flag and time.
                _budgetOfflineTime = Array.ConvertAll<OfflineTimeType, PhoenixBudgetOfflineTime>(plan.budgetOfflineTime, (offlineTime) => new PhoenixBudgetOfflineTime() { flag = offlineTime.flag, time = offlineTime.time });
            }
            // The record is adopted only after the conversions above, which read plan directly.
            // Initialize and ParentAccount then follow in the same order as in the other
            // constructors.
            NativeCampaign = plan;
            Initialize();
            ParentAccount = account;
        }

        #endregion Constructors

        #region Public Properties

        public override GarveRel.SEMObjects.SEMObjectDetailType ObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixCampaign; }
        }

        public override GarveRel.SEMObjects.SEMObjectDetailType ChildObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixAdGroup; }
        }

        public override GarveRel.SEMObjects.SEMObjectDetailType ParentObjectDetailType
        {
            get { return SEMObjectDetailType.PhoenixAccount; }
        }

        [Browsable(false)]
        public CampaignType NativeCampaign
        {
            // The cast throws InvalidCastException if the base NativeObject holds anything other
            // than a CampaignType. The setter opens no change scope.
            get => (CampaignType)NativeObject;
            set => NativeObject = value;
        }

        [XmlIgnore]
        [Browsable(false)]
        public override long ID
        {
            get
            {
                // A native campaignId of zero or less falls back to the local id field. For
                // example, native id 0 with a field of 42 gives 42, and native id 900 gives 900
                // whatever the field holds.
                if (NativeCampaign.campaignId <= 0)
                {
                    return id;
                }
                else
                {
                    return NativeCampaign.campaignId;
                }
            }

            set
            {
                // The field is always updated, but the native id and its Specified flag change
                // only for positive values. Setting 0 or -5 leaves the native campaignId as it
                // was, and the getter still prefers it if it is positive.
                using (GetPropertyChanger("ID", id, value))
                {
                    id = value;

                    if (id > 0)
                    {
                        NativeCampaign.campaignId = value;
                        NativeCampaign.campaignIdSpecified = true;
                    }
                }
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public PhoenixAccount ParentAccount
        {
            // The cast throws InvalidCastException if Parent is set elsewhere to something other
            // than a PhoenixAccount.
            get => (PhoenixAccount)Parent;
            set => Parent = value;
        }

        public override string Name
        {
            get
            {
                return NativeCampaign.campaignName;
            }
            set
            {
                using (GetPropertyChanger("Name", NativeCampaign.campaignName, value))
                {
                    NativeCampaign.campaignName = value;
                }
            }
        }

        public override SearchEngineType SearchEngineID
        {
            get { return SearchEngineType.Phoenix; }
        }

        [XmlIgnore]
        public string CampaignName
        {
            // CampaignName and PlanName are aliases of Name, so writes through them run under the
            // "Name" change scope.
            get => Name;
            set => Name = value;
        }

        [XmlIgnore]
        public string PlanName
        {
            get => Name;
            set => Name = value;
        }

        [XmlIgnore]
        public double? Budget
        {
            get
            {
                // A budget is reported only when it is marked specified and is positive, so a
                // specified 0 reads as null.
                if (NativeCampaign.budgetSpecified && NativeCampaign.budget > 0)
                {
                    return NativeCampaign.budget;
                }
                return null;
            }

            set
            {
                using (GetPropertyChanger("Budget", NativeCampaign.budget, value))
                {
                    // Null, zero and negative values all store 0, and budgetSpecified is set true
                    // in every case. Budget = -3 therefore stores 0 marked specified and reads
                    // back as null, while Budget = 150.5 stores and reads 150.5.
                    if (value != null && value.HasValue && value.Value > 0.0)
                    {
                        NativeCampaign.budget = value.Value;
                    }
                    else
                    {
                        NativeCampaign.budget = 0;
                    }
                    NativeCampaign.budgetSpecified = true;
                }
            }
        }

        [XmlIgnore]
        public string[] ExcludeIp
        {
            get
            {
                return NativeCampaign.excludeIp;
            }

            set
            {
                // The caller's array reference is stored as is, as in ExcludeWord and
                // ExactNegativeWord, so later changes to that array show up in the native record.
                using (GetPropertyChanger("ExcludeIp", NativeCampaign.excludeIp, value))
                {
                    NativeCampaign.excludeIp = value;
                }
            }
        }

        [XmlIgnore]
        public string[] ExcludeWord
        {
            get
            {
                return NativeCampaign.negativeWords;
            }

            set
            {
                using (GetPropertyChanger("ExcludeWord", NativeCampaign.negativeWords, value))
                {
                    NativeCampaign.negativeWords = value;
                }
            }
        }

        [XmlIgnore]
        public bool? Pause
        {
            get
            {
                // An unspecified pause reads as null rather than as the native default.
                if (NativeCampaign.pauseSpecified)
                {
                    return NativeCampaign.pause;
                }
                return null;
            }
            set
            {
                using (GetPropertyChanger("Pause", NativeCampaign.pause, value))
                {
                    // Null only clears pauseSpecified and leaves the old native pause value in
                    // place; the getter hides it by returning null.
                    if (value != null && value.HasValue)
                    {
                        NativeCampaign.pause = value.Value;
                        NativeCampaign.pauseSpecified = true;
                    }
                    else
                    {
                        NativeCampaign.pauseSpecified = false;
                    }
                }
            }
        }

        [XmlIgnore]
        public string[] RegionTarget
        {
            get
            {
                if (NativeCampaign.regionTarget != null)
                {
                    // Native region ints become strings, and the two codes 200000 and 300000 are
                    // shown as "a0" and "a1". For example, {200000, 5} reads as {"a0", "5"}.
                    string[] areaStrings = Array.ConvertAll<int, String>(NativeCampaign.regionTarget, (v) => v.ToString());
                    // The replacement loop runs only when at least one of the codes is present.
                    // Each element is checked against both codes, so every occurrence is replaced.
                    if (areaStrings.Contains("200000") || areaStrings.Contains("300000"))
                    {
                        for (int i = 0; i < areaStrings.Length; i++)
                        {
                            if ("200000" == areaStrings[i])
                            {
                                areaStrings[i] = "a0";
                            }
                            if ("300000" == areaStrings[i])
                            {
                                areaStrings[i] = "a1";
                            }

                        }
                    }
                    return areaStrings;
                }
                return null;
            }
            set
            {
                // The old value passed to the change scope is the native int array, while the new
                // value is the string array.
                using (GetPropertyChanger("RegionTarget", NativeCampaign.regionTarget, value))
                {
                    if (value != null)
                    {
                        // The caller's array is rewritten in place, so after RegionTarget = arr,
                        // arr holds "200000" or "300000" where it held "a0" or "a1".
                        if (value.Contains("a0") || value.Contains("a1"))
                        {
                            for (int i = 0; i < value.Length; ++i)
                            {
                                if ("a0" == value[i])
                                {
                                    value[i] = "200000";
                                }
                                if ("a1" == value[i])
                                {
                                    value[i] = "300000";
                                }
                            }
                        }
                        // Entries that do not parse as int become -1. For example, {"a1", "x",
                        // "7"} is stored as {300000, -1, 7}.
                        NativeCampaign.regionTarget = Array.ConvertAll<string, int>(value, (v) => { int intV; return !int.TryParse(v, out intV) ? -1 : intV; });
                    }
                    else
                    {
                        NativeCampaign.regionTarget = null;
                    }
                }
            }
        }

        [XmlIgnore]
        public ScheduleTypeSchedule[] Schedule
        {
            get
            {
                return _schedule;
            }

            set
            {
                // _schedule keeps the caller's array itself, while the native side gets new
                // ScheduleType objects with startTime and endTime as startHour and endHour and
                // weekDay cast to int.
                using (GetPropertyChanger("Schedule", _schedule, value))
                {
                    _schedule = value;

                    // Setting null clears both the private field and the native schedule.
                    if (value != null)
                    {
                        NativeCampaign.schedule = Array.ConvertAll<ScheduleTypeSchedule, ScheduleType>(value, (sts) => new ScheduleType() { endHour = sts.endTime, startHour = sts.startTime, weekDay = (int)sts.weekDay });
                    }
                    else
                    {
                        NativeCampaign.schedule = null;
                    }
                }
            }
        }

        [XmlIgnore]
        public int? ShowProb
        {
            get
            {
                // As with Pause, an unspecified show probability reads as null.
                if (NativeCampaign.showProbSpecified)
                {
                    return NativeCampaign.showProb;
                }
                return null;
            }
            set
            {
                using (GetPropertyChanger("ShowProb", NativeCampaign.showProb, value))
                {
                    // Null clears only showProbSpecified and keeps the old native number.
                    if (value.HasValue)
                    {
                        NativeCampaign.showProb = value.Value;
                        NativeCampaign.showProbSpecified = true;
                    }
                    else
                    {
                        NativeCampaign.showProbSpecified = false;
                    }
                }
            }
        }

        [XmlIgnore]
        public string Status
        {
            // The native status is an int, so the getter always yields its decimal text, such as
            // "-1" or "3".
            get => NativeCampaign.status.ToString();
            set
            {
                // The change scope is named "CampaignStatus", not "Status". Text that parses as an
                // int is stored as is; anything else, including null or "abc", stores -1, which
                // then reads back as "-1".
                using (GetPropertyChanger("CampaignStatus", NativeCampaign.status, value))
                {
                    if (Int32.TryParse(value, out var valueInt))
                    {
                        NativeCampaign.status = valueInt;
                    }
                    else
                    {
                        NativeCampaign.status = -1;
                    }
                }
            }
        }

        [XmlIgnore]
        public string CampaignStatus
        {
            // Alias of Status; both share the "CampaignStatus" change scope.
            get => Status;
            set => Status = value;
        }

        [XmlIgnore]
        public string[] ExactNegativeWord
        {
            get => NativeCampaign.exactNegativeWords;
            set
            {
                using (GetPropertyChanger("ExactNegativeWord", NativeCampaign.exactNegativeWords, value))
                {
                    NativeCampaign.exactNegativeWords = value;
                }
            }
        }

        [XmlIgnore]
        public PhoenixBudgetOfflineTime[] BudgetOfflineTime
        {
            get
            {
                return _budgetOfflineTime;
            }
            set
            {
                using (GetPropertyChanger("BudgetOfflineTime", _budgetOfflineTime, value))
                {
                    _budgetOfflineTime = value;

                    // As with Schedule, a null value here also clears the native offline times, so
                    // the two forms stay in step.
                    if (value != null)
                    {
                        // The native side receives new OfflineTimeType objects with the flag and
                        // time copied, while _budgetOfflineTime keeps the caller's array itself.
                        this.NativeCampaign.budgetOfflineTime = Array.ConvertAll<PhoenixBudgetOfflineTime, OfflineTimeType>(value, from => new OfflineTimeType()
                        {
                            flag = from.flag,
                            time = from.time
                        });
                    }
                    else
                    {
                        this.NativeCampaign.budgetOfflineTime = null;
                    }
                }
            }
        }

        [XmlIgnore]
        public int AdCount
        {
            get
            {
                // Sums AdCount over the child ad groups, and no Children collection gives 0. For
                // example, groups with 3 and 5 ads give 8. Every child must be a PhoenixAdGroup,
                // otherwise the cast throws InvalidCastException.
                if (Children == null)
                    return 0;
                else
                    return Children.Sum(u => ((PhoenixAdGroup)u).AdCount);
            }
        }

        [XmlIgnore]
        public int KeywordCount
        {
            get
            {
                // Same summing rule as AdCount, using each ad group's KeywordCount.
                if (Children == null)
                    return 0;
                else
                    return Children.Sum(u => ((PhoenixAdGroup)u).KeywordCount);
            }
        }

        [XmlIgnore]
        public DeviceStatus Device
        {
            // The native int is cast with no range check, so a number outside the enum comes back
            // as an unnamed DeviceStatus value.
            get => (DeviceStatus)NativeCampaign.device;
            set
            {
                using (GetPropertyChanger("Device", NativeCampaign.device, value))
                {
                    NativeCampaign.device = (int)value;
                }
            }
        }

        [XmlIgnore]
        public double MobilePriceRatio
        {
            // Passed straight through with no range check. Blank and copied native records start
            // at 1.0 until this is set.
            get => NativeCampaign.priceRatio;
            set
            {
                using (GetPropertyChanger("MobilePriceRatio", NativeCampaign.priceRatio, value))
                {
                    NativeCampaign.priceRatio = value;
                }
            }
        }

        [XmlIgnore]
        public double LogicMobilePriceRatio
        {
            // The mobile price ratio applies only when the device setting is All (PC and mobile). Otherwise
            // -1.0 is returned as a marker. For example, with device Mobile and ratio 1.5 the
            // result is -1.0.
            get => Device == DeviceStatus.All ? MobilePriceRatio : -1.0;
        }

        #endregion Public Properties

        #region Static Methods

        /// <summary>
        /// Builds one campaign from the reader's current row, so the caller must already have
        /// called Read. Values go through the property setters, which keeps the native record and
        /// the private arrays in step. LocalStatus, LocalState, LastUpdateTime, ServerStatus and
        /// HasChangedChild are cast directly and throw InvalidCastException on DBNull or on another
        /// column type.
        /// </summary>
        public static PhoenixCampaign ConvertReaderToPhoenixCampaign(IDataReader reader)
        {
            var plan = new PhoenixCampaign();
            plan.LocalStatus = (SEMObjectStatus)reader["LocalStatus"];
            plan.LocalState = (SEMObjectStates)reader["LocalState"];
            plan.LastUpdateTime = (DateTime)reader["LastUpdateTime"];
            // Id and ParentId are parsed from their text form. DBNull turns into an empty string,
            // and long.Parse then throws FormatException.
            plan.ID = long.Parse(reader["Id"].ToString());
            plan.ParentID = long.Parse(reader["ParentId"].ToString());
            // A nonzero PhoenixUtility.accountID is applied first, and an AccountId column in the
            // row overrides it further down.
            if (0 != PhoenixUtility.accountID)
            {
                plan.AccountId = PhoenixUtility.accountID;
            }
            plan.Name = reader["Name"] as string;
            // A DBNull budget leaves the native budget as the blank record holds it; any other
            // value must be a double for the cast to succeed.
            if (reader["Budget"] != DBNull.Value)
                plan.Budget = (double)reader["Budget"];
            plan.ExcludeIp = XmlEncodingUtility.GetStringArray(reader["ExcludeIp"] as string);
            plan.ExcludeWord = XmlEncodingUtility.GetStringArray(reader["ExcludeWord"] as string);
            // A missing pause is stored as false and marked specified, so Pause never reads null
            // for a campaign loaded here.
            if (reader["Pause"] == DBNull.Value)
                plan.Pause = false;
            else
                plan.Pause = (bool)reader["Pause"];
            // The stored region strings go through the RegionTarget setter, so "a0" and "a1"
            // become their numeric codes in the native record.
            plan.RegionTarget = XmlEncodingUtility.GetStringArray(reader["RegionTarget"] as string);
            // Schedule and offline times are held as XML text and deserialized, and their setters
            // also fill the native arrays.
            plan.Schedule = XmlEncodingUtility.GetObjectFromXml<ScheduleTypeSchedule[]>(reader["Schedule"] as string);
            if (reader["ShowProb"] == DBNull.Value)
                plan.ShowProb = null;
            else
                plan.ShowProb = (int)reader["ShowProb"];
            // The column must hold text: as string turns a number or DBNull into null, which the
            // Status setter stores as -1.
            plan.Status = reader["CampaignStatus"] as string;
            plan.ServerStatus = (SEMObjectServerStatus)reader["ServerStatus"];
            plan.HasChangedChild = (bool)(reader["HasChangedChild"]);
            // AccountId is read only when the row has that column.
            if (PhoenixUtility.HasColumn(reader, "AccountId"))
                plan.AccountId = long.Parse(reader["AccountId"].ToString());
            plan.BudgetOfflineTime = XmlEncodingUtility.GetObjectFromXml<PhoenixBudgetOfflineTime[]>(reader["BudgetOfflineTime"] as string);
            plan.ExactNegativeWord = XmlEncodingUtility.GetStringArray(reader["ExactNegativeWord"] as string);
            if (reader["LastDownloadDate"] == DBNull.Value)
                plan.LastDownloadDate = null;
            else
                plan.LastDownloadDate = (DateTime)reader["LastDownloadDate"];
            return plan;
        }

        public static PhoenixCampaign ConvertReaderToPhoenixCampaign(IDataReader reader, bool hasPerformanceData)
        {
            // Performance figures are read from the same row only when the caller says the query
            // returned them.
            var plan = ConvertReaderToPhoenixCampaign(reader);
            if (hasPerformanceData)
            {
                plan.Performance = SEMObjectSimplePerfBase.ConvertFromReader(reader);
            }
            return plan;
        }

        /// <summary>
        /// Reads forward until Read returns false and adds one campaign per row, so an empty result
        /// gives an empty list. The reader is left at its end and is not closed here.
        /// </summary>
        public static List<SEMObjectBase> ConvertReaderToPhoenixCampaigns(IDataReader reader, bool hasPerformanceData)
        {
            var plans = new List<SEMObjectBase>();
            while (reader.Read())
            {
                plans.Add(ConvertReaderToPhoenixCampaign(reader, hasPerformanceData));
            }
            return plans;
        }

        #endregion Static Methods

        #region Overrides

        /// <summary>
        /// Copies this campaign's settings into toObject and then lets the base class copy its own
        /// part. deepCopy is passed only to the base, and the campaign settings below are copied
        /// the same way either way.
        /// </summary>
        public override SEMObjectBase CopyTo(SEMObjectBase toObject, bool deepCopy)
        {
            // Copying onto itself returns at once, so base.CopyTo is not called in that case.
            if (object.ReferenceEquals(this, toObject)) 
            {
                return this;
            }

            // When the target is not a PhoenixCampaign or this native record is null, only
            // base.CopyTo runs.
            if ((toObject as PhoenixCampaign) is PhoenixCampaign plan && this.NativeCampaign != null) 
            {
                // The target gets a fresh native record, so native fields not copied below,
                // including campaignId, return to their defaults. The target's ID then comes from
                // its id field until a positive id is set.
                plan.NativeCampaign = CreateNewCampaignTypeInstance();
                // A null budget is written as 0 marked specified, so the target also reads null.
                plan.Budget = this.Budget;
                plan.ExcludeIp = SEMObjectUtils.CloneStringArray(this.ExcludeIp);
                plan.ExcludeWord = SEMObjectUtils.CloneStringArray(this.ExcludeWord);
                plan.Name = this.Name;
                plan.Pause = this.Pause;
                plan.RegionTarget = SEMObjectUtils.CloneStringArray(this.RegionTarget);
                // Entries are copied one by one into new objects, and null entries are dropped; a
                // source of 3 entries with one null gives the target 2.
                if (this.Schedule != null && this.Schedule.Length > 0) 
                {
                    List<ScheduleTypeSchedule> scheduleTypeSchedule = new List<ScheduleTypeSchedule>(this.Schedule.Length);
                    for (int i = 0; i < this.Schedule.Length; i++) 
                    {
                        if (this.Schedule[i] != null) 
                        {
                            ScheduleTypeSchedule schedule = new ScheduleTypeSchedule();
                            schedule.endTime = this.Schedule[i].endTime;
                            schedule.startTime =this.Schedule[i].startTime;
                            schedule.weekDay = this.Schedule[i].weekDay;
                            scheduleTypeSchedule.Add(schedule);
                        }
                    }
                    plan.Schedule = scheduleTypeSchedule.ToArray();
                }
                else 
                {
                    // A null or empty array is handed over by reference, so an empty source array
                    // is shared with the target.
                    plan.Schedule = this.Schedule;
                }
                plan.ShowProb = this.ShowProb;
                plan.Status = this.Status;
                plan.LastDownloadDate = LastDownloadDate;
                plan.ExactNegativeWord = SEMObjectUtils.CloneStringArray(this.ExactNegativeWord);
                // Offline times follow the same rules as the schedule: new objects, null entries
                // dropped, and null or empty arrays shared.
                if (this.BudgetOfflineTime != null && this.BudgetOfflineTime.Length > 0) 
                {
                    List<PhoenixBudgetOfflineTime> budgetOfflineTime = new List<PhoenixBudgetOfflineTime>(this.BudgetOfflineTime.Length);
                    for (int i = 0; i < this.BudgetOfflineTime.Length; i++)
                    {
                        if (this.BudgetOfflineTime[i] != null)
                        {
                            PhoenixBudgetOfflineTime time = new PhoenixBudgetOfflineTime();
                            time.flag = this.BudgetOfflineTime[i].flag;
                            time.time = this.BudgetOfflineTime[i].time;
                            budgetOfflineTime.Add(time);
                        }
                    }
                    plan.BudgetOfflineTime = budgetOfflineTime.ToArray();
                }
                else 
                {
                    plan.BudgetOfflineTime = this.BudgetOfflineTime;
                }
                plan.Device = this.Device;
                plan.MobilePriceRatio = this.MobilePriceRatio;
            }
            // The base copy runs after the campaign fields, so it sees the target's new native
            // record.
            return base.CopyTo(toObject, deepCopy);
        }

        /// <summary>
        /// Copies the same campaign settings as CopyTo, including the fresh native record on the
        /// target, and then calls base.CopyValue instead of base.CopyTo.
        /// </summary>
        public override SEMObjectBase CopyValue(SEMObjectBase toObject)
        {
            if (object.ReferenceEquals(this, toObject)) 
            {
                return this;
            }

            // A target of another type or a null native record skips straight to base.CopyValue.
            if (toObject is PhoenixCampaign plan && this.NativeCampaign != null) 
            {
                plan.NativeCampaign = this.CreateNewCampaignTypeInstance();
                plan.Budget = this.Budget;
                plan.ExcludeIp = SEMObjectUtils.CloneStringArray(this.ExcludeIp);
                plan.ExcludeWord = SEMObjectUtils.CloneStringArray(this.ExcludeWord);
                plan.Name = this.Name;
                plan.Pause = this.Pause;
                plan.RegionTarget = SEMObjectUtils.CloneStringArray(this.RegionTarget);
                // As in CopyTo, null schedule entries are dropped and a null or empty array is
                // shared, not copied.
                if (this.Schedule != null && this.Schedule.Length > 0) 
                {
                    List<ScheduleTypeSchedule> scheduleTypeSchedule = new List<ScheduleTypeSchedule>(this.Schedule.Length);
                    for (int i = 0; i < this.Schedule.Length; i++) 
                    {
                        if (this.Schedule[i] != null) 
                        {
                            ScheduleTypeSchedule schedule = new ScheduleTypeSchedule();
                            schedule.endTime = this.Schedule[i].endTime;
                            schedule.startTime =this.Schedule[i].startTime;
                            schedule.weekDay = this.Schedule[i].weekDay;
                            scheduleTypeSchedule.Add(schedule);
                        }
                    }
                    plan.Schedule = scheduleTypeSchedule.ToArray();
                }
                else
                {
                    plan.Schedule = this.Schedule;
                }
                plan.ShowProb = this.ShowProb;
                plan.Status = this.Status;
                plan.LastDownloadDate = this.LastDownloadDate;
                plan.ExactNegativeWord = SEMObjectUtils.CloneStringArray(this.ExactNegativeWord);
                if (this.BudgetOfflineTime != null && this.BudgetOfflineTime.Length > 0) 
                {
                    List<PhoenixBudgetOfflineTime> budgetOfflineTime = new List<PhoenixBudgetOfflineTime>(this.BudgetOfflineTime.Length);
                    for (int i = 0; i < this.BudgetOfflineTime.Length; i++)
                    {
                        if (this.BudgetOfflineTime[i] != null)
                        {
                            PhoenixBudgetOfflineTime time = new PhoenixBudgetOfflineTime();
                            time.flag = this.BudgetOfflineTime[i].flag;
                            time.time = this.BudgetOfflineTime[i].time;
                            budgetOfflineTime.Add(time);
                        }
                    }
                    plan.BudgetOfflineTime = budgetOfflineTime.ToArray();
                }
                else
                {
                    plan.BudgetOfflineTime = this.BudgetOfflineTime;
                }
                plan.Device = this.Device;
                plan.MobilePriceRatio = this.MobilePriceRatio;
            }
            return base.CopyValue(toObject);
        }

        /// <summary>
        /// Two campaigns count as duplicates when their names match ignoring case, so "Spring" and
        /// "SPRING" match regardless of ID or parent, and a campaign matches itself. The other
        /// campaign's name must be non-null, because Equals is called on it.
        /// </summary>
        public override bool IsDuplicateWithObject(SEMObjectBase semObject)
        {
            if (semObject as PhoenixCampaign is PhoenixCampaign plan && plan.Name.Equals(this.Name, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public override string GetPropertyName(string property)
        {
            // Matching ignores case, and "text" and "name" both give the campaign name label.
            // Unmatched names fall through to the base. The property argument must be non-null
            // because ToLower is called on it.
            switch (property.ToLower())
            {
#pragma warning disable CS0618 // Type or member is obsolete
                case "text":
                case "name":
                    return SR.Property_Campaign_Name;
                case "budget":
                    return SR.Property_Common_Budget;
                case "cproprice":
                    return SR.Property_Campaign_CproPrice;
                case "device":
                    return SR.Property_Campaign_Device;
            }
#pragma warning restore CS0618 // Type or member is obsolete
            return base.GetPropertyName(property);
        }

        /// <summary>
        /// True only when the server status is Deleted.
        /// </summary>
        public override bool IsServerDeleted => SEMObjectServerStatus.Deleted == this.ServerStatus;

        public override string ToString()
        {
            // Uses the ID getter, so a positive native campaignId is shown in preference to the
            // local id field.
            return $"Plan ID ={this.ID}";
        }

        #endregion Overrides

        #region Eidt support

        /// <summary>
        /// The base class is asked first, and only names it does not handle are looked up in
        /// PhoenixCampaignProperty. Any exception is logged and turned into a false return with a
        /// null value.
        /// </summary>
        public override bool GetValue(string propertyName, out object value)
        {
            try
            {
                if (base.GetValue(propertyName, out value)) 
                {
                    return true;
                }
                // Enum.Parse is case-sensitive here, and an unknown name throws ArgumentException,
                // which the catch below handles.
                var property = (PhoenixCampaignProperty)Enum.Parse(typeof(PhoenixCampaignProperty), propertyName);
#pragma warning disable CS0618 // Type or member is obsolete
                switch (property) 
                {
                    case PhoenixCampaignProperty.Budget:
                        value = this.Budget;
                        break;

                    case PhoenixCampaignProperty.Pause:
                        value = this.Pause;
                        break;

                    case PhoenixCampaignProperty.ShowProb:
                        value = this.ShowProb;
                        break;

                    case PhoenixCampaignProperty.Device:
                        value = this.Device;
                        break;

                    case PhoenixCampaignProperty.MobilePriceRatio:
                        value = this.MobilePriceRatio;
                        break;

                    // Enum members other than these five are reported as unsupported with a null
                    // value.
                    default:
                        value = null;
                        return false;
                }
#pragma warning restore CS0618 // Type or member is obsolete
                return true;
            }
            catch (Exception ex) 
            {
                ExceptionHandler.LogError(ex);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Mirrors GetValue: the base gets first chance, then one of five settings is set by name.
        /// Any failure returns false without logging, unlike GetValue.
        /// </summary>
        public override bool SetValue(string propertyName, object value)
        {
            try
            {
                if (base.SetValue(propertyName, value)) 
                {
                    return true;
                }
                // An unknown or wrongly cased name throws here and ends in the catch, returning
                // false.
                var property = (PhoenixCampaignProperty)Enum.Parse(typeof(PhoenixCampaignProperty), propertyName);
#pragma warning disable CS0618 // Type or member is obsolete
                switch (property) 
                {
                    case PhoenixCampaignProperty.Budget:
                        // The casts unbox, so value must already hold the exact type. A boxed int
                        // 5 for Budget, or null for Device, throws and ends up as false.
                        this.Budget = (double?)value;
                        break;

                    case PhoenixCampaignProperty.Pause:
                        this.Pause = (bool?)value;
                        break;

                    case PhoenixCampaignProperty.ShowProb:
                        this.ShowProb = (int?)value;
                        break;

                    case PhoenixCampaignProperty.Device:
                        this.Device = (DeviceStatus)value;
                        break;

                    case PhoenixCampaignProperty.MobilePriceRatio:
                        this.MobilePriceRatio = (double)value;
                        break;

                    default:
                        return false;
                }
#pragma warning restore CS0618 // Type or member is obsolete
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a blank campaign with a fresh native record and no parent.
        /// </summary>
        public override SEMObjectBase CreateNew()
        {
            return new PhoenixCampaign();
        }

        /// <summary>
        /// Defaults shared by every new native record: device 0 and a mobile price ratio of 1.0.
        /// </summary>
        private CampaignType CreateNewCampaignTypeInstance() => new CampaignType() { device = 0, priceRatio = 1.0 };

        #endregion Eidt support
    }
}

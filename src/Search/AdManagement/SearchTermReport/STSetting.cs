/*
 * Holds the choices for a search term report: the date range, the SEM objects to report on and
 * their detail type, the device and the region codes. The constructor fills in defaults: a
 * seven-day range ending yesterday, the current account as the only selection, and all devices.
 */
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using System.Collections.Generic;
using System;
using System.Linq;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    public class STSetting
    {
        private CommonDateRange commonDateRange = CommonDateRange.LastWeek;
        private SEMObjectDetailType objDetailType;
        private DeviceType device;
        private int[] regionCodes;
        public STSetting()
        {
            this.InitDateRange();
            this.objDetailType = SEMObjectDetailType.PhoenixAccount;
            this.SelectedSEMObjects = new List<SEMObjectBase>()
            { SEMObjectManagementManager.Manager.CurrentAccount };
            this.device = DeviceType.All;
        }

        public CommonDateRange CommonDateRange
        {
            get { return this.commonDateRange; }
            set { this.commonDateRange = value; }
        }
        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        public IEnumerable<SEMObjectBase> SelectedSEMObjects { get; set; }

        public SEMObjectDetailType TargetSEMObjectDetailType
        {
            get
            {
                // Only when the stored type is Unknown and something is selected does the first
                // selected object's type win; a null or empty selection still yields Unknown.
                if (this.objDetailType == SEMObjectDetailType.Unknown
                    && this.SelectedSEMObjects != null && this.SelectedSEMObjects.Count() > 0)
                    return this.SelectedSEMObjects.ElementAt(0).ObjectDetailType;
                return this.objDetailType;
            }
            set { this.objDetailType = value; }
        }

        public DeviceType Device
        {
            get { return this.device; }
            set { this.device = value; }
        }

        public int[] RegionCodes
        {
            get
            {
                // A null field is never handed out; each read instead builds a new one-element
                // array holding 999999.
                if (this.regionCodes == null)
                    return new int[] { 999999 };
                return this.regionCodes;
            }
            set { this.regionCodes = value; }
        }

        private void InitDateRange()
        {
            this.commonDateRange = CommonDateRange.LastWeek;
            // If today is day 10, EndDate is day 9 and BeginDate day 3, seven days counted
            // inclusively.
            var lastDate = DateTime.Today.AddDays(-1);
            this.BeginDate = lastDate.AddDays(-6);
            this.EndDate = lastDate;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.KR
{
    /// <summary>
    /// Advanced setting of the keyword recommendation form: whether the recommendations are limited
    /// to the regions the account advertises in. A change sets the regions of the query and raises
    /// QuerySettingChanged.
    /// </summary>
    public class KRQueryExtensionCtl : UserControl
    {
        private readonly SEMAccountBase account;
        private readonly CheckBox chkAccountRegion;

        public event Action QuerySettingChanged;

        public KRQueryExtensionCtl(SEMAccountBase account)
        {
            this.account = account;
            this.chkAccountRegion = new CheckBox();
            this.chkAccountRegion.Text = "按账户推广地域推荐";
            this.chkAccountRegion.AutoSize = true;
            this.chkAccountRegion.Dock = DockStyle.Fill;
            this.chkAccountRegion.Enabled = GetAccountRegionCodes(account).Count > 0;
            this.chkAccountRegion.CheckedChanged += this.ChkAccountRegion_CheckedChanged;
            this.Controls.Add(this.chkAccountRegion);
            this.Width = 160;
        }

        /// <summary>
        /// The numeric region codes of the account's region target; empty for none or another
        /// kind of account.
        /// </summary>
        public static List<int> GetAccountRegionCodes(SEMAccountBase account)
        {
            List<int> codes = new List<int>();
            PhoenixAccount phoenixAccount = account as PhoenixAccount;
            if (phoenixAccount != null && phoenixAccount.RegionTarget != null)
            {
                foreach (string region in phoenixAccount.RegionTarget)
                {
                    int code;
                    if (int.TryParse(region, out code))
                    {
                        codes.Add(code);
                    }
                }
            }
            return codes;
        }

        private void ChkAccountRegion_CheckedChanged(object sender, EventArgs e)
        {
            KRQueryManager.Instance.InitRegionInfo(this.chkAccountRegion.Checked ? GetAccountRegionCodes(this.account) : null);
            Action handler = this.QuerySettingChanged;
            if (handler != null)
            {
                handler();
            }
        }
    }
}

/*
 * Lets the user choose, per current account, the date range used for performance data: one of four
 * presets or a custom number of days. LoadOption reads the stored range name and custom day count
 * for the account from CustomerSettingHelper.QuickEditorSettings, checks the matching radio button
 * and records them as a baseline. SaveOption compares the controls with that baseline, writes only
 * what changed, persists the settings and raises a flag that GetNeedRestarted reports. LoadOption
 * should run before SaveOption, or every selection counts as a change.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Performance;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement.Setting
{
    /// <summary>
    /// 对象效果搜索选项
    /// </summary>
    public partial class SEMObjectPerformanceOption : UserControl, ISetting
    {
        /// <summary>
        /// 使用客户定制设值时的天数
        /// </summary>
        decimal customDays = 0;

        /// <summary>
        /// Baseline set by LoadOption; it stays NotSet until a stored value is read, so any checked
        /// preset then differs and is saved.
        /// </summary>
        DateRangeType originalDateRangeType = DateRangeType.NotSet;

        /// <summary>
        /// 需要重启标记
        /// </summary>
        bool needRestarted;

        /// <summary>
        /// 默认构造器
        /// </summary>
        public SEMObjectPerformanceOption()
        {
            InitializeComponent();

            // These bounds replace the designer's 1–360 range, and the limit label is built from
            // the same 1 and 366, so the two must be changed together.
            labLimit.Text = SR.SavePerfDateRangeLimit(1.ToString(), 366.ToString());

            numericUpDown.Minimum = 1;
            numericUpDown.Maximum = 366;
            numericUpDown.Value = 30;
            // The spinner stays disabled until the custom radio button is checked; the designer
            // checks LastMonthToToday by default.
            numericUpDown.Enabled = false;
        }

        /// <summary>
        /// 当前客户编号
        /// </summary>
        private long CurrentAccountId
        {
            get 
            {
                // With no current account the id is -1, so settings are read and stored under key
                // -1.
                return SEMObjectManagementManager.Manager.CurrentAccount == null ? -1: SEMObjectManagementManager.Manager.CurrentAccount.AccountId;
            }
        }


        public void LoadOption()
        {
            if( CustomerSettingHelper.QuickEditorSettings.ValidityPerfDateRangeType.ContainsKey( CurrentAccountId ) )
            {
                // Enum.Parse throws if the stored string is not a DateRangeType name; a parsed
                // value outside this switch, such as NotSet, leaves the current radio selection
                // unchanged.
                DateRangeType dateRangeType = (DateRangeType)Enum.Parse( typeof( DateRangeType ),
                    CustomerSettingHelper.QuickEditorSettings.ValidityPerfDateRangeType[CurrentAccountId] );
                originalDateRangeType = dateRangeType;
                switch( dateRangeType )
                {
                    case DateRangeType.LastSevenDays:
                        rbtnLastSevenDays.Checked = true;
                        break;
                    case DateRangeType.LastThirtyDays:
                        rbtnLastThirtyDays.Checked = true;
                        break;
                    case DateRangeType.LastMonthToToday:
                        rbtnLastMonthToToday.Checked = true;
                        break;
                    case DateRangeType.ThisMonthToToday:
                        rbtnThisMonthToToday.Checked = true;
                        break;
                    case DateRangeType.Customer:
                        rbtnCustomer.Checked = true;
                        break;
                }
            }

            if( CustomerSettingHelper.QuickEditorSettings.ValidityPerfCustomerDays.ContainsKey( CurrentAccountId ) )
            {
                // Setting Value outside 1–366 throws. Without a stored count customDays stays 0,
                // so a custom save always differs from the spinner's value of at least 1.
                numericUpDown.Value = CustomerSettingHelper.QuickEditorSettings.ValidityPerfCustomerDays[CurrentAccountId];
                customDays = numericUpDown.Value;
            }
            // Only saves made after this load raise the restart flag.
            needRestarted = false;
        }

        public void SaveOption()
        {
            if( rbtnLastSevenDays.Checked )
            {
                if( originalDateRangeType != DateRangeType.LastSevenDays )
                {
                    SaveSetting( DateRangeType.LastSevenDays.ToString() );
                    needRestarted = true;
                }
            }
            else if( rbtnLastThirtyDays.Checked )
            {
                if( originalDateRangeType != DateRangeType.LastThirtyDays )
                {
                    SaveSetting( DateRangeType.LastThirtyDays.ToString() );
                    needRestarted = true;
                }
            }
            else if( rbtnLastMonthToToday.Checked )
            {
                if( originalDateRangeType != DateRangeType.LastMonthToToday )
                {
                    SaveSetting( DateRangeType.LastMonthToToday.ToString() );
                    needRestarted = true;
                }
            }
            else if( rbtnThisMonthToToday.Checked )
            {
                if( originalDateRangeType != DateRangeType.ThisMonthToToday )
                {
                    SaveSetting( DateRangeType.ThisMonthToToday.ToString() );
                    needRestarted = true;
                }
            }
            else if( rbtnCustomer.Checked )
            {
                // Saved when the type changed or the day count differs; for example, loaded
                // Customer with 30 days and the spinner set to 45 gives 30 != 45, so "Customer"
                // and 45 are written.
                if( originalDateRangeType != DateRangeType.Customer || customDays != numericUpDown.Value )
                {
                    SaveSetting( DateRangeType.Customer.ToString() );
                    needRestarted = true;
                    if( CustomerSettingHelper.QuickEditorSettings.ValidityPerfCustomerDays.ContainsKey( CurrentAccountId ) )
                    {
                        CustomerSettingHelper.QuickEditorSettings.ValidityPerfCustomerDays[CurrentAccountId] = Convert.ToInt32( numericUpDown.Value );
                    }
                    else
                    {
                        CustomerSettingHelper.QuickEditorSettings.ValidityPerfCustomerDays.Add( CurrentAccountId, Convert.ToInt32( numericUpDown.Value ) );
                    }
                }
            }
            // Runs on every call, even with no change; the baseline fields are not updated, so a
            // later save still compares against the values from the last load.
            CustomerSettingHelper.SaveSettings();
        }

        public bool GetNeedRestarted()
        {
            return needRestarted;
        }

        /// <summary>
        /// 保存选项
        /// </summary>
        /// <param name="dateRangeType"></param>
        private void SaveSetting( string dateRangeType )
        {
            // Inserts or overwrites the range name under the current account id.
            if( CustomerSettingHelper.QuickEditorSettings.ValidityPerfDateRangeType.ContainsKey( CurrentAccountId ) )
            {
                CustomerSettingHelper.QuickEditorSettings.ValidityPerfDateRangeType[CurrentAccountId] = dateRangeType;
            }
            else
            {
                CustomerSettingHelper.QuickEditorSettings.ValidityPerfDateRangeType.Add( CurrentAccountId, dateRangeType );
            }
        }

        private void rbtnCustom_CheckedChanged(object sender, EventArgs e)
        {
            // Wired only to the custom button, which raises CheckedChanged both when checked and
            // when another radio button unchecks it.
            numericUpDown.Enabled = rbtnCustomer.Checked;
        }
    }
}

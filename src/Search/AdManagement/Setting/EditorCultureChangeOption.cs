/*
 * A settings page for choosing the editor language from two fixed entries, Simplified Chinese and
 * English. LoadOption fills the combo box and preselects the entry that matches the current thread
 * culture. SaveOption applies the chosen culture only when it differs from the current one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared.LanguageManage;
using GarveRel.Shared.TraceManage;

namespace GarveRel.Search.AdManagement.Setting
{
    ///<summary>
    ///投放编辑器的语言环境选项
    ///</summary>        
    public partial class EditorCultureChangeOption : UserControl, ISetting
    {
        public EditorCultureChangeOption()
        {
            InitializeComponent();
        }

        #region ISetting 成员

        public void LoadOption()
        {
            InitData();
        }

        public void SaveOption()
        {
            ChangeLanguage();
        }

        public bool GetNeedRestarted()
        {
            // The new culture is applied in place by SaveOption, so no restart is requested.
            return false;
        }

        #endregion

        #region Private

        private void InitData()
        {            
            // The list index order matters: InitData selects by position, with 0 for zh-CN and 1
            // for en-US.
            this.cComboBoxLanguages.Items.AddRange(new LanguageItem[] { new LanguageItem("简体中文", "zh-CN"), new LanguageItem("English", "en-US") });
            this.cComboBoxLanguages.DisplayMember = "Text";
            this.cComboBoxLanguages.ValueMember = "Value";            
            //选中当前语言环境
            if (Thread.CurrentThread.CurrentCulture.Equals(new CultureInfo("en-US")))
            {
                this.cComboBoxLanguages.SelectedIndex = 1;
            }
            else
            {
                // Any culture other than en-US falls back to index 0, so a zh-TW or fr-FR thread
                // shows Simplified Chinese.
                this.cComboBoxLanguages.SelectedIndex = 0;
            }
        }
        
        //切换语言环境
        private void ChangeLanguage()
        {
            // SelectedIndex is -1 when nothing is chosen, and then the culture is left unchanged.
            if (this.cComboBoxLanguages.SelectedIndex >=0)
            {
                CultureInfo cultureInfo = new CultureInfo((this.cComboBoxLanguages.SelectedItem as LanguageItem).Value);
                // If the user re-picks the active language, for example en-US while already on
                // en-US, nothing is applied and no trace is recorded.
                if (!cultureInfo.Equals(Thread.CurrentThread.CurrentCulture))
                {            
                    //更改当前线程的区域信息
                    Thread.CurrentThread.CurrentCulture = cultureInfo;
                    //更改主程序的语言环境
                    LanguageUtil.ApplyCulture(cultureInfo);
                    //记录更改语言的Trace
                    TraceUtils.GetInstance().TraceClickActionMain((int)EmMainAction.CHANGE_LANGUAGE);
                    //更新错误信息
                    PhoenixUploadErrorEngine.ChangeLanguage();
                }
            }        
        }
        
        #endregion
    }
}

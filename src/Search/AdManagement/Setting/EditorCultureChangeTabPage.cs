/*
 * Pairs a display text with a value, and provides a settings tab that hosts an
 * EditorCultureChangeOption control. The tab forwards load, save and the restart check of ISetting
 * to that control.
 */
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.Setting
{
    class LanguageItem
    {
        private string text;
        private string value;
        public LanguageItem(string text, string value)
        {
            this.text = text;
            this.value = value;
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }


        /// <summary>
        /// List and combo controls call ToString for display, so they show Text rather than Value.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// The option control is created in the constructor, so each ISetting call here can forward to
    /// it once the tab exists.
    /// </summary>
    class EditorCultureChangeTabPage : TabPage, ISetting
    {
        private EditorCultureChangeOption option;

        public EditorCultureChangeTabPage()
        {
            this.Text = SR.Editor_Culutre_Change_Option;
            this.InitControl();
        }

        private void InitControl()
        {
            this.option = new EditorCultureChangeOption();
            // Places the option control near the tab's top-left corner.
            this.option.Location = new Point(4, 12);
            this.Controls.Add(this.option);
        }
        public void LoadOption()
        {
            this.option.LoadOption();
        }
        public void SaveOption()
        {
            this.option.SaveOption();
        }

        /// <summary>
        /// Reports whether the option control needs a restart, for example after a language change
        /// it applied.
        /// </summary>
        public bool GetNeedRestarted()
        {
            return option.GetNeedRestarted();
        }

    }

}

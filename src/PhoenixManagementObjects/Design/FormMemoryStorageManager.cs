/*
 * Keeps the last-used values of controls on several advanced edit dialogs in process memory.
 * Values are keyed by form name, then control name, then a sub-key, which is "Default" or the
 * control's Tag text. The shared instance seeds every entry with defaults when it is constructed.
 * FormLoad pushes stored strings into matching controls, and FormClose reads the controls back;
 * both walk the control tree recursively. Only seeded forms and controls are touched, and all
 * values are held as strings in the text form each control type parses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class FormMemoryStorageManager
    {
        /// <summary>
        /// Lock object and lazily created instance used by GetInstance.
        /// </summary>
        private static readonly object syncObj = new object();
        private static FormMemoryStorageManager instance = null;

        /// <summary>
        /// Maps form name to control name to sub-key to value text. The sub-key is "Default" unless
        /// a control's entry lacks it, as cbPropertys does, in which case the control's Tag selects
        /// the sub-key.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, string>>> memory;

        /// <summary>
        /// The constructor is public, so any instance created directly gets its own freshly seeded
        /// memory, separate from the one GetInstance returns.
        /// </summary>
        public FormMemoryStorageManager()
        {
            memory = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
            InitFormMemoryStorageData();
        }

        /// <summary>
        /// Double-checked creation. The outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each building an
        /// instance.
        /// </summary>
        public static FormMemoryStorageManager GetInstance()
        {
            if (FormMemoryStorageManager.instance == null)
            {
                lock (syncObj)
                {
                    if (FormMemoryStorageManager.instance == null)
                    {
                        FormMemoryStorageManager.instance = new FormMemoryStorageManager();
                    }
                }
            }
            return FormMemoryStorageManager.instance;
        }

        /// <summary>
        /// A form with no seeded entry is left unchanged. FormClose later writes back into the same
        /// entries, so values set here reappear the next time the form loads.
        /// </summary>
        public void FormLoad(Form form)
        {
            Dictionary<string, Dictionary<string, string>> componentMemory = null;
            if (!memory.TryGetValue(form.Name, out componentMemory))
            {
                return;
            }
            FillControlsData(form.Controls, componentMemory);
        }

        /// <summary>
        /// The Count check ends the recursion at controls without children. A Tag-based sub-key is
        /// used only when the control has a Tag and its entry has no "Default" key. For example,
        /// cbPropertys with its Tag set to a GetMemoryKey value reads its index from that key. A
        /// control with no Tag whose entry lacks "Default", or a Tag text with no sub-key, makes
        /// the indexer throw KeyNotFoundException.
        /// </summary>
        public void FillControlsData(Control.ControlCollection controls, Dictionary<string, Dictionary<string, string>> componentMemory)
        {
            if (controls == null || controls.Count <= 0)
            {
                return;
            }

            foreach (Control control in controls)
            {
                // Recursing first reaches controls nested inside containers, so a control is found
                // by its Name at any depth. Names must therefore be unique within the form.
                FillControlsData(control.Controls, componentMemory);
                Dictionary<string, string> controlsContent = null;
                if (componentMemory.TryGetValue(control.Name, out controlsContent))
                {
                    if (control.Tag == null || controlsContent.ContainsKey("Default"))
                    {
                        FillControlData(control, controlsContent["Default"]);
                    }
                    else
                    {
                        FillControlData(control, controlsContent[control.Tag.ToString()]);
                    }
                }
            }
            return;
        }

        public void FormClose(Form form)
        {
            Dictionary<string, Dictionary<string, string>> componentMemory = null;
            if (!memory.TryGetValue(form.Name, out componentMemory))
            {
                return;
            }
            FillMemorysData(form.Controls, componentMemory);
        }

        /// <summary>
        /// Mirrors FillControlsData with the same sub-key choice, so each value is written back
        /// under the sub-key it was read from. Writes go through the indexer, so an unseeded Tag
        /// text adds a new sub-key instead of throwing.
        /// </summary>
        public void FillMemorysData(Control.ControlCollection controls, Dictionary<string, Dictionary<string, string>> componentMemory)
        {
            if (controls == null || controls.Count <= 0)
            {
                return;
            }

            foreach (Control control in controls)
            {
                FillMemorysData(control.Controls, componentMemory);
                Dictionary<string, string> controlsContent = null;
                if (componentMemory.TryGetValue(control.Name, out controlsContent))
                {
                    if (control.Tag == null || controlsContent.ContainsKey("Default"))
                    {
                        FillMemoryData(controlsContent, "Default", control);
                    }
                    else
                    {
                        FillMemoryData(controlsContent, control.Tag.ToString(), control);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Only the five listed control types are handled; any other control is ignored. A ComboBox
        /// gets an index, so "0" selects the first item and "-1" clears the selection. CheckBox and
        /// RadioButton take "true" or "false", and bool.Parse ignores case. NumericUpDown takes a
        /// decimal. Text that cannot be parsed throws FormatException. An index past the items, or
        /// a value outside Minimum to Maximum, throws ArgumentOutOfRangeException.
        /// </summary>
        public void FillControlData(Control control, string data)
        {
            if (control is TextBox)
            {
                control.Text = data;
                return;
            }
            if (control is ComboBox)
            {
                ComboBox cb = control as ComboBox;
                cb.SelectedIndex = int.Parse(data);
                return;
            }
            if (control is CheckBox)
            {
                CheckBox cb = control as CheckBox;
                cb.Checked = bool.Parse(data);
                return;
            }
            if (control is RadioButton)
            {
                RadioButton rb = control as RadioButton;
                rb.Checked = bool.Parse(data);
                return;
            }
            if (control is NumericUpDown)
            {
                NumericUpDown nud = control as NumericUpDown;
                nud.Value = decimal.Parse(data);
            }
        }

        /// <summary>
        /// Inverse of FillControlData: each value is stored in the text form that FillControlData
        /// parses. For example, a checked box gives "True" and an unselected ComboBox gives "-1".
        /// Controls of other types leave their entry unchanged.
        /// </summary>
        public void FillMemoryData(Dictionary<string, string> content, string key, Control control)
        {
            if (control is TextBox)
            {
                content[key] = control.Text;
                return;
            }
            if (control is ComboBox)
            {
                ComboBox cb = control as ComboBox;
                content[key] = cb.SelectedIndex.ToString();
                return;
            }
            if (control is CheckBox)
            {
                CheckBox cb = control as CheckBox;
                content[key] = cb.Checked.ToString();
                return;
            }
            if (control is RadioButton)
            {
                RadioButton rb = control as RadioButton;
                content[key] = rb.Checked.ToString();
                return;
            }
            if (control is NumericUpDown)
            {
                NumericUpDown nud = control as NumericUpDown;
                content[key] = nud.Value.ToString();
                return;
            }
        }

        #region init memory
        /// <summary>
        /// 初始化窗体记忆数据
        /// </summary>
        public void InitFormMemoryStorageData()
        {
            // Runs once from the constructor. Each Init method calls memory.Add, so calling any of
            // them again throws ArgumentException for the duplicate form name.
            InitReplaceTextFormData();
            InitReplaceUrlFormData();
            InitReplaceBidFormData();
            InitAppendTextFormData();
        }

        /// <summary>
        /// 初始化查找替换
        /// </summary>
        public void InitReplaceTextFormData()
        {
            // Form and control keys must equal the Name values of the dialog and its controls, or
            // FormLoad and FormClose silently skip them.
            memory.Add("AdvancedReplaceTextDialog", new Dictionary<string, Dictionary<string, string>>());
            Dictionary<string, Dictionary<string, string>> com = memory["AdvancedReplaceTextDialog"];
            com.Add("txtFindText", new Dictionary<string, string>());
            com["txtFindText"].Add("Default", "");
            com.Add("cbPropertys", new Dictionary<string, string>());
            // cbPropertys has one index per object type, keyed by GetMemoryKey, and no "Default"
            // key. The selection is therefore remembered separately per type, chosen through the
            // control's Tag.
            com["cbPropertys"].Add(EditTool.EditToolUtils.GetMemoryKey(SEMObjects.SEMObjectDetailType.PhoenixCampaign), "0");
            com["cbPropertys"].Add(EditTool.EditToolUtils.GetMemoryKey(SEMObjects.SEMObjectDetailType.PhoenixAdGroup), "0");
            com["cbPropertys"].Add(EditTool.EditToolUtils.GetMemoryKey(SEMObjects.SEMObjectDetailType.PhoenixKeyword), "0");
            com["cbPropertys"].Add(EditTool.EditToolUtils.GetMemoryKey(SEMObjects.SEMObjectDetailType.PhoenixAd), "0");
            com["cbPropertys"].Add(EditTool.EditToolUtils.GetMemoryKey(SEMObjects.SEMObjectDetailType.PhoenixSublinkAd), "0");
            com.Add("cboxMatchCase", new Dictionary<string, string>());
            com["cboxMatchCase"].Add("Default", "true");
            com.Add("cboxMatchWord", new Dictionary<string, string>());
            com["cboxMatchWord"].Add("Default", "false");
            com.Add("txtReplaceText", new Dictionary<string, string>());
            com["txtReplaceText"].Add("Default", "");
            com.Add("cboxCopy", new Dictionary<string, string>());
            com["cboxCopy"].Add("Default", "false");
        }

        /// <summary>
        /// 初始化链接修改
        /// </summary>
        public void InitReplaceUrlFormData()
        {
            memory.Add("AdvancedReplaceUrlDialog", new Dictionary<string, Dictionary<string, string>>());
            Dictionary<string, Dictionary<string, string>> com = memory["AdvancedReplaceUrlDialog"];

            // The property lists come from the edit factory, so the set of entries here follows
            // whatever properties it returns for each object type, each seeded as "true".
            IEnumerable<EditPropertyObject> campaignProperties = EditTool.AdvancedEditObjectFactory.GetReplaceUrlObject(SEMObjects.SEMObjectDetailType.PhoenixAd).GetEditProperties();
            foreach (EditPropertyObject property in campaignProperties)
            {
                // Keys join the detail type and the property text with "_", e.g.
                // "PhoenixAd_" followed by the text; a control must carry that exact
                // name to be remembered, and two properties with the same text would throw on Add.
                string key = SEMObjects.SEMObjectDetailType.PhoenixAd.ToString() + "_" + property.Text;
                com.Add(key, new Dictionary<string, string>());
                com[key].Add("Default", "true");
            }

            IEnumerable<EditPropertyObject> adGroupProperties = EditTool.AdvancedEditObjectFactory.GetReplaceUrlObject(SEMObjects.SEMObjectDetailType.PhoenixSublinkAd).GetEditProperties();
            foreach (EditPropertyObject property in adGroupProperties)
            {
                string key = SEMObjects.SEMObjectDetailType.PhoenixSublinkAd.ToString() + "_" + property.Text;
                com.Add(key, new Dictionary<string, string>());
                com[key].Add("Default", "true");
            }

            IEnumerable<EditPropertyObject> orderItemProperties = EditTool.AdvancedEditObjectFactory.GetReplaceUrlObject(SEMObjects.SEMObjectDetailType.PhoenixKeyword).GetEditProperties();
            foreach (EditPropertyObject property in orderItemProperties)
            {
                string key = SEMObjects.SEMObjectDetailType.PhoenixKeyword.ToString() + "_" + property.Text;
                com.Add(key, new Dictionary<string, string>());
                com[key].Add("Default", "true");
            }

            // Of the four radio-button entries, only rbReplaceUrl is seeded "true", so the first
            // load selects replacing the URL. Each text box starts empty.
            com.Add("rbReplaceUrl", new Dictionary<string, string>());
            com["rbReplaceUrl"].Add("Default", "true");
            com.Add("txtReplaceUrl", new Dictionary<string, string>());
            com["txtReplaceUrl"].Add("Default", "");
            com.Add("rbAppendText", new Dictionary<string, string>());
            com["rbAppendText"].Add("Default", "false");
            com.Add("txtAppendText", new Dictionary<string, string>());
            com["txtAppendText"].Add("Default", "");
            com.Add("rbRemoveParameter", new Dictionary<string, string>());
            com["rbRemoveParameter"].Add("Default", "false");
            com.Add("txtRemoveParameter", new Dictionary<string, string>());
            com["txtRemoveParameter"].Add("Default", "");
            com.Add("rbRemoveURL", new Dictionary<string, string>());
            com["rbRemoveURL"].Add("Default", "false");
        }

        /// <summary>
        /// 初始化出价修改
        /// </summary>
        public void InitReplaceBidFormData()
        {
            memory.Add("AdvancedBidChangedDialog", new Dictionary<string, Dictionary<string, string>>());
            Dictionary<string, Dictionary<string, string>> com = memory["AdvancedBidChangedDialog"];
            // Increase and decrease each get a selected flag, a value text, a type index and an
            // optional limit with its own checkbox. Increase starts selected, every number starts
            // at "0", and the limits start off.
            com.Add("rbIncrease", new Dictionary<string, string>());
            com["rbIncrease"].Add("Default", "true");
            com.Add("txtIncreaseValue", new Dictionary<string, string>());
            com["txtIncreaseValue"].Add("Default", "0");
            com.Add("cbIncreaseType", new Dictionary<string, string>());
            com["cbIncreaseType"].Add("Default", "0");
            com.Add("cboxMaxValue", new Dictionary<string, string>());
            com["cboxMaxValue"].Add("Default", "false");
            com.Add("txtMaxValue", new Dictionary<string, string>());
            com["txtMaxValue"].Add("Default", "0");
            com.Add("rbDecrease", new Dictionary<string, string>());
            com["rbDecrease"].Add("Default", "false");
            com.Add("txtDecreaseValue", new Dictionary<string, string>());
            com["txtDecreaseValue"].Add("Default", "0");
            com.Add("cbDecreaseType", new Dictionary<string, string>());
            com["cbDecreaseType"].Add("Default", "0");
            com.Add("cboxMinValue", new Dictionary<string, string>());
            com["cboxMinValue"].Add("Default", "false");
            com.Add("txtMinValue", new Dictionary<string, string>());
            com["txtMinValue"].Add("Default", "0");
        }

        /// <summary>
        /// 初始化文本添加
        /// </summary>
        public void InitAppendTextFormData()
        {
            memory.Add("AdvancedAppendTextDialog", new Dictionary<string, Dictionary<string, string>>());
            Dictionary<string, Dictionary<string, string>> com = memory["AdvancedAppendTextDialog"];
            // Same per-type cbPropertys layout as the find-and-replace dialog, kept in this form's
            // own entries, so the two dialogs remember their selections separately.
            com.Add("cbPropertys", new Dictionary<string, string>());
            com["cbPropertys"].Add(EditTool.EditToolUtils.GetMemoryKey(SEMObjects.SEMObjectDetailType.PhoenixCampaign), "0");
            com["cbPropertys"].Add(EditTool.EditToolUtils.GetMemoryKey(SEMObjects.SEMObjectDetailType.PhoenixAdGroup), "0");
            com["cbPropertys"].Add(EditTool.EditToolUtils.GetMemoryKey(SEMObjects.SEMObjectDetailType.PhoenixKeyword), "0");
            com["cbPropertys"].Add(EditTool.EditToolUtils.GetMemoryKey(SEMObjects.SEMObjectDetailType.PhoenixAd), "0");
            com["cbPropertys"].Add(EditTool.EditToolUtils.GetMemoryKey(SEMObjects.SEMObjectDetailType.PhoenixSublinkAd), "0");
            com.Add("txtAppendText", new Dictionary<string, string>());
            com["txtAppendText"].Add("Default", "");
            // rboxBefore starts selected and rboxBehind does not; each radio button's Checked
            // value is stored and restored from its own entry.
            com.Add("rboxBefore", new Dictionary<string, string>());
            com["rboxBefore"].Add("Default", "true");
            com.Add("rboxBehind", new Dictionary<string, string>());
            com["rboxBehind"].Add("Default", "false");
            com.Add("cboxCopy", new Dictionary<string, string>());
            com["cboxCopy"].Add("Default", "false");
        }
        #endregion
    }
}

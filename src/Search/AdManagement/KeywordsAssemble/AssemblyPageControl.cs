/*
 * Hosts a page where one of two switch labels chooses which assembly control is shown and which
 * assembly model is current. Each label maps to a control and to a model through two dictionaries
 * built once at construction. Selecting a label deselects the other label, puts its control into
 * panelAssemble and makes its model current. The assemble button is enabled only while the child
 * controls report a word count from 1 to 5000. Clicking it takes the current model's words, logs
 * their count, stores them in AssembleModelsManager and asks the owning form to move to the
 * selection step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Shared.TraceManage;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    public partial class AssemblyPageControl : UserControl
    {
        public AssemblyPageControl()
        {
            InitializeComponent();

            // InitControls must run before InitControlEvent. It sets the simple label's IsSelected
            // before any SelectedChanged handler is attached, so it does the handler's work
            // itself.
            InitControls();
            InitControlEvent();
        }

        private void InitControls()
        {
            InitSwitchLabels();
            // InitSwitchControls has to come before the dictionaries are filled, because the
            // price-words control is only created there and would otherwise be stored as null.
            InitSwitchControls();

            _dictSwitchLabelToControls = new Dictionary<SwitchLabel, AssemblyControlBase>();
            _dictSwitchLabelToControls.Add(switchLabelSimply, simplyAssembleControl);
            _dictSwitchLabelToControls.Add(switchLabelPriceWords, _priceWordsAssembleControl);

            _dictSwitchLabelToModels = new Dictionary<SwitchLabel, AssembleModelBase>();
            _dictSwitchLabelToModels.Add(switchLabelSimply, AssembleModelsManager.Instance.SimplyModel);
            _dictSwitchLabelToModels.Add(switchLabelPriceWords, AssembleModelsManager.Instance.PriceWordsModel);
            // No handler is attached yet, so this does not switch anything. The simple control is
            // already inside panelAssemble from the designer, so only its words are refreshed and
            // its model is set directly.
            switchLabelSimply.IsSelected = true;
            simplyAssembleControl.UpdateWords();

            SwitchModel(switchLabelSimply);

            // Starts disabled until a child control calls UpdateAssemberButtonState with a count.
            SetAssemberButtonEnabled(false);
        }

        private void InitControlEvent()
        {
            foreach (SwitchLabel disLabel in _switchLabels)
            {
                disLabel.SelectedChanged += switchLabel_SelectedChanged;
            }
        }

        private void InitSwitchLabels()
        {
            _switchLabels = new SwitchLabel[] { switchLabelSimply, switchLabelPriceWords };
        }

        private void InitSwitchControls()
        {
            _priceWordsAssembleControl = new PriceWordsAssemblyControl();
            simplyAssembleControl.AssemblyPageControl = this;
            _priceWordsAssembleControl.AssemblyPageControl = this;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a label that is not one of the two mapped labels. The
        /// control being replaced stays referenced by the dictionary, so switching back adds the
        /// same instance again after refreshing its words.
        /// </summary>
        public void SwitchAssermbleControl(SwitchLabel switchLabel)
        {
            AssemblyControlBase control = _dictSwitchLabelToControls[switchLabel];
            control.UpdateWords();
            control.Dock = DockStyle.Fill;
            panelAssemble.Controls.Clear();
            panelAssemble.Controls.Add(control);
        }

        private void SwitchModel(SwitchLabel switchLable)
        {
            _currentModel = _dictSwitchLabelToModels[switchLable];
        }

        #region 组装词按钮的状态

        public void UpdateAssemberButtonState(int wordsCount)
        {
            // Enabled only for 1 to 5000 words inclusive: 0 disables, 5000 enables, 5001 disables.
            SetAssemberButtonEnabled(wordsCount > 0 && wordsCount <= 5000);
        }

        private void SetAssemberButtonEnabled(bool enabled)
        {
            buttonAssemble.Enabled = enabled;
        }

        #endregion

        #region 事件
        private void switchLabel_SelectedChanged(object sender, EventArgs e)
        {
            SwitchLabel item = sender as SwitchLabel;
            // Deselection is ignored, so clearing the other labels below does not cause a second
            // switch, even if it raises their SelectedChanged.
            if (item.IsSelected)
            {
                foreach (SwitchLabel label in _switchLabels)
                {
                    if (label != item)
                    {
                        label.IsSelected = false;
                    }
                }
                SwitchAssermbleControl(item);
                SwitchModel(item);
            }
        }

        private void buttonAssemble_Click(object sender, EventArgs e)
        {
            //检查是否有帐户
            if (!AccountConfirmManagement.ConfirmAccount())
            {
                return;
            }

            //组装词
            IEnumerable<string> assembleWords = _currentModel.GetAssembleWords();

            //记录日志: 组装的种类

            if (_currentModel is SimplyAssembleModel)
            {
                // The first TraceAssembly argument separates the simple model from any other
                // current model; the word count is passed either way.
                TraceUtils.GetInstance().TraceAssembly(2,
                    assembleWords.Count());
            }
            else
            {
                TraceUtils.GetInstance().TraceAssembly(3,
                    assembleWords.Count());
            }


            AssembleModelsManager.Instance.SetAssembleWords(assembleWords);
            // Without an owning form the words are still stored, but the step does not change.
            if (KeywordsAssembleForm != null)
            {
                KeywordsAssembleForm.SwitchToSelectionStep();
            }
        }

        private void panelAssemble_Paint(object sender, PaintEventArgs e)
        {
            // Draws the panel border on every repaint of the assembly area.
            AssemblyUIUtility.DrawBorder(e.Graphics, this.panelAssemble.ClientRectangle);
        }
        #endregion

    }
}

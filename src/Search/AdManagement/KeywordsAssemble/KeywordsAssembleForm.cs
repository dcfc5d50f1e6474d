using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// The keyword assembly tool: first the assembly step (AssemblyPageControl), whose button
    /// stores the assembled words and calls SwitchToSelectionStep, then the selection step
    /// (SelectionPageControl), where words are chosen and saved to the account or exported.
    /// The models start empty with the form and are dropped when it closes.
    /// </summary>
    public class KeywordsAssembleForm : SageForm
    {
        private readonly AssemblyPageControl assemblyPageControl;
        private readonly SelectionPageControl selectionPageControl;

        public KeywordsAssembleForm()
        {
            // The assembly page reads the models while it is built.
            AssembleModelsManager.Instance.InitAllModels();

            this.assemblyPageControl = new AssemblyPageControl();
            this.assemblyPageControl.KeywordsAssembleForm = this;
            this.assemblyPageControl.Dock = DockStyle.Fill;

            this.selectionPageControl = new SelectionPageControl();
            this.selectionPageControl.KeywordsAssembleForm = this;
            this.selectionPageControl.Dock = DockStyle.Fill;
            this.selectionPageControl.Init(SEMObjectManagementManager.Manager.CurrentAccount,
                QuickEditorSourceObject.Instance.CurrentParent);
            this.selectionPageControl.Visible = false;

            this.Controls.Add(this.assemblyPageControl);
            this.Controls.Add(this.selectionPageControl);
            this.ClientSize = new Size(800, 560);
            this.MinimumSize = new Size(640, 480);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = SR.KeywordsAssemble_Form_Title;
        }

        /// <summary>
        /// Shows the selection step with the words just assembled.
        /// </summary>
        public void SwitchToSelectionStep()
        {
            this.selectionPageControl.RefreshWords();
            this.assemblyPageControl.Visible = false;
            this.selectionPageControl.Visible = true;
            this.selectionPageControl.BringToFront();
        }

        /// <summary>
        /// Goes back to the assembly step.
        /// </summary>
        public void SwitchToAssemblyStep()
        {
            this.selectionPageControl.Visible = false;
            this.assemblyPageControl.Visible = true;
            this.assemblyPageControl.BringToFront();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            AssembleModelsManager.Instance.ClearAllModels();
        }
    }
}

/*
 * Supplies a removable tab whose close control is a 16 by 16 selected-tab close button; clicking
 * it calls the inherited OnRemove handler, and any change of selection resets that button's state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Search.AdManagement.Controls;

namespace GarveRel.Search.AdManagement
{
    public class PhoenixRemovableTab : GarveRel.Search.Presentation.EditorControl.EditorRemovableTab
    {
        /// <summary>
        /// Assigned only in CreateControlClose, so SelectedChanged relies on that override having
        /// run first.
        /// </summary>
        CloseButton _buttonClose;
        public PhoenixRemovableTab(string text)
            : base(text)
        {
            InitializeComponent();
        }

        protected override System.Windows.Forms.Control CreateControlClose()
        {
            _buttonClose = CloseButton.CreateSelectedTabCloseButton();
            _buttonClose.Size = new System.Drawing.Size(16, 16);
            // Routes the click to the base tab's OnRemove.
            _buttonClose.ButtonClick += new EventHandler(OnRemove);
            return _buttonClose;
        }

        protected override void SelectedChanged(bool isSelected)
        {
            // Runs for both selecting and deselecting, since isSelected is not consulted.
            _buttonClose.ResetState();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Only the explicit dispose path releases the designer container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
		#endregion
    }
}

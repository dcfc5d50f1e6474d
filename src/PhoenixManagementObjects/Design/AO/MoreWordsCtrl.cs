/*
 * A white strip holding a clickable "more keywords" label that stays horizontally centered.
 * Clicking the label raises OnClickMore with this control as sender, and Reset restores the label
 * text from SR.AO_MoreWords.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.AO {
    public partial class MoreWordsCtrl : UserControl {
        public MoreWordsCtrl() {
            InitializeComponent();
        }

        public void Reset() {
            this.lblMoreWords.Text = SR.AO_MoreWords;
        }

        /// <summary>
        /// 使包含的文本栏和文本框位置自动居中
        /// </summary>
        private void MoreWordsCtrl_SizeChanged(object sender, EventArgs e) {
            // With width 801 and label width 65, x becomes (801 - 65) / 2 = 368; Y is kept.
            this.lblMoreWords.Location = new Point((this.Width - this.lblMoreWords.Width) / 2, this.lblMoreWords.Location.Y);
        }

        private event System.EventHandler clickMoreHandler;

        public event System.EventHandler OnClickMore
        {
            add
            {
                clickMoreHandler += value;
            }
            remove
            {
                clickMoreHandler -= value;
            }
        }

        private void lblMoreWords_Click(object sender, EventArgs e) {
            // With no subscriber, a click does nothing.
            if (clickMoreHandler != null) {
                clickMoreHandler(this, EventArgs.Empty);
            }
        }
    }

}

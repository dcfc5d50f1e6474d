/*
 * Builds three titled list boxes side by side, each holding one word a line, and keeps the
 * SimplyModel of AssembleModelsManager.Instance in step with them. Every InnerTextChanged replaces
 * that box's whole list in the model, then UpdateWords asks the model for the count of assembled
 * words and passes it, with the two count labels, to the base class's UpdateAssembleWordsCount.
 * Moves of focus between the boxes go through AssembleWordsUtility.SwitchListTextBoxFocus, which
 * is given all three boxes. The layout is set in code, and the label texts come from the control's
 * resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// “核心+扩展”组词界面: three word lists (left, middle and right, one word a line) whose
    /// combinations make the assembled keywords. Each list goes to the SimplyModel as it is typed;
    /// the count of assembled words is shown against the limit.
    /// </summary>
    public class SimplyAssemblyControl : AssemblyControlBase
    {
        private readonly ListTextBox listTextBoxLeft;
        private readonly ListTextBox listTextBoxMiddle;
        private readonly ListTextBox listTextBoxRight;
        private readonly Label labelLeft;
        private readonly Label labelMiddle;
        private readonly Label labelRight;
        private readonly Label labelCountDes;
        private readonly Label labelAssembleWordsCount;
        private readonly ListTextBox[] _allListTextBoxes;

        public SimplyAssemblyControl()
        {
            // Label texts are read from the resources under the key "<name>.Text", so the names in
            // the array below must match those resource keys.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SimplyAssemblyControl));
            listTextBoxLeft = new ListTextBox();
            listTextBoxMiddle = new ListTextBox();
            listTextBoxRight = new ListTextBox();
            labelLeft = new Label();
            labelMiddle = new Label();
            labelRight = new Label();
            labelCountDes = new Label();
            labelAssembleWordsCount = new Label();
            // Layout is suspended while all controls are placed and resumed without forcing an
            // immediate layout pass.
            SuspendLayout();

            Label[] titles = { labelLeft, labelMiddle, labelRight };
            ListTextBox[] boxes = { listTextBoxLeft, listTextBoxMiddle, listTextBoxRight };
            string[] names = { "labelLeft", "labelMiddle", "labelRight" };
            // The three columns start at x = 10, 200 and 390. Each 180-pixel box leaves a 10-pixel
            // gap, and the last one ends at 570, inside the 580-pixel width.
            for (int i = 0; i < boxes.Length; i++)
            {
                titles[i].AutoSize = true;
                titles[i].Location = new Point(10 + i * 190, 10);
                titles[i].Text = resources.GetString(names[i] + ".Text");
                boxes[i].Location = new Point(10 + i * 190, 30);
                boxes[i].Size = new Size(180, 260);
                boxes[i].BackColor = SystemColors.Control;
                Controls.Add(titles[i]);
                Controls.Add(boxes[i]);
            }
            labelCountDes.AutoSize = true;
            labelCountDes.Location = new Point(10, 300);
            labelCountDes.Text = resources.GetString("labelCountDes.Text");
            labelAssembleWordsCount.AutoSize = true;
            // The count label is placed right after the description label, 4 pixels from its
            // preferred width, so the description's text length sets where the number appears.
            labelAssembleWordsCount.Location = new Point(10 + labelCountDes.PreferredWidth + 4, 300);
            Controls.Add(labelCountDes);
            Controls.Add(labelAssembleWordsCount);
            Size = new Size(580, 325);
            ResumeLayout(false);

            // The same array is used for focus switching, so the utility always sees all three
            // boxes.
            _allListTextBoxes = boxes;
            foreach (ListTextBox textbox in _allListTextBoxes)
            {
                // All three boxes share one focus handler; the sender tells which box raised the
                // event.
                textbox.TextFocusChanged += new EventHandler(listTextBox_TextFocusChanged);
            }
            listTextBoxLeft.InnerTextChanged += new EventHandler(listTextBoxLeft_InnerTextChanged);
            listTextBoxMiddle.InnerTextChanged += new EventHandler(listTextBoxMiddle_InnerTextChanged);
            listTextBoxRight.InnerTextChanged += new EventHandler(listTextBoxRight_InnerTextChanged);
        }

        public override void UpdateWords()
        {
            // The count is taken from the model rather than worked out here, so it reflects all
            // three lists at once.
            int wordsCount = AssembleModelsManager.Instance.SimplyModel.GetAssembledWordsCount();
            UpdateAssembleWordsCount(wordsCount, this.labelAssembleWordsCount, this.labelCountDes);
        }

        private void listTextBox_TextFocusChanged(object sender, EventArgs e)
        {
            // A sender that is not a ListTextBox is passed on as null.
            AssembleWordsUtility.SwitchListTextBoxFocus(this._allListTextBoxes, sender as ListTextBox);
        }

        private void listTextBoxLeft_InnerTextChanged(object sender, EventArgs e)
        {
            // The left list is replaced as a whole on each change, and the shown count is
            // refreshed at once.
            AssembleModelsManager.Instance.SimplyModel.AssignLeftWords(GetInnerTextLines(listTextBoxLeft));
            UpdateWords();
        }

        private void listTextBoxMiddle_InnerTextChanged(object sender, EventArgs e)
        {
            // The middle list is handled in the same way as the left one.
            AssembleModelsManager.Instance.SimplyModel.AssignMiddleWords(GetInnerTextLines(listTextBoxMiddle));
            UpdateWords();
        }

        private void listTextBoxRight_InnerTextChanged(object sender, EventArgs e)
        {
            // The right list is handled in the same way as the left one.
            AssembleModelsManager.Instance.SimplyModel.AssignRightWords(GetInnerTextLines(listTextBoxRight));
            UpdateWords();
        }
    }
}

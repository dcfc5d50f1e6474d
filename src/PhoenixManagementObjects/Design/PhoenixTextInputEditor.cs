/*
 * Text input editor that normalizes the typed string with PhoenixObjectUtils.NormalizedString
 * before the base editor derives its string and numeric values. The Baidu subclass adds commands
 * that wrap the current selection in "{" and "}", or insert the '^' marker that the preview
 * renderers treat as a line break.
 */
using System.Windows.Forms;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class PhoenixTextInputEditor : SEMObjectInputTypePropertyEditor
    {
        public PhoenixTextInputEditor()
        { }

        protected override void GetCurrentValueNum(string processString, out string currentString, out decimal currentNumber,
                                                 out float currentFloatNumber, out double currentDoubleNumber)
        {
            base.GetCurrentValueNum(PhoenixObjectUtils.NormalizedString(processString), out currentString, out currentNumber,
                                    out currentFloatNumber, out currentDoubleNumber);
        }
    }

    public class PhoenixBaiduTextInputEditor : PhoenixTextInputEditor
    {
        public void InputKeywordChar()
        {
            int selectionStart = this.SelectionStart;
            int selectionLength = this.SelectionLength;
            Focus();
            // "}" is inserted first at the end of the selection so that selectionStart stays valid
            // for the "{" insert. For example, "abc" with "b" selected becomes "a{b}c" with the
            // caret at index 2, just after "{".
            Text = Text.Insert(selectionStart + selectionLength, "}").Insert(selectionStart, "{");

            SelectionStart = selectionStart + 1;
            SelectionLength = 0;
        }

        public void InputEnterChar()
        {
            int selectionStart = this.SelectionStart;
            int selectionLength = this.SelectionLength;
            Focus();
            // The '^' goes after the selection. With no selection at index 3, the caret moves to
            // 4, just past the '^'.
            Text = Text.Insert(selectionStart + selectionLength, "^");

            SelectionStart = selectionStart + 1;
            SelectionLength = 0;
        }
    }
}

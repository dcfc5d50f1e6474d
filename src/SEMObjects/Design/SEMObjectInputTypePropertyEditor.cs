using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using GarveRel.DataAccess.FastReflection;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Text box bound to one property of the selected objects. SetSource shows the value (the
    /// common value of several objects, or a caption when they differ or have none); when the box
    /// is left, or ReportCurrentValue is called, a changed and valid entry is reported through
    /// ValueChanged with the property name and the new value (a double in number mode, else the
    /// text; null for an allowed empty entry).
    /// </summary>
    public class SEMObjectInputTypePropertyEditor : TextBox
    {
        private SelectedObject sourceSEMObjects;
        private EditorMode editorMode = EditorMode.None;
        private string previousString = string.Empty;
        private bool multipleShown;
        private bool useSignDefaultForEach;

        /// <summary>
        /// True when none of the shown objects has a value for the property.
        /// </summary>
        public bool isRealEmpty = true;

        /// <summary>
        /// Raised with (editor, property name, new value) when the user commits a changed entry.
        /// </summary>
        public event Action<object, string, object> ValueChanged;

        /// <summary>
        /// Called with the property name when the box gets the focus.
        /// </summary>
        public event Action<string> FocusedCallback;

        /// <summary>
        /// Called with the property name when the box loses the focus.
        /// </summary>
        public event Action<string> LeavedCallback;

        public SEMObjectInputTypePropertyEditor()
        {
        }

        /// <summary>
        /// Name of the object property the box edits.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Caption shown when one object is shown and it has no value.
        /// </summary>
        public string DefaultSingleDisplayText { get; set; }

        /// <summary>
        /// Caption shown when several objects are shown and their values differ.
        /// </summary>
        public string DefaultMultiDisplayText { get; set; }

        /// <summary>
        /// Text shown for one object that has no value (e.g. the price it inherits).
        /// </summary>
        public Func<SEMObjectBase, string> GetSignDefaultValueFunc { get; set; }

        /// <summary>
        /// Same as GetSignDefaultValueFunc (used when GetSignDefaultValueFunc is not set).
        /// </summary>
        public Func<SEMObjectBase, string> DefaultSingleDisplayFunction { get; set; }

        /// <summary>
        /// Text shown for several objects whose values differ or are empty.
        /// </summary>
        public Func<IList<SEMObjectBase>, string> GetMultiDefaultValueFunc { get; set; }

        /// <summary>
        /// Same as GetMultiDefaultValueFunc (used when GetMultiDefaultValueFunc is not set).
        /// </summary>
        public Func<IList<SEMObjectBase>, string> DefaultMultipleDisplayFunction { get; set; }

        /// <summary>
        /// Text put back for several objects when the box is left empty without a change.
        /// </summary>
        public Func<IList<SEMObjectBase>, string> GetMultiDefaultValueLeaveFunc { get; set; }

        /// <summary>
        /// Whether an empty entry is reported (as null) or the previous value is put back.
        /// </summary>
        public bool AllowNullValue { get; set; }

        /// <summary>
        /// Longest entry in GB2312 bytes (a Chinese character counts 2); 0: no limit.
        /// </summary>
        public uint MaxByteLength { get; set; }

        /// <summary>
        /// Smallest number accepted (null: no bound). A bound makes the box a number box.
        /// </summary>
        public double? MinDouble { get; set; }

        /// <summary>
        /// Largest number accepted (null: no bound). A bound makes the box a number box.
        /// </summary>
        public double? MaxDouble { get; set; }

        /// <summary>
        /// Set when the last entry was rejected (not a number, out of range, or refused by a
        /// derived box).
        /// </summary>
        public bool IsTypeError { get; set; }

        /// <summary>
        /// True while the entry being checked differs from the value shown before.
        /// </summary>
        protected bool IsChange { get; set; }

        /// <summary>
        /// The objects the box shows.
        /// </summary>
        public SelectedObject SourceSEMObjects
        {
            get { return sourceSEMObjects; }
        }

        /// <summary>
        /// The entry without a caption: empty while a caption is shown.
        /// </summary>
        public string CurrentString
        {
            get
            {
                string defaultText = GetDefaultText();
                if (!string.IsNullOrEmpty(defaultText) && Text == defaultText)
                {
                    return string.Empty;
                }
                return Text;
            }
        }

        private bool IsNumberBox
        {
            get { return editorMode == EditorMode.Double || MinDouble.HasValue || MaxDouble.HasValue; }
        }

        /// <summary>
        /// Sets the captions, the property and the byte limit of a text box.
        /// </summary>
        public void SetControlBaseValue(string defaultSingleText, string defaultMultiText, string propertyName, int maxByteLength)
        {
            SetControlBaseValue(EditorMode.None, defaultSingleText, defaultMultiText, propertyName, maxByteLength);
        }

        /// <summary>
        /// Sets what the box accepts, its captions, the property and the byte limit.
        /// </summary>
        public void SetControlBaseValue(EditorMode mode, string defaultSingleText, string defaultMultiText, string propertyName, int maxByteLength)
        {
            this.editorMode = mode;
            this.DefaultSingleDisplayText = defaultSingleText;
            this.DefaultMultiDisplayText = defaultMultiText;
            this.PropertyName = propertyName;
            this.MaxByteLength = maxByteLength > 0 ? (uint)maxByteLength : 0u;
        }

        /// <summary>
        /// The caption for what is shown: the multi caption for several objects whose values
        /// differ, else the single caption.
        /// </summary>
        public string GetDefaultText()
        {
            return multipleShown ? DefaultMultiDisplayText : DefaultSingleDisplayText;
        }

        /// <summary>
        /// Shows the property of the selected objects.
        /// </summary>
        public void SetSource(SelectedObject source)
        {
            useSignDefaultForEach = false;
            ShowSource(source);
        }

        /// <summary>
        /// Shows the price of the selected keywords; a keyword without its own price counts with
        /// the price GetSignDefaultValueFunc gives for it, so keywords that bid the same compare
        /// equal whether the price is their own or inherited.
        /// </summary>
        public void SetKeywordPrice(SelectedObject source)
        {
            useSignDefaultForEach = true;
            ShowSource(source);
        }

        /// <summary>
        /// Takes text as the value the box holds, so leaving it unchanged reports nothing.
        /// </summary>
        public void SetPreviousString(string text)
        {
            previousString = text ?? string.Empty;
        }

        /// <summary>
        /// Same as SetPreviousString, for boxes filled by their owner.
        /// </summary>
        public void UpdatePreviousValue(string text)
        {
            SetPreviousString(text);
        }

        /// <summary>
        /// Takes what the box now shows (e.g. a caption its owner put in) as its current value.
        /// </summary>
        public void SetCurrentDoubleNumber()
        {
            multipleShown = Text == DefaultMultiDisplayText;
            previousString = CurrentString;
        }

        private static readonly System.Drawing.Color ErrorBackColor = System.Drawing.Color.FromArgb(255, 235, 235);

        /// <summary>
        /// Colours the box when the list holds an error of its property, else gives it the window colour.
        /// </summary>
        public void SetErrorInfo(SEMObjectPropertyErrorResultList errors)
        {
            int[] indices = errors == null ? null : errors.GetErrorResultIndices(PropertyName);
            BackColor = indices != null && indices.Length > 0 ? ErrorBackColor : System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Commits the entry as if the user had left the box.
        /// </summary>
        public void ReportCurrentValue()
        {
            CommitValue();
        }

        /// <summary>
        /// Splits an entry into its trimmed text and its number. In a number box an entry that
        /// is not a number or lies outside MinDouble..MaxDouble sets IsTypeError and is
        /// reported to the user.
        /// </summary>
        protected virtual void GetCurrentValueNum(string processString, out string currentString, out decimal currentNumber,
                                                 out float currentFloatNumber, out double currentDoubleNumber)
        {
            currentString = processString == null ? string.Empty : processString.Trim();
            currentNumber = 0m;
            currentFloatNumber = 0f;
            currentDoubleNumber = 0d;
            if (!IsNumberBox || currentString.Length == 0 || !IsChange)
            {
                return;
            }

            if (!double.TryParse(currentString, NumberStyles.Float, CultureInfo.CurrentCulture, out currentDoubleNumber)
                || double.IsNaN(currentDoubleNumber) || double.IsInfinity(currentDoubleNumber))
            {
                IsTypeError = true;
                MessageBox.Show("Please enter a number.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if ((MinDouble.HasValue && currentDoubleNumber < MinDouble.Value)
                || (MaxDouble.HasValue && currentDoubleNumber > MaxDouble.Value))
            {
                IsTypeError = true;
                MessageBox.Show(string.Format("Please enter a number from {0} to {1}.",
                        MinDouble.HasValue ? MinDouble.Value.ToString("0.00") : "-",
                        MaxDouble.HasValue ? MaxDouble.Value.ToString("0.00") : "-"),
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            currentNumber = (decimal)currentDoubleNumber;
            currentFloatNumber = (float)currentDoubleNumber;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Action<string> callback = FocusedCallback;
            if (callback != null)
            {
                callback(PropertyName);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            CommitValue();
            Action<string> callback = LeavedCallback;
            if (callback != null)
            {
                callback(PropertyName);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Enter commits the entry in place.
            if (e.KeyCode == Keys.Enter && !Multiline)
            {
                CommitValue();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Cuts an entry that goes past MaxByteLength back to the limit.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (MaxByteLength > 0 && Text.Length > 0)
            {
                string text = Text;
                int length = text.Length;
                while (length > 0 && GetByteCount(text.Substring(0, length)) > MaxByteLength)
                {
                    length--;
                }
                if (length < text.Length)
                {
                    int caret = Math.Min(SelectionStart, length);
                    Text = text.Substring(0, length);
                    SelectionStart = caret;
                    return;
                }
            }
            base.OnTextChanged(e);
        }

        private static int GetByteCount(string value)
        {
            int count = 0;
            foreach (char c in value)
            {
                count += c < 0x80 ? 1 : 2;
            }
            return count;
        }

        private void ShowSource(SelectedObject source)
        {
            sourceSEMObjects = source;
            IsTypeError = false;
            multipleShown = false;

            List<SEMObjectBase> objects = source == null ? null : source.SEMObjects;
            if (objects == null || objects.Count == 0 || string.IsNullOrEmpty(PropertyName))
            {
                isRealEmpty = true;
                previousString = string.Empty;
                Text = string.Empty;
                return;
            }

            if (objects.Count == 1 || IsSingleMode(source.SelectMode))
            {
                SEMObjectBase active = source.ActiveObject ?? objects[0];
                string text = GetValueText(active);
                isRealEmpty = string.IsNullOrEmpty(text);
                if (isRealEmpty)
                {
                    text = GetSingleDefault(active);
                }
                previousString = text ?? string.Empty;
                Text = string.IsNullOrEmpty(text) ? (DefaultSingleDisplayText ?? string.Empty) : text;
                return;
            }

            string common = null;
            bool same = true;
            isRealEmpty = true;
            for (int i = 0; i < objects.Count; i++)
            {
                string own = GetValueText(objects[i]);
                if (!string.IsNullOrEmpty(own))
                {
                    isRealEmpty = false;
                }
                string text = own;
                if (useSignDefaultForEach && string.IsNullOrEmpty(text))
                {
                    text = GetSingleDefault(objects[i]) ?? string.Empty;
                }
                if (i == 0)
                {
                    common = text;
                }
                else if (common != text)
                {
                    same = false;
                    break;
                }
            }

            if (same && !string.IsNullOrEmpty(common))
            {
                previousString = common;
                Text = common;
                return;
            }

            Func<IList<SEMObjectBase>, string> multiDefault = GetMultiDefaultValueFunc ?? DefaultMultipleDisplayFunction;
            string shown = multiDefault != null ? multiDefault(objects) : null;
            if (string.IsNullOrEmpty(shown))
            {
                multipleShown = !same;
                shown = same ? DefaultSingleDisplayText : DefaultMultiDisplayText;
                previousString = string.Empty;
            }
            else
            {
                multipleShown = shown == DefaultMultiDisplayText;
                previousString = multipleShown ? string.Empty : shown;
            }
            Text = shown ?? string.Empty;
        }

        private static bool IsSingleMode(SourceMode mode)
        {
            return mode == SourceMode.Single || mode == SourceMode.SingleSelect || mode == SourceMode.SingleSelected
                || mode == SourceMode.SingleCell || mode == SourceMode.Current;
        }

        private string GetSingleDefault(SEMObjectBase semObject)
        {
            Func<SEMObjectBase, string> singleDefault = GetSignDefaultValueFunc ?? DefaultSingleDisplayFunction;
            return singleDefault != null ? singleDefault(semObject) : null;
        }

        private string GetValueText(SEMObjectBase semObject)
        {
            object value;
            // An object whose GetValue does not name the property (the Beidou ones) is read through
            // its public property of that name, as the store's update writes it.
            if (semObject == null || !semObject.GetValue(PropertyName, out value)
                && !ReflectionPropertyInfoCache.TryGetValue(semObject, PropertyName, out value) || value == null)
            {
                return string.Empty;
            }
            if (value is double)
            {
                return ((double)value).ToString("0.00");
            }
            if (value is decimal)
            {
                return ((decimal)value).ToString("0.00");
            }
            if (value is float)
            {
                return ((float)value).ToString("0.00");
            }
            string[] items = value as string[];
            if (items != null)
            {
                return string.Join(",", items);
            }
            return value.ToString();
        }

        /// <summary>
        /// Checks the entry and reports it when it is valid and differs from the value shown
        /// before; otherwise the shown value is put back.
        /// </summary>
        private void CommitValue()
        {
            if (!CanCommit)
            {
                return;
            }

            string entry = CurrentString;
            IsTypeError = false;
            IsChange = entry.Trim() != previousString.Trim();

            string currentString;
            decimal currentNumber;
            float currentFloatNumber;
            double currentDoubleNumber;
            GetCurrentValueNum(entry, out currentString, out currentNumber, out currentFloatNumber, out currentDoubleNumber);

            if (IsTypeError || !IsChange)
            {
                RestoreShownValue();
                return;
            }

            object value;
            if (string.IsNullOrEmpty(currentString))
            {
                if (!AllowNullValue)
                {
                    RestoreShownValue();
                    return;
                }
                value = null;
            }
            else if (IsNumberBox)
            {
                value = currentDoubleNumber;
            }
            else
            {
                value = currentString;
            }

            previousString = currentString;
            multipleShown = false;
            Action<object, string, object> handler = ValueChanged;
            if (handler != null)
            {
                handler(this, PropertyName, value);
            }
        }

        /// <summary>
        /// Whether an entry can be reported: only while objects are shown.
        /// </summary>
        protected virtual bool CanCommit
        {
            get { return sourceSEMObjects != null && sourceSEMObjects.SEMObjects != null && sourceSEMObjects.SEMObjects.Count > 0; }
        }

        private void RestoreShownValue()
        {
            if (previousString.Length > 0)
            {
                Text = previousString;
                return;
            }
            List<SEMObjectBase> objects = sourceSEMObjects == null ? null : sourceSEMObjects.SEMObjects;
            if (objects != null && objects.Count > 1 && GetMultiDefaultValueLeaveFunc != null)
            {
                Text = GetMultiDefaultValueLeaveFunc(objects) ?? string.Empty;
                return;
            }
            Text = GetDefaultText() ?? string.Empty;
        }
    }
}

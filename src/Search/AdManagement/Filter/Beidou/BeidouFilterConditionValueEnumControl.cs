using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Design.FilterObjects;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    /// <summary>
    /// Value editor of a Beidou filter condition over a fixed set of values (statuses, match
    /// types, …): one check box per value; the condition takes the text of the checked values (statuses are kept as text, the other kinds are parsed back into numbers).
    /// </summary>
    public class BeidouFilterConditionValueEnumControl : UserControl
    {
        private readonly CheckedListBox listBox;

        public event Action ValueBeenModified;

        public BeidouFilterConditionValueEnumControl(IEnumerable<ObjectBase> collection)
        {
            this.Collection = collection ?? Enumerable.Empty<ObjectBase>();
            listBox = new CheckedListBox();
            listBox.CheckOnClick = true;
            listBox.BorderStyle = BorderStyle.None;
            listBox.Dock = DockStyle.Fill;
            listBox.DisplayMember = "Name";
            foreach (ObjectBase item in this.Collection)
            {
                listBox.Items.Add(item);
            }
            // ItemCheck fires before the check state changes, so listeners are told afterwards.
            listBox.ItemCheck += delegate { BeginInvokeIfCreated(OnValueBeenModified); };
            Controls.Add(listBox);
        }

        /// <summary>
        /// The values offered, in display order.
        /// </summary>
        public IEnumerable<ObjectBase> Collection { get; private set; }

        /// <summary>
        /// Checks exactly the values given (compared as values or by their text).
        /// </summary>
        public void SetValues(IEnumerable<object> values)
        {
            List<object> list = values == null ? new List<object>() : values.ToList();
            for (int i = 0; i < listBox.Items.Count; i++)
            {
                object value = ((ObjectBase)listBox.Items[i]).Value;
                bool isChecked = list.Any(v => Equals(v, value) || (v != null && value != null && v.ToString() == value.ToString()));
                listBox.SetItemChecked(i, isChecked);
            }
        }

        /// <summary>
        /// The text of the values of the checked items.
        /// </summary>
        public IEnumerable<object> GetValues()
        {
            return listBox.CheckedItems.Cast<ObjectBase>().Select(item => (object)Convert.ToString(item.Value)).ToList();
        }

        /// <summary>
        /// The names of the checked items for display, joined by commas.
        /// </summary>
        public string GetValueStr()
        {
            return string.Join(",", listBox.CheckedItems.Cast<ObjectBase>().Select(item => item.Name).ToArray());
        }

        private void OnValueBeenModified()
        {
            Action handler = ValueBeenModified;
            if (handler != null)
                handler();
        }

        private void BeginInvokeIfCreated(Action action)
        {
            if (IsHandleCreated)
                BeginInvoke(action);
            else
                action();
        }
    }
}

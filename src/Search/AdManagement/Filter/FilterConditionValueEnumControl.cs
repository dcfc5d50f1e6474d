using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Value editor of a Phoenix filter condition over a fixed set of values (statuses, match
    /// types, …): one check box per value; the condition takes the checked values.
    /// </summary>
    public class FilterConditionValueEnumControl : UserControl
    {
        private readonly CheckedListBox listBox;

        public event Action ValueBeenModified;

        public FilterConditionValueEnumControl(IEnumerable<ObjectBase> collection)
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
        /// The values of the checked items.
        /// </summary>
        public IEnumerable<object> GetValues()
        {
            return listBox.CheckedItems.Cast<ObjectBase>().Select(item => item.Value).ToList();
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

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GarveRel.PhoenixManagementObjects.Design.AO.Corewords.ManageCorewords
{
    /// <summary>
    /// An ordered list whose Contains is a hash lookup rather than a scan, for the selected core
    /// words that each grid row is checked against.
    /// </summary>
    public class QuickSearchCollection<T> : Collection<T>
    {
        // How many times each item is in the list, so removing one of two equal items keeps the
        // other findable.
        private readonly Dictionary<T, int> counts = new Dictionary<T, int>();

        public new bool Contains(T item)
        {
            return item != null && this.counts.ContainsKey(item);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                this.Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            this.Tally(item, 1);
        }

        protected override void SetItem(int index, T item)
        {
            this.Tally(this[index], -1);
            base.SetItem(index, item);
            this.Tally(item, 1);
        }

        protected override void RemoveItem(int index)
        {
            this.Tally(this[index], -1);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.counts.Clear();
        }

        private void Tally(T item, int change)
        {
            if (item == null)
            {
                return;
            }

            int count;
            this.counts.TryGetValue(item, out count);
            count += change;
            if (count > 0)
            {
                this.counts[item] = count;
            }
            else
            {
                this.counts.Remove(item);
            }
        }
    }
}

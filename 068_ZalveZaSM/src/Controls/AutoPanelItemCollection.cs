/*
 * Keeps an ordered list of AutoPanelItem objects in which Add and Insert allow each wrapped
 * control at most once. ItemsChanged is raised after each change so an owner can redo its layout.
 * Add and Insert first look up an existing item for the same control by reference and remove it,
 * so replacing an item fires the event twice. The setter of the integer indexer replaces in place
 * without that check, and AddRange simply repeats Add.
 */
namespace ZalveZa.SM.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class AutoPanelItemCollection : IList<AutoPanelItem>, ICollection<AutoPanelItem>, IEnumerable<AutoPanelItem>, IEnumerable
    {
        private List<AutoPanelItem> items;

        /// <summary>
        /// Raised with this collection as sender and empty event args. Clear fires it even on an
        /// empty list, whereas Remove fires it only when an item was actually removed.
        /// </summary>
        public event EventHandler ItemsChanged;

        protected virtual void OnItemsChanged(EventArgs e)
        {
            if (this.ItemsChanged != null)
            {
                this.ItemsChanged(this, e);
            }
        }

        public AutoPanelItemCollection()
        {
            this.items = new List<AutoPanelItem>();
        }

        public AutoPanelItem[] ToArray()
        {
            return this.items.ToArray();
        }

        public void Add(AutoPanelItem item)
        {
            // A null item throws here when its Control is read. Because controls are compared by
            // reference, a new item for an already listed control replaces the old item and moves
            // to the end of the list.
            AutoPanelItem item2 = this[item.Control];
            if (item2 != null)
            {
                this.Remove(item2);
            }
            this.items.Add(item);
            this.OnItemsChanged(EventArgs.Empty);
        }

        public void Clear()
        {
            this.items.Clear();
            this.OnItemsChanged(EventArgs.Empty);
        }

        public bool Contains(AutoPanelItem item)
        {
            return this.items.Contains(item);
        }

        public bool Remove(AutoPanelItem item)
        {
            bool flag = this.items.Remove(item);
            if (flag)
            {
                this.OnItemsChanged(EventArgs.Empty);
            }
            return flag;
        }

        public void CopyTo(AutoPanelItem[] array, int index)
        {
            this.items.CopyTo(array, index);
        }

        public int IndexOf(AutoPanelItem item)
        {
            return this.items.IndexOf(item);
        }

        public void Insert(int index, AutoPanelItem item)
        {
            // The index refers to the list before the old item is removed, so an old item earlier
            // in the list moves the index back by one.
            AutoPanelItem item2 = this[item.Control];
            if (item2 != null)
            {
                // Example: in [A, B, C], B wraps the same control as the new item, and the insert
                // index is 3. B is found at 1, so the index drops to 2. Removing B leaves [A, C],
                // and inserting at 2 gives [A, C, new], the end position that index 3 meant.
                if (this.items.IndexOf(item2) < index)
                {
                    index--;
                }
                this.Remove(item2);
            }
            this.items.Insert(index, item);
            this.OnItemsChanged(EventArgs.Empty);
        }

        public void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
            this.OnItemsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Linear scan that returns the first item whose Control is the same reference as the
        /// argument, or null when there is none.
        /// </summary>
        private AutoPanelItem this[Control control]
        {
            get
            {
                foreach (AutoPanelItem item in this)
                {
                    if (item.Control != control)
                    {
                        continue;
                    }
                    return item;
                }
                return null;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public int Count
        {
            get
            {
                if (this.items != null)
                {
                    return this.items.Count;
                }
                return 0;
            }
        }

        public AutoPanelItem this[int index]
        {
            get
            {
                return this.items[index];
            }
            set
            {
                // There is no duplicate check here, so one control can end up wrapped by two
                // items.
                this.items[index] = value;
                this.OnItemsChanged(EventArgs.Empty);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator<AutoPanelItem> IEnumerable<AutoPanelItem>.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        public void AddRange(IEnumerable<AutoPanelItem> collection)
        {
            if (collection != null)
            {
                // Each element goes through Add, so duplicates within the input collapse to the
                // last one, and the event fires once or twice per element. A null collection does
                // nothing.
                foreach (AutoPanelItem item in collection)
                {
                    this.Add(item);
                }
            }
        }
    }
}

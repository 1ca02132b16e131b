/*
 * Keeps an ordered list of AutoPanelItem objects and raises ItemsChanged after changes made
 * through its mutating members, so a listener can redo its layout. Add and Insert first look for
 * an item that wraps the same inner control and remove it. Through those two members, a control is
 * held by at most one item. Replacing an item this way raises ItemsChanged twice: once for the
 * removal and once for the insertion.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalveZa.Controls
{
    public class AutoPanelItemCollection : IList<AutoPanelItem>
    {
        public event EventHandler ItemsChanged;
        protected virtual void OnItemsChanged(EventArgs e)
        {
            if (ItemsChanged != null)
                ItemsChanged(this, e);
        }

        List<AutoPanelItem> items;
        public AutoPanelItemCollection()
        {
            items = new List<AutoPanelItem>();
        }

        public AutoPanelItem[] ToArray()
        {
            return items.ToArray();
        }

        public void Add(AutoPanelItem item)
        {
            AutoPanelItem ctl = GetAutoPanelItemContainerOf(item.Control);
            if (ctl != null)
                this.Remove(ctl);
            items.Add(item);
            OnItemsChanged(EventArgs.Empty);
        }

        public void Clear()
        {
            items.Clear();
            // Raises ItemsChanged even when the list was already empty.
            OnItemsChanged(EventArgs.Empty);
        }

        public bool Contains(AutoPanelItem item)
        {
            return items.Contains(item);
        }

        public bool Remove(AutoPanelItem item)
        {
            bool rr = items.Remove(item);
            // Only a removal that actually found the item raises ItemsChanged.
            if (rr)
                OnItemsChanged(EventArgs.Empty);
            return rr;
        }

        public void CopyTo(AutoPanelItem[] array, int index)
        {
            items.CopyTo(array, index);
        }

        public int IndexOf(AutoPanelItem item)
        {
            return items.IndexOf(item);
        }

        public void Insert(int index, AutoPanelItem item)
        {
            AutoPanelItem ctl = GetAutoPanelItemContainerOf(item.Control);
            // Removing the old item shifts every later item down by one, so a target index past it
            // is reduced. For example, with the old item at 1, an index of 3 becomes 2, and the
            // new item lands before the item the caller pointed at.
            if (ctl != null && items.IndexOf(ctl) < index)
                index--;
            if (ctl != null)
                this.Remove(ctl);
            items.Insert(index, item);
            OnItemsChanged(EventArgs.Empty);
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
            OnItemsChanged(EventArgs.Empty);
        }

        private AutoPanelItem GetAutoPanelItemContainerOf(Control control)
        {
            // Matches inner controls by reference, scanning the list through the public
            // enumerator.
            foreach (AutoPanelItem item in this)
            {
                if (item.Control == control)
                    return item;
            }
            return null;
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public int Count
        {
            get
            {
                if (items != null)
                    return items.Count;
                return 0;
            }
        }

        public AutoPanelItem this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                // Unlike Add and Insert, setting by index does not look for another item that
                // already wraps the same control.
                items[index] = value;
                OnItemsChanged(EventArgs.Empty);
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<AutoPanelItem> System.Collections.Generic.IEnumerable<AutoPanelItem>.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public void AddRange(IEnumerable<AutoPanelItem> collection)
        {
            // A null sequence adds nothing. Each item goes through Add, so existing wrappers of
            // the same control are replaced and at least one event is raised per item.
            if (collection != null)
            {
                foreach (var item in collection)
                    this.Add(item);
            }
        }
    }
}

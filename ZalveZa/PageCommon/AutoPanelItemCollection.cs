// The item list of 063 AutoPanel (lost): its items in order, telling the panel of every change (the panel
// then rebuilds its grid).
using System;
using System.Collections;

namespace ZalveZa.PageCommon
{
    public class AutoPanelItemCollection : CollectionBase
    {
        public event EventHandler ItemsChanged;

        public int Add(AutoPanelItem item)
        {
            return List.Add(item);
        }

        public AutoPanelItem this[int index]
        {
            get { return (AutoPanelItem)List[index]; }
        }

        protected override void OnInsertComplete(int index, object value) { OnItemsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { OnItemsChanged(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { OnItemsChanged(); }
        protected override void OnClearComplete() { OnItemsChanged(); }

        private void OnItemsChanged()
        {
            EventHandler handler = ItemsChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}

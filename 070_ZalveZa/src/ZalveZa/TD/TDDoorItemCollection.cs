/*
 * Keeps a list of door items tied to one owning door item: each add or insert sets the new item's
 * parent to the owner, and removal clears that parent when it still points at the owner. After
 * each change the collection raises ItemChanged once per affected item, marked Added or Removed.
 * These methods hide the List methods with new rather than override them, so they run only when
 * called through this type.
 */
using System.Collections.Generic;

namespace ZalveZa.TD
{
    public class TDDoorItemCollection : List<TDDoorItem>
    {
        /// <summary>
        /// Set once in the constructor; every item added here takes this as its parent.
        /// </summary>
        TDDoorItem owner;

        /// <summary>
        /// 当前集合发生了变化
        /// </summary>
        public event ChildTDItemsChangedEventHandler ItemChanged;

        public TDDoorItemCollection(TDDoorItem owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// 触发当前集合发生了变化
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemChanged(ChildTDItemsChangedEventArgs e)
        {
            // The null check skips raising the event when no handler is attached.
            if (ItemChanged != null)
            {
                ItemChanged(this, e);
            }
        }

        /// <summary>
        /// 获取该集合的所有者
        /// </summary>
        public TDDoorItem Owner
        {
            get { return owner; }
        }

        public new void Add(TDDoorItem item)
        {
            base.Add(item);
            SetOwner(item);

            //触发当前集合发生了变化
            OnItemChanged(new ChildTDItemsChangedEventArgs(item, enChildTDItemsChangedType.Added));
        }

        public new void AddRange(IEnumerable<TDDoorItem> collection)
        {
            base.AddRange(collection);
            // Parents are set and events raised only after the whole range is in the list, so
            // every handler already sees all the new items present.
            foreach (TDDoorItem item in collection)
            {
                SetOwner(item);

                //触发当前集合发生了变化
                OnItemChanged(new ChildTDItemsChangedEventArgs(item, enChildTDItemsChangedType.Added));
            }
        }

        public new void Insert(int index, TDDoorItem item)
        {
            base.Insert(index, item);

            SetOwner(item);

            //触发当前集合发生了变化
            OnItemChanged(new ChildTDItemsChangedEventArgs(item, enChildTDItemsChangedType.Added));
        }

        public new void InsertRange(int index, IEnumerable<TDDoorItem> collection)
        {
            base.InsertRange(index, collection);
            foreach (TDDoorItem item in collection)
            {
                SetOwner(item);

                //触发当前集合发生了变化
                OnItemChanged(new ChildTDItemsChangedEventArgs(item, enChildTDItemsChangedType.Added));
            }
        }

        public new bool Remove(TDDoorItem item)
        {
            bool result = base.Remove(item);
            // The parent is cleared only when the item was actually removed and still names this
            // owner, so an item already moved under another owner keeps its new parent.
            if (result && item.ParentItem == owner)
            {
                item.SetParentItem(null);
            }

            //触发当前集合发生了变化
            OnItemChanged(new ChildTDItemsChangedEventArgs(item, enChildTDItemsChangedType.Removed));

            return result;
        }

        public new void RemoveAt(int index)
        {
            TDDoorItem item = this[index];
            // Going through Remove reuses its parent clearing and its Removed event.
            Remove(item);
        }

        /// <summary>
        /// 设置子项目所有者
        /// </summary>
        /// <param name="item"></param>
        void SetOwner(TDDoorItem item)
        {
            item.SetParentItem(owner);
        }
    }
}

/*
 * Raises ChangeHandler whenever a change to this WinForms child collection changes which control
 * sits at index 0. Each mutating override follows the same order: read FirstControl, run the base
 * operation, compare the two references, then call OnAdd with the old and new first control.
 * Changes behind index 0 raise nothing, so subscribers hear only about the front of the list.
 */
using System.Windows.Forms;
using System;
using App.Docking.ControlPairEvents;

namespace App.ControlCollections
{
    internal class ObservedControlCollection : Control.ControlCollection
    {
        public ObservedControlCollection(Control owner)
            : base(owner)
        {
        }

        public event EventHandler<ControlPairEventArgs> ChangeHandler;

        /// <summary>
        /// Returns null on an empty collection, so filling an empty collection reports null as the
        /// previous control, and clearing it reports null as the current one.
        /// </summary>
        public Control FirstControl
        {
            get
            {
                if (this.Count > 0)
                    return this[0];
                else
                    return null;
            }
        }

        public override void Add(Control value)
        {
            // The capture must come before base.Add; adding a second control to a one-item
            // collection leaves index 0 unchanged, so no event fires.
            Control last = this.FirstControl;
            base.Add(value);
            if (last != this.FirstControl)
                OnAdd(last, this.FirstControl);
        }
        public override void AddRange(Control[] controls)
        {
            Control last = this.FirstControl;
            base.AddRange(controls);
            if (last != this.FirstControl)
                OnAdd(last, this.FirstControl);
        }

        public override void Clear()
        {
            Control last = this.FirstControl;
            base.Clear();
            if (last != this.FirstControl)
                OnAdd(last, this.FirstControl);
        }

        public override void Remove(Control value)
        {
            Control last = this.FirstControl;
            base.Remove(value);
            if (last != this.FirstControl)
                OnAdd(last, this.FirstControl);
        }

        public override void RemoveByKey(string key)
        {
            Control last = this.FirstControl;
            base.RemoveByKey(key);
            if (last != this.FirstControl)
                OnAdd(last, this.FirstControl);
        }

        /// <summary>
        /// Moving a control to newIndex 0, or moving the first control away, changes index 0 and
        /// raises the event; moving a control between indexes 2 and 3 does not.
        /// </summary>
        public override void SetChildIndex(Control child, int newIndex)
        {
            Control last = this.FirstControl;
            base.SetChildIndex(child, newIndex);
            if (last != this.FirstControl)
                OnAdd(last, this.FirstControl);
        }

        private void OnAdd(Control previous, Control current)
        {
            // Copying the delegate first means a subscriber removed after the null check cannot
            // leave a null delegate to invoke.
            EventHandler<ControlPairEventArgs> handler = ChangeHandler;
            if (handler != null)
                handler(this, new ControlPairEventArgs(previous, current));
        }
    }
}

/*
 * Blocks every mutating operation of a WinForms child collection by throwing
 * NotSupportedException. Through getters, it exposes a CollectionHostPanel and five individual
 * controls. The getters return their backing fields as they stand, with no copy or null check.
 */
using System.Windows.Forms;
using System;
using App.Panels;

namespace App.ReadOnlyControls
{
    internal partial class ReadOnlyControlCollection : Control.ControlCollection
    {
        /// <summary>
        /// Throwing here makes any attempt to add, remove, clear or reorder children through this
        /// collection fail at the call.
        /// </summary>
        public override void Add(Control value)
        {
            throw new NotSupportedException();
        }
        public override void AddRange(Control[] controls)
        {
            throw new NotSupportedException();
        }

        public override void Clear()
        {
            throw new NotSupportedException();
        }

        public override void Remove(Control value)
        {
            throw new NotSupportedException();
        }

        public override void RemoveByKey(string key)
        {
            throw new NotSupportedException();
        }

        public override void SetChildIndex(Control child, int newIndex)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Callers get the panel reference itself, so they can still change the panel through its
        /// own members.
        /// </summary>
        public CollectionHostPanel SourceControls
        {
            get
            {
                return sourceControls;
            }
        }

        /// <summary>
        /// Unlike the index-0 lookup in ObservedControlCollection, this value is a stored field and
        /// does not follow the collection's order.
        /// </summary>
        public Control FirstControl
        {
            get
            {
                return firstControl;
            }
        }

        public Control SecondControl
        {
            get
            {
                return secondControl;
            }
        }

        public Control ThirdControl
        {
            get
            {
                return thirdControl;
            }
        }

        public Control FourthControl
        {
            get
            {
                return fourthControl;
            }
        }

        public Control FifthControl
        {
            get
            {
                return fifthControl;
            }
        }
    }
}

/*
 * Rejects every add, remove, clear and reorder call on this WinForms child collection by throwing
 * NotSupportedException. It exposes a single ResizablePanel through ElementSet instead.
 */
using System.Windows.Forms;
using System;
using Resizing;

namespace App.ReadOnlyLayout
{
    internal partial class ReadOnlyLayoutCollection : Control.ControlCollection
    {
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
        /// Returns the backing field unchanged, so it gives the same reference on each call.
        /// </summary>
        public ResizablePanel ElementSet
        {
            get
            {
                return elementSet;
            }
        }
    }
}

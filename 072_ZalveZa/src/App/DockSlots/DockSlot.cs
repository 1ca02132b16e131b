/*
 * Holds one layout slot: a rectangle with order and depth fixed at construction, a settable weight
 * and the list of dockable forms placed in it.
 */
using System.Collections.Generic;
using System.Drawing;
using ZalveZa.Jalnelia.Public.Docking.Helpers;

namespace App.DockSlots
{
    internal sealed class DockSlot
    {
        private List<DockableFormInfo> dockableForms;

        /// <summary>
        /// Starts at 0 until it is set through Weight.
        /// </summary>
        private int weight;

        private Rectangle bounds;

        private int order;

        private int depth;

        public DockSlot(Rectangle bounds, int order, int depth)
        {
            dockableForms = new List<DockableFormInfo>();
            this.bounds = bounds;
            this.order = order;
            this.depth = depth;
        }

        #region Properties
        public Rectangle Bounds
        {
            get { return bounds; }
        }

        public int Order
        {
            get { return order; }
        }

        public int Depth
        {
            get { return depth; }
        }

        /// <summary>
        /// Left
        /// </summary>
        public int BoundsX
        {
            get { return bounds.X; }
            // Rectangle is a struct, so Bounds returns a copy, and assigning to its X would not
            // change the slot. These setters change the stored field instead.
            set { bounds.X = value; }
        }

        /// <summary>
        /// Top
        /// </summary>
        public int BoundsY
        {
            get { return bounds.Y; }
            set { bounds.Y = value; }
        }

        public List<DockableFormInfo> DockableForms
        {
            // Returns the list itself, not a copy, so adding or removing forms through it changes
            // this slot.
            get { return dockableForms; }
        }

        public int Weight
        {
            get { return weight; }
            set { weight = value; }
        }
        #endregion
    }
}

/*
 * Walks up the WinForms Parent chain through a fixed stack of container types:
 * CollectionHostPanel, then ResizablePanel, then DisplayState, and finally the dock host. Each
 * level builds on the one below and returns null once a link is null. A non-null parent of an
 * unexpected type makes the direct cast throw.
 */
using System.Windows.Forms;
using App.Controls;
using App.Docking2;
using App.Panels;
using Rendering;
using Resizing;

namespace ParentLookup
{
    internal class ParentResolver
    {
        #region 方法

        #region 尋找父視窗(不一定有父視窗)

        public static CollectionHostPanel FindLevel1Parent(object ctrAction)
        {
            if (ctrAction == null)
                return null;

            // A null Parent casts to null; a non-null parent of another type throws
            // InvalidCastException.
            return (CollectionHostPanel)((Control)ctrAction).Parent;
        }

        public static ResizablePanel FindLevel2Parent(object ctrAction)
        {
            CollectionHostPanel ctr = FindLevel1Parent(ctrAction);

            if (ctr == null)
                return null;

            return (ResizablePanel)ctr.Parent;
        }

        public static DisplayState FindLevel3Parent(object ctrAction)
        {
            ResizablePanel ctr = FindLevel2Parent(ctrAction);

            if (ctr == null)
                return null;

            return (DisplayState)ctr.Parent;
        }

        public static DockContainer FindDockHost(object ctrAction)
        {
            if (ctrAction == null)
                return null;

            DisplayState ctr = FindLevel3Parent(ctrAction);

            if (ctr == null)
                return null;

            // When the DisplayState has a docked child, the host is obtained through its
            // IconTextControl parent instead of being that parent directly.
            if (ctr.HasDockedChild())
                return (DockContainer)((IconTextControl)ctr.Parent).GetDockContainer();

            return (DockContainer)ctr.Parent;
        }

        #endregion

        #endregion
    }
}

/*
 * Carries the result of a drag-and-drop between two controls: the control dragged, the control it
 * was dropped on, and which side of the target it landed on.
 */
using System.Windows.Forms;

namespace ZalveZa.CM.ParmModule
{
    public class EndDragDropArgs
    {        
        /// <summary>
        /// 拖拽控件
        /// </summary>
        public Control CTL_From;

        /// <summary>
        /// 放置控件
        /// </summary>
        public Control CTL_To;

        /// <summary>
        /// 拖放位置
        /// </summary>
        public TOLeftOrRight eTOLeftOrRight;
        /// <summary>
        /// Stores the arguments as given, with no null checks; every field stays public and
        /// writable afterwards.
        /// </summary>
        public EndDragDropArgs(Control ctlFrom, Control ctlTo, TOLeftOrRight tlr)
        {
            this.eTOLeftOrRight = tlr;
            this.CTL_From = ctlFrom;
            this.CTL_To = ctlTo;
        }
    }
}

/*
 * Wraps CreateGroupControlEventArgs, which receives the group name, the group index, and the
 * group's column, row and span values. It adds the CreateGroupControlMethod as read-only
 * BaseMethod and a settable Handled flag.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgCreateGroupControlEventArgs:CreateGroupControlEventArgs
    {
        public PlgCreateGroupControlEventArgs(string groupName, int groupIndex, int column, int row, int columnSpan, int rowSpan, CreateGroupControlMethod baseMethod)
            : base(groupName, groupIndex, column, row, columnSpan, rowSpan)
        {
            this.fBaseMethod = baseMethod;
        }

        private CreateGroupControlMethod fBaseMethod;
        public CreateGroupControlMethod BaseMethod
        {
            get
            {
                return fBaseMethod;
            }
        }

        /// <summary>
        /// Reads false until a handler sets it; nothing in this class changes it otherwise.
        /// </summary>
        private bool fHandled;

        public bool Handled
        {
            get
            {
                return fHandled;
            }
            set
            {
                fHandled = value;
            }
        }
    }
}

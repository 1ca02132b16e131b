/*
 * Extends CalSetFieldValueEventArgs, which receives the field name, value, grid object and method
 * parameters. It adds the CalSetFieldValueMethod as read-only BaseMethod and a settable Handled
 * flag.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgCalSetFieldValueEventArgs:CalSetFieldValueEventArgs
    {
        public PlgCalSetFieldValueEventArgs(string strComputeFieldName, object value, object objTargetDataGridView, object objMethodParms, CalSetFieldValueMethod baseMethod)
            : base(strComputeFieldName, value, objTargetDataGridView, objMethodParms)
        {
            this.fBaseMethod = baseMethod;
        }

        private CalSetFieldValueMethod fBaseMethod;
        public CalSetFieldValueMethod BaseMethod
        {
            get
            {
                return fBaseMethod;
            }
        }

        /// <summary>
        /// Starts false as a bool field; only a handler's assignment through the setter changes it.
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

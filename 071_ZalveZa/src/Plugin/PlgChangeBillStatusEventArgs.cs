/*
 * Wraps ChangeBillStatusEventArgs, built from the given DataRow. It adds the
 * ChangeBillStatusMethod as read-only BaseMethod and a settable Handled flag.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgChangeBillStatusEventArgs:ChangeBillStatusEventArgs
    {
        public PlgChangeBillStatusEventArgs(System.Data.DataRow drRecord, ChangeBillStatusMethod baseMethod)
            : base(drRecord)
        {
            // Stored after the base constructor has taken the row.
            this.fBaseMethod = baseMethod;
        }

        private ChangeBillStatusMethod fBaseMethod;
        public ChangeBillStatusMethod BaseMethod
        {
            get
            {
                return fBaseMethod;
            }
        }

        /// <summary>
        /// Starts false until a handler assigns it.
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

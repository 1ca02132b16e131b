/*
 * Wraps ChangeStatusByParentEventArgs, built from the page status type string. It adds the
 * ChangeStatusByParentMethod as read-only BaseMethod and a settable Handled flag.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgChangeStatusByParentEventArgs:ChangeStatusByParentEventArgs
    {
        public PlgChangeStatusByParentEventArgs(string pageStatusType, ChangeStatusByParentMethod baseMethod)
            : base(pageStatusType)
        {
            this.fBaseMethod = baseMethod;
        }

        private ChangeStatusByParentMethod fBaseMethod;
        public ChangeStatusByParentMethod BaseMethod
        {
            get
            {
                return fBaseMethod;
            }
        }

        /// <summary>
        /// A bool field, so Handled reads false until a handler sets it.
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

/*
 * Adds to GetCriteriaProjectData4SelectEventArgs a read-only BaseMethod of type
 * GetCriteriaProjectData4SelectMethod and a Handled flag with a setter.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgGetCriteriaProjectData4SelectEventArgs : GetCriteriaProjectData4SelectEventArgs
    {
        private GetCriteriaProjectData4SelectMethod fBaseMethod;
        public GetCriteriaProjectData4SelectMethod BaseMethod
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

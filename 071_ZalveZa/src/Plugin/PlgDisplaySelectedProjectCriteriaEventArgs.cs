/*
 * Wraps DisplaySelectedProjectCriteriaEventArgs, which receives the criteria project string, four
 * DataViews, a default sort string and an AdapterCriteriaProject display event value. It adds the
 * DisplaySelectedProjectCriteriaMethod as read-only BaseMethod and a settable Handled flag.
 */
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgDisplaySelectedProjectCriteriaEventArgs:DisplaySelectedProjectCriteriaEventArgs
    {
        public PlgDisplaySelectedProjectCriteriaEventArgs(string strCriteriaProject, System.Data.DataView dvProject, System.Data.DataView dvField, System.Data.DataView dvGrid, System.Data.DataView dvCSTResult, string strDefaultOrderBy, AdapterCriteriaProject.enDisplayCriteriaProjectEvent displayEvent, DisplaySelectedProjectCriteriaMethod baseMethod)
            : base(strCriteriaProject, dvProject, dvField, dvGrid, dvCSTResult, strDefaultOrderBy, displayEvent)
        {
            // Only the delegate is kept here; all seven other arguments go to the base constructor
            // unchanged.
            this.fBaseMethod = baseMethod;
        }

        private DisplaySelectedProjectCriteriaMethod fBaseMethod;
        public DisplaySelectedProjectCriteriaMethod BaseMethod
        {
            get
            {
                return fBaseMethod;
            }
        }

        /// <summary>
        /// Starts false until a handler sets it.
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

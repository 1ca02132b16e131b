/*
 * Wraps GetCriteriaProjectData4SaveEventArgs, which receives the criteria project string and three
 * local DataTables for project, criteria and result. It adds the GetCriteriaProjectData4SaveMethod
 * as read-only BaseMethod and a settable Handled flag.
 */
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgGetCriteriaProjectData4SaveEventArgs : GetCriteriaProjectData4SaveEventArgs
    {
        public PlgGetCriteriaProjectData4SaveEventArgs(string strCriteriaProject, System.Data.DataTable dtCSTProjectLocal, System.Data.DataTable dtCSTCriteriaLocal, System.Data.DataTable dtCSTResultLocal, GetCriteriaProjectData4SaveMethod baseMethod)
            : base(strCriteriaProject, dtCSTProjectLocal, dtCSTCriteriaLocal, dtCSTResultLocal)
        {
            // Stored after the base constructor has taken the other four arguments; a null
            // delegate is kept as is.
            this.fBaseMethod = baseMethod;
        }

        private GetCriteriaProjectData4SaveMethod fBaseMethod;
        public GetCriteriaProjectData4SaveMethod BaseMethod
        {
            get
            {
                return fBaseMethod;
            }
        }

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

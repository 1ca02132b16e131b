using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    /// <summary>
    /// Lets a plug-in take over a status change driven by the parent; Handled starts false, and
    /// BaseMethod is readable only.
    /// </summary>
    public class PlgChangeStatusByParentEventArgs:ChangeStatusByParentEventArgs
    {
        private ChangeStatusByParentMethod fBaseMethod;
        public ChangeStatusByParentMethod BaseMethod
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

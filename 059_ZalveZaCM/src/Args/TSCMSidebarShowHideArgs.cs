/*
 * Carries one enDirection value to a handler; the constructor sets it, and it is read-only
 * afterwards.
 */
using ZalveZa.CM.Controls;

namespace ZalveZa.CM.Args
{
    public class TSCMSidebarShowHideArgs
    {
        private enDirection _Direction;
        public enDirection Direction { get { return _Direction; } }

        public TSCMSidebarShowHideArgs(enDirection Direction)
        {
            this._Direction = Direction;
        }
    }
}

/*
 * Stores a panel's dock side and dock mode as plain read/write properties with no checks; the mode
 * starts as Outer, while the side is left at its default until set.
 */
using System.Windows.Forms;
using ZalveZa.Jalnelia.Public.Docking.Enums;

namespace Docking3
{
    internal class DockingPanel
    {
        /// <summary>
        /// Until DockSide is assigned, this holds DockStyle.None.
        /// </summary>
        private DockStyle _dockStyle;

        private zDockMode _dockMode;

        public DockingPanel()
        {
            _dockMode = zDockMode.Outer;
        }

        #region Dock停靠

        public DockStyle DockSide
        {
            get
            {
                return _dockStyle;
            }
            set
            {
                _dockStyle = value;
            }
        }

        public zDockMode DockMode
        {
            get
            {
                return _dockMode;
            }
            set
            {
                _dockMode = value;
            }
        }

        #endregion
    }
}

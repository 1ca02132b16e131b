/*
 * Attaches three integer layout values (row index, column index, column span) to controls on a
 * form. Each value is exposed as a property that the Windows Forms designer shows on the control.
 * The values are stored per control in a dictionary of Properties objects. Each entry is created
 * lazily, with defaults 0, 0 and 1, the first time any getter or setter touches that control. The
 * Get/Set method pairs are named after the ProvideProperty attributes so the designer can find
 * them.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using System.ComponentModel;
namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    [ProvideProperty("IERowIndex", typeof(Control))]
    [ProvideProperty("IEColumnIndex", typeof(Control))]
    [ProvideProperty("IEColumnSpan", typeof(Control))]
    public class IExtenderControl : Component, IExtenderProvider
    {

        /// <summary>
        /// Holds one Properties entry per control. Entries are added on first access and are never
        /// removed by this class.
        /// </summary>
        private Dictionary<Control, Properties> m_extendControlProperty;

        #region Properties
        public class Properties
        {
            public int IERowIndex;
            public int IEColumnIndex;
            public int IEColumnSpan;

            public Properties()
            {
                IERowIndex = 0;
                IEColumnIndex = 0;
                // Span defaults to 1, so a control that was never configured occupies a single
                // column.
                IEColumnSpan = 1;
            }
        }
        #endregion

        #region Init/Dispose
        public IExtenderControl()
        {
            m_extendControlProperty = new Dictionary<Control, Properties>();
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container lets the container dispose this component along with its
        /// owner.
        /// </summary>
        public IExtenderControl(IContainer container)
        {
            m_extendControlProperty = new Dictionary<Control, Properties>();
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Looks up the control's entry or creates one. Even a plain read on an unseen control
        /// stores a default entry, so GetIEColumnSpan on a new control returns 1 and leaves that
        /// entry behind. A null control makes the dictionary throw.
        /// </summary>
        private Properties GetExtendedControlProperty(Control e)
        {
            Properties p = null;
            if (m_extendControlProperty.ContainsKey(e))
                p = m_extendControlProperty[e];
            else
            {
                p = new Properties();
                m_extendControlProperty.Add(e, p);
            }
            return p;
        }
        #endregion

        #region IExtenderProvider Members
        public int GetIERowIndex(Control control)
        {
            return GetExtendedControlProperty(control).IERowIndex;
        }

        public void SetIERowIndex(Control control, int iIERowIndex)
        {
            GetExtendedControlProperty(control).IERowIndex = iIERowIndex;
        }


        public int GetIEColumnIndex(Control control)
        {
            return GetExtendedControlProperty(control).IEColumnIndex;
        }

        public void SetIEColumnIndex(Control control, int iIEColumnIndex)
        {
            GetExtendedControlProperty(control).IEColumnIndex = iIEColumnIndex;
        }

        public int GetIEColumnSpan(Control control)
        {
            return GetExtendedControlProperty(control).IEColumnSpan;
        }

        public void SetIEColumnSpan(Control control, int iIEColumnSpan)
        {
            GetExtendedControlProperty(control).IEColumnSpan = iIEColumnSpan;
        }

        /// <summary>
        /// Only Control instances are offered the three properties.
        /// </summary>
        public bool CanExtend(object extender)
        {
            if ((extender is Control) && !(extender is IExtenderControl))
                return true;
            return false;
        }
        #endregion

        #region VisualStudio Component Designer
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container created in InitializeComponent, then the base component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}

/*
 * Hides the btnFilter toolstrip button after the base class creates the buttons; if no such button
 * is found, nothing changes.
 */
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using System.Windows.Forms;
using ZalveZa.BaseType;


namespace ZalveZa.SBBase.Adapter
{
    public partial class PermissionControlData_tvButton : AdapterButtonToolStrip
    {
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            
		IERPButton oButton = null;

            oButton = GetButton( "btnFilter" );

            if ( oButton != null ) oButton.Visible = false;

        }
    }
}

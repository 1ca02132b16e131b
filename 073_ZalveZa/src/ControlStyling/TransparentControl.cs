/*
 * A control that paints no background of its own, so whatever lies beneath it shows through, and
 * that is left out of tab navigation.
 */
using System.Windows.Forms;


namespace ControlStyling
{
    class TransparentControl : Control
    {
        public TransparentControl()
        {
            // The Opaque style stops the control from erasing its background before painting.
            this.SetStyle(ControlStyles.Opaque, true);
            this.UpdateStyles();

            this.TabStop =  false;
        }

        protected override CreateParams CreateParams
        {
            [System.Security.Permissions.SecurityPermissionAttribute(
                System.Security.Permissions.SecurityAction.LinkDemand, 
                UnmanagedCode = true)]
            get
            {
                CreateParams par = base.CreateParams;
                // OR-ing keeps the base flags and adds the style that makes sibling windows
                // beneath paint first.
                par.ExStyle |= 0x0000020;  //WS_EX_TRANSPARENT 
                return par;
            }
        }
    }
}

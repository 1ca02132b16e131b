/*
 * Shows the toolstrip's "btnTransfer" button only when the page parameters contain
 * "NCodeItemIDStr" or "TransferType", and hides it otherwise; this is decided once, right after
 * the base class has built the buttons.
 */
using ZalveZa.Adapter;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Helper;


namespace ZalveZa.BD.Adapter
{
   public class BDNCodeTreeReturn_Button : AdapterButtonToolStrip
   {
       public BDNCodeTreeReturn_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }
       private IERPButton TransferButton;

       protected override void OnButtonCreated()
       {
           base.OnButtonCreated();

           // The lookup comes after base.OnButtonCreated so that the toolstrip buttons already
           // exist.
           this.TransferButton = (IERPButton)this.GetButton("btnTransfer");

           // Without such a button nothing is changed.
           if (TransferButton == null)
           {
               return;
           }

           // The key alone is enough; its value is never read.
           if (PageParms.ContainsKey("NCodeItemIDStr"))
           {
               TransferButton.Visible = true;
               return;
           }


           if (PageParms.ContainsKey("TransferType"))
           {
               TransferButton.Visible = true;
               return;
           }

           TransferButton.Visible = false;
       }
   }
}

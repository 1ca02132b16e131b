/*
 * Wraps the toolbar's click handling for invoice detail rows: Add or Modify sets IsCalculating on
 * the detail field adapter before the base handler runs, and AddCancel or ModifyCancel clears it
 * afterwards.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.UIEdit.EditControl;
using ZalveZa.RP.Presentation;

namespace ZalveZa.RP.Adapter
{
    /// <summary>
    /// 單據明細的按鈕區
    /// </summary>
    public class RPInvoiceDetail_Button : AdapterButtonToolStrip
    {
        /// <summary>
        /// Cached detail field adapter, looked up on the first Add or Modify click.
        /// </summary>
        private RPInvoiceDetail_Field field;

        protected override  void OnButtonClicked(object sender, EventArgs e)
        {
            //按的是新增明細或修改明細
            if (sender.ToString() == Definition.ButtonMode.Add   || 
                sender.ToString() == Definition.ButtonMode.Modify  ) 
            {
                if (field == null)
                {
                    // If AdapterField is not an RPInvoiceDetail_Field, the as cast leaves field
                    // null and the lookup repeats on the next click.
                    field = ((RPInvoiceDetail_Bill)this.Presentation).AdapterField as RPInvoiceDetail_Field;
                }
                if(field != null)
                { 
                    //前置動作
                    field.IsCalculating = true;
                }
            }
         
            // The flag is set before this call, so the base Add or Modify handling already sees
            // IsCalculating as true.
            base.OnButtonClicked(sender, e);

            if (sender.ToString() == Definition.ButtonMode.AddCancel  ||
                sender.ToString() == Definition.ButtonMode.ModifyCancel  )
            {
                // A cancel before any Add or Modify click finds field still null and changes
                // nothing.
                if (field != null)
                {
                    field.IsCalculating = false;
                }
            }
        }
    }
}

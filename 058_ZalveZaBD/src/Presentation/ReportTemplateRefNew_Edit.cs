/*
 * Handles the callback that runs after a database action on the report-template edit page. The
 * base handler runs first. After an AddSubmit, the new record's ReportTemplateID is stored in the
 * page parameters as "_PKeyValue" and the page switches to its edit status. After either AddSubmit
 * or EditSubmit, the field's printer name and template ID are read. Each step sends its exceptions
 * to DealWithError.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.BD.Adapter;

namespace ZalveZa.BD.Presentation
{
    public class ReportTemplateRefNew_Edit : ZalveZa.Presentation.PresentationEdit
    {
        public ReportTemplateRefNew_Edit(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void
        OnPerformDBActionCallback(ZalveZa.Presentation.PerformDBActionErrorEventArgs args)
        {
            string buttonAction;

            // The button action is read from args before the base handler runs, and the checks
            // below use this captured value.
            buttonAction = (string)args.ButtonAction;

            base.OnPerformDBActionCallback(args);

            if (buttonAction == "AddSubmit")
            {
                try
                {
                    ((Dictionary<string, string>)base.PageParms).Add("_PKeyValue", ((ReportTemplateRefNew_Field)base.AdapterField).ReportTemplateID.ToString());
                    base.ChangePageStatus("_Edit");
                }
                catch (Exception ex)
                {
                    ZalveZa.Helper.WinFunction.DealWithError(ex);
                }
            }

            if (buttonAction == "AddSubmit" || buttonAction == "EditSubmit")
            {
                try
                {
                    object printerName = ((ReportTemplateRefNew_Field)base.AdapterField).PrinterName;
                    int reportTemplateID = ((ReportTemplateRefNew_Field)base.AdapterField).ReportTemplateID;
                }
                catch (Exception ex)
                {
                    ZalveZa.Helper.WinFunction.DealWithError(ex);
                }
            }
        }
    }
}

/*
 * Handles the callback after a database action on the report-template edit page and saves the
 * field's criteria with the record. The base handler runs first. After AddSubmit, the criteria are
 * saved without checking the result, the new ReportTemplateID is stored as "_PKeyValue" and the
 * page moves to edit status. After EditSubmit, the criteria are saved only if the action reported
 * no error. Both actions then read the printer name and template ID, and each step passes its
 * exceptions to DealWithError.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.BD.Adapter;

namespace ZalveZa.BD.Presentation
{
    public class ReportTemplateRef_Edit : ZalveZa.Presentation.PresentationEdit
    {
        public ReportTemplateRef_Edit(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void
        OnPerformDBActionCallback(ZalveZa.Presentation.PerformDBActionErrorEventArgs args)
        {
            string buttonAction;
            ZalveZa.BaseType.DBActionExecOutParms execOutParms;

            buttonAction = (string)args.ButtonAction;
            // The output parameters are taken from args before the base handler runs, and only the
            // EditSubmit branch checks them.
            execOutParms = (ZalveZa.BaseType.DBActionExecOutParms)args.ExecOutParms;

            base.OnPerformDBActionCallback(args);

            if (buttonAction == "AddSubmit")
            {
                try
                {
                    bool mybool;

                    mybool = ((ReportTemplateRef_Field)base.AdapterField).SaveCriteria();
                    ((Dictionary<string, string>)base.PageParms).Add("_PKeyValue", ((ReportTemplateRef_Field)base.AdapterField).ReportTemplateID.ToString());
                    base.ChangePageStatus("_Edit");
                }
                catch (Exception ex)
                {
                    ZalveZa.Helper.WinFunction.DealWithError(ex);
                }
            }
            else if (buttonAction == "EditSubmit")
            {
                // Success requires a database error code of 0, no proxy error and an empty
                // description. Any other result leaves the criteria unsaved.
                if (execOutParms.ErrorDataBase == 0
                    && execOutParms.ErrorDataProxy == CYSAREX.Data.Contants.enDataProxyError.None
                    && (string)execOutParms.ErrorDescription == "")
                {
                    try
                    {
                        bool mybool;

                        mybool = ((ReportTemplateRef_Field)base.AdapterField).SaveCriteria();
                    }
                    catch (Exception ex)
                    {
                        ZalveZa.Helper.WinFunction.DealWithError(ex);
                    }
                }
            }

            if (buttonAction == "AddSubmit" || buttonAction == "EditSubmit")
            {
                try
                {
                    object printerName = ((ReportTemplateRef_Field)base.AdapterField).PrinterName;
                    int reportTemplateID = ((ReportTemplateRef_Field)base.AdapterField).ReportTemplateID;
                }
                catch (Exception ex)
                {
                    ZalveZa.Helper.WinFunction.DealWithError(ex);
                }
            }
        }
    }
}

/*
 * Field panel for the bill approval page. It reads the approval step settings from the page
 * parameters, a string-to-string dictionary. When field status changes, it locks the editors of
 * every step but the current one on the edit page and clears the status of steps beyond the step
 * count. When a record is read, it adds any missing approval columns to the record's table and
 * copies the matching parameters into them.
 */
using System;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.Constants;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.StyleResource;
using ZalveZa.UIControl;
using System.Windows.Forms;
using System.Collections.Generic;
using PERef = ZalveZa.PERef;
using ZalveZa.Adapter;

namespace ZalveZa.UIBase.Adapters
{
    //单据审批配置-只有单据审批步骤中才会配置同意,否决
    internal partial class BillApproveFieldPanel : ZalveZa.Adapter.AdapterFieldPanel
    {
        /// <summary>
        /// Joined with a step number from one to six to build the name of each step's editor.
        /// </summary>
        private object approveStepEditorPrefix;

        protected override void OnChangeFieldsStatus(ZalveZa.Presentation.ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
            Dictionary<string, string> pageParms = (Dictionary<string, string>)PageParms;
            // The indexer throws if a key is missing, and Convert.ToInt32 throws if
            // BillApproveStepCount is not a whole number.
            int approveStepCount = Convert.ToInt32(pageParms["BillApproveStepCount"]);
            // Always checks six steps, whatever the step count. For example, with a count of 4
            // only steps 5 and 6 are cleared.
            for (int step = 1; step <= 6; step++)
            {
                // Compares as strings. With BillApproveStep "3" on an "_Edit" page, the editors
                // for steps 1, 2, 4, 5 and 6 become read-only.
                if (((PresentationEdit)Presentation).EditPageStatus == "_Edit"
                    && step.ToString() != pageParms["BillApproveStep"])
                {
                    ITSEditor stepEditor = GetEditor(approveStepEditorPrefix + step.ToString());
                    if (stepEditor != null)
                    {
                        stepEditor.ReadOnly = true;
                    }
                }
                if (step > approveStepCount)
                {
                    ITSEditor statusEditor = GetEditor("ApproveStepStatus" + step.ToString());
                    if (statusEditor != null)
                    {
                        // Steps beyond the count are set to a database null, so no stale approval
                        // status is kept for them.
                        statusEditor.Value4DB = DBNull.Value;
                    }
                }
            }
        }

        protected override void OnReadFieldsValue(ZalveZa.Presentation.ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);
            Dictionary<string, string> pageParms = (Dictionary<string, string>)PageParms;
            DataRow record = e.DataRecord;
            DataColumnCollection columns = record.Table.Columns;

            // Columns are added to the record's own table only when missing, so reading again
            // leaves the schema unchanged and the assignments below can't fail on an unknown
            // column.
            if (!columns.Contains("BillApproveStepCount"))
            {
                columns.Add("BillApproveStepCount", typeof(int));
            }
            if (!columns.Contains("BillApproveStep"))
            {
                columns.Add("BillApproveStep", typeof(int));
            }
            // The step and step count parameters are required here, since the indexer throws if
            // either is absent. The three bill keys below are copied only when present.
            record["BillApproveStep"] = pageParms["BillApproveStep"];
            record["BillApproveStepCount"] = pageParms["BillApproveStepCount"];

            if (!columns.Contains("BillPKey"))
            {
                columns.Add("BillPKey", typeof(string));
            }
            if (!columns.Contains("BillPKeyValue"))
            {
                columns.Add("BillPKeyValue", typeof(string));
            }
            if (!columns.Contains("BillHeaderTableName"))
            {
                columns.Add("BillHeaderTableName", typeof(string));
            }

            if (pageParms.ContainsKey("BillPKey"))
            {
                record["BillPKey"] = pageParms["BillPKey"];
            }
            if (pageParms.ContainsKey("BillPKeyValue"))
            {
                record["BillPKeyValue"] = pageParms["BillPKeyValue"];
            }
            if (pageParms.ContainsKey("BillHeaderTableName"))
            {
                record["BillHeaderTableName"] = pageParms["BillHeaderTableName"];
            }
        }
    }
}

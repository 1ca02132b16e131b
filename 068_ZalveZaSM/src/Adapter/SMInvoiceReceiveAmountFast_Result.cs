/*
 * Result grid for fast receive-amount entry. It leaves data binding to the base class and adds a
 * post-step to multi-row input reading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Adapter
{
    internal partial class SMInvoiceReceiveAmountFast_Result : AdapterResultGrid
    {
        public SMInvoiceReceiveAmountFast_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        protected override void OnGridSetDataSource(DataView dataView, int firstRowNb, int rowCount, List<DataColumn> colKeys)
        {
            base.OnGridSetDataSource(dataView, firstRowNb, rowCount, colKeys);
        }

        protected override void OnReadMultiInput(ReadMultiInputArgs eventArgs)
        {
            base.OnReadMultiInput(eventArgs);
            // Each row in the insert table gets the current _BOMDoorFormulaID, overwriting any
            // value it held. If the input set has no such table, nothing is stamped.
            if (eventArgs.DSMultiInput.Tables.Contains(eventArgs.InsertTableName))
                foreach (DataRow row in eventArgs.DSMultiInput.Tables[eventArgs.InsertTableName].Rows)
                    row["BOMDoorFormulaID"] = _BOMDoorFormulaID;
        }
    }
}

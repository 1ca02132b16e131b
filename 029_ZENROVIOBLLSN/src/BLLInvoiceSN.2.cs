/*
 * Implements serial-number (SN) operations for invoices: issuing supplementary SN codes, reversing
 * an out-stock by SN code, and planning or recording out-stock for a list of SN codes. Each public
 * method follows the same pattern. It loads the rows it needs, loads a helper object (closure,
 * holder/state, builder or context) with those rows and its inputs, and runs that helper's method
 * through ExecuteInTransaction. It then reads the results back from the helper's fields. The SN
 * codes reach the data-access calls GetImsn and GetImsnByCode as SQL literal text, so every code
 * has its single quotes doubled first.
 */
using System;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSN;
using ZENROVIO.DALFactorySN;
using ZENROVIO.IBLLSM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using System.Data;

namespace ZENROVIO.BLLSN
{
    public partial class BLLInvoiceSN : BLLObjectBase, IBLLInvoiceSN
    {
        #region IBLLInvoiceSN 成员
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SupplySNCode(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID BOMHeaderID, t_Status SNCodeType, t_ID SNQty, out t_nDesc ReturnCodeMsg, out t_Object LstSNCode, out t_Object LstSNID)
        {
            CreateSNCodeClosure closure = new CreateSNCodeClosure();
            closure.Owner = this;
            // The requested quantity is stored in the closure's InvoiceID field.
            closure.InvoiceID = SNQty;
            closure.SNBigID = InvoiceDetailID;
            closure.ChildID = BOMHeaderID;
            closure.SNStatus = SNCodeType;
            // A null or zero quantity is treated as 1, so a call with SNQty 0 still produces one
            // code.
            if (closure.InvoiceID.Value.GetValueOrDefault() == 0)
            {
                closure.InvoiceID.Value = 1;
            }

            closure.SNCodeText = "";
            ReturnCodeMsg = new t_nDesc("");
            LstSNID = default(t_Object);
            LstSNCode = default(t_Object);
            closure.SNCodeList = new List<string>();
            closure.SNIdList = new List<long>();
            closure.SNCodeValue = new t_nDesc("");
            closure.SNPrefix = "";

            // SNCodeType values 0 to 6 each select a labelled "(补)" prefix; any other value leaves
            // SNPrefix as the empty string set above.
            switch (closure.SNStatus.Value)
            {
                case 0:
                    closure.SNPrefix = "门框(补)";
                    break;
                case 1:
                    closure.SNPrefix = "门扇(补)";
                    break;
                case 2:
                    closure.SNPrefix = "玻璃(补)";
                    break;
                case 3:
                    closure.SNPrefix = "腰头(补)";
                    break;
                case 4:
                    closure.SNPrefix = "板材(补)";
                    break;
                case 5:
                    closure.SNPrefix = "配件(补)";
                    break;
                case 6:
                    closure.SNPrefix = "其他(补)";
                    break;
            }

            // ParentID takes the ItemNCodeID of the first detail row of the invoice detail; when
            // no row exists it keeps its default value.
            closure.ParentID = default(t_BigID);
            using (DataTable detailTable = (DataTable)GetInvoiceDetail2(mInvoiceSN, args, closure.SNBigID))
            {
                if (detailTable.Rows.Count > 0)
                {
                    closure.ParentID.Value = ToInt64Value(detailTable.Rows[0]["ItemNCodeID"]);
                }
            }

            // GenerateSNCodes fills SNCodeValue, SNCodeList and SNIdList inside the transaction,
            // so the out parameters can only be copied from the closure after ExecuteInTransaction
            // returns.
            DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(closure.GenerateSNCodes);
            ExecuteInTransaction(args, execDelegate);
            ReturnCodeMsg.Value = closure.SNCodeValue.Value;
            LstSNCode.Value = closure.SNCodeList;
            LstSNID.Value = closure.SNIdList;
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnOutStockBySNCode(DALExecuteArgs args, t_nDesc SNCode)
        {
            InvoiceBllHolder holder = new InvoiceBllHolder();
            holder.Owner = this;
            holder.SNCodeDesc = SNCode;
            holder.ExecuteArgs = args;
            // The numeric arguments select which business objects RaiseGetBllObject returns; the
            // two results are cast to the SM invoice-detail interfaces.
            IBLLSMInvoiceDetailSN bllInvoiceDetailSN = (IBLLSMInvoiceDetailSN)RaiseGetBllObject(1011805);
            IBLLSMInvoiceDetail bllInvoiceDetail = (IBLLSMInvoiceDetail)RaiseGetBllObject(1000109);
            string snCode = ((string)TrimEndChars(holder.SNCodeDesc.Value, new char[0])).Replace("'", "''");
            DataTable stockTable = (DataTable)GetImsn(mInvoiceSN, holder.ExecuteArgs, new t_nDesc("'" + snCode + "'"));
            // An unknown SN code returns with no transaction and no error.
            if (stockTable.Rows.Count <= 0)
            {
                return;
            }

            InvoiceUnOutStockState state = new InvoiceUnOutStockState();
            state.BllHolder = holder;
            DataRow row = stockTable.Rows[0];
            ToInt16Value(row["SNCodeType"]);
            ToInt16Value(row["SNStatus"]);
            int outStockStatus = 0;
            // A DBNull out-stock status is read as 0.
            if (row["SNOuStockStatus"] != DBNull.Value)
            {
                outStockStatus = ToInt32Value(row["SNOuStockStatus"]);
            }
            ToInt16FromInt(outStockStatus);
            // The state takes its InvoiceId from InvoiceDetailID and its DetailId from InvoiceNo;
            // ExecuteUnOutStock then works from these two values and the holder's args.
            state.InvoiceId = new t_BigID(row["InvoiceDetailID"]);
            state.DetailId = new t_BigID(row["InvoiceNo"]);
            DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(state.ExecuteUnOutStock);
            ExecuteInTransaction(state.BllHolder.ExecuteArgs, execDelegate);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SNOutStockPlan(DALExecuteArgs args, t_Object LstSNCode, t_DTSmall OutStockPlanTime)
        {
            OutStockPlanBuilder builder = new OutStockPlanBuilder();
            builder.InvoiceBll = this;
            builder.DocumentType = OutStockPlanTime;
            DataTable resultTable = null;

            List<string> lstSNCode = LstSNCode.Value as List<string>;
            string strSNCode = "";
            // Builds a comma-separated list of quoted and escaped codes for an IN list; for
            // example, A and B'C become 'A','B''C'. A null entry becomes ''.
            foreach (string code in lstSNCode)
            {
                if (strSNCode != "")
                {
                    strSNCode = strSNCode + ",";
                }
                strSNCode = strSNCode + "'" + (code ?? "").Replace("'", "''") + "'";
            }

            builder.SqlInClause = "";
            builder.OtherSqlClause = "";
            // The builder starts with empty SQL clauses and an empty quantity map;
            // BuildOutStockPlan fills SqlInClause and OtherSqlClause inside the transaction.
            builder.SNCodeTable = (DataTable)GetImsn(mInvoiceSN, args, new t_nDesc(strSNCode));
            builder.OutStockQtys = new Dictionary<long, OBJOutStockQty>();
            DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(builder.BuildOutStockPlan);
            ExecuteInTransaction(args, execDelegate);

            // Rows found through OtherSqlClause are flagged IsError = 1; rows from SqlInClause are
            // flagged 0 further down. The first non-empty query becomes the result table, and the
            // later query's rows are imported into it.
            if (builder.OtherSqlClause != "")
            {
                builder.SNCodeTable = (DataTable)GetImsnByCode(mInvoiceSN, args, new t_nDesc(builder.OtherSqlClause));
                builder.SNCodeTable.Columns.Add("IsError", typeof(int));
                foreach (DataRow row in builder.SNCodeTable.Rows)
                {
                    row["IsError"] = 1;
                }
                if (resultTable != null)
                {
                    foreach (DataRow row in builder.SNCodeTable.Rows)
                    {
                        resultTable.ImportRow(row);
                    }
                }
                else
                {
                    resultTable = builder.SNCodeTable;
                }
            }
            if (builder.SqlInClause != "")
            {
                builder.SNCodeTable = (DataTable)GetImsnByCode(mInvoiceSN, args, new t_nDesc(builder.SqlInClause));
                builder.SNCodeTable.Columns.Add("IsError", typeof(int));
                foreach (DataRow row in builder.SNCodeTable.Rows)
                {
                    row["IsError"] = 0;
                }
                if (resultTable != null)
                {
                    foreach (DataRow row in builder.SNCodeTable.Rows)
                    {
                        resultTable.ImportRow(row);
                    }
                }
                else
                {
                    resultTable = builder.SNCodeTable;
                }
            }

            // If both clauses stay empty, resultTable is still null when it is passed to
            // SetSelectResult.
            SetSelectResult(args, resultTable);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SNOutStockFact(DALExecuteArgs args, t_Object LstSNCode, DataTable dtOutStock)
        {
            OutStockFactContext context = new OutStockFactContext();
            context.InvoiceBll = this;

            List<string> lstSNCode = LstSNCode.Value as List<string>;
            string strSNCode = "";
            foreach (string code in lstSNCode)
            {
                if (strSNCode != "")
                {
                    strSNCode = strSNCode + ",";
                }
                strSNCode = strSNCode + "'" + (code ?? "").Replace("'", "''") + "'";
            }

            // The rows for the listed SN codes are loaded before the transaction, and
            // ApplyOutStockFacts records the out-stock against them inside it, using the empty
            // OutStockQtyMap.
            context.DetailTable = (DataTable)GetImsn(mInvoiceSN, args, new t_nDesc(strSNCode));
            context.OutStockQtyMap = new Dictionary<long, OBJOutStockQty>();
            DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(context.ApplyOutStockFacts);
            ExecuteInTransaction(args, execDelegate);
        }
        #endregion
    }
}

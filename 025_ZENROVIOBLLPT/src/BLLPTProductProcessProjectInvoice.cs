/*
 * Business-layer access to production-process work-order data, with each public method forwarding
 * to a data-access object that the constructor creates. OnGetSPTypeMethod maps numeric operation
 * codes to method names. ProductProcessProjectInvoice_Planning reads the process rows for one
 * invoice detail. It then sets the detail's planned start and recomputes every row's planned start
 * and end, walking the rows in WorkProcedureSeq order. Rows sharing a sequence number start
 * together, and each new sequence starts at the latest end reached by the previous group.
 */
using System;
using System.Data;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALPT;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLPT
{
    public class BLLPTProductProcessProjectInvoice : ZENROVIO.BLLCommon.BLLObjectBase
    {
        public IDALPTProductProcessProjectInvoice mPTProductProcessProjectInvoice;

        public BLLPTProductProcessProjectInvoice()
        {
            // Every method below goes through this factory-created object, so it must be set
            // before any call.
            mPTProductProcessProjectInvoice = (IDALPTProductProcessProjectInvoice)DataOpeartion.CreatePTProductProcessProjectInvoice();
        }

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            String spName;
            switch (iSPType)
            {
                case 2008202: spName = "GetPTProductionProcessNew"; break;
                case 2008200: spName = "ProductProcessProjectInvoice_Update"; break;
                case 1021101: spName = "Insert"; break;
                case 2008201: spName = "ProductProcessProjectInvoice_Planning"; break;
                case 1021102: spName = "Update"; break;
                // Any code not listed yields an empty string rather than an error.
                default: spName = ""; break;
            }
            return spName;

        }
        //生产流程工单批量插入
        public void Insert(DALExecuteArgs args, out t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_DTSmall ACTBegin, t_DTSmall ACTEnd)
        {
            mPTProductProcessProjectInvoice.Insert(args, out InvoiceDetailID, WorkProcedureNCodeID, ACTBegin, ACTEnd);
        }
        //生产流程工单批量修改
        public void Update(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_DTSmall ACTBegin, t_DTSmall ACTEnd)
        {
            mPTProductProcessProjectInvoice.Update(args, InvoiceDetailID, WorkProcedureNCodeID, ACTBegin, ACTEnd);
        }

        //生产流程工单同一批修改
        public void ProductProcessProjectInvoice_Update(DALExecuteArgs args, t_BigID ProductionProcessID, t_DT PlanBeginDate, t_DT PlanEndDate)
        {
            mPTProductProcessProjectInvoice.ProductProcessProjectInvoice_Update(args, ProductionProcessID, PlanBeginDate, PlanEndDate);
        }
        //修改预计加工日期
        public void ProductProcessProjectInvoice_Planning(DALExecuteArgs args, t_BigID InvoiceDetailID, t_DTSmall PlanStartWorkingDate)
        {
            DataTable _dtProductionProcess = new DataTable();
            // The rows are read before the transactional delegate runs, outside it.
            _dtProductionProcess = (DataTable)mPTProductProcessProjectInvoice.GetProductionProcess(args, InvoiceDetailID);
            t_BigID ProductionProcessID = new t_BigID();
            DBHelper.ExecInTransDelegate mTransDelegate = delegate(DALExecuteArgs o)
            {
                // The detail's own start date is written in the same delegate as the per-row
                // updates that follow.
                mPTProductProcessProjectInvoice.PlanStartWorkingDate_Update(o, InvoiceDetailID, PlanStartWorkingDate);

                int _rowIndex = 0;
                DataView mDataView = new DataView(_dtProductionProcess);
                // Ascending order makes rows with equal sequence numbers adjacent, which the group
                // logic below relies on.
                mDataView.Sort = "WorkProcedureSeq asc";
                int _lastWorkProcedureSeq = 0;
                // This stays 0, so each end date is simply the start plus WorkDays, and fractional
                // days are kept because AddDays takes a double.
                double _workingDays = 0;
                DateTime _groupStartWorkingDate = System.DateTime.Now;
                DateTime _maxEndWorkingDate = System.DateTime.Now;
                foreach (DataRowView mDataRowView in mDataView)
                {
                    ProductionProcessID = new t_BigID(mDataRowView["ProductionProcessID"]);
                    int _workProcedureSeq;
                    if (mDataRowView["WorkProcedureSeq"] != DBNull.Value)
                    {
                        _workProcedureSeq = Convert.ToInt32(mDataRowView["WorkProcedureSeq"]);
                    }
                    else
                    {
                        // A missing sequence number is treated as 0.
                        _workProcedureSeq = 0;
                    }
                    DateTime _planStartWorkingDate;
                    DateTime _planEndWorkingDate;
                    // Example: starting on 1 March, two sequence-10 rows with WorkDays 2 and 3
                    // both start on 1 March and end on 3 and 4 March. A following sequence-20 row
                    // with WorkDays 1 then starts on 4 March and ends on 5 March.
                    if (_rowIndex == 0)
                    {
                        _planStartWorkingDate = PlanStartWorkingDate.Value.Value;
                        _planEndWorkingDate = _planStartWorkingDate.AddDays(Convert.ToDouble(mDataRowView["WorkDays"]) + _workingDays);
                        _lastWorkProcedureSeq = _workProcedureSeq;
                        _groupStartWorkingDate = _planStartWorkingDate;
                        _maxEndWorkingDate = _planEndWorkingDate;
                    }
                    else if (_workProcedureSeq != _lastWorkProcedureSeq)
                    {
                        // A new sequence begins where the slowest row of the previous group
                        // finished.
                        _planStartWorkingDate = _maxEndWorkingDate;
                        _planEndWorkingDate = _planStartWorkingDate.AddDays(Convert.ToDouble(mDataRowView["WorkDays"]) + _workingDays);
                        _groupStartWorkingDate = _planStartWorkingDate;
                        _maxEndWorkingDate = _planEndWorkingDate;
                        _lastWorkProcedureSeq = _workProcedureSeq;
                    }
                    else
                    {
                        // Same sequence as the previous row, so it shares the group's start date.
                        _planStartWorkingDate = _groupStartWorkingDate;
                        _planEndWorkingDate = _planStartWorkingDate.AddDays(Convert.ToDouble(mDataRowView["WorkDays"]) + _workingDays);
                        // Tracks the latest end within the current group, which becomes the next
                        // group's start.
                        if (_maxEndWorkingDate < _planEndWorkingDate)
                        {
                            _maxEndWorkingDate = _planEndWorkingDate;
                        }
                    }
                    // Each row is written individually with its computed dates.
                    mPTProductProcessProjectInvoice.PTProductionProcess_Update(o, ProductionProcessID, new t_DT(_planStartWorkingDate), new t_DT(_planEndWorkingDate));
                    _rowIndex++;
                }

            };
            // The delegate above runs only here, with the caller's args.
            DBHelper.ExecInTrans(args, mTransDelegate);
        }
        //获取-生产流程工单
        public void GetPTProductionProcessNew(DALExecuteArgs args, t_Object OBJInvoiceDetailList, out t_Table DTProcessValue)
        {
            DTProcessValue = new t_Table();
            // The value is expected to be a List<string>; any other type leaves list null.
            System.Collections.Generic.List<string> list = OBJInvoiceDetailList.Value as System.Collections.Generic.List<string>;
            string s = "";
            // Joins items with commas, e.g. ["5","9"] gives "5,9", while an empty list gives "".
            foreach (string item in list)
            {
                if (s != "")
                {
                    s += ",";
                }
                s += item;

            }
            DTProcessValue.Value = (DataTable)mPTProductProcessProjectInvoice.GetPTProductionProcessNew(args, new t_nDesc(s));

        }
    }
}

/*
 * Sales out-stock operations for serial codes, plus a file backup and a few direct pass-throughs
 * to mInvoiceSN. Most public methods fill a small state-holding object (owner reference, tables,
 * dictionaries, plan time) and hand one of its methods to DBHelper.ExecInTrans, so the work runs
 * inside a database transaction. Every field that delegate reads has to be set before ExecInTrans
 * is called. BackUpData writes the file to disk first and only then reports its path to
 * mInvoiceSN.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;

using ZENROVIO.IDALSN;
using ZENROVIO.IBLLCommon;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySN;
using CYSAREX.DWPUB.Contants; 
using ZENROVIO.IBLLSN;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IBLLSM;

namespace ZENROVIO.BLLSN
{
    public partial class BLLInvoiceSN : BLLObjectBase, IBLLInvoiceSN
    {
        /// <summary>
        /// 销售出库确认
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LstSNCode"></param>
        public void SNOutStockAffirm(DALExecuteArgs args, t_Object LstSNCode)
        {
            // The sync object carries Owner, Table, Quantities and SnCodes into SyncOutStock, so
            // all of them are set before the transaction starts.
            InvoiceSyncArgs sync = new InvoiceSyncArgs();
            sync.Owner = this;
            string SNC = "";
            // LstSNCode.Value must be a List<string>; any other type makes the cast yield null and
            // the foreach throw. The loop builds a comma-separated quoted list, doubling single
            // quotes and turning a null entry into ''. For example, ["A","O'B"] gives 'A','O''B',
            // and an empty list leaves SNC as "".
            foreach (string sn in LstSNCode.Value as List<string>)
            {
                if (SNC == "")
                {
                    SNC = SNC + "'" + (sn ?? "").Replace("'", "''") + "'";
                }
                else
                {
                    SNC = SNC + ",'" + (sn ?? "").Replace("'", "''") + "'";
                }
            }
            sync.Quantities = new Dictionary<long, OBJOutStockQty>();

            #region 获取生成的序列码
            // The quoted list built above is passed as the description argument, and the result is
            // cast to DataTable for SyncOutStock to read.
            sync.Table = (DataTable)mInvoiceSN.GetIMSN(args, new t_nDesc(SNC));
            #endregion
            #region 销售出库
            t_nUser user = new t_nUser(args.LoginName);
            sync.SnCodes = "";
            // SyncOutStock runs only through ExecInTrans, so its work shares the transaction
            // opened for args.
            DBHelper.ExecInTransDelegate del = new DBHelper.ExecInTransDelegate(sync.SyncOutStock);
            DBHelper.ExecInTrans(args, del);

            #endregion
        }


        /// <summary>
        /// 一体系统：同步发货单，仅在一体系统运行
        /// </summary>
        /// <param name="args"></param>
        /// <param name="DTOutStock"></param>
        public void SynchroOutStock(DALExecuteArgs args, t_Table DTOutStock)
        {
            // The stock table and owner are given to the helper, and snQtyByDetail starts empty,
            // before SyncInStock runs inside the transaction.
            FactStatusHelper helper = new FactStatusHelper() { owner = this, stockTable = DTOutStock.Value };
            var user = new t_nUser(args.LoginName);
            t_nDesc Desc = new t_nDesc("");
            helper.snQtyByDetail = new Dictionary<long, OBJStockSNQty>();

            DBHelper.ExecInTransDelegate delInTrans = new DBHelper.ExecInTransDelegate(helper.SyncInStock);

            DBHelper.ExecInTrans(args, delInTrans);

        }


        /// <summary>
        /// 对库存表进行备份
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BDataSQL"></param>
        /// <param name="DataFileName"></param>
        public void BackUpData(DALExecuteArgs args, t_ByteArray BDataSQL, t_nDesc DataFileName,
                               t_ID NeedInStockQty, t_ID NeedOutStockQty, t_ID FactInStockedQty, t_ID FactOutStockedQty)
        {
            // The file name is joined to the assembly's directory, and the resolved full path must
            // stay under that directory. For example, "..\x.sql" resolves outside it and throws.
            // The trailing backslash on FullBaseDir stops a sibling folder such as "C:\App2" from
            // matching the base "C:\App".
            string BaseDir = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
            string FilePath = BaseDir + "\\" + DataFileName;
            string FullBaseDir = Path.GetFullPath(BaseDir).TrimEnd('\\') + "\\";
            if (!Path.GetFullPath(FilePath).StartsWith(FullBaseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid backup file name.", "DataFileName");
            }
            byte[] binary = BDataSQL.Value;
            // FileMode.Create replaces any existing file of that name. The finally block closes
            // the stream even if Write throws.
            FileStream fsWrite = new FileStream(FilePath, FileMode.Create);
            try
            {
                fsWrite.Write(binary, 0, binary.Length);
            }
            finally
            {
                if (fsWrite != null)
                {
                    fsWrite.Dispose();
                }
            }

            // This runs only after the file has been written and closed. It receives both the bare
            // file name and the full path.
            mInvoiceSN.BackUpData(args, DataFileName, new t_nDesc(FilePath), NeedInStockQty, NeedOutStockQty, FactInStockedQty, FactOutStockedQty);
        }


        /// <summary>
        /// 撤销序列码后撤销出库
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SNCode"></param>
        public void UnOutStockBySNCodeByStep(DALExecuteArgs args, t_nDesc SNCode, t_DTSmall OutStockPlanTime)
        {
            // The context carries the single code both as Description and as the one entry in
            // SNCodes, together with the plan time, into RunOutStock.
            SNOutStockContext context = new SNOutStockContext();
            context.Owner = this;
            context.Description = SNCode;
            context.SmallData = OutStockPlanTime;
            //母码的格式11034286-44200012
            context.SNCodes = new List<string>();
            context.SNCodes.Add(context.Description.Value);
           
            DBHelper.ExecInTransDelegate del = new DBHelper.ExecInTransDelegate(context.RunOutStock);

            DBHelper.ExecInTrans(args, del);
        }


        /// <summary>
        /// 验证序列码，打印，并记录管控日志及统计打印次数
        /// SNStatus:序列码状态
        /// PrintCount:打印次数
        /// </summary>
        public void VerifyCheckSNCodePrint(DALExecuteArgs args, t_BigID SNStatus, t_ID PrintCount)
        {
            mInvoiceSN.VerifyCheckSNCodePrint(args, SNStatus, PrintCount);
        }

        /// <summary>
        /// 四合一—出库
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LstSNCode"></param>
        public void SNOutStock4Simpole(DALExecuteArgs args, t_Object LstSNCode, t_DTSmall OutStockPlanTime)
        {
            // The workflow object captures the owner, the raw code list and the plan time, and its
            // RunWorkflow is what executes inside the transaction.
            DBHelper.ExecInTransDelegate del = new DBHelper.ExecInTransDelegate(
                new OutStockWorkflow() { Owner = this, Target = LstSNCode, Plan = OutStockPlanTime }.RunWorkflow);

            DBHelper.ExecInTrans(args, del);
        }

        /// <summary>
        /// 存储过程参数
        /// </summary>
        /// <param name="args"></param>
        /// <param name="CPLB"></param>
        /// <param name="CPMC"></param>
        /// <param name="ReportSQL"></param>
        public void BLLSNGetConfigReportName(DALExecuteArgs args, t_nDesc CPLB, t_nDesc CPMC, t_Formula ReportSQL)
        {
            // The lookup result is cast to DataTable and left in args.SelectResult for the caller
            // to read.
            args.SelectResult = (DataTable)mInvoiceSN.GetConfigValue(args, CPLB, CPMC, ReportSQL);
        }

        /// <summary>
        /// Holds an owner reference together with one t_BigID value and one t_ID value.
        /// </summary>
        private sealed class InvoiceSNScope
        {
            public t_BigID BigIdValue;
            public t_ID t_ID;
            public BLLInvoiceSN Owner;
        }
    }
}

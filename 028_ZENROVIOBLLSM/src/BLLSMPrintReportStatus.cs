/*
 * Records report-printing events and updates the print status of a delivery invoice. Two
 * data-access objects come from the factory in the constructor. One writes the print-status rows.
 * The other reads the invoice header only when the caller leaves out the status values.
 * OnGetSPTypeMethod maps two numeric operation codes to method names. The status method gets
 * BillVersionDone and ApproveStatus either from its arguments or from the header, and then picks
 * one of three data-layer updates.
 */
using System;
using System.Data;

using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactorySM;

using ZENROVIO.IDALSM;


namespace ZENROVIO.BLLSM
{
    public class BLLSMPrintReportStatus : BLLObjectBase
    {
        public IDALSMPrintReportStatus mSMPrintReportStatus = null;
        /// <summary>
        /// This object is used only when BLLSMPrintReportStatus_SetInvoiceStatus has to read the
        /// status fields from the invoice header.
        /// </summary>
        public IDALSMInvoiceHeader mSMInvoiceHeader = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLSMPrintReportStatus()
        {
            
            mSMPrintReportStatus = (IDALSMPrintReportStatus)DataOpeartion.CreateSMPrintReportStatus();
            mSMInvoiceHeader = (IDALSMInvoiceHeader)DataOpeartion.CreateSMInvoiceHeader();
        }

        //取得数据操作方法
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strReturn = null;


            switch (iSPType)
            {
                // For example, 1024701 yields the name of the status-setting method below. Any
                // other code gives an empty string.
                case 1024700: strReturn = "Insert"; break;
                case 1024701: strReturn = "BLLSMPrintReportStatus_SetInvoiceStatus"; break;
                default: strReturn = ""; break;
            }

            return strReturn;
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="args">the DAL layer excute args</param>
        /// <param name="PrintReportStatusID">PrintReportStatusID</param>
        /// <param name="InvoiceDetailID">InvoiceDetailID</param>
        /// <param name="ReportTemplateID">ReportTemplateID</param>
        /// <param name="PrintBy">PrintBy</param>
        /// <param name="InvoiceNO">InvoiceNO</param>
        /// <param name="PrintType">PrintType</param>
        public void Insert(DALExecuteArgs args,
                             out t_BigID PrintReportStatusID,
                             t_BigID InvoiceDetailID,
                             t_BigID ReportTemplateID,
                             t_DTSmall PrintTime,
                             t_nUser PrintBy,
                             t_BigID InvoiceNO,
                             t_Status PrintType)
        {
            // PrintReportStatusID is set through the data layer's out parameter.
            mSMPrintReportStatus.Insert(args,
                                        out PrintReportStatusID,
                                        InvoiceDetailID,
                                        ReportTemplateID,
                                        PrintBy,
                                        InvoiceNO,
                                        PrintType);
        }

        #region 根据Invoice的ApproveStatus及VersionDone的值设定PrintReportStatus的状态

        /// <summary>
        /// 修改发货单的状态
        /// 根据VersionDone值及ApproveStatus值(审核状态)，修改PrintReportStatus对应发货单的状态。
        /// VersionDone: Edit系统打印；非Edit系统打印；ApproveStatus: 审核完成
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BillVersionDone"></param>
        /// <param name="ApproveStatus"></param>
        /// <param name="InvoiceNO"></param>
        public void BLLSMPrintReportStatus_SetInvoiceStatus(DALExecuteArgs args,
                                                t_Status BillVersionDone,//送货单状态
                                                t_Status ApproveStatus, //审核状态
                                                t_BigID InvoiceNO)
        {
            int intEdit = 0; //打印系统标示（Edit系统打印或非Edit系统打印）
            // Both values stay 0 until they are read from the parameters or from the header row.
            int intStatus = 0; //审核状态
            //1、BillVersionDone及ApproveStatus都有输入
            if (BillVersionDone.Value != null && ApproveStatus.Value != null)
            {
                // Both values must be present to be used. If only one is supplied, both are read
                // from the header instead.
                intEdit = Convert.ToInt32(BillVersionDone.Value);
                intStatus = Convert.ToInt32(ApproveStatus.Value);
            }
            else  //2、否则从发货单取得
            {
                // The header table is disposed when the block ends. If there is no header row, the
                // method returns and no status is changed.
                using (DataTable HeaderObj = (DataTable)mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, InvoiceNO))
                {
                    if (HeaderObj.Rows.Count <= 0)
                        return;

                    // Only the first row is read.
                    Object ObjRows = ((DataRowCollection)HeaderObj.Rows)[0];
                    intEdit = Convert.ToInt32(((DataRow)ObjRows)["BillVersionDone"]);
                    intStatus = Convert.ToInt32(((DataRow)ObjRows)["ApproveStatus"]);
                }
            }

            // Traced cases: BillVersionDone 0 always takes this branch, whatever the approval
            // status. (1, 0) goes to the VersionDone update, and (1, 2) goes to the Approve
            // update. Any BillVersionDone other than 0 or 1 matches no branch, so nothing is
            // updated.
            if (intEdit == 0) //3、BillVersionDone值为0
            {
                //打印非Edit系统打印的发货单
                mSMPrintReportStatus.DALSMPrintReportStatus_SetInvoiceStatus4Edit(args, InvoiceNO);
            }
            else if (intEdit == 1 && intStatus != 2) //4、BillVersionDone值为1；ApproveStatus没有审核
            {
                // A value of 1 with an approval status other than 2 counts as not yet approved.
                mSMPrintReportStatus.DALSMPrintReportStatus_SetInvoiceStatus4VersionDone(args, InvoiceNO);//Modify后的Version
            }
            else if (intEdit == 1 && intStatus == 2) //5、BillVersionDone值为1；ApproveStatus已审核
            {
                // Runs only when BillVersionDone is 1 and ApproveStatus is exactly 2.
                mSMPrintReportStatus.DALSMPrintReportStatus_SetInvoiceStatus4Approve(args, InvoiceNO);
            }

        }
        #endregion
    }
}

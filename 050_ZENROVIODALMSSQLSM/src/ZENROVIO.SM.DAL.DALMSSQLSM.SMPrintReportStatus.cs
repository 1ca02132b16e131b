/*
 * Records report-print events and keeps print summaries and flags per invoice. Insert adds a
 * SMPrintReportStatus row, returns its identity through an output parameter, and refreshes a
 * PrintReports value computed by a database function in the header or the detail extension table,
 * adding the extension row when it is absent. The three SetInvoiceStatus methods each set one flag
 * and its timestamp on EXSMInvoiceHeader for an invoice number. Unlike Insert, they create no row,
 * so they change nothing until a header extension row exists.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;
using System.Data;
using ZENROVIO.DALProfile ;

using System.Data.SqlClient;
namespace ZENROVIO.DALMSSQLSM
{
    public class DALSMPrintReportStatus : IDALSMPrintReportStatus
    {

        #region  Insert
        /// <summary>
        /// 新增打印报表状态记录
        /// </summary>
        /// <param name="args"></param>
        /// <param name="PrintReportStatusID"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="ReportTemplateID"></param>
        /// <param name="PrintBy"></param>
        /// <param name="InvoiceNO"></param>
        public void Insert(DALExecuteArgs args, out t_BigID PrintReportStatusID, t_BigID InvoiceDetailID, t_BigID ReportTemplateID, t_nUser PrintBy, t_BigID InvoiceNO, t_Status PrintType)
        {
            #region  Inserting

            // An out parameter must be assigned before use; this default only seeds the parameter
            // and is replaced after the command runs.
            PrintReportStatusID = default(t_BigID);

            TSDbParameterCollection para = new TSDbParameterCollection();
            // The batch assigns scope_identity() to this parameter, and its value is read back
            // after execution.
            para.Add(new TSDbParameter("PrintReportStatusID", PrintReportStatusID, true));

                para.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
                para.Add(new TSDbParameter("ReportTemplateID", ReportTemplateID));
                para.Add(new TSDbParameter("PrintBy", PrintBy));
                para.Add(new TSDbParameter("InvoiceNO", InvoiceNO));
                para.Add(new TSDbParameter("PrintType", PrintType));

                // scope_identity() is taken right after the first insert, so it yields the
                // SMPrintReportStatus ID and not an identity from a later insert. PrintType 0
                // refreshes the header extension keyed by InvoiceNO, and any other value refreshes
                // the detail extension keyed by InvoiceDetailID. In both branches an existing row
                // is updated and a missing one inserted.
                string sql = @"
insert into SMPrintReportStatus(InvoiceDetailID,ReportTemplateID,PrintTime,PrintBy,InvoiceNO,PrintType)
values(@InvoiceDetailID,@ReportTemplateID,getdate(),@PrintBy,@InvoiceNO,@PrintType)
                              
set @PrintReportStatusID= scope_identity()
                              
if(@PrintType=0)
begin
    if exists (select 1 from EXSMInvoiceHeader where InvoiceNO=@InvoiceNO  )
    begin
        update EXSMInvoiceHeader set PrintReports = dbo.FN_SMPrintReportStatus_GetPrintStatus(@InvoiceNO,0)
        where InvoiceNO=@InvoiceNO
    end
    else
    begin
        insert into EXSMInvoiceHeader
            (InvoiceNo, PrintReports )
        values
            (@InvoiceNO, dbo.FN_SMPrintReportStatus_GetPrintStatus(@InvoiceNO,0) )
    end
end
else
begin   
    if exists (select 1 from EXSMInvoiceDetail where InvoiceDetailID=@InvoiceDetailID )
    begin
        update EXSMInvoiceDetail set PrintReports = dbo.FN_SMPrintReportStatus_GetPrintStatus(@InvoiceDetailID,1)
        where InvoiceDetailID=@InvoiceDetailID
    end
    else
    begin
        insert into EXSMInvoiceDetail
            (InvoiceDetailID, PrintReports )
        values
            (@InvoiceDetailID, dbo.FN_SMPrintReportStatus_GetPrintStatus(@InvoiceDetailID,1) )
    end
end
                            ";
                DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, para, true);

                // The value assigned inside the batch is copied from the parameter collection into
                // the out argument.
                PrintReportStatusID.SetValueWithObject(((TSDbParameter)para["PrintReportStatusID"]).Value);

            #endregion
        }
        #endregion



        /// <summary>
        /// 修改发票状态为编辑时
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNO"></param>
        public void DALSMPrintReportStatus_SetInvoiceStatus4Edit(DALExecuteArgs args,t_BigID InvoiceNO)
        {
            #region  Updateing
            TSDbParameterCollection para = null;

                para = new TSDbParameterCollection();               
                para.Add(new TSDbParameter("InvoiceNO", InvoiceNO));

                // Marks the invoice as printed while in edit and stamps the server time. An
                // invoice with no EXSMInvoiceHeader row is left unchanged.
                string sql = @"
Update 
    EXSMInvoiceHeader 
set 
    IsPrintOnEdit = 1,
    IsPrintOnEditTime = getdate()
where 
    InvoiceNo = @InvoiceNo";
                // The helper's return value is discarded; the update is the only effect.
                DBHelper.ExecuteQueryUnCommitted(args, sql, para);

            #endregion
        }


        /// <summary>
        /// 修改发票状态为已参与生成，但还未审核时
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNO"></param>
        public void DALSMPrintReportStatus_SetInvoiceStatus4VersionDone(DALExecuteArgs args, t_BigID InvoiceNO)
        {
            #region  Updateing
            TSDbParameterCollection para = null;

                para = new TSDbParameterCollection();
                para.Add(new TSDbParameter("InvoiceNO", InvoiceNO));

                // Same pattern as the edit flag, but it sets the version-done flag and its time.
                string sql = @"
Update 
    EXSMInvoiceHeader 
set 
    IsPrintOnVersionDone = 1,
    IsPrintOnVersionDoneTime = getdate()
where 
    InvoiceNo = @InvoiceNo";
                DBHelper.ExecuteQueryUnCommitted(args, sql, para);

            #endregion
        }

        /// <summary>
        /// 修改发票状态为已审核
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNO"></param>
        public void DALSMPrintReportStatus_SetInvoiceStatus4Approve(DALExecuteArgs args, t_BigID InvoiceNO)
        {
            #region  Updateing
            TSDbParameterCollection para = null;

                para = new TSDbParameterCollection();
                para.Add(new TSDbParameter("InvoiceNO", InvoiceNO));

                // Same pattern again, setting the approval flag and its time; the other flags are
                // untouched.
                string sql = @"
Update 
    EXSMInvoiceHeader 
set 
    IsPrintOnApprove = 1,
    IsPrintOnApproveTime = getdate()
where 
    InvoiceNo = @InvoiceNo";
                DBHelper.ExecuteQueryUnCommitted(args, sql, para);

            #endregion
        }
    }
}

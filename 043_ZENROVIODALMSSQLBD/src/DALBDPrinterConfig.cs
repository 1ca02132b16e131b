/*
 * Keeps printer and paper settings in the BDPrinterConfig table, one row per report template and
 * machine name, through parameterized SQL run by DBHelper.ExecuteNonQuery with the caller's
 * DALExecuteArgs. Rows are first created by copying a machine's settings from
 * BDPrinterConfig4ReportInfo. They are then rewritten for a single template and machine pair, or
 * removed for a whole template. The methods share no state; each builds its own parameter
 * collection and SQL text.
 */
using ZENROVIO.DALProfile;
using System;
using System.Data;
using System.Data.SqlClient;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
    /// <summary>
    /// 根本类表: 
    /// </summary>
    public class DALBDPrinterConfig : ZENROVIO.IDALBD.IDALBDPrinterConfig
    {
        #region Instance

        /// <summary>
        /// Copies the stored settings of one report info on one machine into rows for a report
        /// template. It returns nothing, so the caller cannot learn from here how many rows were
        /// copied.
        /// </summary>
        public void InsertFromInfo(DALExecuteArgs args,
             CYSAREX.DWPUB.BLL.t_BigID ReportInfoID,
             CYSAREX.DWPUB.BLL.t_nDesc MachineName,
             CYSAREX.DWPUB.BLL.t_BigID ReportTemplateID)
        {
            TSDbParameterCollection paraCol = new TSDbParameterCollection();
            paraCol.Add(new TSDbParameter("ReportInfoID", ReportInfoID));
            paraCol.Add(new TSDbParameter("MachineName", MachineName));

            // Each matching source row becomes one new row with ReportTemplateID replaced by the
            // given value, while PrinterName and the other settings are carried over unchanged. No
            // match inserts nothing. The statement does not check whether the template already has
            // rows for that machine, so calling it twice adds the same settings twice.
            String strSql = @"
                            insert BDPrinterConfig
	    (ReportTemplateID, PrinterName, MachineName, IsManualPaperType, PaperType, 
		IsManualPaperSize, PaperSizeHeight, PaperSizeWidth, IsPaperTransverse, IsPrintDuplex, 
		IsPrintDuplexVertical, PaperSourceKind, PaperKind )
                            select @ReportTemplateID, PrinterName, MachineName, IsManualPaperType, PaperType, 
		IsManualPaperSize, PaperSizeHeight, PaperSizeWidth, IsPaperTransverse, IsPrintDuplex, 
		IsPrintDuplexVertical, PaperSourceKind, PaperKind
                            from BDPrinterConfig4ReportInfo
                            where ReportInfoID=@ReportInfoID and MachineName=@MachineName
                            ";

            // The ReportTemplateID parameter is always added. It can come after the SQL text
            // because parameters are bound by name only when the command runs, and without it
            // @ReportTemplateID would be undeclared.
            if (true)
            { paraCol.Add(new TSDbParameter("ReportTemplateID", ReportTemplateID)); }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, paraCol, true);



        }




        /// <summary>
        /// Overwrites every setting column of the rows for one template on one machine. The
        /// template ID and machine name only pick the rows and are never changed.
        /// </summary>
        public void Update(DALExecuteArgs args,
             CYSAREX.DWPUB.BLL.t_BigID ReportTemplateID,
             CYSAREX.DWPUB.BLL.t_nDesc PrinterName,
             CYSAREX.DWPUB.BLL.t_nDesc MachineName,
             CYSAREX.DWPUB.BLL.t_Bool IsManualPaperType,
             CYSAREX.DWPUB.BLL.t_Desc PaperType,
             CYSAREX.DWPUB.BLL.t_Bool IsManualPaperSize,
             CYSAREX.DWPUB.BLL.t_ID PaperSizeHeight,
             CYSAREX.DWPUB.BLL.t_ID PaperSizeWidth,
             CYSAREX.DWPUB.BLL.t_Bool IsPaperTransverse,
             CYSAREX.DWPUB.BLL.t_Bool IsPrintDuplex,
             CYSAREX.DWPUB.BLL.t_Bool IsPrintDuplexVertical,
             CYSAREX.DWPUB.BLL.t_ID PaperSourceKind,
             CYSAREX.DWPUB.BLL.t_ID PaperKind)
        {
            TSDbParameterCollection paraCol = new TSDbParameterCollection();
            paraCol.Add(new TSDbParameter("PrinterName", PrinterName));
            paraCol.Add(new TSDbParameter("IsManualPaperType", IsManualPaperType));
            paraCol.Add(new TSDbParameter("PaperType", PaperType));
            paraCol.Add(new TSDbParameter("IsManualPaperSize", IsManualPaperSize));
            paraCol.Add(new TSDbParameter("PaperSizeHeight", PaperSizeHeight));
            paraCol.Add(new TSDbParameter("PaperSizeWidth", PaperSizeWidth));
            paraCol.Add(new TSDbParameter("IsPaperTransverse", IsPaperTransverse));
            paraCol.Add(new TSDbParameter("IsPrintDuplex", IsPrintDuplex));
            paraCol.Add(new TSDbParameter("IsPrintDuplexVertical", IsPrintDuplexVertical));
            paraCol.Add(new TSDbParameter("PaperSourceKind", PaperSourceKind));
            paraCol.Add(new TSDbParameter("PaperKind", PaperKind));
            paraCol.Add(new TSDbParameter("MachineName", MachineName));

            // If no row matches the template and machine, no row changes and none is created. A
            // caller that needs the settings stored must therefore have a row inserted first, for
            // example by InsertFromInfo.
            String strSql = @"
                            update BDPrinterConfig set
	                            PrinterName=@PrinterName ,
	                            IsManualPaperType=@IsManualPaperType  ,
	                            PaperType=@PaperType,
	                            IsManualPaperSize=@IsManualPaperSize,
	                            PaperSizeHeight=@PaperSizeHeight,
	                            PaperSizeWidth=@PaperSizeWidth ,
	                            IsPaperTransverse=@IsPaperTransverse ,
	                            IsPrintDuplex=@IsPrintDuplex ,
	                            IsPrintDuplexVertical=@IsPrintDuplexVertical ,
	                            PaperSourceKind=@PaperSourceKind ,
	                            PaperKind=@PaperKind 
                            where ReportTemplateID=@ReportTemplateID and MachineName=@MachineName
                            ";
            if (true)
            { paraCol.Add(new TSDbParameter("ReportTemplateID", ReportTemplateID)); }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, paraCol, true);

        }



        /// <summary>
        /// Removes the template's settings on every machine, because the filter has no MachineName.
        /// A template with no rows leaves the table unchanged.
        /// </summary>
        public void Delete(DALExecuteArgs args,
            CYSAREX.DWPUB.BLL.t_BigID ReportTemplateID)
        {
            TSDbParameterCollection paraCol = null;
            if (true)
            {
                paraCol = new TSDbParameterCollection();
                paraCol.Add(new TSDbParameter("ReportTemplateID", ReportTemplateID));
            }

            String strSql = @"
                            delete BDPrinterConfig
                            where ReportTemplateID=@ReportTemplateID
                            ";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, paraCol, true);
        }//end public void Delete(

        #endregion



    }//end class
}//end namespace

/*
 * Reads and writes per-machine printer settings for a report in the BDPrinterConfig4ReportInfo
 * table, using parameterized SQL text that DBHelper runs. Update and the two-key Delete find a row
 * by report id together with machine name, while Insert returns the new identity through an output
 * parameter. Each method builds its own parameter collection, whose names match the @ placeholders
 * in its SQL, and passes it with the caller's DALExecuteArgs to DBHelper. Update changes nothing
 * when the report and machine pair has no row yet, and IsExistConfig is the query that tells those
 * two cases apart.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IDALBD;
using System.Runtime.CompilerServices;

using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.DALMSSQLBD
{
    /// <summary>
    /// Has no fields, so each call depends only on its arguments and on the DALExecuteArgs that
    /// DBHelper receives.
    /// </summary>
    public class DALBDPrinterConfig4ReportInfo : IDALBDPrinterConfig4ReportInfo
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers. Every public method
        /// here carries the same attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, out t_BigID PrinterConfigID, t_BigID ReportInfoID, t_nDesc PrinterName, t_nDesc MachineName,
                            t_Bool IsManualPaperType, t_Desc PaperType, t_Bool IsManualPaperSize, t_ID PaperSizeHeight,
                            t_ID PaperSizeWidth, t_Bool IsPaperTransverse, t_Bool IsPrintDuplex, t_Bool IsPrintDuplexVertical, t_ID PaperSourceKind, t_ID PaperKind)
        {
            // An out parameter must be assigned before the method returns. This fresh instance is
            // also the value given to the output parameter before the SQL runs.
            PrinterConfigID = new t_BigID();
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // The insert and the identity read are one batch. scope_identity() returns the
            // identity created in this scope, so an insert made by a trigger on another table does
            // not change it.
            string sql = @"
                            insert	BDPrinterConfig4ReportInfo
	                        (	ReportInfoID, PrinterName, MachineName, IsManualPaperType, PaperType, 
		                        IsManualPaperSize, PaperSizeHeight, PaperSizeWidth, IsPaperTransverse, IsPrintDuplex, 
		                        IsPrintDuplexVertical, PaperSourceKind, PaperKind )
	                        values
	                        (	@ReportInfoID, @PrinterName, @MachineName, @IsManualPaperType, @PaperType, 
		                        @IsManualPaperSize, @PaperSizeHeight, @PaperSizeWidth, @IsPaperTransverse, @IsPrintDuplex, 
		                        @IsPrintDuplexVertical, @PaperSourceKind, @PaperKind )

                            set @PrinterConfigID=scope_identity()
                            ";
            // This is the only parameter created with the extra true argument, and it is the one
            // whose Value is read back after execution.
            parameters.Add(new TSDbParameter("PrinterConfigID", PrinterConfigID, true));
            parameters.Add(new TSDbParameter("ReportInfoID", ReportInfoID));
            parameters.Add(new TSDbParameter("PrinterName", PrinterName));
            parameters.Add(new TSDbParameter("MachineName", MachineName));
            parameters.Add(new TSDbParameter("IsManualPaperType", IsManualPaperType));
            parameters.Add(new TSDbParameter("PaperType", PaperType));
            parameters.Add(new TSDbParameter("IsManualPaperSize", IsManualPaperSize));
            parameters.Add(new TSDbParameter("PaperSizeHeight", PaperSizeHeight));
            parameters.Add(new TSDbParameter("PaperSizeWidth", PaperSizeWidth));
            parameters.Add(new TSDbParameter("IsPaperTransverse", IsPaperTransverse));
            parameters.Add(new TSDbParameter("IsPrintDuplex", IsPrintDuplex));
            parameters.Add(new TSDbParameter("IsPrintDuplexVertical", IsPrintDuplexVertical));
            parameters.Add(new TSDbParameter("PaperSourceKind", PaperSourceKind));
            parameters.Add(new TSDbParameter("PaperKind", PaperKind));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
            // Copies the identity set by the batch into the caller's out value. This works only
            // because the same parameters collection was passed to ExecuteNonQuery.
            PrinterConfigID.SetValueWithObject(((TSDbParameter)parameters["PrinterConfigID"]).Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc PrinterName, t_nDesc MachineName,
                            t_Bool IsManualPaperType, t_Desc PaperType, t_Bool IsManualPaperSize, t_ID PaperSizeHeight,
                            t_ID PaperSizeWidth, t_Bool IsPaperTransverse, t_Bool IsPrintDuplex, t_Bool IsPrintDuplexVertical, t_ID PaperSourceKind, t_ID PaperKind)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            // ReportInfoID and MachineName appear only in the where clause, so they choose the row
            // and are never changed. PrinterName is overwritten like the other settings. Changing
            // a config's machine needs a Delete followed by an Insert.
            string sql = @"
                                update	BDPrinterConfig4ReportInfo
                                set	PrinterName = @PrinterName, 
	                                IsManualPaperType = @IsManualPaperType, 
	                                PaperType = @PaperType, 
	                                IsManualPaperSize = @IsManualPaperSize, 
	                                PaperSizeHeight = @PaperSizeHeight, 
	                                PaperSizeWidth = @PaperSizeWidth, 
	                                IsPaperTransverse = @IsPaperTransverse, 
	                                IsPrintDuplex = @IsPrintDuplex, 
	                                IsPrintDuplexVertical = @IsPrintDuplexVertical, 
	                                PaperSourceKind = @PaperSourceKind, 
	                                PaperKind = @PaperKind
                                where	ReportInfoID = @ReportInfoID and MachineName = @MachineName
                            ";
            // MachineName must be supplied even though it only filters. Without it, the
            // @MachineName placeholder in the where clause has no value.
            parameters.Add(new TSDbParameter("ReportInfoID", ReportInfoID));
            parameters.Add(new TSDbParameter("PrinterName", PrinterName));
            parameters.Add(new TSDbParameter("MachineName", MachineName));
            parameters.Add(new TSDbParameter("IsManualPaperType", IsManualPaperType));
            parameters.Add(new TSDbParameter("PaperType", PaperType));
            parameters.Add(new TSDbParameter("IsManualPaperSize", IsManualPaperSize));
            parameters.Add(new TSDbParameter("PaperSizeHeight", PaperSizeHeight));
            parameters.Add(new TSDbParameter("PaperSizeWidth", PaperSizeWidth));
            parameters.Add(new TSDbParameter("IsPaperTransverse", IsPaperTransverse));
            parameters.Add(new TSDbParameter("IsPrintDuplex", IsPrintDuplex));
            parameters.Add(new TSDbParameter("IsPrintDuplexVertical", IsPrintDuplexVertical));
            parameters.Add(new TSDbParameter("PaperSourceKind", PaperSourceKind));
            parameters.Add(new TSDbParameter("PaperKind", PaperKind));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }


        /// <summary>
        /// Removes the config for one report on one machine and leaves the rows for other machines
        /// in place. Nothing happens when no row matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc MachineName)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            string sql = @"
                                delete BDPrinterConfig4ReportInfo
                                where	ReportInfoID = @ReportInfoID and MachineName = @MachineName
                             ";
            parameters.Add(new TSDbParameter("ReportInfoID", ReportInfoID));
            parameters.Add(new TSDbParameter("MachineName", MachineName));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>
        /// This overload filters by report only, so it removes the report's config rows for every
        /// machine at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID ReportInfoID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            string sql = @"
                                delete BDPrinterConfig4ReportInfo
                                where	ReportInfoID = @ReportInfoID
                            ";
            parameters.Add(new TSDbParameter("ReportInfoID", ReportInfoID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
        }

        /// <summary>
        /// Returns true when one or more rows match the pair. Duplicate rows also give true,
        /// because only Rows.Count &gt; 0 is tested.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsExistConfig(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc MachineName)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            string sql = @"
                                select 1 from BDPrinterConfig4ReportInfo
                                where	ReportInfoID = @ReportInfoID and MachineName = @MachineName
                             ";
            parameters.Add(new TSDbParameter("ReportInfoID", ReportInfoID));
            parameters.Add(new TSDbParameter("MachineName", MachineName));
            // Only a constant column is selected, so the result is used just for its row count.
            return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters).Rows.Count > 0;
        }

        /// <summary>
        /// Returns every column for all machines configured for the report. When the report has no
        /// config, the table has no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetPrinterConfigByInfoID(DALExecuteArgs args, t_BigID ReportInfoID)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            string sql = @"
                             select * 
                             from BDPrinterConfig4ReportInfo
                             where ReportInfoID = @ReportInfoID
                            ";
            parameters.Add(new TSDbParameter("ReportInfoID", ReportInfoID));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
        }

    }
}

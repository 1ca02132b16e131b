/*
 * Data-access methods for door BOM and invoice-detail calculations, run through DBHelper with
 * named parameters. GetFormulaParmValue walks a dictionary of door parameters and turns each one
 * into a typed SQL parameter. For each parameter that has a formula, it runs a "set @name =
 * formula" statement and writes the result back into that parameter's ParmValue. One parameter
 * collection is shared across the whole loop, so the entries are handled in dictionary order. The
 * other methods are single parameterized queries: several SELECTs, one UPDATE of
 * IsCreateProcessSN, a variable-assignment query, and a stored-procedure call whose output
 * quantities come back through ref arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using System.Data;

namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMBOMHeaderCal : ZENROVIO.IDALMM.IDALMMBOMHeaderCal
    {
        /// <summary>
        /// 计算门型参数公式的值
        /// </summary>
        /// <param name="args">数据库连接</param>
        /// <param name="dictParmInfo">门户公式表</param>
        public void GetFormulaParmValue(DALExecuteArgs args, ref Dictionary<string, ZENROVIO.IDALMM.ParamCodeInfo> dictParmInfo)
        {
            string strcolumnsql;
            // The collection is created once, outside the loop, and is never cleared. Each
            // statement therefore receives every parameter added so far, so a formula can refer to
            // earlier entries as @Key. Entries that come later in the enumeration are not in the
            // collection yet.
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            foreach (KeyValuePair<string, ZENROVIO.IDALMM.ParamCodeInfo> item in dictParmInfo)
            {

                // The trimmed key serves as the SQL variable name, and the catch block uses it
                // again to look up the entry.
                string ColumnName = item.Key.ToString().Trim();
                int DoorParmDBType = item.Value.DoorParmDBType;
                // The statement text is reset for each entry. An entry with no formula, or with a
                // DoorParmDBType outside 0 to 4, adds at most a parameter and runs nothing.
                strcolumnsql = string.Empty;
                if (DoorParmDBType == 0)
                {
                    string ParmValue = item.Value.ParmValue.ToString().Trim();
                    string ParmFormula = item.Value.ParmFormula.ToString().Trim();

                    t_nDesc dtm = new t_nDesc(ParmValue);
                    if (ParmFormula != "")
                    {
                        // The true flag is the same one used wherever a parameter's value is read
                        // back after execution, as in GetColorBOMParmCode.
                        parameters.Add(new TSDbParameter(ColumnName, dtm, true));
                        // Example: key "W" with formula "@H*2" produces "set @W=isnull(@H*2,'')",
                        // so a NULL text result becomes an empty string rather than NULL.
                        strcolumnsql = "set @" + ColumnName + "=" + "isnull(" + ParmFormula + ",'')";
                    }
                    else
                    {
                        parameters.Add(new TSDbParameter(ColumnName, dtm));
                    }
                }
                else if (DoorParmDBType == 1)
                {
                    string ParmValue = item.Value.ParmValue.ToString().Trim();
                    string ParmFormula = item.Value.ParmFormula.ToString().Trim();
                    byte intValue = 0;//布尔类型值为0或1，不同数据库对于bool转换可能需要为1、0
                    if (ParmValue != "")
                    {
                        // "FALSE" and "TRUE" are matched case-insensitively and map to 0 and 1.
                        // Any other non-empty text goes through BooltoByte, and an empty value
                        // stays 0.
                        if (ParmValue.Trim().ToUpper() == "FALSE")
                            intValue = 0;
                        else if (ParmValue.Trim().ToUpper() == "TRUE")
                            intValue = 1;
                        else
                            intValue = ZENROVIO.DALUtility.BooltoByte(ParmValue);
                    }
                    t_Bool dtm = new t_Bool(intValue);
                    if (ParmFormula != "")
                    {
                        parameters.Add(new TSDbParameter(ColumnName, dtm, true));
                        // A NULL boolean result becomes 0.
                        strcolumnsql = "set @" + ColumnName + "=" + "isnull(" + ParmFormula + ",0)";
                    }
                    else
                    {
                        parameters.Add(new TSDbParameter(ColumnName, dtm));
                    }
                }
                else if (DoorParmDBType == 2)
                {
                    string ParmValue = item.Value.ParmValue.ToString().Trim();
                    string ParmFormula = item.Value.ParmFormula.ToString().Trim();
                    long LongValue = 0;
                    if (ParmValue != "")
                    {
                        // The text is first read as a decimal and then converted to long.
                        // Convert.ToInt64 rounds to the nearest integer and sends halves to the
                        // even neighbour, so 12.5 becomes 12 and 13.5 becomes 14.
                        LongValue = Convert.ToInt64(ZENROVIO.DALUtility.ObjectTodecimal(ParmValue));
                    }
                    t_BigID dtm = new t_BigID(LongValue);
                    if (ParmFormula != "")
                    {
                        parameters.Add(new TSDbParameter(ColumnName, dtm, true));
                        strcolumnsql = "set @" + ColumnName + "=" + "isnull(" + ParmFormula + ",0)";
                    }
                    else
                    {
                        parameters.Add(new TSDbParameter(ColumnName, dtm));
                    }
                }
                else if (DoorParmDBType == 3)
                {
                    string ParmValue = item.Value.ParmValue.ToString().Trim();
                    string ParmFormula = item.Value.ParmFormula.ToString().Trim();
                    decimal doubleValue = 0;
                    if (ParmValue != "")
                    {
                        doubleValue = ZENROVIO.DALUtility.ObjectTodecimal(ParmValue);
                    }
                    t_Qty dtm = new t_Qty(doubleValue);
                    if (ParmFormula != "")
                    {
                        parameters.Add(new TSDbParameter(ColumnName, dtm, true));
                        // The SQL result is rounded to 4 decimal places here and later formatted
                        // to 2 when written back. For example, 1.23456 is stored as 1.2346 and
                        // becomes "1.23".
                        strcolumnsql = "set @" + ColumnName + "=" + "round(isnull(" + ParmFormula + ",0),4)";
                    }
                    else
                    {
                        parameters.Add(new TSDbParameter(ColumnName, dtm));
                    }
                }
                else if (DoorParmDBType == 4)
                {
                    string ParmValue = item.Value.ParmValue.ToString().Trim();
                    string ParmFormula = item.Value.ParmFormula.ToString().Trim();
                    DateTime dateValue = new DateTime();
                    if (ParmValue != "")
                    {
                        dateValue = ZENROVIO.DALUtility.TryToDate(ParmValue);
                    }
                    else
                    {
                        // An empty date value is replaced by 1900-01-01 before it is bound.
                        dateValue = ZENROVIO.DALUtility.TryToDate("1900-01-01");
                    }
                    t_DTSmall dtm = new t_DTSmall(dateValue);
                    if (ParmFormula != "")
                    {
                        parameters.Add(new TSDbParameter(ColumnName, dtm, true));
                        // There is no isnull wrapper for dates, so a NULL result stays NULL and
                        // the write-back below turns it into "0".
                        strcolumnsql = "set @" + ColumnName + "=" + ParmFormula;
                    }
                    else
                    {
                        parameters.Add(new TSDbParameter(ColumnName, dtm));
                    }
                }
                // The statement runs inside the loop, right after its parameter is added. This
                // lets later formulas read the computed value, because output values come back
                // into the same shared collection.
                if (strcolumnsql != "")
                {
                    try
                    {
                        DBHelper.ExecuteNonQuery(args, CommandType.Text, strcolumnsql, parameters, true);
                    }
                    catch (Exception ex)
                    {
                        // The rethrown message carries the entry's ParmName, the database message
                        // and the failing statement text.
                        throw new Exception("计算[" + dictParmInfo[ColumnName].ParmName + "]的公式时出错:\n" + ex.Message + " \n 语句：" + strcolumnsql);
                    }
                    // ParmValue is set on the stored value object, not by replacing the dictionary
                    // entry. This keeps the enumeration in progress valid.
                    if (dictParmInfo.ContainsKey(ColumnName))
                    {
                        if (dictParmInfo[ColumnName].DoorParmDBType == 3)
                        {
                            decimal o;
                            // If the value cannot be parsed (for example DBNull, whose ToString is
                            // empty), o stays 0 and ParmValue becomes "0.00".
                            decimal.TryParse(parameters[ColumnName].Value.ToString(), out o);
                            dictParmInfo[ColumnName].ParmValue = o.ToString("0.00");
                        }
                        else dictParmInfo[ColumnName].ParmValue = parameters[ColumnName].Value == DBNull.Value ? "0" : parameters[ColumnName].Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Returns every column of the production-process rows for one invoice detail. The result
        /// is empty when there are none.
        /// </summary>
        public DataTable PTProductionProcess_Get(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parameters;
            string strSQL;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            {
                strSQL = @" 
select *
from dbo.PTProductionProcess
where InvoiceDetailID = @InvoiceDetailID
";
                DataTable dt = (DataTable)DBHelper.ExecuteQuery(args, strSQL, parameters);
                return dt;
            }
        }

        /// <summary>
        /// Same filter as PTProductionProcess_Get, but only the procedure and process id columns
        /// are returned.
        /// </summary>
        public DataTable PTProductionProcess_GetFew(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parameters;
            string strSQL;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            {
                strSQL = @" 
select WorkProcedureNCodeID, ProductionProcessID
from dbo.PTProductionProcess
where InvoiceDetailID = @InvoiceDetailID
";
                DataTable dt = (DataTable)DBHelper.ExecuteQuery(args, strSQL, parameters);
                return dt;
            }
        }

        /// <summary>
        /// Both the route and the work procedure must match, so normally zero or one procedure row
        /// comes back.
        /// </summary>
        public DataTable PTRouteDetail_Get(DALExecuteArgs args, t_BigID RouteNCodeID, t_BigID WorkProcedureNCodeID)
        {
            TSDbParameterCollection parameters;
            string strSQL;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("RouteNCodeID", RouteNCodeID));
            parameters.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            {
                strSQL = @"
select * 
from dbo.PTRouteDetail
where RouteNCodeID=@RouteNCodeID and WorkProcedureNCodeID=@WorkProcedureNCodeID
";
                DataTable dt = (DataTable)DBHelper.ExecuteQuery(args, strSQL, parameters);
                return dt;
            }
        }

        /// <summary>
        /// Lists each procedure on a route together with its SNQtyFormula text.
        /// </summary>
        public DataTable GetPTRouteDetailFew(DALExecuteArgs args, t_BigID RouteNCodeID)
        {
            TSDbParameterCollection parameters;
            string strSQL;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("RouteNCodeID", RouteNCodeID));
            {
                strSQL = @"
select  WorkProcedureNCodeID, SNQtyFormula 
from dbo.PTRouteDetail
where RouteNCodeID=@RouteNCodeID
";
                DataTable dt = (DataTable)DBHelper.ExecuteQuery(args, strSQL, parameters);
                return dt;
            }
        }

        /// <summary>
        /// Writes the given flag onto one invoice detail row and returns nothing. A nonexistent id
        /// updates no rows and raises no error.
        /// </summary>
        public void UpdateInvoiceDetailIsCreateProcessSN(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Bool IsCreateProcessSN)
        {
            TSDbParameterCollection parameters;
            string strSQL;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("IsCreateProcessSN", IsCreateProcessSN));
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            strSQL = @" 
                update dbo.SMInvoiceDetail
                set IsCreateProcessSN = @IsCreateProcessSN
                where InvoiceDetailID = @InvoiceDetailID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameters);
        }

        /// <summary>
        /// Returns the window-frame rows of an invoice detail, adding leaf counts derived from the
        /// door shape name.
        /// </summary>
        public DataTable SMInvoiceDetailWindowFrame_Get(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parameters;
            string strSQL;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // The CASE branches are tested in order. A name containing '对' or '两扇' gives 2 glass
            // leaves, '三扇' gives 3 and '四扇' gives 4. A name with '开' gives 1 only when none of the
            // earlier branches matched. Any other name falls back to the unit program's
            // GlassFanQty, which is NULL when the left join finds no program. Gauze counts apply
            // only when IsContainsShaShan is 1: '对' gives 2, '两扇' gives 1 and '四扇' gives 2. A '三扇'
            // name has no gauze branch of its own and falls back to GauzeFanQty.
            strSQL = @"
            select dw.* ,
                (case when dw.BOMDoorShapeName like '%对%' or dw.BOMDoorShapeName like '%两扇%' then 2
                      when dw.BOMDoorShapeName like '%三扇%' then 3
                      when dw.BOMDoorShapeName like '%四扇%' then 4
                      when dw.BOMDoorShapeName like '%开%' then 1 else up.GlassFanQty end ) as  GlassFanQty,
                (case when dw.IsContainsShaShan = 1 and dw.BOMDoorShapeName like '%对%' then 2
                      when dw.IsContainsShaShan = 1 and dw.BOMDoorShapeName like '%两扇%' then 1
                      when dw.IsContainsShaShan = 1 and dw.BOMDoorShapeName like '%四扇%' then 2
                      when dw.IsContainsShaShan = 1 and dw.BOMDoorShapeName like '%开%' then 1 else up.GauzeFanQty end ) as  GauzeFanQty
            from dbo.SMInvoiceDetailWindowFrame dw
            left join SLUnitProgram up 
                on dw.UnitProgramID=up.UnitProgramID
            where InvoiceDetailID=@InvoiceDetailID
            ";
            DataTable dt = (DataTable)DBHelper.ExecuteQuery(args, strSQL, parameters);
            return dt;
        }

        /// <summary>
        /// Returns the factory series row for one id.
        /// </summary>
        public DataTable SLFactorySeries_Get(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection parameters;
            string strSQL;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            strSQL = @"
            select * 
            from dbo.SLFactorySeries
            where FactorySeriesID=@FactorySeriesID
            ";
            DataTable dt = (DataTable)DBHelper.ExecuteQuery(args, strSQL, parameters);
            return dt;
        }

        /// <summary>
        /// Reads the parameter code of the door header's parameter whose ParmCodeContent is '3'.
        /// </summary>
        public void GetColorBOMParmCode(DALExecuteArgs args, t_BigID BOMDoorHeaderID, out t_nCode BOMParmCode)
        {
            TSDbParameterCollection parameters;
            string strSQL;

            // The out value starts at its default and is sent as the input value of the output
            // parameter. If no row matches, the SELECT assigns nothing and that default is what
            // comes back.
            BOMParmCode = default(t_nCode);
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parameters.Add(new TSDbParameter("BOMParmCode", BOMParmCode, true));
            // In a variable-assigning SELECT, several matching rows leave the variable holding one
            // of them, and no order is specified.
            strSQL = @"
            select @BOMParmCode = m.BOMParmCode
            from dbo.MMBOMDoorHeaderParm p
                inner join dbo.MMBOMDoorParm m on
                    m.BOMDoorParmID = p.BOMDoorParmID
            where BOMDoorHeaderID = @BOMDoorHeaderID and
                    ParmCodeContent = '3'
            ";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameters);
            // The value is copied from the output parameter once the statement has executed.
            BOMParmCode.SetValueWithObject(parameters["BOMParmCode"].Value);
        }

        /// <summary>
        /// The inner join to MMBOMDoorHeader on ItemNCodeID adds FactorySeriesID. A series row with
        /// no header is dropped, and one with several headers appears once per header.
        /// </summary>
        public DataTable GetSMInvoiceDetailProjectSeries(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parameters;
            string strSQL;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            strSQL = @"
            select ps.*,dh.FactorySeriesID from SMInvoiceDetailProjectSeries ps
                inner join MMBOMDoorHeader dh
                    on dh.ItemNCodeID=ps.ItemNCodeID
            where InvoiceDetailID=@InvoiceDetailID
";
            DataTable dtSMInvoiceDetailProjectSeries = (DataTable)DBHelper.ExecuteQuery(args, strSQL, parameters);
            return dtSMInvoiceDetailProjectSeries;
        }

        /// <summary>
        /// The left join keeps rows that have no MMItemBase match, but the inner join drops rows
        /// that have no SLItemConUnion entry. SELECT * returns the columns of all three tables.
        /// </summary>
        public DataTable GetSMInvoiceDetailProjectConUnion(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parameters;
            string strSQL;

            strSQL = @"
            select * from SMInvoiceDetailProjectConUnion pc
            left join MMItemBase ib
                on ib.NCodeItemID=pc.ItemNCodeID
            inner join SLItemConUnion ic
                on pc.ItemNCodeID = ic.ItemNCodeID
            where InvoiceDetailID=@InvoiceDetailID
";
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            DataTable dtSMInvoiceDetailProjectConUnion = (DataTable)DBHelper.ExecuteQuery(args, strSQL, parameters);
            return dtSMInvoiceDetailProjectConUnion;
        }

        /// <summary>
        /// The seven quantities go in as their current ref values and are replaced by what the
        /// stored procedure returns.
        /// </summary>
        public void CalculateSpecialSNQty(DALExecuteArgs args, t_BigID InvoiceDetailID, ref int FrameQty, ref int FanQty, ref int GlassQty, ref int WaistQty, ref int BoardQty, ref int FittingQty, ref int OtherQty)
        {
            TSDbParameterCollection parameters;
            string strSQL;

            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // Each quantity is wrapped as a t_ID output parameter. The parameter order in the EXEC
            // text, not the order added here, decides which procedure argument receives each one.
            parameters.Add(new TSDbParameter("GlassQty", new CYSAREX.DWPUB.BLL.t_ID(GlassQty), true));
            parameters.Add(new TSDbParameter("FanQty", new CYSAREX.DWPUB.BLL.t_ID(FanQty), true));
            parameters.Add(new TSDbParameter("FrameQty", new CYSAREX.DWPUB.BLL.t_ID(FrameQty), true));
            parameters.Add(new TSDbParameter("FittingQty", new CYSAREX.DWPUB.BLL.t_ID(FittingQty), true));
            parameters.Add(new TSDbParameter("BoardQty", new CYSAREX.DWPUB.BLL.t_ID(BoardQty), true));
            parameters.Add(new TSDbParameter("WaistQty", new CYSAREX.DWPUB.BLL.t_ID(WaistQty), true));
            parameters.Add(new TSDbParameter("OtherQty", new CYSAREX.DWPUB.BLL.t_ID(OtherQty), true));
            strSQL = @"
            exec dbo.SMInvoiceDetailSN_Calculate 
                @InvoiceDetailID,@FrameQty output,@FanQty output,@GlassQty output,@WaistQty output,@BoardQty output,
                @FittingQty output,@OtherQty output 

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameters);

            // TryParse leaves 0 on failure. For example, a DBNull output turns into an empty
            // string, fails to parse, and resets the caller's value to 0.
            int.TryParse(parameters["FrameQty"].Value.ToString(), out FrameQty);
            int.TryParse(parameters["FanQty"].Value.ToString(), out FanQty);
            int.TryParse(parameters["GlassQty"].Value.ToString(), out GlassQty);
            int.TryParse(parameters["WaistQty"].Value.ToString(), out WaistQty);
            int.TryParse(parameters["BoardQty"].Value.ToString(), out BoardQty);
            int.TryParse(parameters["FittingQty"].Value.ToString(), out FittingQty);
            int.TryParse(parameters["OtherQty"].Value.ToString(), out OtherQty);
        }
    }
}

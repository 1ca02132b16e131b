/*
 * Evaluates parameter formulas in one SQL Server batch and writes the results back into the
 * caller's dictionary. It also reads rows for invoice details, series materials and
 * price-adjustment projects. GenFormulaParmValue turns each entry with a type code from 0 to 4
 * into a typed parameter, and each such entry that has a formula into a "set @id=formula" line.
 * One ExecuteQuery call runs all the lines, and the computed values then replace the formulas in
 * the dictionary. The read methods each bind one ID parameter and return the matching rows through
 * the same ExecuteQuery with the caller's DALExecuteArgs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;


using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;


using ZENROVIO.IDALMM;



namespace ZENROVIO.DALMSSQLMM
{
    /// <summary>
    /// t_MMBOMHeader数据层接口实现。
    /// 公式运算类
    /// </summary>
    public partial class DALMMBOMHeaderCal : IDALMMBOMHeaderCal
    {
        /// <summary>
        /// Each entry is keyed by parameter ID and carries a type code, a value string and an
        /// optional formula. Entries whose formula is computed come back with ParmValue set and
        /// ParmFormulaSP emptied, and all other entries are left as they were. An empty dictionary,
        /// or one with no formulas, runs no SQL.
        /// </summary>
        public void GenFormulaParmValue(DALExecuteArgs args, ref Dictionary<string, ParmCodeInfo> dictParmInfo)
        {
            TSDbParameterCollection parmsCollection;
            StringBuilder sb;
            List<string> inParm;
            string ParmID;
            int DoorParmDBType;
            string ParmFormulaSP;
            string ParmValue;
            byte TempResult;
            long LongResult;
            decimal DecimalSum;
            decimal DecimalResult;
            DateTime DateResult;
            // GetCalSBConfig is called only while kq holds -1, so later calls reuse the stored
            // value. A value of 2 picks the integer parameter type further down.
            if (kq == -1)
                kq = GetCalSBConfig(args);
            parmsCollection = new TSDbParameterCollection();
            sb = new StringBuilder();
            inParm = new List<string>();
            // Statements are appended in the order the dictionary enumerates its entries, and they
            // all run in one batch, so a formula can read the variable of any bound entry,
            // including one assigned by an earlier line. An entry whose type code is not 0 to 4
            // gets no parameter at all.
            foreach (KeyValuePair<string, ParmCodeInfo> p1 in dictParmInfo)
            {
                ParmID = p1.Key.ToString().Trim();
                // A newline goes before every entry after the first, which separates the set
                // statements of the batch.
                if (sb.Length > 0)
                    sb.AppendLine();
                DoorParmDBType = p1.Value.DoorParmDBType;
                if (DoorParmDBType == 0)//字符
                {
                    ParmValue = p1.Value.ParmValue.ToString().Trim();
                    ParmFormulaSP = p1.Value.ParmFormulaSP.ToString().Trim();
                    t_nDesc descValue = new t_nDesc(ParmValue);
                    if (ParmFormulaSP != "")
                    {
                        // The parameters added with true are the same ones recorded in inParm and
                        // read back after the batch runs.
                        parmsCollection.Add(new TSDbParameter(ParmID, descValue, true));
                        sb.Append("set @" + ParmID + "=" + ParmFormulaSP);
                        inParm.Add(ParmID);
                    }
                    else
                    {
                        parmsCollection.Add(new TSDbParameter(ParmID, descValue));
                    }
                }
                else if (DoorParmDBType == 1)//布尔
                {
                    ParmValue = p1.Value.ParmValue.ToString().Trim();
                    ParmFormulaSP = p1.Value.ParmFormulaSP.ToString().Trim();
                    TempResult = 0;
                    // An empty value counts as 0. Any other text must parse as a byte, such as
                    // "1", or Convert.ToByte throws.
                    if (ParmValue != "")
                        TempResult = Convert.ToByte(ParmValue);
                    t_Bool boolValue = new t_Bool(TempResult);
                    if (ParmFormulaSP != "")
                    {
                        parmsCollection.Add(new TSDbParameter(ParmID, boolValue, true));
                        sb.Append("set @" + ParmID + "=" + ParmFormulaSP);
                        inParm.Add(ParmID);
                    }
                    else
                    {
                        parmsCollection.Add(new TSDbParameter(ParmID, boolValue));
                    }
                }
                else if (DoorParmDBType == 2)//整数
                {
                    ParmValue = p1.Value.ParmValue.ToString().Trim();
                    ParmFormulaSP = p1.Value.ParmFormulaSP.ToString().Trim();
                    LongResult = 0;
                    if (ParmValue != "")
                        LongResult = Convert.ToInt64(Math.Round(Convert.ToDecimal(ParmValue), 0, MidpointRounding.AwayFromZero));
                    // When kq is 2, the whole number is sent as t_BigID. Otherwise it is widened
                    // back to a decimal and sent as t_Qty, so the formula still sees the rounded
                    // value.
                    if (kq == 2)
                    {
                        t_BigID bigValue = new t_BigID(LongResult);
                        if (ParmFormulaSP != "")
                        {
                            parmsCollection.Add(new TSDbParameter(ParmID, bigValue, true));
                            sb.Append("set @" + ParmID + "=" + ParmFormulaSP);
                            inParm.Add(ParmID);
                        }
                        else
                        {
                            parmsCollection.Add(new TSDbParameter(ParmID, bigValue));
                        }
                    }
                    else
                    {
                        DecimalSum = 0;
                        if (ParmValue != "")
                            DecimalSum = Convert.ToDecimal(LongResult);
                        t_Qty sumValue = new t_Qty(DecimalSum);
                        if (ParmFormulaSP != "")
                        {
                            parmsCollection.Add(new TSDbParameter(ParmID, sumValue, true));
                            sb.Append("set @" + ParmID + "=" + ParmFormulaSP);
                            inParm.Add(ParmID);
                        }
                        else
                        {
                            parmsCollection.Add(new TSDbParameter(ParmID, sumValue));
                        }
                    }
                }
                else if (DoorParmDBType == 3)//大浮点,保留两位小数
                {
                    ParmValue = p1.Value.ParmValue.ToString().Trim();
                    ParmFormulaSP = p1.Value.ParmFormulaSP.ToString().Trim();
                    DecimalResult = 0;
                    if (ParmValue != "")
                        DecimalResult = Convert.ToDecimal(ParmValue);
                    t_Qty qtyValue = new t_Qty(DecimalResult);
                    if (ParmFormulaSP != "")
                    {
                        parmsCollection.Add(new TSDbParameter(ParmID, qtyValue, true));
                        // The formula result is rounded to two decimals in SQL, so a result of
                        // 3.456 is stored as 3.460.
                        sb.Append("set @" + ParmID + "=round(" + ParmFormulaSP + ",2)");
                        inParm.Add(ParmID);
                    }
                    else
                    {
                        parmsCollection.Add(new TSDbParameter(ParmID, qtyValue));
                    }
                }
                else if (DoorParmDBType == 4)//日期
                {
                    ParmValue = p1.Value.ParmValue.ToString().Trim();
                    ParmFormulaSP = p1.Value.ParmFormulaSP.ToString().Trim();
                    // An empty date falls back to 1900-01-01, so the parameter always holds a
                    // date.
                    if (ParmValue != "")
                        DateResult = Convert.ToDateTime(ParmValue);
                    else
                        DateResult = Convert.ToDateTime("1900-01-01");
                    t_DTSmall dateValue = new t_DTSmall(DateResult);
                    if (ParmFormulaSP != "")
                    {
                        parmsCollection.Add(new TSDbParameter(ParmID, dateValue, true));
                        sb.Append("set @" + ParmID + "=" + ParmFormulaSP);
                        inParm.Add(ParmID);
                    }
                    else
                    {
                        parmsCollection.Add(new TSDbParameter(ParmID, dateValue));
                    }
                }
            }
            if (sb.ToString() != "")
            {
                // A failure is rethrown as a plain Exception that carries the message and the full
                // batch text, so the failing formula can be seen. The original exception type is
                // not kept.
                try
                {
                    ExecuteQuery(args, sb.ToString(), parmsCollection);
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("公式块计算错误:" + ex.Message + Environment.NewLine + sb.ToString());
                }
            }
            if (sb.ToString() != "")
            {
                // Only the IDs collected in inParm are written back, and they all came from this
                // same dictionary.
                foreach (string item1 in inParm)
                {
                    if (dictParmInfo.ContainsKey(item1))
                    {
                        if (dictParmInfo[item1].DoorParmDBType == 3)
                        {
                            // A null or empty result for a two-decimal entry becomes "0".
                            // Otherwise the value is written with two decimals, so 3.46 becomes
                            // "3.46" and 5 becomes "5.00".
                            if (((TSDbParameter)parmsCollection[item1]).Value == null || ((TSDbParameter)parmsCollection[item1]).Value.ToString() == "")
                            {
                                dictParmInfo[item1].ParmValue = "0";
                            }
                            else
                            {
                                dictParmInfo[item1].ParmValue = Convert.ToDecimal(((TSDbParameter)parmsCollection[item1]).Value).ToString("0.00");
                            }
                        }
                        else
                        {
                            dictParmInfo[item1].ParmValue = ((TSDbParameter)parmsCollection[item1]).Value.ToString();
                        }
                        // Emptying the formula makes a later call bind this entry as a plain value
                        // instead of computing it again.
                        dictParmInfo[item1].ParmFormulaSP = "";
                    }
                }
            }
        }
        /// <summary>
        /// Returns every column of SMInvoiceDetailSL for the given InvoiceDetailID, with the
        /// ExecuteQuery result cast to DataTable.
        /// </summary>
        public DataTable GetSMInvoiceDetailSL(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parmsCollection;
            string sqlCommand;
            parmsCollection = new TSDbParameterCollection();
            parmsCollection.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            sqlCommand = @" 
select *
from dbo.SMInvoiceDetailSL
where InvoiceDetailID = @InvoiceDetailID
";
            return (DataTable)ExecuteQuery(args, sqlCommand, parmsCollection);
        }
        /// <summary>
        /// Returns the SLMaterial rows that belong to one factory series ID.
        /// </summary>
        public DataTable GetSLMeterial(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection parmsCollection;
            string sqlCommand;
            parmsCollection = new TSDbParameterCollection();
            parmsCollection.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            sqlCommand = @" 
select *
from dbo.SLMaterial
where FactorySeriesID = @FactorySeriesID
";
            return (DataTable)ExecuteQuery(args, sqlCommand, parmsCollection);
        }

        /// <summary>
        /// Returns the MMAdjustPriceProject rows with the given ProjectID.
        /// </summary>
        public DataTable MMAdjustPriceProject_Get(DALExecuteArgs args, t_BigID ProjectID)
        {
            TSDbParameterCollection parmsCollection;
            string sqlCommand;
            parmsCollection = new TSDbParameterCollection();
            parmsCollection.Add(new TSDbParameter("ProjectID", ProjectID));

            sqlCommand = @" 
select *
from dbo.MMAdjustPriceProject
where ProjectID = @ProjectID
";
            return (DataTable)ExecuteQuery(args, sqlCommand, parmsCollection);
        }
        /// <summary>
        /// The left join keeps formula rows whose BOMDoorParmID has no match in MMBOMDoorParm, and
        /// for those rows BOMParmCode and BOMParmName come back null.
        /// </summary>
        public DataTable MMAdjustPriceBOMDoorFormula_Get(DALExecuteArgs args, t_BigID ProjectID)
        {
            TSDbParameterCollection parmsCollection;
            string sqlCommand;
            parmsCollection = new TSDbParameterCollection();
            parmsCollection.Add(new TSDbParameter("ProjectID", ProjectID));

            sqlCommand = @" 
select ap.*,bp.BOMParmCode,bp.BOMParmName
from dbo.MMAdjustPriceBOMDoorFormula ap
left join MMBOMDoorParm bp
    on ap.BOMDoorParmID=bp.BOMDoorParmID
where ProjectID = @ProjectID
";
            return (DataTable)ExecuteQuery(args, sqlCommand, parmsCollection);
        }
        /// <summary>
        /// Rows come back sorted by RowIndex, so callers get the detail lines in their stored
        /// order.
        /// </summary>
        public DataTable MMAdjustPriceBOMDoorDetail_Get(DALExecuteArgs args, t_BigID ProjectID)
        {
            TSDbParameterCollection parmsCollection;
            string sqlCommand;
            parmsCollection = new TSDbParameterCollection();
            parmsCollection.Add(new TSDbParameter("ProjectID", ProjectID));

            sqlCommand = @" 
select *
from dbo.MMAdjustPriceBOMDoorDetail
where ProjectID = @ProjectID
order by RowIndex
";
            return (DataTable)ExecuteQuery(args, sqlCommand, parmsCollection);
        }
        /// <summary>
        /// Adds the BDNCode name that matches AdjustNCodeItemID as AdjustPriceItemName. The left
        /// join keeps items with no matching code, and those items get a null name.
        /// </summary>
        public DataTable MMAdjustPriceItem_Get(DALExecuteArgs args, t_BigID ProjectID)
        {
            TSDbParameterCollection parmsCollection;
            string sqlCommand;
            parmsCollection = new TSDbParameterCollection();
            parmsCollection.Add(new TSDbParameter("ProjectID", ProjectID));

            sqlCommand = @" 
select ap.*,b.NCodeName AdjustPriceItemName
from dbo.MMAdjustPriceItem ap
left join BDNCode b
on ap.AdjustNCodeItemID=b.NCodeItemID
where ProjectID = @ProjectID
";
            return (DataTable)ExecuteQuery(args, sqlCommand, parmsCollection);
        }
    }
}

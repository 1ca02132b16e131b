/*
 * Reads door BOM formula data from SQL Server, has the database evaluate formula expressions, and
 * writes the results and generated formula text back to the detail, formula and image tables. Most
 * evaluation methods take parameters as parallel lists or a dictionary holding a code, a value as
 * text and a type code from 0 to 4 (string, bit, long, decimal, date). They convert each value
 * into the matching t_* wrapper and either bind it as a command parameter or write it into
 * DECLARE/SET text placed ahead of a SELECT. Formula and code text go into that SQL as written, so
 * they must be valid T-SQL expressions and identifiers. Instance state is small: a rounding
 * setting loaded on first use, and two image IDs set by SetCurrentSteelImageID that feed only the
 * error label of GetFormulaParmValue_All.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZENROVIO.IDALMM;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Diagnostics;

namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMBOMDoorCal : IDALMMBOMDoorCal
    {
        //计算方式为0四舍五入，1向下取整，2向上取整
        int nDigitFormulaType = -1;

        /// <summary>
        /// Image definition ID stored by SetCurrentSteelImageID. GetFormulaParmValue_All adds it to
        /// its error label only when it has a value. It keeps its value across calls until it is
        /// set again.
        /// </summary>
        t_BigID tSteelImageID;
        /// <summary>
        /// Image description row ID, stored and used in the same way as tSteelImageID.
        /// </summary>
        t_BigID tBOMDoorDetailImageID;

        /// <summary>
        /// 获取固定参数字典
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <returns></returns>
        public DataTable GetFixationParm(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            // The ID's Value is formatted straight into the SQL text in three places, so it is
            // normalised with IsNullToZero first.
            BOMDoorHeaderID.IsNullToZero();
            // The batch first looks up the item type of the header's item; if no item row is
            // found, @ItemType stays null and the else branch runs. When the type equals 20, every
            // MMBOMDoorParm row is returned, left-joined to this header's value and header-parm
            // rows. Parameters not assigned to the header therefore still appear, with null v.*
            // columns, and the header ID is emitted as a constant because v.BOMDoorHeaderID would
            // be null for them. Otherwise only parameters that have an MMBOMDoorHeaderParm row for
            // this header are returned. In both branches a missing MMBOMDoorParmValue becomes ''.
            string strSQL = string.Format(@"

declare @ItemType       t_Status
select @ItemType = ItemType
from dbo.MMItemBase i
    inner join dbo.MMBOMDoorHeader h on
        h.ItemNCodeID = i.NCodeItemID
where h.BOMDoorHeaderID =  {0}

if @ItemType = 20--包套公式将所有参数读出来
begin
    select	p.BOMDoorParmID,{0} as BOMDoorHeaderID,isnull(mp.BOMDoorParmValue,'') as BOMDoorParmValue,P.BOMParmCode,p.DoorParmDBType ,v.*,
            p.ParmDigitsType
    from dbo.MMBOMDoorParm p
        left outer join dbo.MMBOMDoorParmValue mp on
           mp.BOMDoorParmID = p.BOMDoorParmID and
           mp.BOMDoorHeaderID = {0}
        left outer join dbo.MMBOMDoorHeaderParm v on
           v.BOMDoorParmID = p.BOMDoorParmID and
           v.BOMDoorHeaderID = {0}
end
else
begin
    select	v.BOMDoorParmID,v.BOMDoorHeaderID,isnull(mp.BOMDoorParmValue,'') as BOMDoorParmValue,P.BOMParmCode,p.DoorParmDBType ,v.*,
            p.ParmDigitsType
    from    dbo.MMBOMDoorHeaderParm v
            left outer join dbo.MMBOMDoorParmValue mp on
                mp.BOMDoorParmID = v.BOMDoorParmID and
                mp.BOMDoorHeaderID = v.BOMDoorHeaderID
		    inner join dbo.MMBOMDoorParm p on
			    v.BOMDoorParmID = p.BOMDoorParmID
    where	v.BOMDoorHeaderID = {0}
end
", BOMDoorHeaderID.Value);
            // The caller gets a single table whichever branch ran; DoorParmDBType and
            // ParmDigitsType come from the parameter definition in both.
            return DBHelper.ExecuteQueryUnCommitted(args, strSQL);
        }

        /// <summary>
        /// 获取BOM中结算公式
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <returns></returns>
        public DataTable GetDoorFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            BOMDoorHeaderID.IsNullToZero();
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            // UNION ALL returns this header's own formulas together with the global ones whose
            // BOMDoorHeaderID is null. Nothing is de-duplicated, so a code defined both for the
            // header and globally comes back as two rows, and the caller decides which one to use.
            string strSQL = @"
select	*
from	dbo.MMBOMDoorFormula
where BOMDoorHeaderID = @BOMDoorHeaderID
union all
select	*
from	dbo.MMBOMDoorFormula
where BOMDoorHeaderID is null
            ";
            // Here the ID is bound as a parameter rather than formatted into the text, although it
            // was normalised in the same way.
            return DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
        }

        /// <summary>
        /// 获取BOM图示
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <returns></returns>
        public DataTable GetMMBOMDoorImage(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            BOMDoorHeaderID.IsNullToZero();
            string strSQL = @"
select *
from dbo.MMBOMDoorDetailImage
where	BOMDoorHeaderID = {0}";
            // The image rows of the header; the normalised ID is formatted into the text.
            strSQL = string.Format(strSQL, BOMDoorHeaderID.Value);
            return DBHelper.ExecuteQueryUnCommitted(args, strSQL);
        }

        /// <summary>
        /// 获取图示公式
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorDetailImageID"></param>
        /// <returns></returns>
        public DataTable GetMMBOMDoorImageFormula(DALExecuteArgs args, t_BigID BOMDoorDetailImageID)
        {
            BOMDoorDetailImageID.IsNullToZero();
            string strSQL = @"
select *
from dbo.MMBOMDoorDetailImageFormula
where	BOMDoorDetailImageID = {0}";
            // Formula rows of a single image row, selected by BOMDoorDetailImageID instead of by
            // header. These are the rows that UpdateImage and UpdateImage4Gen write back to.
            strSQL = string.Format(strSQL, BOMDoorDetailImageID.Value);
            return DBHelper.ExecuteQueryUnCommitted(args, strSQL);
        }

        /// <summary>
        /// 获取计算方式
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public int GetCalSBConfig(DALExecuteArgs args)
        {
            //计算方式为0四舍五入，1向下取整，2向上取整
            int nCalcDigitsType;

            TSDbParameterCollection parms = new TSDbParameterCollection();
            // Reads the override from SBConfigValue. @@ROWCOUNT is checked right after that
            // SELECT, so the SBConfig default is selected only when no override row exists. An
            // override row whose ConfigValue is null still counts as a row, so the default is not
            // read; the conversion below then turns the null into 1.
            string strSQL = " " +
            "\r\n" + "\r\n" + "select ConfigValue" +
            "\r\n" + "from SBConfigValue" +
            "\r\n" + "where ConfigKey = 'DigitFormulaType'" +
            "\r\n" + "if @@ROWCOUNT =0" +
            "\r\n" + "begin" +
            "\r\n" + "	select DefaultValue as ConfigValue" +
            "\r\n" + "	from SBConfig" +
            "\r\n" + "	where ConfigKey = 'DigitFormulaType'" +
            "\r\n" + "end" +
            "\r\n" + "";

            // Only the first row of the returned table is read, under the column name ConfigValue,
            // which both branches use.
            DataTable dtCalcDigit = DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);

            // Falls back to 1 when no row comes back or the value is null. Otherwise the value
            // goes through Convert.ToInt32, so "2" gives 2 and non-numeric text throws
            // FormatException.
            nCalcDigitsType = dtCalcDigit.Rows.Count > 0 ? Convert.ToInt32(dtCalcDigit.Rows[0]["ConfigValue"] == DBNull.Value ? 1 : dtCalcDigit.Rows[0]["ConfigValue"]) : 1;
            return nCalcDigitsType;
        }

        /// <summary>
        /// 通过列表形式传入参数值，让DB进行公式计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strCode">公式编码</param>
        /// <param name="strFormula">公式内容</param>
        /// <param name="lstAllParms">所有公式中的参数，包含固定参数和指定条件参数</param>
        /// <param name="lstParms">存储参数编码</param>
        /// <param name="lstParmsValue">存储对应参数值</param>
        /// <param name="listFixationDBType">存储对应参数类型</param>
        /// <returns></returns>
        public string GetFormulaParmValue(DALExecuteArgs args, string strCode, string strFormula, List<string> lstAllParms, List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType)
        {
            // 配置处理
            if (-1 == nDigitFormulaType)
            {
                // nDigitFormulaType starts at -1 and is loaded only on the first call. The setting
                // is therefore read once per instance, and later changes in the database are not
                // seen by this object. Only type 2 parameters depend on it.
                nDigitFormulaType = this.GetCalSBConfig(args);
            }

            string strResult = "";
            TSDbParameterCollection parms = new TSDbParameterCollection();

            // Every code the formula uses that has no value in lstParms is bound with a default
            // t_Desc value, so the SELECT does not fail on an undeclared variable. The code is
            // trimmed before the Contains check, but lstParms entries are compared as they are, so
            // they must already be trimmed to match.
            for (int nIndex = 0, nCount = lstAllParms.Count; nIndex < nCount; nIndex++)
            {
                string strParmCode = lstAllParms [nIndex].ToString().TrimEnd();
                if (!lstParms.Contains(strParmCode))
                {
                    TSDbParameter parm = new TSDbParameter(strParmCode, default(t_Desc));
                    parms.Add(parm);
                }
            }
            // lstParms, lstParmsValue and listFixationDBType are parallel lists read at the same
            // index, so the value and type lists must be at least as long as lstParms. A type code
            // outside 0 to 4 adds no parameter at all.
            for (int nIndex = 0, nCount = lstParms.Count; nIndex < nCount; nIndex++)
            {
                string strParmCode = lstParms [nIndex].ToString().TrimEnd();
                int nDBType = Convert.ToInt16(listFixationDBType [nIndex]);
                if (nDBType == 0)
                {
                    //字符型
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    // Strings are not converted; the text, with trailing spaces removed, is bound
                    // as t_nDesc.
                    t_nDesc nVarcharParmValue = new t_nDesc(strParmValueTemp);
                    TSDbParameter parm = new TSDbParameter(strParmCode, nVarcharParmValue);
                    parms.Add(parm);
                }
                else if (nDBType == 1)
                {
                    //bit
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    // Empty text gives 0. Anything else goes through Convert.ToByte, so "1" gives
                    // 1, "true" throws FormatException and "256" throws OverflowException.
                    byte bytExists = 0;
                    if (strParmValueTemp != "")
                    {
                        bytExists = Convert.ToByte(strParmValueTemp);
                    }
                    t_Bool nBitParmValue = new t_Bool(bytExists);
                    TSDbParameter parm = new TSDbParameter(strParmCode, nBitParmValue);
                    parms.Add(parm);
                }
                else if (nDBType == 2)
                {
                    //长整型
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    long nBigintParmValue = 0;
                    if (strParmValueTemp != "")
                    {
                        // Long values are parsed as decimal and rounded half away from zero before
                        // conversion: "2.5" becomes 3, "-2.5" becomes -3 and "2.4" becomes 2.
                        // Empty text stays 0.
                        nBigintParmValue = Convert.ToInt64(Math.Round(Convert.ToDecimal(strParmValueTemp), 0, MidpointRounding.AwayFromZero));
                    }
                    // With setting 2 the rounded value is bound as t_BigID. With any other setting
                    // it is converted back to decimal and bound as t_Qty. The number is whole
                    // either way; only the SQL type of the parameter differs.
                    if (nDigitFormulaType == 2)
                    {
                        t_BigID nBigIDBigintParmValue = new t_BigID(nBigintParmValue);
                        TSDbParameter parm = new TSDbParameter(strParmCode, nBigIDBigintParmValue);
                        parms.Add(parm);
                    }
                    else
                    {
                        decimal decimalBigintParmValue = 0M;
                        if (strParmValueTemp != "")
                        {
                            decimalBigintParmValue = Convert.ToDecimal(nBigintParmValue);
                        }
                        t_Qty nQtyBigintParmValue = new t_Qty(decimalBigintParmValue);
                        TSDbParameter parm = new TSDbParameter(strParmCode, nQtyBigintParmValue);
                        parms.Add(parm);
                    }
                }
                else if (nDBType == 3)
                {
                    //小数型
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    decimal decimalDecimalParmValue = 0;
                    if (strParmValueTemp != "")
                    {
                        // Decimal text is parsed as it is, with no rounding; empty text gives 0.
                        decimalDecimalParmValue = Convert.ToDecimal(strParmValueTemp);
                    }
                    t_Qty nQtyDecimalParmValue = new t_Qty(decimalDecimalParmValue);
                    TSDbParameter parm = new TSDbParameter(strParmCode, nQtyDecimalParmValue);
                    parms.Add(parm);
                }
                else if (nDBType == 4)
                {
                    //日期型

                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    DateTime? dateDatetimeParmValue;
                    if (strParmValueTemp != "")
                    {
                        // Non-empty text is parsed by Convert.ToDateTime using the current
                        // culture.
                        dateDatetimeParmValue = Convert.ToDateTime(strParmValueTemp);
                    }
                    else
                    {
                        // An empty date is bound as 1900-01-01 rather than null.
                        dateDatetimeParmValue = Convert.ToDateTime("1900-01-01");
                    }
                    t_DTSmall nDatetimeParmValue = new t_DTSmall(dateDatetimeParmValue);
                    TSDbParameter parm = new TSDbParameter(strParmCode, nDatetimeParmValue);
                    parms.Add(parm);
                }
            }

            // The whole evaluation is a single SELECT whose column alias is strCode. The code must
            // therefore be a valid column name, and the formula text may refer to any parameter
            // bound above as @name.
            string strSQL = " select " + strFormula + " as " + strCode;

            try
            {
                using (DataTable dtResult = DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms))
                {
                    // Reads the single row the SELECT returns, looking the value up by the alias.
                    // A null result becomes an empty string through DBNull's ToString.
                    strResult = dtResult.Rows [0] [strCode].ToString().TrimEnd();
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether from the database or from the lookup, is rethrown as a
                // plain Exception carrying the formula code and the original message text only.
                throw new Exception("公式[" + strCode + "]计算发生错误。错误信息：" + ex.Message);
            }

            return strResult;
        }

        /// <summary>
        /// 通过列表形式传入参数值，让DB进行公式计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="dictParmInfo">存储公式信息的字典。Dictionary(strCode,ParmCodeInfo)，
        /// 其中数值视情况计算后赋值到ParmValue中</param>
        public void GenFormulaParmValue(DALExecuteArgs args, ref Dictionary<string, ParmCodeInfo> dictParmInfo)
        {
            // 配置处理
            if (-1 == nDigitFormulaType)
            {
                // Loads the rounding setting once per instance, in the same way as the list-based
                // overload.
                nDigitFormulaType = this.GetCalSBConfig(args);
            }

            // A single parameter collection holds every dictionary entry, fixed or calculated,
            // because all the SET lines below run in one batch and may read each other's
            // variables.
            TSDbParameterCollection parms = new TSDbParameterCollection();

            //公式中需要结算的参数SQL块
            StringBuilder sbCalcParmSQL = new StringBuilder();

            //arrCalced里存的是已经计算过了的参数编码CodeName
            List<string> arrCalced = new List<string>();

            // Each entry becomes a parameter named after its trimmed key. If ParmFormulaSP is
            // non-empty, the parameter is added with the extra flag set to true, a "set @code =
            // formula" line is appended, and the code is recorded in arrCalced so its value can be
            // read back after execution. The SET lines run in the order the dictionary enumerates
            // its entries. A formula therefore sees another entry's calculated value only if that
            // entry's line came first; otherwise it reads whatever that parameter held before its
            // own SET ran.
            foreach (KeyValuePair<string, ParmCodeInfo> kvp in dictParmInfo)
            {
                string strCode = kvp.Key.ToString().TrimEnd();
                int nDBType = kvp.Value.DoorParmDBType;
                if (nDBType == 0)
                {
                    string strParmValueTemp = kvp.Value.ParmValue.ToString().TrimEnd();
                    string strParmSPTemp = kvp.Value.ParmFormulaSP.ToString().TrimEnd();

                    t_nDesc nVarcharParmValue = new t_nDesc(strParmValueTemp);

                    //如果公式不是一个固定的值，那么将公式放入sql中计算,否则直接从传进来的值中赋值。
                    if (strParmSPTemp != "")
                    {
                        parms.Add(new TSDbParameter(strCode, nVarcharParmValue, true));
                        sbCalcParmSQL.Append("set @" + strCode + "=" + strParmSPTemp);
                        sbCalcParmSQL.AppendLine();
                        arrCalced.Add(strCode);
                    }
                    else
                    {
                        parms.Add(new TSDbParameter(strCode, nVarcharParmValue));
                    }
                }
                else if (nDBType == 1)
                {
                    string strParmValueTemp = kvp.Value.ParmValue.ToString().TrimEnd();
                    string strParmSPTemp = kvp.Value.ParmFormulaSP.ToString().TrimEnd();
                    byte bytExists = 0;
                    if (strParmValueTemp != "")
                    {
                        bytExists = Convert.ToByte(strParmValueTemp);
                    }
                    t_Bool nBitParmValue = new t_Bool(bytExists);
                    if (strParmSPTemp != "")
                    {
                        parms.Add(new TSDbParameter(strCode, nBitParmValue, true));
                        sbCalcParmSQL.Append("set @" + strCode + "=" + strParmSPTemp);
                        sbCalcParmSQL.AppendLine();
                        arrCalced.Add(strCode);
                    }
                    else
                    {
                        parms.Add(new TSDbParameter(strCode, nBitParmValue));
                    }
                }
                else if (nDBType == 2)
                {
                    string strParmValueTemp = kvp.Value.ParmValue.ToString().TrimEnd();
                    string strParmSPTemp = kvp.Value.ParmFormulaSP.ToString().TrimEnd();
                    long nBigintParmValue = 0;
                    if (strParmValueTemp != "")
                    {
                        // Rounds half away from zero, and the setting chooses t_BigID or t_Qty,
                        // exactly as in the list-based overload.
                        nBigintParmValue = Convert.ToInt64(Math.Round(Convert.ToDecimal(strParmValueTemp), 0, MidpointRounding.AwayFromZero));
                    }
                    if (nDigitFormulaType == 2)
                    {
                        t_BigID nBigIDBigintParmValue = new t_BigID(nBigintParmValue);
                        if (strParmSPTemp != "")
                        {
                            parms.Add(new TSDbParameter(strCode, nBigIDBigintParmValue, true));
                            sbCalcParmSQL.Append("set @" + strCode + "=" + strParmSPTemp);
                            sbCalcParmSQL.AppendLine();
                            arrCalced.Add(strCode);
                        }
                        else
                        {
                            parms.Add(new TSDbParameter(strCode, nBigIDBigintParmValue));
                        }
                    }
                    else
                    {
                        decimal decimalBigintParmValue = 0M;
                        if (strParmValueTemp != "")
                        {
                            decimalBigintParmValue = Convert.ToDecimal(nBigintParmValue);
                        }
                        t_Qty nQtyBigintParmValue = new t_Qty(decimalBigintParmValue);
                        if (strParmSPTemp != "")
                        {
                            parms.Add(new TSDbParameter(strCode, nQtyBigintParmValue, true));
                            sbCalcParmSQL.Append("set @" + strCode + "=" + strParmSPTemp);
                            sbCalcParmSQL.AppendLine();
                            arrCalced.Add(strCode);
                        }
                        else
                        {
                            parms.Add(new TSDbParameter(strCode, nQtyBigintParmValue));
                        }
                    }
                }
                else if (nDBType == 3)
                {
                    string strParmValueTemp = kvp.Value.ParmValue.ToString().TrimEnd();
                    string strParmSPTemp = kvp.Value.ParmFormulaSP.ToString().TrimEnd();
                    decimal decimalDecimalParmValue = 0;
                    if (strParmValueTemp != "")
                    {
                        decimalDecimalParmValue = Convert.ToDecimal(strParmValueTemp);
                    }
                    t_Qty nQtyDecimalParmValue = new t_Qty(decimalDecimalParmValue);
                    if (strParmSPTemp != "")
                    {
                        parms.Add(new TSDbParameter(strCode, nQtyDecimalParmValue, true));
                        // Decimal formulas are wrapped in round(...,2), so a formula that yields
                        // 12.345 stores 12.35 in the variable. Formulas of the other types keep
                        // their raw result.
                        sbCalcParmSQL.Append("set @" + strCode + "=" + "round(" + strParmSPTemp + ",2)");
                        sbCalcParmSQL.AppendLine();
                        arrCalced.Add(strCode);
                    }
                    else
                    {
                        parms.Add(new TSDbParameter(strCode, nQtyDecimalParmValue));
                    }
                }
                else if (nDBType == 4)
                {
                    string strParmValueTemp = kvp.Value.ParmValue.ToString().TrimEnd();
                    string strParmSPTemp = kvp.Value.ParmFormulaSP.ToString().TrimEnd();
                    DateTime? dateDatetimeParmValue;
                    if (strParmValueTemp != "")
                    {
                        dateDatetimeParmValue = Convert.ToDateTime(strParmValueTemp);
                    }
                    else
                    {
                        // Empty date text again falls back to 1900-01-01 as the starting value.
                        dateDatetimeParmValue = Convert.ToDateTime("1900-01-01");
                    }
                    t_DTSmall nDatetimeParmValue = new t_DTSmall(dateDatetimeParmValue);
                    if (strParmSPTemp != "")
                    {
                        parms.Add(new TSDbParameter(strCode, nDatetimeParmValue, true));
                        sbCalcParmSQL.Append("set @" + strCode + "=" + strParmSPTemp);
                        sbCalcParmSQL.AppendLine();
                        arrCalced.Add(strCode);
                    }
                    else
                    {
                        parms.Add(new TSDbParameter(strCode, nDatetimeParmValue));
                    }
                }
            }

            // 如果需要参数结算的语句不为空，则执行sql
            if (sbCalcParmSQL.ToString() != "")
            {
                try
                {
                    DBHelper.ExecuteNonQuery(args, CommandType.Text, sbCalcParmSQL.ToString(), parms, true);
                }
                catch (Exception ex)
                {
                    // A failure cannot be traced to one SET line, so the message lists every
                    // calculated code in the batch, joined by commas.
                    throw new Exception("公式块:[" + string.Join(",", arrCalced.ToArray()) + "] 错误:" + ex.Message);
                }
            }

            //取回计算后的参数值
            if (sbCalcParmSQL.ToString() != "")
            {
                // Keys were trimmed before they were added to arrCalced. A key stored with
                // trailing spaces is therefore not found here and is skipped, and its ParmValue
                // and ParmFormulaSP stay as they were.
                foreach (string Value in arrCalced)
                {
                    if (!dictParmInfo.ContainsKey(Value))
                    {
                        continue;
                    }

                    if (dictParmInfo [Value].DoorParmDBType == 3)
                    {
                        // Decimal results are written back as text with two decimals, so 3.5
                        // becomes "3.50". A null or empty parameter value becomes "0", because
                        // DBNull's text is empty.
                        dictParmInfo [Value].ParmValue = ((TSDbParameter) parms [Value]).Value == null || ((TSDbParameter) parms [Value]).Value.ToString() == "" ? "0" : Convert.ToDecimal(((TSDbParameter) parms [Value]).Value).ToString("0.00");
                    }
                    else
                    {
                        // Results of the other types are stored as their default ToString text.
                        dictParmInfo [Value].ParmValue = ((TSDbParameter) parms [Value]).Value.ToString();
                    }
                    // Clearing the formula marks the entry as fixed, so a later call with the same
                    // dictionary passes the calculated value in instead of calculating it again.
                    // ParmCodeInfo is a reference type, so the caller sees these writes through
                    // its own dictionary.
                    dictParmInfo [Value].ParmFormulaSP = "";
                }
            }
        }

        /// <summary>
        /// 通过列表形式传入参数值，让DB进行公式计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strCode"></param>
        /// <param name="strFormula"></param>
        /// <returns></returns>
        public string GetFormulaParmValueNotParm(DALExecuteArgs args, string strCode, string strFormula)
        {
            string strResult = "";
            // An empty formula returns an empty string without a database call; a formula made
            // only of spaces is not caught by this check.
            if (strFormula == "")
            {
                return strResult;
            }
            TSDbParameterCollection parms = new TSDbParameterCollection();
            // No parameters are bound, so the formula must be an expression that uses no
            // @variables.
            string strSQL = " select " + strFormula + " as " + strCode;
            DataTable dtResult = DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
            // The finally block disposes the result table even when the column lookup throws.
            try
            {
                strResult = dtResult.Rows [0] [strCode].ToString().TrimEnd();
            }
            finally
            {
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
            }
            return strResult;
        }

        /// <summary>
        /// 获取BOM明细表数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="lBOMDoorHeaderID"></param>
        /// <returns></returns>
        public DataTable GetBOMDoorDetail(DALExecuteArgs args, t_BigID lBOMDoorHeaderID)
        {
            lBOMDoorHeaderID.IsNullToZero();
            string strSQL = @"
select	*,n.NCodeName as BOMDoorStructNCodeName
from	dbo.MMBOMDoorDetail d
    inner join dbo.BDNCode n on
        n.NCodeItemID = d.BOMDoorStructID
where	BOMDoorHeaderID = {0}";
            // Detail rows are joined to BDNCode on BOMDoorStructID. Because the join is inner, a
            // detail whose structure ID has no BDNCode row is left out. The structure name is
            // added as BOMDoorStructNCodeName next to every detail column.
            strSQL = string.Format(strSQL, lBOMDoorHeaderID.Value);
            return DBHelper.ExecuteQueryUnCommitted(args, strSQL);
        }

        /// <summary>
        /// 获取BOM明细属性公式
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <returns></returns>
        public DataTable GetBOMDoorDetailFew(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            BOMDoorHeaderID.IsNullToZero();
            string strSQL = @"
select	ItemAttrib1Formula,ItemAttrib2Formula,ItemAttrib3Formula,	ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ItemAttrib7Formula
from	dbo.MMBOMDoorDetail d
where	BOMDoorHeaderID = {0}";
            // Returns only the seven attribute formula columns, one row per detail of the header,
            // without the detail IDs.
            strSQL = string.Format(strSQL, BOMDoorHeaderID.Value);
            return DBHelper.ExecuteQueryUnCommitted(args, strSQL);
        }


        public DataTable GetChildBOMDoorDetail(DALExecuteArgs args, t_BigID lChildBOMDoorHeaderID)
        {
            lChildBOMDoorHeaderID.IsNullToZero();
            string strSQL = @"
select * 
from dbo.MMChildBOMDoorDetail
where ChildBOMDoorHeaderID={0}";
            // Child detail rows, selected by the child header ID after the same ID normalisation
            // the other readers use.
            strSQL = string.Format(strSQL, lChildBOMDoorHeaderID.Value);
            return DBHelper.ExecuteQueryUnCommitted(args, strSQL);
        }

        /// <summary>
        /// 获取BOM表头
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <returns></returns>
        public DataTable GetBOMDoorHeader(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            // The ID is bound without normalisation. The inner join to MMItemBase means a header
            // whose item row is missing gives an empty table.
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            string strSQL = @"
select	n.NCodeName as ItemNCodeName,DoorPriceQtyFormula
from	dbo.MMBOMDoorHeader h
    inner join dbo.MMItemBase n on
        n.NCodeItemID = h.ItemNCodeID
where	BOMDoorHeaderID = @BOMDoorHeaderID";
            return DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
        }

        /// <summary>
        /// 获取BOM约束条件
        /// </summary>
        /// <param name="args"></param>
        /// <param name="lBOMDoorHeaderID"></param>
        /// <returns></returns>
        public t_Formula GetBOMDoorConstraint(DALExecuteArgs args, t_BigID lBOMDoorHeaderID)
        {
            // The result stays default(t_Formula) unless the header row exists and
            // BOMDoorUseConstraint is non-empty and non-zero. A flag of "1" returns the stored
            // BOMDoorConstraint text; "0" or an empty flag returns the default. A non-numeric flag
            // throws from Convert.ToInt16.
            t_Formula BOMDoorConstraint = default(t_Formula);
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", lBOMDoorHeaderID));
            string strSQL = @"
select	BOMDoorUseConstraint,BOMDoorConstraint,n.NCodeName as ItemNCodeName
from	dbo.MMBOMDoorHeader h
    inner join dbo.MMItemBase n on
        n.NCodeItemID = h.ItemNCodeID
where	BOMDoorHeaderID = @BOMDoorHeaderID";
            // The finally block below disposes this table even when the flag conversion throws.
            DataTable dtBom = DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
            try
            {
                if (dtBom.Rows.Count > 0)
                {
                    int IsUseConstraint = 0;
                    DataRow drBom = dtBom.Rows [0];
                    if (drBom ["BOMDoorUseConstraint"].ToString().TrimEnd() != "")
                    {
                        IsUseConstraint = Convert.ToInt16(drBom ["BOMDoorUseConstraint"]);
                    }
                    if (IsUseConstraint != 0)
                    {
                        BOMDoorConstraint = new t_Formula(drBom ["BOMDoorConstraint"].ToString().TrimEnd());
                    }
                }
            }
            finally
            {
                if (dtBom != null)
                {
                    dtBom.Dispose();
                }
            }
            return BOMDoorConstraint;
        }

        /// <summary>
        /// 更新计算结果的参数计算公式
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <param name="listFormulaParmCode"></param>
        /// <param name="listFormulaParmValue"></param>
        /// <param name="listFormulaParmType"></param>
        /// <param name="listFixationParmFormula"></param>
        public void UpdateDetailFormula(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID, List<string> listFormulaParmCode, List<string> listFormulaParmValue, List<int> listFormulaParmType, List<string> listFixationParmFormula)
        {
            // The statements for all codes are joined into one batch and run by a single call at
            // the end. Each code has two parameters, and all codes share one @BOMDoorHeaderID.
            string strSQL = "";

            TSDbParameterCollection parms = new TSDbParameterCollection();

            for (int nIndex = 0, nCount = listFormulaParmCode.Count; nIndex < nCount; nIndex++)
            {
                string strCode = listFormulaParmCode [nIndex].ToString().TrimEnd();
                int nDBType = Convert.ToInt16(listFormulaParmType [nIndex]);
                string strParmSPTemp = listFixationParmFormula [nIndex].ToString().TrimEnd();
                // Each code gets a second parameter name for its generated formula: code W uses @W
                // for the value and @W_ParmFormula for the formula text. A code listed twice would
                // add two parameters with the same name.
                string strCodeParmFormula = strCode + "_ParmFormula";

                // Creates the simulated value row when none exists for this header and code. The
                // insert selects from MMBOMDoorFormula by code alone, so every formula row with
                // that code, whether it belongs to the header or is global, gets a row for this
                // header.
                strSQL = strSQL + @"
if not exists(
    select 1 
    from dbo.MMBOMDoorFormulaSimValue v
        inner join dbo.MMBOMDoorFormula f on
            v.BOMDoorFormulaID = f.BOMDoorFormulaID
    where	v.BOMDoorHeaderID = @BOMDoorHeaderID and
			FormulaCode ='" + strCode + @"' )
begin
    insert dbo.MMBOMDoorFormulaSimValue(BOMDoorHeaderID,BOMDoorFormulaID)
    select @BOMDoorHeaderID,BOMDoorFormulaID
    from dbo.MMBOMDoorFormula
    where FormulaCode ='" + strCode + @"'
end

";

                if (nDBType == 0)
                {
                    string strParmValueTemp = listFormulaParmValue [nIndex].ToString().TrimEnd();
                    t_nDesc parmValue = new t_nDesc(strParmValueTemp);
                    // String values go straight into FormulaValue; the other types below are cast
                    // to nvarchar(100) first.
                    strSQL = strSQL + @"
Update	v
set v.FormulaValue = @" + strCode + @"
from dbo.MMBOMDoorFormulaSimValue v
    inner join dbo.MMBOMDoorFormula f on
        v.BOMDoorFormulaID = f.BOMDoorFormulaID
where	v.BOMDoorHeaderID = @BOMDoorHeaderID and 
				FormulaCode ='" + strCode + @"'";
                    // Stores the generated formula and the code's position in the list as
                    // ParmFormulaSeq, so the first code gets 0. The update applies both to the
                    // header's own row and to any global row with the same code.
                    strSQL = strSQL + @"
Update	dbo.MMBOMDoorFormula
set ParmFormulaGen = @" + strCodeParmFormula + @",
	ParmFormulaSeq = " + nIndex.ToString().TrimEnd() + " where	(BOMDoorHeaderID = @BOMDoorHeaderID or BOMDoorHeaderID is null) and FormulaCode ='" + strCode + "'";
                    parms.Add(new TSDbParameter(strCode, parmValue));
                    parms.Add(new TSDbParameter(strCodeParmFormula, new t_nText(strParmSPTemp)));
                }
                else if (nDBType == 1)
                {
                    string strParmValueTemp = listFormulaParmValue [nIndex].ToString().TrimEnd();
                    byte bytExists = 0;
                    if (strParmValueTemp != "")
                    {
                        bytExists = Convert.ToByte(strParmValueTemp);
                    }
                    t_Bool parmValue = new t_Bool(bytExists);
                    strSQL = strSQL + @"
Update	v
set v.FormulaValue = cast (@" + strCode + @" as nvarchar(100))
from dbo.MMBOMDoorFormulaSimValue v
    inner join dbo.MMBOMDoorFormula f on
        v.BOMDoorFormulaID = f.BOMDoorFormulaID
where	v.BOMDoorHeaderID = @BOMDoorHeaderID and 
				FormulaCode ='" + strCode + @"'";
                    strSQL = strSQL + @"

Update	dbo.MMBOMDoorFormula
set ParmFormulaGen = @" + strCodeParmFormula + @",
	ParmFormulaSeq = " + nIndex.ToString().TrimEnd() + " where	(BOMDoorHeaderID = @BOMDoorHeaderID or BOMDoorHeaderID is null) and FormulaCode ='" + strCode + "'";
                    parms.Add(new TSDbParameter(strCode, parmValue));
                    parms.Add(new TSDbParameter(strCodeParmFormula, new t_nText(strParmSPTemp)));
                }
                else if (nDBType == 2)
                {
                    string strParmValueTemp = listFormulaParmValue [nIndex].ToString().TrimEnd();
                    long nBigintParmValue = 0;
                    if (strParmValueTemp != "")
                    {
                        // This uses Convert.ToInt64 on the decimal, which rounds half to even:
                        // "2.5" becomes 2 and "3.5" becomes 4. The value is always bound as
                        // t_BigID, whatever the rounding setting is.
                        nBigintParmValue = Convert.ToInt64(Convert.ToDecimal(strParmValueTemp));
                    }
                    t_BigID parmValue = new t_BigID(nBigintParmValue);
                    strSQL = strSQL + @"
Update	v
set v.FormulaValue = cast (@" + strCode + @" as nvarchar(100))
from dbo.MMBOMDoorFormulaSimValue v
    inner join dbo.MMBOMDoorFormula f on
        v.BOMDoorFormulaID = f.BOMDoorFormulaID
where	v.BOMDoorHeaderID = @BOMDoorHeaderID and 
				FormulaCode ='" + strCode + @"'";
                    strSQL = strSQL + @"
Update	dbo.MMBOMDoorFormula
set ParmFormulaGen = @" + strCodeParmFormula + @",
	ParmFormulaSeq = " + nIndex.ToString().TrimEnd() + " where	(BOMDoorHeaderID = @BOMDoorHeaderID or BOMDoorHeaderID is null) and FormulaCode ='" + strCode + "'";
                    parms.Add(new TSDbParameter(strCode, parmValue));
                    parms.Add(new TSDbParameter(strCodeParmFormula, new t_nText(strParmSPTemp)));
                }
                else if (nDBType == 3)
                {
                    string strParmValueTemp = listFormulaParmValue [nIndex].ToString().TrimEnd();
                    decimal decimalDecimalParmValue = 0;
                    if (strParmValueTemp != "")
                    {
                        decimalDecimalParmValue = Convert.ToDecimal(strParmValueTemp);
                    }
                    t_Qty parmValue = new t_Qty(decimalDecimalParmValue);
                    strSQL = strSQL + @"
Update	v
set v.FormulaValue = cast (@" + strCode + @" as nvarchar(100))
from dbo.MMBOMDoorFormulaSimValue v
    inner join dbo.MMBOMDoorFormula f on
        v.BOMDoorFormulaID = f.BOMDoorFormulaID
where	v.BOMDoorHeaderID = @BOMDoorHeaderID and 
				FormulaCode ='" + strCode + @"'";
                    strSQL = strSQL + @"
Update	dbo.MMBOMDoorFormula
set ParmFormulaGen =  @" + strCodeParmFormula + @",
	ParmFormulaSeq = " + nIndex.ToString().TrimEnd() + " where	(BOMDoorHeaderID = @BOMDoorHeaderID or BOMDoorHeaderID is null) and FormulaCode ='" + strCode + "'";
                    parms.Add(new TSDbParameter(strCode, parmValue));
                    parms.Add(new TSDbParameter(strCodeParmFormula, new t_nText(strParmSPTemp)));
                }
                else if (nDBType == 4)
                {
                    string strParmValueTemp = listFormulaParmValue [nIndex].ToString().TrimEnd();
                    DateTime? dateDatetimeParmValue;
                    if (strParmValueTemp != "")
                    {
                        dateDatetimeParmValue = Convert.ToDateTime(strParmValueTemp);

                    }
                    else
                    {
                        // An empty date becomes default(DateTime), that is 0001-01-01, not the
                        // 1900-01-01 used by the evaluation methods.
                        dateDatetimeParmValue = default(DateTime);
                    }
                    t_DTSmall parmValue = new t_DTSmall(dateDatetimeParmValue);
                    strSQL = strSQL + @"
Update	v
set v.FormulaValue = cast (@" + strCode + @" as nvarchar(100)) 
from dbo.MMBOMDoorFormulaSimValue v
    inner join dbo.MMBOMDoorFormula f on
        v.BOMDoorFormulaID = f.BOMDoorFormulaID
where	v.BOMDoorHeaderID = @BOMDoorHeaderID and 
				FormulaCode ='" + strCode + @"'";
                    strSQL = strSQL + @"
Update	dbo.MMBOMDoorFormula
set ParmFormulaGen = @" + strCodeParmFormula + @",
	ParmFormulaSeq = " + nIndex.ToString().TrimEnd() + " where	(BOMDoorHeaderID = @BOMDoorHeaderID or BOMDoorHeaderID is null) and FormulaCode ='" + strCode + "'";
                    parms.Add(new TSDbParameter(strCode, parmValue));
                    parms.Add(new TSDbParameter(strCodeParmFormula, new t_nText(strParmSPTemp)));
                }
            }

            // Added once after the loop; every statement in the batch reads the same
            // @BOMDoorHeaderID.
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            // An empty code list leaves strSQL empty, so no database call is made.
            if (strSQL != "")
            {
                DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, false);
            }
        }

        /// <summary>
        /// 更新计算结果的参数计算公式
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <param name="listFormulaParmCode"></param>
        /// <param name="listFixationParmFormula"></param>
        public void UpdateDetailFormula4Gen(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID,
            List<string> listFormulaParmCode,
            List<string> listFixationParmFormula)
        {
            // Runs the same loop as UpdateDetailFormula but writes only ParmFormulaGen and
            // ParmFormulaSeq, binding the formula as t_Formula. The update is limited to rows of
            // this header, so global formula rows with a null header ID are not touched, and no
            // simulated value rows are created.
            string strSQL = "";

            TSDbParameterCollection parms = new TSDbParameterCollection();
            for (int nIndex = 0,
                nCount = listFormulaParmCode.Count; nIndex < nCount; nIndex++)
            {
                string strCode = listFormulaParmCode [nIndex].ToString().TrimEnd();
                string strParmSPTemp = listFixationParmFormula [nIndex].ToString().TrimEnd();
                string strCodeParmFormula = strCode + "_ParmFormula";

                strSQL = strSQL + @"
Update	dbo.MMBOMDoorFormula
set	ParmFormulaGen = @" + strCodeParmFormula + @",
	ParmFormulaSeq = " + nIndex.ToString().TrimEnd() + " where	BOMDoorHeaderID = @BOMDoorHeaderID and " +
                @"
				FormulaCode ='" + strCode + "'";
                parms.Add(new TSDbParameter(strCodeParmFormula, new t_Formula(strParmSPTemp)));
            }

            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            if (strSQL != "")
            {
                DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, false);
            }
        }

        /// <summary>
        /// 更新BOM图示IteMqty值，图示公式值
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="lngBOMDoorHeaderID"></param>
        /// <param name="BOMDoorDetailImageID"></param>
        /// <param name="listFormulaParmCode"></param>
        /// <param name="listFormulaParmValue"></param>
        /// <param name="listImageFormula"></param>
        public void UpdateImage(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID lngBOMDoorHeaderID, t_BigID BOMDoorDetailImageID,
            List<string> listFormulaParmCode,
            List<string> listFormulaParmValue,
            List<string> listImageFormula)
        {
            // Builds a single batch with one UPDATE per code. Each value is parsed as decimal,
            // with empty text giving 0, and bound as t_Qty. Each code also gets a
            // @code_ParmFormula parameter holding its image formula.
            string strSQL = "";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            for (int nIndex = 0,
                nCount = listFormulaParmCode.Count; nIndex < nCount; nIndex++)
            {
                string strCode = listFormulaParmCode [nIndex].ToString().TrimEnd();
                string strParmValueTemp = listFormulaParmValue [nIndex].ToString().TrimEnd();
                string strImageFormulaSP = listImageFormula [nIndex].ToString().TrimEnd();
                string strCodeParmFormula = strCode + "_ParmFormula";
                //处理值
                decimal decimalDecimalParmValue = 0;
                if (strParmValueTemp != "")
                {
                    decimalDecimalParmValue = Convert.ToDecimal(strParmValueTemp);
                }
                t_Qty parmValue = new t_Qty(decimalDecimalParmValue);
                // A code that does not start with the prefix 图示 updates the length row of this
                // image whose DoorImageLenCode matches, but only if that row has a non-empty
                // DoorImageLenFormula; ImageFormulaSeq records the list position. A code with the
                // prefix updates the image row's child item quantity instead. Several such codes
                // overwrite the same row, so the last one in the list wins.
                if (!strCode.StartsWith("图示"))
                {
                    strSQL = strSQL + @"
Update	dbo.MMBOMDoorDetailImageFormula
set DoorImageLenValue = @" + strCode +
                             @"  ,
	DoorImageLenFormulaGen = @" + strCodeParmFormula +
                             @",
    ImageFormulaSeq = " + nIndex.ToString() + @"
where	BOMDoorDetailImageID = @BOMDoorDetailImageID and 
		isnull(DoorImageLenFormula,'') <>'' and
	DoorImageLenCode ='" + strCode + "'";
                }
                else
                {
                    strSQL = strSQL + @"
Update	dbo.MMBOMDoorDetailImage
set ChildItemQtyValue = @" + strCode + @",
	ChildItemQtyFormulaGen = @" + strCodeParmFormula +
                             @"
where	BOMDoorDetailImageID = @BOMDoorDetailImageID";
                }
                parms.Add(new TSDbParameter(strCode, parmValue));
                parms.Add(new TSDbParameter(strCodeParmFormula, new t_Formula(strImageFormulaSP)));
            }

            // The image ID is bound once and shared by every statement; an empty code list makes
            // no database call.
            parms.Add(new TSDbParameter("BOMDoorDetailImageID", BOMDoorDetailImageID));

            if (strSQL != "")
            {
                DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, false);
            }
        }


        /// <summary>
        /// 更新BOM图示IteMqty值，图示公式值
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <param name="BOMDoorDetailImageID"></param>
        /// <param name="listFormulaParmCode"></param>
        /// <param name="listImageFormula"></param>
        public void UpdateImage4Gen(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMDoorHeaderID, t_BigID BOMDoorDetailImageID,
            List<string> listFormulaParmCode,
            List<string> listImageFormula)
        {
            string strSQL = "";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            for (int nIndex = 0,
                nCount = listFormulaParmCode.Count; nIndex < nCount; nIndex++)
            {
                string strCode = listFormulaParmCode [nIndex].ToString().TrimEnd();
                string strImageFormulaSP = listImageFormula [nIndex].ToString().TrimEnd();
                string strCodeParmFormula = strCode + "_ParmFormula";
                decimal decimalDecimalParmValue = 0;
                t_Qty parmValue = new t_Qty(decimalDecimalParmValue);
                // Routes codes by the 图示 prefix just as UpdateImage does, but writes only the
                // generated formula columns; values and sequence numbers are left as they are.
                if (!strCode.StartsWith("图示"))
                {
                    strSQL = strSQL + @"
Update	dbo.MMBOMDoorDetailImageFormula
set DoorImageLenFormulaGen = @" + strCodeParmFormula +
                             @"
where	BOMDoorDetailImageID = @BOMDoorDetailImageID and 
		isnull(DoorImageLenFormula,'') <>'' and
	DoorImageLenCode ='" + strCode + "'";
                }
                else
                {
                    strSQL = strSQL + @"
Update	dbo.MMBOMDoorDetailImage
set	ChildItemQtyFormulaGen = @" + strCodeParmFormula +
                             @"
where	BOMDoorDetailImageID = @BOMDoorDetailImageID";
                }
                parms.Add(new TSDbParameter(strCodeParmFormula, new t_Formula(strImageFormulaSP)));
            }
            parms.Add(new TSDbParameter("BOMDoorDetailImageID", BOMDoorDetailImageID));

            if (strSQL != "")
            {
                // All formula updates for the image run together as one batch.
                DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, false);
            }
        }


        /// <summary>
        /// 更新计算结果到BOMDetail
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="BomDetailID"></param>
        /// <param name="decItemAttrib1"></param>
        /// <param name="decItemAttrib2"></param>
        /// <param name="decItemAttrib3"></param>
        /// <param name="strItemAttrib4"></param>
        /// <param name="strItemAttrib5"></param>
        /// <param name="strItemAttrib6"></param>
        /// <param name="decChildItemQty"></param>
        /// <param name="decChildItemSndQty"></param>
        /// <param name="decBOMDoorAddPriceValue"></param>
        /// <param name="decChildSndUOMRate"></param>
        /// <param name="decBOMDoorAddPrice"></param>
        public void UpdateBOMDoorDetail(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName
                                         , t_BigID BomDetailID
                                         , t_Qty decItemAttrib1, t_Qty decItemAttrib2, t_Qty decItemAttrib3
                                         , t_nDesc strItemAttrib4, t_nDesc strItemAttrib5, t_nDesc strItemAttrib6
                                         , t_Qty decChildItemQty, t_Qty decChildItemSndQty, t_Price decBOMDoorAddPriceValue
                                         , t_Float decChildSndUOMRate, t_Price decBOMDoorAddPrice
                                         , t_BigID GTStyleValue, t_BigID GTFittingValue,
                                         t_nDesc GTModelValue
                                         , string strItemAttrib1Formula4Gen
                                         , string strItemAttrib2Formula4Gen
                                         , string strItemAttrib3Formula4Gen
                                         , string strItemAttrib4Formula4Gen
                                         , string strItemAttrib5Formula4Gen
                                         , string strItemAttrib6Formula4Gen
                                         , string strChildItemQtyFormula4Gen
                                         , string strGTStyleFormula4Gen
                                         , string strGTFittingFormula4Gen
                                         , string strGTModelFormula4Gen
                                         )
        {
            // The seven generated formula strings are bound as t_Formula and the three GT formulas
            // as t_nDesc; the calculated values arrive already typed from the caller.
            t_Formula formulaItemAttrib1FormulaGen = new t_Formula(strItemAttrib1Formula4Gen);
            t_Formula formulaItemAttrib2FormulaGen = new t_Formula(strItemAttrib2Formula4Gen);
            t_Formula formulaItemAttrib3FormulaGen = new t_Formula(strItemAttrib3Formula4Gen);
            t_Formula formulaItemAttrib4FormulaGen = new t_Formula(strItemAttrib4Formula4Gen);
            t_Formula formulaItemAttrib5FormulaGen = new t_Formula(strItemAttrib5Formula4Gen);
            t_Formula formulaItemAttrib6FormulaGen = new t_Formula(strItemAttrib6Formula4Gen);
            t_Formula formulaChildItemQtyFormulaGen = new t_Formula(strChildItemQtyFormula4Gen);
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("SessionID", SessionID));
            parms.Add(new TSDbParameter("LoginName", LoginName));
            parms.Add(new TSDbParameter("BomDetailID", BomDetailID));
            parms.Add(new TSDbParameter("ItemAttrib1", decItemAttrib1));
            parms.Add(new TSDbParameter("ItemAttrib2", decItemAttrib2));
            parms.Add(new TSDbParameter("ItemAttrib3", decItemAttrib3));
            parms.Add(new TSDbParameter("ItemAttrib4", strItemAttrib4));
            parms.Add(new TSDbParameter("ItemAttrib5", strItemAttrib5));
            parms.Add(new TSDbParameter("ItemAttrib6", strItemAttrib6));
            parms.Add(new TSDbParameter("ChildItemQty", decChildItemQty));
            parms.Add(new TSDbParameter("ChildItemSndQty", decChildItemSndQty));
            parms.Add(new TSDbParameter("BOMDoorAddPriceValue", decBOMDoorAddPriceValue));
            parms.Add(new TSDbParameter("ChildSndUOMRate", decChildSndUOMRate));
            // decBOMDoorAddPrice is written to the BOMDoorUnitPrice column, not to a column with
            // its own name.
            parms.Add(new TSDbParameter("BOMDoorAddPrice", decBOMDoorAddPrice));
            parms.Add(new TSDbParameter("ItemAttrib1FormulaGen", formulaItemAttrib1FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib2FormulaGen", formulaItemAttrib2FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib3FormulaGen", formulaItemAttrib3FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib4FormulaGen", formulaItemAttrib4FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib5FormulaGen", formulaItemAttrib5FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib6FormulaGen", formulaItemAttrib6FormulaGen));
            parms.Add(new TSDbParameter("ChildItemQtyFormulaGen", formulaChildItemQtyFormulaGen));
            parms.Add(new TSDbParameter("GTStyleFormula4Gen", new t_nDesc(strGTStyleFormula4Gen)));
            parms.Add(new TSDbParameter("GTFittingFormula4Gen", new t_nDesc(strGTFittingFormula4Gen)));
            parms.Add(new TSDbParameter("GTModelFormula4Gen", new t_nDesc(strGTModelFormula4Gen)));
            parms.Add(new TSDbParameter("GTStyleValue", GTStyleValue));
            parms.Add(new TSDbParameter("GTFittingValue", GTFittingValue));
            parms.Add(new TSDbParameter("GTModelValue", GTModelValue));

            // The batch first updates the detail values and then upserts the formula row.
            // @@rowcount is read right after the MMBOMDoorDetailFormu update, so the insert runs
            // only when that row did not exist yet. Both paths set the same sequence constants (0,
            // 1, 1, 1, 1) and clear the second-quantity and add-price formulas.
            string strSQL = @"
update	dbo.MMBOMDoorDetail
set	ItemAttrib1Value = @ItemAttrib1,
	ItemAttrib2Value = @ItemAttrib2,
	ItemAttrib3Value = @ItemAttrib3,
	ItemAttrib4Value = @ItemAttrib4,
	ItemAttrib5Value = @ItemAttrib5,
	ItemAttrib6Value = @ItemAttrib6,
	ChildItemQty = @ChildItemQty,
	ChildItemSndQty = @ChildItemSndQty,
	BOMDoorAddPriceValue = @BOMDoorAddPriceValue,
	ChildSndUOMRate = @ChildSndUOMRate,
	BOMDoorUnitPrice = @BOMDoorAddPrice,
    GTModelValue = @GTModelValue,
    GTStyleValue = @GTStyleValue,
    GTFittingValue = @GTFittingValue
where	BomDetailID = @BomDetailID

update dbo.MMBOMDoorDetailFormu
set	ItemAttrib1FormulaGen  = @ItemAttrib1FormulaGen,
	ItemAttrib2FormulaGen  = @ItemAttrib2FormulaGen,
	ItemAttrib3FormulaGen  = @ItemAttrib3FormulaGen,
	ItemAttrib4FormulaGen  = @ItemAttrib4FormulaGen,
	ItemAttrib5FormulaGen  = @ItemAttrib5FormulaGen,
	ItemAttrib6FormulaGen  = @ItemAttrib6FormulaGen,
	ChildItemQtyFormulaGen  = @ChildItemQtyFormulaGen,
    GTStyleFormula4Gen = @GTStyleFormula4Gen,
    GTFittingFormula4Gen = @GTFittingFormula4Gen,
    GTModelFormula4Gen = @GTModelFormula4Gen,
	ChildItemSndQtyFormulaGen  = '',
	BOMDoorAddPriceFormulaGen  = '',
	ChildItemQtySeq  = 0,
	ChildItemSndQtySeq  = 1,
	BOMDoorAddPriceSeq  = 1,
	ChildSndUOMRateSeq = 1,
	DoorUnitPriceCodeSeq  = 1
where	BomDetailID= @BomDetailID

if @@rowcount  = 0
begin
	insert	dbo.MMBOMDoorDetailFormu
	(BomDetailID, ItemAttrib1FormulaGen, ItemAttrib2FormulaGen, ItemAttrib3FormulaGen, ItemAttrib4FormulaGen, ItemAttrib5FormulaGen,
	ItemAttrib6FormulaGen, ChildItemQtyFormulaGen, ChildItemSndQtyFormulaGen, BOMDoorAddPriceFormulaGen, 
    GTStyleFormula4Gen,GTFittingFormula4Gen,GTModelFormula4Gen,
	ChildItemQtySeq, ChildItemSndQtySeq, BOMDoorAddPriceSeq, ChildSndUOMRateSeq, DoorUnitPriceCodeSeq)
values
(	@BomDetailID, @ItemAttrib1FormulaGen, @ItemAttrib2FormulaGen, @ItemAttrib3FormulaGen, @ItemAttrib4FormulaGen, @ItemAttrib5FormulaGen, 
	@ItemAttrib6FormulaGen, @ChildItemQtyFormulaGen, '', '',
    @GTStyleFormula4Gen,@GTFittingFormula4Gen,@GTModelFormula4Gen,
	0, 1, 1, 1, 1)
end
";

            // The value update and the formula upsert are sent together as one batch.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, false);
        }

        /// <summary>
        /// 更新计算结果到BOMDetail
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="LoginName"></param>
        /// <param name="BomDetailID"></param>
        /// <param name="strItemAttrib1Formula4Gen"></param>
        /// <param name="strItemAttrib2Formula4Gen"></param>
        /// <param name="strItemAttrib3Formula4Gen"></param>
        /// <param name="strItemAttrib4Formula4Gen"></param>
        /// <param name="strItemAttrib5Formula4Gen"></param>
        /// <param name="strItemAttrib6Formula4Gen"></param>
        /// <param name="strChildItemQtyFormula4Gen"></param>
        public void UpdateBOMDoorDetail4Gen(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BomDetailID
                                         , string strItemAttrib1Formula4Gen
                                         , string strItemAttrib2Formula4Gen
                                         , string strItemAttrib3Formula4Gen
                                         , string strItemAttrib4Formula4Gen
                                         , string strItemAttrib5Formula4Gen
                                         , string strItemAttrib6Formula4Gen
                                         , string strChildItemQtyFormula4Gen
            )
        {
            // Upserts only the formula row of the detail, like the second half of
            // UpdateBOMDoorDetail. It writes no values and does not set the GT formula columns on
            // either the update or the insert path.
            t_Formula formulaItemAttrib1FormulaGen = new t_Formula(strItemAttrib1Formula4Gen);
            t_Formula formulaItemAttrib2FormulaGen = new t_Formula(strItemAttrib2Formula4Gen);
            t_Formula formulaItemAttrib3FormulaGen = new t_Formula(strItemAttrib3Formula4Gen);
            t_Formula formulaItemAttrib4FormulaGen = new t_Formula(strItemAttrib4Formula4Gen);
            t_Formula formulaItemAttrib5FormulaGen = new t_Formula(strItemAttrib5Formula4Gen);
            t_Formula formulaItemAttrib6FormulaGen = new t_Formula(strItemAttrib6Formula4Gen);
            t_Formula formulaChildItemQtyFormulaGen = new t_Formula(strChildItemQtyFormula4Gen);
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("SessionID", SessionID));
            parms.Add(new TSDbParameter("LoginName", LoginName));
            parms.Add(new TSDbParameter("BomDetailID", BomDetailID));
            parms.Add(new TSDbParameter("ItemAttrib1FormulaGen", formulaItemAttrib1FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib2FormulaGen", formulaItemAttrib2FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib3FormulaGen", formulaItemAttrib3FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib4FormulaGen", formulaItemAttrib4FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib5FormulaGen", formulaItemAttrib5FormulaGen));
            parms.Add(new TSDbParameter("ItemAttrib6FormulaGen", formulaItemAttrib6FormulaGen));
            parms.Add(new TSDbParameter("ChildItemQtyFormulaGen", formulaChildItemQtyFormulaGen));


            string strSQL = @"
update dbo.MMBOMDoorDetailFormu
set	ItemAttrib1FormulaGen  = @ItemAttrib1FormulaGen,
	ItemAttrib2FormulaGen  = @ItemAttrib2FormulaGen,
	ItemAttrib3FormulaGen  = @ItemAttrib3FormulaGen,
	ItemAttrib4FormulaGen  = @ItemAttrib4FormulaGen,
	ItemAttrib5FormulaGen  = @ItemAttrib5FormulaGen,
	ItemAttrib6FormulaGen  = @ItemAttrib6FormulaGen,
	ChildItemQtyFormulaGen  = @ChildItemQtyFormulaGen,
	ChildItemSndQtyFormulaGen  = '',
	BOMDoorAddPriceFormulaGen  = '',
	ChildItemQtySeq  = 0,
	ChildItemSndQtySeq  = 1,
	BOMDoorAddPriceSeq  = 1,
	ChildSndUOMRateSeq = 1,
	DoorUnitPriceCodeSeq  = 1
where	BomDetailID= @BomDetailID

if @@rowcount  = 0
begin
	insert	dbo.MMBOMDoorDetailFormu
	(BomDetailID, ItemAttrib1FormulaGen, ItemAttrib2FormulaGen, ItemAttrib3FormulaGen, ItemAttrib4FormulaGen, ItemAttrib5FormulaGen,
	ItemAttrib6FormulaGen, ChildItemQtyFormulaGen, ChildItemSndQtyFormulaGen, BOMDoorAddPriceFormulaGen, 
	ChildItemQtySeq, ChildItemSndQtySeq, BOMDoorAddPriceSeq, ChildSndUOMRateSeq, DoorUnitPriceCodeSeq)
values
(	@BomDetailID, @ItemAttrib1FormulaGen, @ItemAttrib2FormulaGen, @ItemAttrib3FormulaGen, @ItemAttrib4FormulaGen, @ItemAttrib5FormulaGen, 
	@ItemAttrib6FormulaGen, @ChildItemQtyFormulaGen, '', '',
	0, 1, 1, 1, 1)
end
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, false);
        }

        /// <summary>
        /// 校验BOMDoor公式约束
        /// </summary>
        /// <param name="BOMDoorHeaderID"></param>
        /// <param name="BOMDoorConstraint"></param>
        public void VefiyBOMDoorConstraint(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName,
        t_BigID BOMDoorHeaderID,
        t_Formula BOMDoorConstraint,
         List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType)
        {
            // Binds the constraint's parameters by the same type codes as GetFormulaParmValue,
            // with two differences. Long values use Convert.ToInt64, which rounds half to even,
            // and are always bound as t_BigID. An empty date becomes default(DateTime).
            TSDbParameterCollection parms = new TSDbParameterCollection();
            for (int nIndex = 0, nCount = lstParms.Count; nIndex < nCount; nIndex++)
            {
                string strParm = lstParms [nIndex].ToString().TrimEnd();
                int nDBType = Convert.ToInt16(listFixationDBType [nIndex]);
                if (nDBType == 0)
                {
                    //字符型
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    t_nDesc nVarcharParmValue = new t_nDesc(strParmValueTemp);
                    parms.Add(new TSDbParameter(strParm, nVarcharParmValue));
                }
                else if (nDBType == 1)
                {
                    //bit
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    byte bytExists = 0;
                    if (strParmValueTemp != "")
                    {
                        bytExists = Convert.ToByte(strParmValueTemp);
                    }
                    t_Bool nBitParmValue = new t_Bool(bytExists);
                    parms.Add(new TSDbParameter(strParm, nBitParmValue));
                }
                else if (nDBType == 2)
                {
                    //长整型
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    long nBigintParmValue = 0;
                    if (strParmValueTemp != "")
                    {
                        nBigintParmValue = Convert.ToInt64(Convert.ToDecimal(strParmValueTemp));
                    }
                    t_BigID nBigIDBigintParmValue = new t_BigID(nBigintParmValue);
                    parms.Add(new TSDbParameter(strParm, nBigIDBigintParmValue));
                }
                else if (nDBType == 3)
                {
                    //小数型
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    decimal decimalDecimalParmValue = 0;
                    if (strParmValueTemp != "")
                    {
                        decimalDecimalParmValue = Convert.ToDecimal(strParmValueTemp);
                    }
                    t_Qty nQtyDecimalParmValue = new t_Qty(decimalDecimalParmValue);
                    parms.Add(new TSDbParameter(strParm, nQtyDecimalParmValue));
                }
                else if (nDBType == 4)
                {
                    //日期型
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    DateTime? dateDatetimeParmValue = default(DateTime);
                    if (strParmValueTemp != "")
                    {
                        dateDatetimeParmValue = Convert.ToDateTime(strParmValueTemp);
                    }
                    t_DTSmall nDatetimeParmValue = new t_DTSmall(dateDatetimeParmValue);
                    parms.Add(new TSDbParameter(strParm, nDatetimeParmValue));
                }
            }


            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            // @BOMDoorConstraint is bound so that the failure branch has a variable to overwrite
            // with the stored text before passing it to raiserror.
            parms.Add(new TSDbParameter("BOMDoorConstraint", BOMDoorConstraint));

            // The constraint text is placed in the batch as the IF condition. A true condition
            // passes silently. A false or unknown result, such as a comparison with null, leaves
            // @IsPassConstraint at 0; the stored constraint text is then read back from the header
            // and raiserror fires with severity 11, which the SQL client reports as an error.
            string strSQL = @" 			
declare	@IsPassConstraint	t_Bool

if	" + BOMDoorConstraint.Value.ToString().TrimEnd() + @"	 set	@IsPassConstraint = 1
else
	set	@IsPassConstraint = 0

if	isnull ( @IsPassConstraint, 0 ) = 0
begin
	declare	@BOMDoorHeaderIDStr	nvarchar(100)

	select	@BOMDoorConstraint = BOMDoorConstraint
	from	dbo.MMBOMDoorHeader
	where	BOMDoorHeaderID = @BOMDoorHeaderID

	set	@BOMDoorHeaderIDStr = ltrim(str(@BOMDoorHeaderID))

	raiserror( 80002, 11, 1, 63265, @BOMDoorHeaderIDStr, @BOMDoorConstraint )  with seterror
	return 
end";

            // Nothing is read back; a normal return means the constraint held.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, false);
        }

        /// <summary>
        /// 获取 MMBOMDoorParmValue表数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <returns></returns>
        public DataTable MMBOMDoorParmValue_Get(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            // Returns every stored parameter value of the header joined to its definition. select
            // * includes the columns of both tables, so BOMDoorParmID comes from each of them.
            string strSQL = @"
			select *
			from   dbo.MMBOMDoorParmValue v
				inner join dbo.MMBOMDoorParm p on
					p.BOMDoorParmID = v.BOMDoorParmID
			where  v.BOMDoorHeaderID=@BOMDoorHeaderID
";
            return DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
        }

        /// <summary>
        /// 获取BOM明细表所有字段的空表结构
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public DataTable GetBOMDoorDetailCustomerSchema(DALExecuteArgs args)
        {
            // Selecting from an empty table variable returns no rows but a full column list. The
            // caller thus gets an empty DataTable whose columns carry the SQL types declared here,
            // for example bigint as Int64, numeric(22,10) as Decimal and tinyint as Byte.
            string strSQL = @"
declare	@temp table (
					BOMDoorHeaderID			        bigint,
					ItemAttrib1Formula				varchar(500),	
					ItemAttrib2Formula				varchar(500),	
					ItemAttrib3Formula				varchar(500),	
					ItemAttrib4Formula				varchar(500),	
					ItemAttrib5Formula				varchar(500),	
					ItemAttrib6Formula				varchar(500),
					ChildItemQtyFormula				varchar(500),
                    DoorIncisionFormula             varchar(500),
					ItemAttrib1Value				numeric(22,10),
					ItemAttrib2Value				numeric(22,10),
					ItemAttrib3Value				numeric(22,10),
					ItemAttrib4Value				nvarchar(100),
					ItemAttrib5Value				nvarchar(100),	
					ItemAttrib6Value				nvarchar(100),
					ChildItemQty					numeric(22,10),
					DoorIncisionQty					varchar(100),
					Description						nvarchar(100),
					WorkProcedureNCodeID			bigint,	
					SteelImageID					bigint,	
					BOMSteelDetailID				bigint,	
					DetailIndex						int,
					ISCustomerFirstAdd				tinyint,	
					BOMCustomerAutoID				bigint,
					BomDetailID					    bigint,
					ChildItemQtySeq					int,
					BOMDoorStructID					bigint,
                    BOMDoorStructNCodeName			varchar(500),
					BOMDoorFormulaType				int,
					UOM								varchar(50),
                    GTStyleFormula                  varchar(500),
                    GTFittingFormula                varchar(500),
                    GTModelFormula                  varchar(500),           
                    GTStyleValue                    varchar(50),
                    GTFittingValue                  bigint,
                    GTModelValue                    nvarchar(100),
                    ChildBOMHeaderID                bigint,
                    ChildItemNCodeID                bigint,
                    ChildItemNCode                  nvarchar(100),
                    ChildItemNCodeName              nvarchar(100),
                    MeterialSeriesNCodeID           bigint,
                    MeterialTypeName                varchar(100),
                    ChildItemValueMode              bigint,
                    ChildItemValueModeCode          varchar(50),
                    ChildItemValueModeName          varchar(50),
                    InStallDirection                nvarchar(100),
                    SeriesMaterialName              nvarchar(100),
                    IsArcMaterial                   tinyint
)
select * from @temp";

            return DBHelper.ExecuteQueryUnCommitted(args, strSQL);
        }

        /// <summary>
        /// 根据编码返回对应的自定义编码
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID">编码ID</param>
        /// <param name="NCode">编码</param>
        /// <param name="NCodeName">自定义编码</param>
        public void GetNCodeNameByID(DALExecuteArgs args, t_BigID NCodeItemID, out t_nDesc NCode, out t_nDesc NCodeName)
        {
            NCodeName = default(t_nDesc);
            NCode = default(t_nDesc);
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            // Both outputs start as defaults and are bound with the extra flag set, and the SELECT
            // assigns them. When no BDNCode row matches, the variables are not assigned and keep
            // the values that were bound.
            parms.Add(new TSDbParameter("NCodeName", NCodeName, true));
            parms.Add(new TSDbParameter("NCode", NCode, true));
            string strSQL = @"
            select @NCodeName = NCodeName,@NCode = NCode
            from BDNCode
            where NCodeItemID = @NCodeItemID";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, false);
            // The results are copied from the parameter objects after execution.
            NCodeName.SetValueWithObject(((TSDbParameter) parms ["NCodeName"]).Value);
            NCode.SetValueWithObject(((TSDbParameter) parms ["NCode"]).Value);
        }

        /// <summary>
        /// 根据结构类型查找 BDNCode编码中ID
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorStructType"></param>
        /// <param name="BOMDoorStructNCodeID"></param>
        public void GetBOMDoorStructNCodeIDByStructType(DALExecuteArgs args, t_ID BOMDoorStructType, out t_BigID BOMDoorStructNCodeID)
        {
            BOMDoorStructNCodeID = default(t_BigID);
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));
            // Uses the same output pattern as GetNCodeNameByID. If several rows share the
            // structure type, T-SQL assigns from each row in turn and the last one processed is
            // returned.
            parms.Add(new TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID, true));
            string strSQL = @"
select @BOMDoorStructNCodeID = BOMDoorStructNCodeID
from dbo.WPBOMDoorStructRefNCode
where BOMDoorStructType = @BOMDoorStructType
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
            BOMDoorStructNCodeID.SetValueWithObject(((TSDbParameter) parms ["BOMDoorStructNCodeID"]).Value);
        }

        /// <summary>
        /// 通过列表形式传入参数值，让DB进行公式计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strCode">公式编码</param>
        /// <param name="strFormula">公式内容</param>
        /// <param name="lstParms">存储参数编码</param>
        /// <param name="lstParmsValue">存储对应参数值</param>
        /// <param name="listFixationDBType">存储对应参数类型</param>
        /// <param name="CurrentCodeDBType">需要返回的参数的类型，方便做调整</param>
        /// <returns></returns>
        public string GetFormulaParmValue(DALExecuteArgs args, string strCode, string strFormula, List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType, int CurrentCodeDBType)
        {
            string strValue = "";
            string strDeclareValue = "";
            // With 2000 or more parameters, every value is written into DECLARE/SET text instead
            // of being bound, which keeps the call under SQL Server's limit of 2100 parameters per
            // request. The choice depends on the total count, so either all values are bound or
            // none are: 150 parameters are all bound, and 2500 are all declared inline.
            int currentVariablesCount = 0;//参数个数达到此值时改用declare语句传值
            currentVariablesCount = 2000;
            TSDbParameterCollection parms = new TSDbParameterCollection();
            for (int nIndex = 0, nCount = lstParms.Count; nIndex < nCount; nIndex++)
            {
                string strParmCode = lstParms [nIndex].ToString().TrimEnd();
                int nDBType = Convert.ToInt16(listFixationDBType [nIndex]);
                if (nDBType == 0)
                {
                    //字符型
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    try
                    {
                        if (nCount < currentVariablesCount)
                        {
                            t_nDesc nVarcharParmValue = new t_nDesc(strParmValueTemp);
                            parms.Add(new TSDbParameter(strParmCode, nVarcharParmValue));
                        }
                        else
                        {
                            // Inline string values have their single quotes doubled, so it's is
                            // written as 'it''s'. t_nDesc here is the name of a SQL type, not the
                            // C# wrapper.
                            strDeclareValue = strDeclareValue + " declare @" + strParmCode + " t_nDesc set @" + strParmCode + "='" + strParmValueTemp.Replace("'", "''") + "' " + System.Environment.NewLine;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[字符串型公式编码:" + strParmCode + "][其值:" + strParmValueTemp + "] " + ex.Message);
                    }
                }
                else if (nDBType == 1)
                {
                    //bit
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    try
                    {
                        byte bytExists = 0;
                        if (strParmValueTemp != "")
                        {
                            bytExists = Convert.ToByte(strParmValueTemp);
                        }
                        if (nCount < currentVariablesCount)
                        {
                            t_Bool nBitParmValue = new t_Bool(bytExists);
                            parms.Add(new TSDbParameter(strParmCode, nBitParmValue));
                        }
                        else
                        {
                            // Inline bits are written as the number 0 or 1.
                            strDeclareValue = strDeclareValue + " declare @" + strParmCode + " t_Bool set @" + strParmCode + "=" + Convert.ToInt16(bytExists) + " " + System.Environment.NewLine;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[布尔值型公式编码:" + strParmCode + "][其值:" + strParmValueTemp + "] " + ex.Message);
                    }
                }
                else if (nDBType == 2)
                {
                    //长整型
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    try
                    {
                        long nBigintParmValue = 0;
                        if (strParmValueTemp != "")
                        {
                            // Long values are rounded half away from zero, as in the first
                            // overload, but are always bound or declared as t_Qty here; the
                            // rounding setting is not consulted.
                            nBigintParmValue = Convert.ToInt64(Math.Round(Convert.ToDecimal(strParmValueTemp), 0, MidpointRounding.AwayFromZero));
                        }
                        decimal decimalBigintParmValue = 0M;
                        if (strParmValueTemp != "")
                        {
                            decimalBigintParmValue = Convert.ToDecimal(nBigintParmValue);
                        }
                        if (nCount < currentVariablesCount)
                        {
                            t_Qty nQtyBigintParmValue = new t_Qty(decimalBigintParmValue);
                            parms.Add(new TSDbParameter(strParmCode, nQtyBigintParmValue));
                        }
                        else
                        {
                            strDeclareValue = strDeclareValue + " declare @" + strParmCode + " t_Qty set @" + strParmCode + "=" + decimalBigintParmValue + " " + System.Environment.NewLine;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[长整型公式编码:" + strParmCode + "][其值:" + strParmValueTemp + "] " + ex.Message);
                    }
                }
                else if (nDBType == 3)
                {
                    //小数型
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    try
                    {
                        decimal decimalDecimalParmValue = 0;
                        if (strParmValueTemp != "")
                        {
                            decimalDecimalParmValue = Convert.ToDecimal(strParmValueTemp);
                        }
                        if (nCount < currentVariablesCount)
                        {
                            t_Qty nQtyDecimalParmValue = new t_Qty(decimalDecimalParmValue);
                            parms.Add(new TSDbParameter(strParmCode, nQtyDecimalParmValue));
                        }
                        else
                        {
                            // Decimal values are written unrounded, using the decimal's own text
                            // form.
                            strDeclareValue = strDeclareValue + " declare @" + strParmCode + " t_Qty set @" + strParmCode + "=" + decimalDecimalParmValue + " " + System.Environment.NewLine;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[小数型公式编码:" + strParmCode + "][其值:" + strParmValueTemp + "] " + ex.Message);
                    }
                }
                else if (nDBType == 4)
                {
                    //日期型
                    string strParmValueTemp = lstParmsValue [nIndex].ToString().TrimEnd();
                    try
                    {
                        t_DTSmall nDatetimeParmValue;
                        if (strParmValueTemp != "")
                        {
                            DateTime? dateDatetimeParmValue = Convert.ToDateTime(strParmValueTemp);
                            nDatetimeParmValue = new t_DTSmall(dateDatetimeParmValue);
                        }
                        else
                        {
                            // Here an empty date becomes null, and the inline form is written as
                            // set @code = null.
                            DateTime? dateDatetimeParmValue = null;
                            nDatetimeParmValue = new t_DTSmall(dateDatetimeParmValue);
                        }
                        if (nCount < currentVariablesCount)
                        {
                            parms.Add(new TSDbParameter(strParmCode, nDatetimeParmValue));
                        }
                        else
                        {
                            strDeclareValue = strDeclareValue + " declare @" + strParmCode + " t_DTSmall ";
                            if (!nDatetimeParmValue.Value.HasValue)
                            {
                                strDeclareValue = strDeclareValue + " set @" + strParmCode + "= null " + System.Environment.NewLine;
                            }
                            else
                            {
                                // A date that has a value is written as quoted text in its default
                                // ToString form.
                                strDeclareValue = strDeclareValue + " set @" + strParmCode + "= '" + nDatetimeParmValue.Value.ToString() + "' " + System.Environment.NewLine;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[日期型公式编码:" + strParmCode + "][其值:" + strParmValueTemp + "] " + ex.Message);
                    }
                }
            }

            string strSQL = " select " + strFormula + " as " + strCode;
            // The declarations come first so that the formula can read them in the same batch.
            strSQL = strDeclareValue + strSQL;

            // A single round trip returns the one row of the SELECT; the table is disposed when
            // the using block ends.
            using (DataTable dtResult = DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms))
            {
                strValue = dtResult.Rows [0] [strCode].ToString().TrimEnd();
                // The checks below parse the result into the requested type and then discard the
                // wrapper. They only validate: the returned text is the raw trimmed result, and
                // type 0 is not checked. For example, type 3 with the result "abc" throws
                // FormatException, which is rethrown with the code and the value.
                if (CurrentCodeDBType == 0)
                {

                }
                else if (CurrentCodeDBType == 1)
                {
                    //布尔型
                    try
                    {
                        byte bytExists = 0;
                        if (strValue != "")
                        {
                            bytExists = Convert.ToByte(strValue);
                        }
                        t_Bool nBitParmValue = new t_Bool(bytExists);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[布尔值型公式编码:" + strCode + "][其值:" + strValue + "] " + ex.Message);
                    }

                }
                else if (CurrentCodeDBType == 2)
                {
                    try
                    {
                        decimal decimalDecimalParmValue = 0;
                        if (strValue != "")
                        {
                            decimalDecimalParmValue = Convert.ToDecimal(strValue);
                        }
                        t_Qty nQtyDecimalParmValue = new t_Qty(decimalDecimalParmValue);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[长整型公式编码:" + strCode + "][其值:" + strValue + "] " + ex.Message);
                    }

                }
                else if (CurrentCodeDBType == 3)
                {
                    //小数型
                    try
                    {
                        decimal decimalDecimalParmValue = 0;
                        if (strValue != "")
                        {
                            decimalDecimalParmValue = Convert.ToDecimal(strValue);
                        }
                        t_Qty nQtyDecimalParmValue = new t_Qty(decimalDecimalParmValue);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[小数型公式编码:" + strCode + "][其值:" + strValue + "] " + ex.Message);
                    }

                }
                else if (CurrentCodeDBType == 4)
                {
                    //日期型
                    try
                    {
                        DateTime? dateDatetimeParmValue;
                        if (strValue != "")
                        {
                            dateDatetimeParmValue = Convert.ToDateTime(strValue);
                            t_DTSmall nDatetimeParmValue = new t_DTSmall(dateDatetimeParmValue);
                        }
                        else
                        {
                            dateDatetimeParmValue = null;
                            t_DTSmall nDatetimeParmValue = new t_DTSmall(dateDatetimeParmValue);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[日期型公式编码:" + strCode + "][其值:" + strValue + "] " + ex.Message);
                    }

                }
            }
            return strValue;
        }

        /// <summary>
        /// 设置当前图片定义及图示描述行
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SteelImageID"></param>
        /// <param name="BOMDoorDetailImageID"></param>
        public void SetCurrentSteelImageID(DALExecuteArgs args, t_BigID SteelImageID, t_BigID BOMDoorDetailImageID)
        {
            // Copies both IDs into the instance fields and applies NullIfZero. A field left
            // without a value is omitted from the error label of GetFormulaParmValue_All. The
            // values stay in effect for every later call on this instance until they are replaced.
            tSteelImageID.SetValueWithObject(SteelImageID.Value);
            tBOMDoorDetailImageID.SetValueWithObject(BOMDoorDetailImageID.Value);
            tSteelImageID.NullIfZero();
            tBOMDoorDetailImageID.NullIfZero();
        }

        /// <summary>
        /// 通过列表形式传入参数值，让DB进行公式计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="strCode">公式编码</param>
        /// <param name="strFormula">公式内容</param>
        /// <param name="CurrentCodeDBType">需要返回的参数的类型，方便做调整</param>
        /// <param name="strSQLDeclare">参数声明语句</param>
        /// <returns></returns>
        public string GetFormulaParmValue_BOMDetail(DALExecuteArgs args, string strCode, string strFormula, int CurrentCodeDBType, string strSQLDeclare)
        {
            string strValue = "";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            // The caller supplies the whole declaration block in strSQLDeclare. Nothing is bound,
            // so every variable the formula uses must be declared there.
            string strSQL = " select " + strFormula + " as " + strCode;
            strSQL = strSQLDeclare + strSQL;
            DataTable dtResult = DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
            try
            {
                strValue = dtResult.Rows [0] [strCode].ToString().TrimEnd();
                // Validates in the same way as the list-based overload: types 1 to 4 are parsed
                // and the wrapper discarded, and the trimmed text is returned unchanged.
                if (CurrentCodeDBType == 1)
                {
                    try
                    {
                        byte bytExists = 0;
                        if (strValue != "")
                        {
                            bytExists = Convert.ToByte(strValue);
                        }
                        new t_Bool(bytExists);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[布尔值型公式编码:" + strCode + "][其值:" + strValue + "] " + ex.Message);
                    }
                }
                else if (CurrentCodeDBType == 2)
                {
                    try
                    {
                        decimal decimalDecimalParmValue = 0;
                        if (strValue != "")
                        {
                            decimalDecimalParmValue = Convert.ToDecimal(strValue);
                        }
                        new t_Qty(decimalDecimalParmValue);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[长整型公式编码:" + strCode + "][其值:" + strValue + "] " + ex.Message);
                    }
                }
                else if (CurrentCodeDBType == 3)
                {
                    try
                    {
                        decimal decimalDecimalParmValue = 0;
                        if (strValue != "")
                        {
                            decimalDecimalParmValue = Convert.ToDecimal(strValue);
                        }
                        new t_Qty(decimalDecimalParmValue);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[小数型公式编码:" + strCode + "][其值:" + strValue + "] " + ex.Message);
                    }
                }
                else if (CurrentCodeDBType == 4)
                {
                    try
                    {
                        DateTime? dateDatetimeParmValue;
                        if (strValue != "")
                        {
                            dateDatetimeParmValue = Convert.ToDateTime(strValue);
                        }
                        else
                        {
                            dateDatetimeParmValue = null;
                        }
                        new t_DTSmall(dateDatetimeParmValue);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[日期型公式编码:" + strCode + "][其值:" + strValue + "] " + ex.Message);
                    }
                }
            }
            finally
            {
                // The finally block disposes the table even when a validation throws.
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
            }
            return strValue;
        }

        /// <summary>
        /// 用oc流程用的
        /// 通过列表形式传入参数值，让DB进行公式计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <param name="lstCodeSeq">公式编码计算顺序</param>
        /// <param name="dictFormulaParm">公式内容</param>
        /// <returns></returns>
        public void GetFormulaParmValue_All(DALExecuteArgs args, t_BigID BOMDoorHeaderID, List<string> lstCodeSeq, Dictionary<string, string> dictFormulaParm,
            Dictionary<String, int> dicCodeAndDBType_temp,
            List<String> listFixationParmCode_temp,
            List<String> listFixationParmValue_temp,
            List<int> listFixationDBType_temp,
            Dictionary<String, string> dicCodeAndValue
            )
        {
            // Builds the label used in the event log and in the exception: the header ID, plus the
            // image definition and image row when SetCurrentSteelImageID left them with a value.
            string strBOMDoorHeaderID = "公式BOM号[" + BOMDoorHeaderID.Value + "]";
            strBOMDoorHeaderID += !tSteelImageID.Value.HasValue ? "" : "图片定义[" + tSteelImageID.Value.ToString() + "]";
            strBOMDoorHeaderID += !tBOMDoorDetailImageID.Value.HasValue ? "" : "图示描述行号[" + tBOMDoorDetailImageID.Value.ToString() + "]";

            string strResult = "";
            string strDeclareValue = "";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            //把传递过来的参数直接放入公式运算中
            for (int nIndex = 0, nCount = listFixationParmCode_temp.Count; nIndex < nCount; nIndex++)
            {
                string strParmCode = listFixationParmCode_temp [nIndex].ToString().TrimEnd();
                int nDBType = Convert.ToInt16(listFixationDBType_temp [nIndex]);
                string strParmValue = listFixationParmValue_temp [nIndex].ToString().TrimEnd();
                if (nDBType == 0)
                {
                    try
                    {
                        // Every fixed parameter is declared inline and none is bound, so there is
                        // no limit on how many can be passed. The conversions match the inline
                        // branch of GetFormulaParmValue, including empty dates becoming null.
                        strDeclareValue = strDeclareValue + " declare @" + strParmCode + " t_nDesc set @" + strParmCode + "='" + strParmValue.Replace("'", "''") + "' " + System.Environment.NewLine;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[字符串型公式编码:" + strParmCode + "][其值:" + strParmValue + "] " + ex.Message);
                    }
                }
                else if (nDBType == 1)
                {
                    try
                    {
                        byte bytExists = 0;
                        if (strParmValue != "")
                        {
                            bytExists = Convert.ToByte(strParmValue);
                        }
                        strDeclareValue = strDeclareValue + " declare @" + strParmCode + " t_Bool set @" + strParmCode + "=" + Convert.ToInt16(bytExists) + " " + System.Environment.NewLine;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[布尔值型公式编码:" + strParmCode + "][其值:" + strParmValue + "] " + ex.Message);
                    }
                }
                else if (nDBType == 2)
                {
                    try
                    {
                        long nBigintParmValue = 0;
                        if (strParmValue != "")
                        {
                            nBigintParmValue = Convert.ToInt64(Math.Round(Convert.ToDecimal(strParmValue), 0, MidpointRounding.AwayFromZero));
                        }
                        decimal decimalBigintParmValue = 0M;
                        if (strParmValue != "")
                        {
                            decimalBigintParmValue = Convert.ToDecimal(nBigintParmValue);
                        }
                        t_Qty nQtyBigintParmValue = new t_Qty(decimalBigintParmValue);
                        strDeclareValue = strDeclareValue + " declare @" + strParmCode + " t_Qty set @" + strParmCode + "=" + decimalBigintParmValue + " " + System.Environment.NewLine;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[长整型公式编码:" + strParmCode + "][其值:" + strParmValue + "] " + ex.Message);
                    }
                }
                else if (nDBType == 3)
                {
                    try
                    {
                        decimal decimalDecimalParmValue = 0;
                        if (strParmValue != "")
                        {
                            decimalDecimalParmValue = Convert.ToDecimal(strParmValue);
                        }
                        t_Qty nQtyDecimalParmValue = new t_Qty(decimalDecimalParmValue);
                        strDeclareValue = strDeclareValue + " declare @" + strParmCode + " t_Qty set @" + strParmCode + "=" + decimalDecimalParmValue + " " + System.Environment.NewLine;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[小数型公式编码:" + strParmCode + "][其值:" + strParmValue + "] " + ex.Message);
                    }
                }
                else if (nDBType == 4)
                {
                    try
                    {
                        t_DTSmall nDatetimeParmValue;
                        if (strParmValue != "")
                        {
                            DateTime? dateDatetimeParmValue = Convert.ToDateTime(strParmValue);
                            nDatetimeParmValue = new t_DTSmall(dateDatetimeParmValue);
                        }
                        else
                        {
                            DateTime? dateDatetimeParmValue = null;
                            nDatetimeParmValue = new t_DTSmall(dateDatetimeParmValue);
                        }
                        strDeclareValue = strDeclareValue + " declare @" + strParmCode + " t_DTSmall ";
                        if (!nDatetimeParmValue.Value.HasValue)
                        {
                            strDeclareValue = strDeclareValue + " set @" + strParmCode + "= null " + System.Environment.NewLine;
                        }
                        else
                        {
                            strDeclareValue = strDeclareValue + " set @" + strParmCode + "= '" + nDatetimeParmValue.Value.ToString() + "' " + System.Environment.NewLine;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[日期型公式编码:" + strParmCode + "][其值:" + strParmValue + "] " + ex.Message);
                    }
                }
            }
            //把公式中的参数加入计算
            List<string> lstParmIn = new List<string>();
            string strSql = "";
            for (int nIndex = 0, nCount = lstCodeSeq.Count; nIndex < nCount; nIndex++)
            {
                // Each code in lstCodeSeq is declared with its type and, when it has a formula,
                // set from it. Declarations and SETs follow lstCodeSeq order, so a formula may use
                // only fixed parameters and codes earlier in the list. With the order A, B and B =
                // @A * 2, B gets twice A; with B first, @A is not yet declared and the whole batch
                // fails. dictFormulaParm and dicCodeAndDBType_temp must contain every code, or the
                // lookup throws KeyNotFoundException.
                string strCode = lstCodeSeq [nIndex];
                string strParmSPTemp = dictFormulaParm [strCode].TrimEnd();
                int nDBType = Convert.ToInt32(dicCodeAndDBType_temp [strCode]);
                string strNullValue = null;
                if (nDBType == 0)
                {
                    strDeclareValue = strDeclareValue + " declare @" + strCode + " t_nDesc " + System.Environment.NewLine;
                    strNullValue = "''";
                }
                else if (nDBType == 1)
                {
                    strDeclareValue = strDeclareValue + " declare @" + strCode + " t_Bool  " + System.Environment.NewLine;
                    strNullValue = "0";
                }
                else if (nDBType == 2)
                {
                    strDeclareValue = strDeclareValue + " declare @" + strCode + " t_Qty  " + System.Environment.NewLine;
                    strNullValue = "0";
                }
                else if (nDBType == 3)
                {
                    strDeclareValue = strDeclareValue + " declare @" + strCode + " t_Qty " + System.Environment.NewLine;
                    strNullValue = "0";
                }
                else if (nDBType == 4)
                {
                    strDeclareValue = strDeclareValue + " declare @" + strCode + " t_DTSmall ";
                    strNullValue = null;
                }
                // isnull turns a null formula result into '' for strings and 0 for bits and
                // numbers, so a decimal code whose formula yields null gets 0; dates keep null. A
                // code with an empty formula is declared but never set, so it is selected as null.
                if (!strParmSPTemp.Equals(""))
                {
                    if (strNullValue == null)
                    {
                        strDeclareValue = strDeclareValue + " set @" + strCode + "= " + strParmSPTemp + " " + System.Environment.NewLine;
                    }
                    else
                    {
                        strDeclareValue = strDeclareValue + " set @" + strCode + "= isnull((" + strParmSPTemp + ")," + strNullValue + ") " + System.Environment.NewLine;
                    }
                }
                if (strSql == "")
                {
                    strSql = "select";
                }
                // Builds one SELECT over all codes. The comma is added only after the first
                // column, so codes A and B give select @A as A, @B as B. An empty lstCodeSeq
                // appends no SELECT at all.
                strSql = strSql + (strSql == "select" ? "" : ",") + " @" + strCode + " as " + strCode;
            }

            string strSQL = strDeclareValue + strSql;
            DataTable dtResult = new DataTable();
            try
            {
                // Runs the whole block as a single query; parms stays empty because every value is
                // inline.
                dtResult = DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
            }
            catch (Exception ex)
            {
                try
                {
                    // Before rethrowing, the label and the full SQL are written to the Windows
                    // event log under the source AlteFen_CalItem. Any failure while logging is
                    // swallowed so that it cannot replace the original error.
                    using (EventLog objEventLog = new EventLog())
                    {
                        objEventLog.Source = "AlteFen_CalItem";
                        objEventLog.WriteEntry(strBOMDoorHeaderID + " 语句:" + strSQL);
                    }
                }
                catch
                {

                }
                // The rethrown message carries the label and the database message but not the SQL
                // text.
                throw new Exception(strBOMDoorHeaderID + System.Environment.NewLine + ex.Message);
            }

            //保存结果
            if (dtResult.Rows.Count == 0)
            {
                return;
            }
            DataRow drResult = dtResult.Rows [0];
            // Each result column holds one code from lstCodeSeq. Its text is validated against the
            // code's type, in the same way as in the other evaluation methods, before it is
            // recorded.
            foreach (DataColumn dc in dtResult.Columns)
            {
                string Code = dc.ColumnName.ToString().Trim();
                strResult = drResult [Code].ToString().TrimEnd();
                int nDBType = Convert.ToInt32(dicCodeAndDBType_temp [Code]);
                //布尔型
                if (nDBType == 1)
                {
                    try
                    {
                        byte bytExists = 0;
                        if (strResult != "")
                        {
                            bytExists = Convert.ToByte(strResult);
                        }
                        t_Bool nBitParmValue = new t_Bool(bytExists);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("结算结果[布尔值型公式编码:" + Code + "][其值:" + strResult + "] " + ex.Message);
                    }

                }
                if (nDBType == 2)
                {
                    try
                    {
                        decimal decimalDecimalParmValue = 0;
                        if (strResult != "")
                        {
                            decimalDecimalParmValue = Convert.ToDecimal(strResult);
                        }
                        t_Qty nQtyDecimalParmValue = new t_Qty(decimalDecimalParmValue);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("结算结果[长整型公式编码:" + Code + "][其值:" + strResult + "] " + ex.Message);
                    }

                }
                else if (nDBType == 3)
                {
                    //小数型
                    try
                    {
                        decimal decimalDecimalParmValue = 0;
                        if (strResult != "")
                        {
                            decimalDecimalParmValue = Convert.ToDecimal(strResult);
                        }
                        t_Qty nQtyDecimalParmValue = new t_Qty(decimalDecimalParmValue);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("结算结果[小数型公式编码:" + Code + "][其值:" + strResult + "] " + ex.Message);
                    }

                }
                else if (nDBType == 4)
                {
                    //日期型
                    try
                    {
                        DateTime? dateDatetimeParmValue;
                        if (strResult != "")
                        {
                            dateDatetimeParmValue = Convert.ToDateTime(strResult);
                            t_DTSmall nDatetimeParmValue = new t_DTSmall(dateDatetimeParmValue);
                        }
                        else
                        {
                            dateDatetimeParmValue = null;
                            t_DTSmall nDatetimeParmValue = new t_DTSmall(dateDatetimeParmValue);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("结算结果[日期型公式编码:" + Code + "][其值:" + strResult + "] " + ex.Message);
                    }

                }
                // Results are appended to the caller's fixed-parameter lists so that a later call
                // can use them as inputs. dicCodeAndValue.Add throws ArgumentException if the code
                // is already present, for example when the same dictionary is used for a second
                // run.
                dicCodeAndValue.Add(Code, strResult);
                listFixationParmCode_temp.Add(Code);
                listFixationParmValue_temp.Add(strResult);
                listFixationDBType_temp.Add(nDBType);
            }
        }

        /// <summary>
        /// 获取发票明细的门窗信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        public DataTable GetSMInvoiceDetailWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // Joins the invoice detail to its door info and to the door rows sharing that info ID,
            // returning the parameter text and the door name. One row comes back per matching door
            // row, and none if the detail has no door info.
            string strSQL = @"
select f.WindowParmInfo, r.WPDoorName
from dbo.SMInvoiceDetailWPDoorInfo f
	inner join dbo.SMInvoiceDetail d on
		d.InvoiceDetailWPDoorInfoID = f.InvoiceDetailWPDoorInfoID
	inner join dbo.SMInvoiceDetailWPDoor r on
		r.InvoiceDetailWPDoorInfoID = f.InvoiceDetailWPDoorInfoID
where d.InvoiceDetailID=@InvoiceDetailID
";
            return DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
        }
    }
}

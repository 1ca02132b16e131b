/*
 * Reads door process-parameter data for web ordering and returns each result as a DataTable. Most
 * methods run fixed SQL through DBHelper; three call GetPage.Work with a numeric literal and turn
 * a non-empty errorMsg into an exception. Methods that take comma-separated id lists pass them
 * through SafeIdList, so only integer tokens reach the IN clauses. GetFormulaParmValue binds typed
 * variable values, either as command parameters or as inline declare statements. It then selects
 * the formula under the requested code as the column alias and checks that the result converts to
 * the requested type. The methods share no instance state, so they can be called in any order.
 */
using System;
using System.Data;
using System.Collections.Generic;


using ZENROVIO.DALProfile;
using ZENROVIO.DBWork;
using ZENROVIO.DALMSSQLWebOrder;

using CYSAREX.DWPUB.BLL;
using CYSAREX.Data.Contants;


namespace ZENROVIO.DALMSSQLWebOrder
{

    /// <summary>
    /// 门业管理-产品工艺参数限定
    /// </summary>
    public class DALMMBOMDoorParmLimitSet : ZENROVIO.IDALWebOrder.IDALMMBOMDoorParmLimitSet
    {
        /// <summary>
        /// 获取门工艺参数
        /// </summary>
        public DataTable GetDoorParm( DALExecuteArgs args )
        {
            
            // Column names requested from GetPage.Work, comma separated. Spacing between them
            // varies, and the list is passed as one string.
            string   fieldList=" NCodeClassID, ItemClassNCode,BOMParmCode,DoorParmDBType,BOMDoorParmID,DoorParmUseType, ItemAttribRefType, ParmCodeContent, ItemClassNCodeID";
            

            // orderClause, recordCount, enumLastError and lastError only receive out values. After
            // the call, the method reads nothing but errorMsg.
            string orderClause = "" ;
            int SearchPageIndex = 0;
            bool returnRecordCount = true;

            int recordCount=0;
            string errorMsg="";
            
            CYSAREX.Data.Contants.enDataProxyError enumLastError;
            int lastError = 0;
            // Passes the caller's database name and login name, page index 0 and returnRecordCount
            // true. The literal 34900 sits where GetRelateLimitData passes 258303 and
            // GetRelateLimitDataCriteria passes 258302.
            DataTable dtRet = GetPage.Work
                (
                 0,
                 0,
                 returnRecordCount,
                 args.DBName,
                 0,
                 args.LoginName,
                34900,
                fieldList,
                null,
             "",
                SearchPageIndex,
                null,
                0,
                0, 
                true, false, out recordCount,  out orderClause,out enumLastError, out  lastError,out errorMsg);

         
            // Any errorMsg other than the empty string throws, including a null one. The message
            // carries only that text; the out error codes are not included.
            if (errorMsg != "")
            {
                throw new Exception(  errorMsg);
            }
            // Reached only when errorMsg is exactly empty. The table is returned in whatever order
            // GetPage.Work produced.
            return dtRet;
        }

        /// <summary>
        /// 获取门工艺参数对应的材料编码
        /// </summary>
        /// <param name="strNCodeClassIDStr">过滤编码大类id，以逗号分隔；为空时按0处理</param>
        public DataTable GetParmNCode(DALExecuteArgs args, string strNCodeClassIDStr)
        {
            // Selects leaf, non-forbidden codes. The left join to MMItemBase keeps codes with no
            // item row, with null ItemType and MeterialSeriesNCodeID. ItemClassNCode is a constant
            // empty-string column. The trailing space lets the appended "and" clause join the text
            // cleanly.
            string strSql = @" 
select n.NCodeItemID, n.NCode, n.NCodeName, n.NCodeClassID, '' as ItemClassNCode, ib.ItemType, ib.MeterialSeriesNCodeID
from BDNCode n
    left join MMItemBase ib on
        ib.NCodeItemID=n.NCodeItemID
where	NCodeForbidden=0 and NCodeIsLeaf=1 ";
            // The parameter collection stays empty, because the class filter is written into the
            // SQL text itself.
            TSDbParameterCollection ps;
            // Null, empty or whitespace input becomes "0", so the filter reads "in( 0 )".
            if (string.IsNullOrWhiteSpace(strNCodeClassIDStr))
            {
                strNCodeClassIDStr = "0";
            }
            //根据条件过滤编码大类
            ps = new TSDbParameterCollection();
            // SafeIdList keeps only integer tokens: "3, 5,x" becomes "3,5". An input with no
            // integer token, such as "a,b", leaves nothing between the parentheses.
            strSql += @" and n.NCodeClassID in( " + SafeIdList(strNCodeClassIDStr) + " ) ";
            // The line break separates the ORDER BY from the filter. Rows come out grouped by
            // class, then ordered by code.
            strSql += Environment.NewLine + " order by n.NCodeClassID, n.NCode";
            return (DataTable)DBHelper.ExecuteQuery(args, strSql, ps);
        }

        /// <summary>
        /// 根据单位分类获取门编码信息
        /// </summary>
        public DataTable GetNCode4Item(DALExecuteArgs args, string ItemClassNCode)
        {
            // Null becomes an empty string, and each single quote is doubled so the value can sit
            // inside the quoted literals below. For example, it's becomes it''s.
            string safeItemClassNCode = (ItemClassNCode ?? "").Replace("'", "''");
            // Keeps class 3 codes that begin with the given value plus a dot. "01" matches
            // "01.001", but not "010.1" and not "01" itself. Any % or _ in the value still acts as
            // a LIKE wildcard.
            string sqlWhere = string.Format
                 (@" NCodeClassID=3  and ( NCode like '{0}.%')", safeItemClassNCode);
            // The same escaped value is echoed as the ItemClassNCode column on every returned row.
            string strSql = string.Format(@" 
select  n.NCodeItemID, n.NCode, n.NCodeName, n.NCodeClassID, '{0}' as ItemClassNCode
from    BDNCode n
where	NCodeForbidden=0 and NCodeIsLeaf=1 ", safeItemClassNCode);
            TSDbParameterCollection ps = new TSDbParameterCollection();
            // The prefix condition is wrapped in parentheses and ANDed after the leaf and
            // forbidden checks.
            strSql += " and ( " + sqlWhere + " ) ";
            strSql += Environment.NewLine + " order by n.NCodeClassID, n.NCode";
            // The parameter collection is empty; both values were already written into the SQL
            // text.
            return (DataTable)DBHelper.ExecuteQuery(args, strSql, ps);
        }

        /// <summary>
        /// 获取所有门编码
        /// </summary>
        public DataTable GetNCode4ItemAll(DALExecuteArgs args)
        {
            // string.Format gets no arguments here, so the text is used as written. It has the
            // same filters as GetNCode4Item, but returns every class 3 leaf code with no prefix
            // test.
            string strSql = string.Format(@" 
select  n.NCodeItemID, n.NCode, n.NCodeName, n.NCodeClassID, '' as ItemClassNCode
from    BDNCode n
where	NCodeForbidden=0 and NCodeIsLeaf=1 and NCodeClassID=3
order   by n.NCodeClassID, n.NCode"
                 );
            // Uses the ExecuteQuery overload that takes enQueryTransType.Normal instead of a
            // parameter collection.
            return (DataTable)DBHelper.ExecuteQuery(args, strSql, DBHelper.enQueryTransType.Normal);
        }

        /// <summary>
        /// 获取参考值对应表数据
        /// </summary>
        public DataTable GetParmLimit(DALExecuteArgs args)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            // One row per value-limit entry. Inner joins drop rows whose header, parameter
            // definition, header item or limit code is missing. The left join to
            // MMBOMDoorHeaderParm gives null CanbeEmpty, DefaultValue and ParamFormula when the
            // header has no own row for that parameter. NCode comes from MMItemBase of the
            // header's item; ParmValueLimitNCode comes from BDNCode for the limited code.
            string strSql = @" 
select 
ml.BOMDoorHeaderID, ml.BOMDoorParmID, ml.NCodeItemID,nc.NCode, mp.BOMParmCode, 
mp.BOMParmName,hp.CanbeEmpty,hp.DefaultValue,hp.ParamFormula,mp.ControlType,
mp.DoorParmDBType, nc2.NCode as ParmValueLimitNCode, nc2.NCodeItemID as ParmValueLimitNCodeID,
mp.NCodeClassID
from
MMBOMDoorParmValueLimit ml
inner join MMBoMDoorHeader h on h.BOMDoorHeaderID=ml.BOMDoorHeaderID
inner join MMBOMDoorParm mp on mp.BOMDoorParmID = ml.BOMDoorParmID
left outer join MMBOMDoorHeaderParm hp on hp.BOMDoorHeaderID=ml.BOMDoorHeaderID and hp.BOMDoorParmID=ml.BOMDoorParmID
inner join MMItemBase nc on nc.NCodeItemID=h.ItemNCodeID
inner join BDNCode nc2 on ml.NCodeItemID=nc2.NCodeItemID
order by ml.BOMDoorHeaderID, ml.BOMDoorParmID

            ";
            return (DataTable)DBHelper.ExecuteQuery(args, strSql, ps);
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable GetRelateLimitData( DALExecuteArgs args )
        {
            
            string fieldList="";
            string orderClause = "";
            int SearchPageIndex = 0;
            CYSAREX.Data.Contants.enDataProxyError enumLastError;
            string errorMsg = "";
            // Filter text passed to GetPage.Work, so only rows with PostInUse = 1 are requested.
            // The field list passed is an empty string.
            string QueryClause = " PostInUse = 1";




            int recordCount;
            int lastError = 0;
            // Same call pattern as GetDoorParm, but with the literal 258303 and an empty field
            // list.
            DataTable dtRet = GetPage.Work(
                0,
                0,
                true,
                args.DBName,
                0,
                args.LoginName,
                258303,
                "",
                null,
                QueryClause,
                0,
                null,
                0,
                0,
                true, false, out recordCount, out orderClause, out enumLastError, out lastError, out errorMsg);



            // As in GetDoorParm, a non-empty or null errorMsg throws before any sorting is
            // attempted.
            if (errorMsg != "")
            {
                throw new Exception(errorMsg);
            }           

            // The order is imposed in memory. The result must contain all six sort columns, or
            // assigning DataView.Sort throws.
            DataView dv = new DataView(dtRet);
            dv.Sort = "BOMDoorParmID, ItemNCodeID, DoorParmGroupHeaderID, ItemClassNCodeID, DetailIndex, DoorParmRelateDataLineID";
            // ToTable copies the rows in view order into a new table, so the caller gets a sorted
            // table while dtRet keeps its original order.
            return dv.ToTable();
        }


        /// <summary>
        /// 根据前面限制条件查询
        /// </summary>
        public DataTable GetRelateLimitDataCriteria(DALExecuteArgs args)
        {

            string fieldList = "";
            string orderClause = "";
            int SearchPageIndex = 0;
            CYSAREX.Data.Contants.enDataProxyError enumLastError;
            string errorMsg = "";
            // Same PostInUse = 1 filter as GetRelateLimitData. Here the literal is 258302 and the
            // result is returned without an in-memory sort.
            string QueryClause = " PostInUse = 1";

            int recordCount;
            int lastError = 0;
            DataTable dtRet = GetPage.Work
                (
                 0,
                 0,
                 true,
                 args.DBName,
                 0,
                 args.LoginName,
                 258302,
                 "",
                 null,
                 QueryClause,
                 0,
                 null,
                 0,
                 0,
                 true, false, out recordCount, out orderClause, out enumLastError, out lastError, out errorMsg);

            // A non-empty or null errorMsg throws; otherwise dtRet is returned in the order
            // GetPage.Work gave it.
            if (errorMsg != "")
            {
                throw new Exception(errorMsg);
            }
            return dtRet;
        }

        /// <summary>
        /// 获取单元信息
        /// </summary>
        public DataTable GetItem4JS( DALExecuteArgs args )
        {
            // Non-forbidden items whose ItemType is one of the six listed values. The item's code,
            // name and id are aliased with the Item prefix, and its six UseItemAttrib columns are
            // returned alongside.
            string strSql = @"
select  i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, i.NCodeItemID as ItemNCodeID,
        i.UseItemAttrib1, i.UseItemAttrib2, i.UseItemAttrib3, i.UseItemAttrib4, i.UseItemAttrib5, i.UseItemAttrib6
from    dbo.MMItemBase i
	inner join dbo.BDNCode n on i.NCodeItemID = n.NCodeItemID
where   n.NCodeForbidden = 0 and ItemType in (0, 10, 20, 21, 30, 40 )
";
            // Runs through ExecuteQueryUnCommitted with no parameter collection.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql); ;
        }

        /// <summary>
        /// 获取单元与编码组关系
        /// </summary>
        public DataTable GetItemGroup(DALExecuteArgs args)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            // Inner join, so only items with at least one door header appear. An item with several
            // headers yields one row per header. The commented union below is not part of the
            // query.
            string strSql = @" 
select 	bh.ItemNCodeID, bh.DoorParmGroupHeaderID, bh.BOMDoorHeaderID, bh.DoorMinAreaFormula, i.DoorComputePriceMinArea
from 	dbo.MMItemBase i
	inner join dbo.MMBOMDoorHeader bh on i.NCodeItemID = bh.ItemNCodeID
--where	bh.DoorParmGroupHeaderID is not null
-- union 
-- select 	i.NCodeItemID as ItemNCodeID, i.DoorParmGroupHeaderID, bh.BOMDoorHeaderID
-- from 	dbo.MMItemBase i
-- 	left join dbo.MMBOMDoorHeader bh on i.NCodeItemID = bh.ItemNCodeID
-- where 	bh.ItemNCodeID is null and i.DoorParmGroupHeaderID is not null
";
            return (DataTable)DBHelper.ExecuteQuery(args, strSql, ps);
        }

        /// <summary>
        /// 获取单元与门参数组 2010-12-29
        /// </summary>
        public DataTable GetItemRelate(DALExecuteArgs args)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            // Links items to headers through MMBOMDoorItemRelate. Descending IsDefaultBOMDoor puts
            // rows with the larger flag first. Among rows with equal flags, no order is set.
            string strSql = @" 
select 	i.NCodeItemID as ItemNCodeID, bh.DoorParmGroupHeaderID, bh.BOMDoorHeaderID
from 	dbo.MMItemBase i
	inner join dbo.MMBOMDoorItemRelate r on i.NCodeItemID = r.ItemNCodeID
	inner join dbo.MMBOMDoorHeader bh on r.BOMDoorHeaderID = bh.BOMDoorHeaderID
order by r.IsDefaultBOMDoor desc
";
            return (DataTable)DBHelper.ExecuteQuery(args, strSql, ps);
        }

        /// <summary>
        /// 获取单元与门工艺参数
        /// </summary>
        public DataTable GetMMBOMDoorParmValue(DALExecuteArgs args)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            // Returns every row and column of MMBOMDoorParmValue. The filter below is commented
            // out, so it has no effect.
            string strSql = @" 
select	*
from	dbo.MMBOMDoorParmValue
--where   isnull(ParmIsUsedByFormula,0)=1

";
            return (DataTable)DBHelper.ExecuteQuery(args, strSql, ps);
        }
        /// <summary>
        /// 获取参数定义与组关系 2010-12-29
        /// </summary>
        public DataTable GetMMBOMDoorParmGoupDetail(DALExecuteArgs args)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            // Inner join, so group detail rows whose BOMDoorParmID has no definition in
            // MMBOMDoorParm are dropped.
            string strSql = @" 
select	d.DoorParmGroupHeaderID, d.BOMDoorParmID, p.BOMParmCode
from dbo.MMBOMDoorParmGoupDetail d
    inner join  MMBOMDoorParm p on
        d.BOMDoorParmID = p.BOMDoorParmID
";
            return (DataTable)DBHelper.ExecuteQuery(args, strSql, ps);
        }

        /// <summary>
        /// 获取常用固定 参数
        /// </summary>
        public DataTable GetMMBOMDoorParm(DALExecuteArgs args)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            // isnull treats a null ParamType as 0, so definitions with no ParamType are included
            // along with those set to 0.
            string strSql = @" 
select * from MMBOMDoorParm 
where isnull(ParamType,0) = 0 --and (isnull(ParmIsUsedByFormula,0)=1 or isnull(ParmIsUsedByFormula,0)=2)
";
            return (DataTable)DBHelper.ExecuteQuery(args, strSql, ps);
        }

        /// <summary>
        /// 获取门参数公式中为常量的
        /// </summary>
        public DataTable GetBOMDoorParmFormulaAsConstant(DALExecuteArgs args)
        {
             // Plain "ParamType = 0" with no isnull, so unlike GetMMBOMDoorParm this excludes
             // definitions whose ParamType is null.
             string strSql = @"
select	BOMDoorParmID, BOMParmCode, DoorParmDBType, BOMDoorParmFormula
from	dbo.MMBOMDoorParm
where	ParamType = 0
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql); ;
        }
        /// <summary>
        /// 获取门设置参数部分，公式中为常量的 2010-12-29
        /// </summary>
        public DataTable GetBOMDoorHeaderFormulaAsConstant(DALExecuteArgs args)
        {
            // Per-header value rows joined to definitions with ParamType = 0 inside the join
            // condition. The formula returned comes from the definition, under the name
            // DefaultBOMDoorParmFormula, not from the value row.
            string strSql = @"
select	v.BOMDoorHeaderID, v.BOMDoorParmID, p.BOMParmCode, p.BOMParmName, p.DoorParmDBType, 
        --case when v.ParmIsUsedByFormula in (2, 3) then 1 else 0 end as FormulaFlag,
		--v.ParmIsUsedByFormula, v.BOMDoorParmFormula,
 		p.BOMDoorParmFormula as DefaultBOMDoorParmFormula--, 
 		--p.ParmIsUsedByFormula as DefaultParmIsUsedByFormula
from	dbo.MMBOMDoorParmValue v
	inner join dbo.MMBOMDoorParm p on
		v.BOMDoorParmID = p.BOMDoorParmID	and
		p.ParamType = 0
--where	v.ParmIsUsedByFormula in (2, 3) or p.ParmIsUsedByFormula in (2, 3)
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql); ;
        }

        /// <summary>
        /// 获取门编码组参数部分，公式中为常量的 2010-12-29
        /// </summary>
        public DataTable GetDoorParmGroupFormulaAsConstant(DALExecuteArgs args)
        {
            // One row per group-and-parameter pair where the parameter's ParamType is 0. A
            // parameter in several groups appears once per group.
            string strSql = @"
select	gd.DoorParmGroupHeaderID, p.BOMDoorParmID, p.BOMParmCode, p.DoorParmDBType, p.BOMParmName, 
		p.BOMDoorParmFormula--, p.ParmIsUsedByFormula
from	dbo.MMBOMDoorParm p 
	inner join dbo.MMBOMDoorParmGoupDetail gd on
		p.BOMDoorParmID = gd.BOMDoorParmID
where	p.ParamType = 0 --and p.ParmIsUsedByFormula in (2, 3)
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql); ;
        }

        /// <summary>
        /// 获取DAL_Main中公式中的变量将值进行处理,并获取相应值
        /// </summary>
        /// <param name="strCode">改变量编码</param>
        /// <param name="strFormula">变量公式</param>
        /// <param name="lstParms">公式中所有变量编码</param>
        /// <param name="lstParmsValue">公式中所有变量编码对应的值</param>
        /// <param name="listFixationDBType">公式中所有变量编码的数据类型 0为t_nDesc,1为t_Bool,2为t_Qty(整数),3为t_Qty(小数),4为t_DTSmall</param>
        /// <param name="CurrentCodeDBType">该编码数据类型 0为t_nDesc,1为t_Bool,2为t_Qty(整数),3为t_Qty(小数),4为t_DTSmall</param>
        public string GetFormulaParmValue(DALExecuteArgs args, string strCode, string strFormula, List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType, int CurrentCodeDBType)
        {
            // lstParms[i], lstParmsValue[i] and listFixationDBType[i] are paired by index. The
            // value and type lists need at least lstParms.Count entries, or indexing throws. A
            // variable whose type is outside 0 to 4 matches no branch and is neither bound nor
            // declared.
            string value = "";

            // Collects declare/set lines. It stays empty when variables are bound as parameters.
            string strDeclare = "";
            #region 拼接参数赋值代码
            int iMaxLength = 0;
            // lstParms.Count does not change inside the loop, so all variables take the same
            // route. With 1999 or fewer they become parameters in ps; with 2000 or more they all
            // become inline declare statements.
            iMaxLength = 2000 ;
            TSDbParameterCollection ps = new TSDbParameterCollection();
            for (int i = 0; i < lstParms.Count; i++)
            {
                // Names are trimmed only at the end. They are used as parameter names, and after @
                // in the declare form.
                string strName = lstParms[i].ToString().TrimEnd();
                // The stored int is narrowed to short; a value outside the short range throws
                // OverflowException before any branch runs.
                int iDBType = Convert.ToInt16(listFixationDBType[i]);
                if (iDBType == 0)
                {
                    // Values are trimmed at the end, and are read before the try, so a null list
                    // entry throws here without the code-and-value message.
                    string strValue = lstParmsValue[i].ToString().TrimEnd();
                    try
                    {
                        if (lstParms.Count < iMaxLength)
                        {
                            t_nDesc isVal = new t_nDesc(strValue);
                            ps.Add(new TSDbParameter(strName, isVal));
                        }
                        else
                        {
                            // The inline string form doubles single quotes: it's is written as
                            // 'it''s'.
                            strDeclare += " declare @" + strName + " t_nDesc set @" + strName + "='" + strValue.Replace("'", "''") + "' " + Environment.NewLine;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rethrows with the variable code and its value in front of the original
                        // message. The original exception is not attached as an inner exception.
                        throw new Exception("[字符串型公式编码:" + strName + "][其值:" + strValue + "] " + ex.Message);
                    }
                }
                else if (iDBType == 1)
                {
                    string strValue = lstParmsValue[i].ToString().TrimEnd();
                    try
                    {
                        // An empty value means 0. Otherwise Convert.ToByte applies: "1" gives 1,
                        // "256" or "-1" throws OverflowException, and "true" throws
                        // FormatException.
                        Byte isVal = 0;
                        if (strValue != "")
                        {
                            isVal = Convert.ToByte(strValue);
                        }
                        if (lstParms.Count < iMaxLength)
                        {
                            t_Bool isUsed = new t_Bool(isVal);
                            ps.Add(new TSDbParameter(strName, isUsed));
                        }
                        else
                        {
                            // The inline form writes the byte as a number, e.g. "set @X=1".
                            strDeclare += " declare @" + strName + " t_Bool set @" + strName + "=" + Convert.ToInt16(isVal) + " " + Environment.NewLine;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[布尔值型公式编码:" + strName + "][其值:" + strValue + "] " + ex.Message);
                    }
                }
                else if (iDBType == 2)
                {
                    string strValue = lstParmsValue[i].ToString().TrimEnd();
                    try
                    {
                        Int64 isVal = 0;
                        if (strValue != "")
                        {
                            // The value is parsed as a decimal and rounded half away from zero:
                            // "2.5" gives 3, "-2.5" gives -3, "2.4" gives 2. A value beyond the
                            // Int64 range throws.
                            isVal = Convert.ToInt64(Math.Round(Convert.ToDecimal(strValue), 0, MidpointRounding.AwayFromZero));
                        }
                        // Stays decimal zero for an empty value; otherwise it carries the rounded
                        // integer back as a decimal for t_Qty.
                        Decimal dVal = new Decimal();
                        if (strValue != "")
                        {
                            dVal = Convert.ToDecimal(isVal);
                        }
                        t_Qty isQty = new t_Qty(dVal);
                        if (lstParms.Count < iMaxLength)
                        {
                            ps.Add(new TSDbParameter(strName, isQty));
                        }
                        else
                        {
                            // The inline form writes dVal's text. After rounding it has no
                            // fractional part, so "2.5" is written as 3.
                            strDeclare += " declare @" + strName + " t_Qty set @" + strName + "=" + dVal + " " + Environment.NewLine;
                        }                        
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[长整型公式编码:" + strName + "][其值:" + strValue + "] " + ex.Message);
                    }
                }
                else if (iDBType == 3)
                {
                    string strValue = lstParmsValue[i].ToString().TrimEnd();
                    try
                    {
                        Decimal isVal = new Decimal();
                        if (strValue != "")
                        {
                            // Parsed with Convert.ToDecimal and no rounding, so "1.25" stays 1.25.
                            // Both this parse and the inline text below follow the current
                            // culture.
                            isVal = Convert.ToDecimal(strValue);
                        }
                        t_Qty isQty = new t_Qty(isVal);
                        if (lstParms.Count < iMaxLength)
                        {
                            ps.Add(new TSDbParameter(strName, isQty));
                        }
                        else
                        {
                            strDeclare += " declare @" + strName + " t_Qty set @" + strName + "=" + isVal + " " + Environment.NewLine;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[小数型公式编码:" + strName + "][其值:" + strValue + "] " + ex.Message);
                    }
                }
                else if (iDBType == 4)
                {
                    string strValue = lstParmsValue[i].ToString().TrimEnd();
                    try
                    {
                        // An empty value becomes a null DateTime wrapped in t_DTSmall; otherwise
                        // Convert.ToDateTime parses it.
                        t_DTSmall isTime;
                        if (strValue != "")
                        {
                            DateTime dtTime = Convert.ToDateTime(strValue);
                            isTime = new t_DTSmall(dtTime);
                        }
                        else
                        {
                            DateTime? dtTime = null;
                            isTime = new t_DTSmall(dtTime);
                        }
                        if (lstParms.Count < iMaxLength)
                        {
                            ps.Add(new TSDbParameter(strName, isTime));
                        }
                        else
                        {
                            strDeclare += " declare @" + strName + " t_DTSmall ";
                            // The inline form writes "= null" when the wrapped value is null.
                            // Otherwise it quotes the text form of isTime.Value.
                            if (isTime.Value == null)
                            {
                                strDeclare += " set @" + strName + "= null " + Environment.NewLine;
                            }
                            else
                            {
                                strDeclare += " set @" + strName + "= '" + isTime.Value + "' " + Environment.NewLine;
                            }
                        }                        
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[日期型公式编码:" + strName + "][其值:" + strValue + "] " + ex.Message);
                    }
                }
            }
            #endregion
            // Both parts are inserted as text: formula "@W*2" with code "H" gives "select @W*2 as
            // H". strCode must therefore be usable as a column alias.
            string strSql = " select " + strFormula + " as " + strCode;
            // Declarations go first so the variables exist before the select uses them. In the
            // parameter route this prefix is empty.
            strSql = strDeclare + strSql;
            // The using block disposes the result table once the value has been read.
            using (DataTable dt = DBHelper.ExecuteQuery(args, strSql, ps))
            {
                // Reads the first row's column named by strCode, trimmed at the end. A SQL null
                // becomes "" through DBNull's ToString.
                value = dt.Rows[0][strCode].ToString().TrimEnd();                    
                //类型检查,若值类型不正确则抛出异常
                if (CurrentCodeDBType == 0)
                {
                    //默认值，所有都可以转型为字符串，故无需检查
                }
                else if (CurrentCodeDBType == 1)
                {
                    // Each type check converts only to validate; the converted values are
                    // discarded. The method always returns the text read above, and an empty
                    // result passes every check.
                    try
                    {                        
                        Byte isVal = 0;
                        if (value != "")
                        {
                            isVal = Convert.ToByte(value);
                        }
                        t_Bool isUsed = new t_Bool(isVal);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("[布尔值型公式编码:" + strCode + "][其值:" + value + "] " + ex.Message);
                    }
                }
                else if(CurrentCodeDBType == 2)
                {
                    // Type 2 is checked as a plain decimal without the rounding applied to inputs,
                    // so a result "2.5" passes and is returned as "2.5".
                    try
                    {
                        Decimal isVal = new Decimal();
                        if (value != "")
                        {
                            isVal = Convert.ToDecimal(value);
                        }
                        t_Qty isQty = new t_Qty(isVal);
                    }
                    catch(Exception ex)
                    {
                        throw new Exception("[长整型公式编码:" + strCode + "][其值:" + value + "] " + ex.Message);
                    }
                }
                else if (CurrentCodeDBType == 3)
                {
                    // Type 3 passes any text that Convert.ToDecimal accepts under the current
                    // culture.
                    try
                    {
                        Decimal isVal = new Decimal();
                        if (value != "")
                        {
                            isVal = Convert.ToDecimal(value);
                        }
                        t_Qty isQty = new t_Qty(isVal);
                    }
                    catch(Exception ex)
                    {
                        throw new Exception("[小数型公式编码:" + strCode + "][其值:" + value + "] " + ex.Message);
                    }
                }
                else if (CurrentCodeDBType == 4)
                {
                    // An empty result passes as a null date; any other text must parse with
                    // Convert.ToDateTime, or this throws with the code and value.
                    try
                    {
                        t_DTSmall isTime;
                        if (value != "")
                        {
                            DateTime dtTime = Convert.ToDateTime(value);
                            isTime = new t_DTSmall(dtTime);
                        }
                        else
                        {
                            DateTime? dtTime = null;
                            isTime = new t_DTSmall(dtTime);
                        }
                    }
                    catch(Exception ex)
                    {
                        throw new Exception("[日期型公式编码:" + strCode + "][其值:" + value + "] " + ex.Message);
                    }
                }
            }
            // Returns the formula result as trimmed text, whatever the declared type of the
            // current code.
            return value;
        }

        /// <summary>
        /// 获取门编码组参数
        /// </summary>
        public DataTable GetGroupDetailParmWeb(DALExecuteArgs args)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            // Reads verified rows with a parameter id from WEBDoorParmGroupDetailEdit for all
            // groups. GetGroupDetailParm reads MMBOMDoorParmGoupDetail filtered by group ids
            // instead.
            string strSql = @"
select d.BOMDoorParmID, d.DoorParmGroupHeaderID 
from WEBDoorParmGroupDetailEdit d 
where d.BOMDoorParmID is not null and d.BOMDoorParmIsVerify=1
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql, ps);
        }

        /// <summary>
        /// 门编码组参数,按照门编码组ID返回 
        /// </summary>
        /// <param name="strDoorParmGroupHeaderIDs">门编码组ID，以逗号分隔</param>
        public DataTable GetGroupDetailParm(DALExecuteArgs args, string strDoorParmGroupHeaderIDs)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            string sqlWhere = "";
            // Only the exact empty string becomes "0". Null or whitespace passes this test, and
            // SafeIdList then yields an empty list inside "in()".
            if (strDoorParmGroupHeaderIDs == "")
            {
                strDoorParmGroupHeaderIDs = "0";
            }
            string strSql = "";
            // Only verified detail rows that have a parameter id, limited to the integer group ids
            // left by SafeIdList.
            strSql = string.Format(@"
select BOMDoorParmID, DoorParmGroupHeaderID
from dbo.MMBOMDoorParmGoupDetail 
where BOMDoorParmID is not null and BOMDoorParmIsVerify=1
	and DoorParmGroupHeaderID in({0})
", SafeIdList(strDoorParmGroupHeaderIDs));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql, ps); ;
        }

        /// <summary>
        /// 门设置参数 按照门设置ID返回
        /// </summary>
        /// <param name="strBOMDoorHeaderIDs">门设置ID，以逗号分隔</param>
        public DataTable GetBOMDoorParm(DALExecuteArgs args, string strBOMDoorHeaderIDs)
        {
            TSDbParameterCollection ps = new TSDbParameterCollection();
            // An empty SafeIdList result is replaced by "0", so null, "" or "x" all give "in(0)".
            // SafeIdList runs twice on the same input.
            string strSql = string.Format(@"
select BOMDoorParmID,BOMDoorHeaderID
from dbo.MMBOMDoorParmValue
where BOMDoorParmIsVerify=1
	and BOMDoorHeaderID in({0})
", SafeIdList(strBOMDoorHeaderIDs).Length == 0 ? "0" : SafeIdList(strBOMDoorHeaderIDs));
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql, ps); ;
        }
        /// <summary>
        /// 获取所有门设置
        /// </summary>
        public DataTable GetBOMDoorHeader(DALExecuteArgs args)
        {
            // Every door header with its item's name and code. The inner join drops headers whose
            // ItemNCodeID has no MMItemBase row.
            string strSql = @"
select h.ItemNCodeID, ib.NCodeName, ib.NCode, h.BOMDoorHeaderType
From dbo.MMBOMDoorHeader h 
inner join MMItemBase ib on
    ib.NCodeItemID = h.ItemNCodeID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql); ;
        }

        /// <summary>
        /// 只保留逗号分隔列表中的数字ID
        /// </summary>
        private static string SafeIdList(string ids)
        {
            // Null yields an empty string, which the callers above treat in different ways.
            if (ids == null)
            {
                return "";
            }
            List<string> list = new List<string>();
            // Each token is trimmed and kept only if it parses as a long. Reformatting normalizes
            // it: " 007" becomes "7" and "+5" becomes "5". "1.5", empty tokens and values beyond
            // the long range are dropped, while duplicates are kept.
            foreach (string id in ids.Split(','))
            {
                long idValue;
                if (long.TryParse(id.Trim(), out idValue))
                {
                    list.Add(idValue.ToString());
                }
            }
            // Rejoins the kept tokens with commas: "3,,x, 4" becomes "3,4". Returns an empty
            // string when none parse.
            return string.Join(",", list.ToArray());
        }
    }
}

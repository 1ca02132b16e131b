/*
 * Reads door-type parameter definitions, per-door parameter links and formulas. Builds the SQL
 * text pieces for a stored procedure, one per door header. GetSPHeader opens the procedure and
 * declares @BOMDoorHeaderID, and for the door-leaf case also @BOMHeaderID. The fragments from
 * GetParmSetValueAllSQL and GetParmValueSQL refer to these variables, so they only run inside such
 * a procedure body. DropSP removes a procedure by name if it exists, and CreateSP executes the
 * assembled text. In SQL Server, `create proc` fails when the name is already taken, so dropping
 * comes first. Every read goes through DBHelper.ExecuteQueryUnCommitted.
 */
using System;
using System.Data;
using System.Linq;

using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
    /// <summary> 
    /// 数据访问类:生成门型参数公式
    /// </summary> 
    public class DALMakeDoorParmFormula : ZENROVIO.IDALMM.IDALMakeDoorParmFormula
    {
        /// <summary>
        /// 生成门型参数公式
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="BOMDoorHeaderID">门型标识</param>
        /// <param name="IsGenByBOMDoor">是否由门型计算</param>
        public void MakeDoorParmFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_Bool IsGenByBOMDoor)
        {

        }


        /// <summary>
        /// 获取门型参数值
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <returns></returns>
        public DataTable GetAllParm(DALExecuteArgs args)
        {
            // Returns every parameter definition row, with no filter.
            string strSQL = "select * from dbo.MMBOMDoorParm";

            DataTable Details = DBHelper.ExecuteQueryUnCommitted(args, strSQL);
            return Details;
        }



        /// <summary>
        /// 获取当前门型的参数的值
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <returns></returns>
        public DataTable GetMMBOMDoorParmValueByID(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            // The inner join keeps only the parameters linked to this header. nullif turns an
            // empty per-header ParamFormula into null, so isnull falls back to the parameter's
            // default. For example, an override of '' with a default of 'H-10' yields 'H-10'.
            string strSQL = @"
select BOMDoorHeaderID, BOMParmCode,BOMParmName,p.BOMDoorParmID, p.DoorParmUseType,
isnull(nullif(v.ParamFormula,''), p.BOMDoorParmFormula) as ParamFormula , p.DoorParmDBType
from dbo.MMBOMDoorHeaderParm v
	inner join dbo.MMBOMDoorParm p on
		v.BOMDoorParmID = p.BOMDoorParmID
where BOMDoorHeaderID ={0}";
            // The header id's numeric value is written into the SQL text itself, not passed as a
            // database parameter.
            strSQL = string.Format(strSQL, BOMDoorHeaderID.Value.ToString());

            DataTable Details = DBHelper.ExecuteQueryUnCommitted(args, strSQL);
            return Details;
        }



        /// <summary>
        /// 根据标识，获取门型具体值
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="BOMDoorHeaderID">门型标识</param>
        /// <returns></returns>
        public DataTable GetMMBOMDoorHeaderByID(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            string strSQL = @"
select * from dbo.MMBOMDoorHeader where BOMDoorHeaderID ={0}";
            strSQL = string.Format(strSQL, BOMDoorHeaderID.Value.ToString());

            DataTable Details = DBHelper.ExecuteQueryUnCommitted(args, strSQL);
            return Details;
        }



        /// <summary>
        /// 获取参数值最新update语句
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="BOMParmName">参数名</param>
        /// <param name="ID">参数标识</param>
        /// <param name="iIndex">类型</param>
        /// <returns></returns>
        public string GetParmValueSQL(DALExecuteArgs args, string BOMParmName, long ID, int iIndex)
        {
            string strSQL = "";
            // iIndex chooses the table and the typing. Values 1 and 3 update MMBOMDoorParmValue
            // keyed by @BOMDoorHeaderID. Values 2 and 4 update MMBOMHeaderParmValue keyed by
            // @BOMHeaderID. Values 3 and 4 cast the variable to nvarchar(100) first. Any other
            // iIndex leaves the text empty.
            if (iIndex == 1)
            {
                strSQL = @"
update dbo.MMBOMDoorParmValue
set	BOMDoorParmValue = @{0}
where	BOMDoorParmID ={1} and
		BOMDoorHeaderID= @BOMDoorHeaderID";
            }
            else if (iIndex == 2)
            {
                strSQL = @"
update dbo.MMBOMHeaderParmValue
set	BOMDoorParmValue = @{0}
where	BOMDoorParmID ={1} and
		BOMHeaderID= @BOMHeaderID";
            }
            else if (iIndex == 3)
            {
                strSQL = @"
update dbo.MMBOMDoorParmValue
set	BOMDoorParmValue =cast( @{0} as nvarchar(100))
where	BOMDoorParmID ={1} and
		BOMDoorHeaderID= @BOMDoorHeaderID";
            }
            else if (iIndex == 4)
            {
                strSQL = @"
update dbo.MMBOMHeaderParmValue
set	BOMDoorParmValue =cast( @{0} as nvarchar(100))
where	BOMDoorParmID ={1} and
		BOMHeaderID= @BOMHeaderID";
            }
            // {0} becomes the variable name after '@' and {1} the parameter id. For example,
            // BOMParmName "W", ID 5 and iIndex 1 give "set BOMDoorParmValue = @W where
            // BOMDoorParmID =5 and BOMDoorHeaderID= @BOMDoorHeaderID". The header variable is left
            // for the enclosing procedure to supply.
            strSQL = string.Format(strSQL, BOMParmName, ID);

            return strSQL;
        }



        /// <summary>
        /// 获取参数值的SET SQL语句
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="iBOMDoorParmID">参数标识</param>
        /// <param name="strBOMParmCode">参数代号</param>
        /// <param name="iIndex">类型</param>
        /// <returns></returns>
        public string GetParmSetValueAllSQL(DALExecuteArgs args, long iBOMDoorParmID, string strBOMParmCode, int iIndex)
        {
            string strSQL = "";
            // This is the reverse of GetParmValueSQL: each fragment loads the stored value into a
            // variable named after the parameter code. iIndex picks the table and key variable in
            // the same way, and any other value returns an empty string.
            if (iIndex == 1)
            {
                strSQL = "\r\nselect\t@" + strBOMParmCode + " = BOMDoorParmValue\r\nfrom\tdbo.MMBOMDoorParmValue\r\nwhere\tBOMDoorHeaderID = @BOMDoorHeaderID\tand\r\n\tBOMDoorParmID = " + iBOMDoorParmID.ToString();
            }
            else if (iIndex == 2)
            {
                strSQL = "\r\nselect\t@" + strBOMParmCode + " = BOMDoorParmValue\r\nfrom\tdbo.MMBOMHeaderParmValue\r\nwhere\tBOMHeaderID = @BOMHeaderID\tand\r\n\tBOMDoorParmID = " + iBOMDoorParmID.ToString();
            }
            else if (iIndex == 3)
            {
                // For iIndex 3 and 4, a null or blank value becomes '0' before the cast to
                // numeric(22,10). For example, '  ' trims to '', is replaced by '0', and loads as
                // 0. Values 1 and 2 copy the raw text.
                strSQL = "\r\nselect\t@" + strBOMParmCode + " = cast((case when rtrim(isnull( BOMDoorParmValue,''))='' then '0' else BOMDoorParmValue end)  as numeric(22,10) )\r\nfrom\tdbo.MMBOMDoorParmValue\r\nwhere\tBOMDoorHeaderID = @BOMDoorHeaderID\tand\r\n\tBOMDoorParmID = " + iBOMDoorParmID.ToString();
            }
            else if (iIndex == 4)
            {
                strSQL = "\r\nselect\t@" + strBOMParmCode + " = cast( (case when rtrim(isnull( BOMDoorParmValue,''))='' then '0' else BOMDoorParmValue end) as numeric(22,10) )\r\nfrom\tdbo.MMBOMHeaderParmValue\r\nwhere\tBOMHeaderID = @BOMHeaderID\tand\r\n\tBOMDoorParmID = " + iBOMDoorParmID.ToString();
            }
            return strSQL;
        }


        /// <summary>
        /// 获取SP头
        /// </summary>
        /// <param name="mbIsGenByBOMDoor">true：门型计算；false：门扇计算</param>
        /// <param name="lBOMDoorHeaderID">门型id</param>
        /// <returns></returns>
        public string GetSPHeader(bool mbIsGenByBOMDoor, long? lBOMDoorHeaderID)
        {
            string spName = "";
            // The procedure name ends with the header id. For example, id 42 gives
            // dbo.MMBOMDoorHeaderParmValueCal_42 here, or dbo.MMBOMHeaderParmValueCal_42 in the
            // door-leaf branch. A null id leaves nothing after the underscore.
            if (mbIsGenByBOMDoor)//由门型计算而来
            {
                spName = "MMBOMDoorHeaderParmValueCal_" + lBOMDoorHeaderID;
                // The text ends after "set nocount on", so the body statements must be appended
                // after it. @DoorComputePriceQtyCal is declared as the procedure's output value.
                return "\r\ncreate proc dbo." + spName + "\r\n(\r\n\t@SessionID\t\tt_BigID,\r\n\t@LoginName\t\tt_nUser,\r\n\t@BOMDoorHeaderID\tt_BigID,\r\n\t@DoorComputePriceMethod\tt_Status,\r\n\t@DoorComputePriceQtyCal\tt_Qty output\r\n)\r\nas\r\nset nocount on\r\n";
            }
            else//门扇的参数计算
            {
                spName = "MMBOMHeaderParmValueCal_" + lBOMDoorHeaderID;
                // The door-leaf header differs only by the extra @BOMHeaderID parameter, which the
                // iIndex 2 and 4 fragments need.
                return "\r\ncreate proc dbo." + spName + "\r\n(\r\n\t@SessionID\t\tt_BigID,\r\n\t@LoginName\t\tt_nUser,\r\n\t@BOMDoorHeaderID\tt_BigID,\r\n\t@BOMHeaderID\tt_BigID,\r\n\t@DoorComputePriceMethod\tt_Status,\r\n\t@DoorComputePriceQtyCal\tt_Qty output\r\n)\r\nas\r\nset nocount on\r\n";
            }
        }


        /// <summary>
        /// 获取当前门型的计算公式
        /// </summary>
        /// <returns></returns>
        public DataTable GetMMBOMDoorFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            // Returns all formula rows stored for the header, with the id inlined as text.
            string strSQL = @"
select * from dbo.MMBOMDoorFormula where BOMDoorHeaderID = {0}";
            strSQL = string.Format(strSQL, BOMDoorHeaderID.Value.ToString());

            DataTable Details = DBHelper.ExecuteQueryUnCommitted(args, strSQL);
            return Details;
        }


        /// <summary>
        /// 删除SP
        /// </summary>
        /// <param name="strSPName">sp名字</param>
        /// <param name="strBOMDoorHeaderID">门型标识</param>
        public void DropSP(DALExecuteArgs args, string strSPName, string strBOMDoorHeaderID)
        {
            // Doubling single quotes keeps the name inside one N'' literal, and a null name
            // becomes empty. The drop only runs when sysobjects holds a procedure (xtype 'P') with
            // that name. quotename brackets the name inside the dynamic drop.
            string strName = (strSPName ?? "").Replace("'", "''");
            string sSQL = "declare @SPName sysname\r\nset @SPName = N'" + strName + "'\r\nif exists( select 1 from sysobjects where xtype='P' and name=@SPName ) exec('drop proc ' + quotename(@SPName))";
            DBHelper.ExecuteQueryUnCommitted(args, sSQL);
        }

        /// <summary>
        /// 创建sp
        /// </summary>
        /// <param name="strSPValue">sp内容值</param>
        public void CreateSP(DALExecuteArgs args, string strSPValue)
        {
            // Only the empty string is skipped. Any other text is executed as one batch.
            if (strSPValue != "")//执行生成Sp语句
            {
                DBHelper.ExecuteQueryUnCommitted(args, strSPValue);
            }
        }


        /// <summary>
        /// 获取得到公式的值
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="BOMDoorHeaderID">门型标识</param>
        /// <param name="CurrentBOMDoorParmID">当前参数标识</param>
        /// <returns></returns>
        public DataTable GetParmFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID CurrentBOMDoorParmID)
        {
            // Only rows with DoorParmUseType 2 carry a formula: the per-header ParamFormula,
            // trimmed, or the parameter's default when that is blank. All other rows get ''. For
            // example, a use type of 2 with an override of '   ' returns the default formula.
            string strSQL = @"
select p.BOMDoorParmID, (case when DoorParmUseType=2 then isnull(nullif(rtrim(p.ParamFormula),''),m.BOMDoorParmFormula) else '' end) as ParamFormula,
        m.BOMParmCode,m.DoorParmDBType,m.ParmCodeContent
from dbo.MMBOMDoorHeaderParm p
    inner join dbo.MMBOMDoorParm m on
        p.BOMDoorParmID = m.BOMDoorParmID
where p.BOMDoorHeaderID ={0}";
            strSQL = string.Format(strSQL, BOMDoorHeaderID.Value.ToString(), CurrentBOMDoorParmID.Value.ToString());

            DataTable Details = DBHelper.ExecuteQueryUnCommitted(args, strSQL);
            return Details;
        }


        /// <summary>
        /// 获取公式的值
        /// </summary>
        /// <param name="strSQL">获取公式的SQL语句</param>
        /// <returns></returns>
        public DataTable GetFormulaValue(DALExecuteArgs args, string strSQL)
        {
            // Runs the caller's SQL text exactly as given and returns its result set.
            DataTable Details = DBHelper.ExecuteQueryUnCommitted(args, strSQL);
            return Details;
        }
    }
}

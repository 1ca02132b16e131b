/*
 * Reads invoice, door-header, parameter and formula data for BOM pricing from SQL Server, and
 * evaluates formula expressions by running them as T-SQL. The read methods run one query each and
 * return the resulting DataTable, some with the key formatted into the SQL text and others passing
 * it as a bound @ parameter. GetFixationParm yields parameter codes, DB-type codes and current
 * values of the kind that the evaluation methods take as parallel lists. The list overload of
 * GetFormulaParmValue turns fixed values into typed parameters, builds one batch that declares,
 * computes and collects every needed code, and returns the results as strings. The kq field is the
 * only shared state, and it changes how DB type 2 values are typed.
 */
namespace ZENROVIO.DALMSSQLMM
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    using ZENROVIO.DALFactoryMM;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALMM;
    using CYSAREX.DWPUB.BLL;
    using ZENROVIO.DBWork;
    using CYSAREX.DWPUB.Contants;

    public partial class DALMMBOMHeaderCal : IDALMMBOMHeaderCal
    {
        /// <summary>
        /// Holds the value read by GetCalSBConfig. GetFormulaParmValue reloads it only while it
        /// equals -1. A value of 2 makes DB type 2 codes use bigint (t_BigID) instead of t_Qty,
        /// both for bound parameters and for declared SQL variables.
        /// </summary>
        private int kq;

        public DataTable GetSMInvoiceDetail( DALExecuteArgs args, t_BigID InvoiceDetailID )
        {
            // The ID is formatted straight into the SQL text, so a null is normalised to 0 first.
            // Both joins are inner, so no row comes back when the invoice header or the item
            // record is missing. IsSpecial and IsCreateProcessSN read as 0 when null.
            InvoiceDetailID.IsNullToZero ();

            string strSql = string.Format (
                @"
select	BOMHeaderID, OrderDetailEditStatus, BOMDoorHeaderID, d.InvoiceNo,d.CFBOMHeaderID,d.InvoiceQty,d.IsPlanned,isnull(IsSpecial,0) as IsSpecial,
            d.FactorySeriesID,d.BOMDoorStructHeaderID, isnull(IsCreateProcessSN,0) as IsCreateProcessSN,h.PreferenceBill,d.ItemNCodeID,n.NCodeName as ItemNCodeName
	from	dbo.SMInvoiceDetail d
			inner join dbo.SMInvoiceHeader h on
					d.InvoiceNo = h.InvoiceNo
            inner join dbo.MMItemBase n on
                    n.NCodeItemID = d.ItemNCodeID
	where	d.InvoiceDetailID = {0}" ,
                InvoiceDetailID.Value);

            return (DataTable)DBHelper.ExecuteQueryUnCommitted (args, strSql);

        }

        public DataTable GetFixationParm( DALExecuteArgs args, t_BigID BOMHeaderID )
        {
                TSDbParameterCollection	m_Params	=	null;
					string					strSql		=	null;

                // Lists every door parameter whose ParmCodeContent is not empty or null. It seeds
                // a default value, '0' for DB types 1–3 and '' for any other type, then overwrites
                // that value with the one stored for this BOM header. For example, a type-3
                // parameter with no stored value comes back as '0'.
                strSql	=	
					@"
declare	 @temp table (
BOMDoorParmID	bigint	primary key,
BOMDoorParmValue nvarchar(200),
BOMParmCode	nchar(20),
DoorParmDBType	int,
ParmCodeContent varchar(5),
NCodeClassID    int
)

insert	@temp
(BOMDoorParmID, BOMParmCode,DoorParmDBType, BOMDoorParmValue,ParmCodeContent,NCodeClassID)
select	BOMDoorParmID,  BOMParmCode,DoorParmDBType,
		(case when DoorParmDBType in(1,2,3) then '0' else '' end), ParmCodeContent,NCodeClassID
from	dbo.MMBOMDoorParm p 
where isnull(ParmCodeContent,'')<>''

update	t
set	BOMDoorParmValue = v.BOMDoorParmValue
from	@temp t
		inner join dbo.MMBOMHeaderParmValue v on
			t.BOMDoorParmID = v.BOMDoorParmID
where	v.BOMHeaderID = @BOMHeaderID

select *
from	@temp
";
					#region DBWork

					#region FillParams

					m_Params	=	new TSDbParameterCollection();
					// The parameter name must match @BOMHeaderID in the batch. The ID is bound as
					// a parameter here rather than formatted into the text.
					m_Params.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID));

                    #endregion

					DataTable			dt	=	DBHelper.ExecuteQueryUnCommitted(args,strSql, m_Params);

					return	dt;

					#endregion

          
        }

        public DataTable GetBOMDoorFormula( DALExecuteArgs args, t_BigID lBOMDoorHeaderID )
        {
            // Returns the global formulas (BOMFormulaType 0 or null) plus the type-1 formulas
            // bound to this door header. Rows are sorted by ParmFormulaSeq, with a null sequence
            // counted as 0.
            lBOMDoorHeaderID.IsNullToZero ();

            string strSql = string.Format (
                @"
select	*
from	dbo.MMBOMDoorFormula
where isnull(BOMFormulaType,0) = 0 or
    (isnull(BOMFormulaType,0) = 1 and isnull(BOMDoorHeaderID,0) = {0})
order by isnull(ParmFormulaSeq,0)" , 
                lBOMDoorHeaderID.Value );

            return (DataTable)DBHelper.ExecuteQueryUnCommitted (args, strSql);

        }

        public DataTable GetBOMDoorHeader( DALExecuteArgs args, t_BigID BOMDoorHeaderID )
        {
                TSDbParameterCollection	m_Params	=	null;
					string					strSql		=	null;

                // Joins the door header to its item record to get the item name and the price
                // settings. A header whose item is missing returns no row.
                strSql	=	
										
					@"
select	i.NCodeName as ItemNCodeName,DoorPriceQtyFormula,DoorComputePriceMethod,h.FactorySeriesID,h.BOMDoorStructHeaderID,
        h.RouteNCodeID,i.DoorComputePriceMinArea, h.ItemNCodeID, h.BOMDoorHeaderType, h.SNProgramSQLID
from	dbo.MMBOMDoorHeader h
    inner join dbo.MMItemBase i on
        i.NCodeItemID = h.ItemNCodeID
where	BOMDoorHeaderID = @BOMDoorHeaderID";
					#region DBWork

					#region FillParams

					m_Params	=	new TSDbParameterCollection();
					m_Params.Add(new TSDbParameter("BOMDoorHeaderID",BOMDoorHeaderID));

                    #endregion

					DataTable			dt	=	DBHelper.ExecuteQueryUnCommitted(args,strSql, m_Params);
					return	dt;

				#endregion

        }

        public DataTable GetMMBOMDoorDetailImageFormula( DALExecuteArgs args, t_BigID BOMDoorHeaderID )
        {
            BOMDoorHeaderID.IsNullToZero ();

            // The left join keeps images that have no formulas, as one row each with null formula
            // columns. Rows are grouped by image and then ordered by formula sequence.
            string strSql = string.Format (
                @"
select i.BOMDoorDetailImageID, i.ChildItemQtyFormulaGen,
		u.BOMDoorDetailImageFormulaID, u.DoorImageLenCode, u.DoorImageLenFormulaGen,
		u.ImageFormulaSeq
from  dbo.MMBOMDoorDetailImage i 
		left outer join dbo.MMBOMDoorDetailImageFormula u on
				i.BOMDoorDetailImageID = u.BOMDoorDetailImageID
where	BOMDoorHeaderID = {0}
order by i.BOMDoorDetailImageID asc,u.ImageFormulaSeq asc" , 
                BOMDoorHeaderID.Value );

            return ( DataTable ) DBHelper.ExecuteQueryUnCommitted ( args, strSql );

        }

        /// <summary>
        /// Two groups of parallel lists are indexed together and must have equal lengths. One group
        /// is code, formula and type for the codes to compute; the other is name, value and DB type
        /// for the fixed parameters. The result holds one string per row read back from the batch.
        /// </summary>
        public List<string> GetFormulaParmValue( DALExecuteArgs args, List<string> lstNeedCalCode,
           List<string> lstNeedFormula, List<int> listNeedParmType,
           List<string> lstAllParms, List<string> lstParms, List<string> lstParmsValue,
           List<int> listFixationDBType )
        {
            // SQL Server's substring with start 0 returns the first 26 characters of @@version.
            // That is enough to hold the product year.
            const string S_SQLSERVERVERSION = "select substring(@@version,0,27) as version";

            bool bSqlServer2008 = false;
            //检查数据库版本
            using ( DataTable dtTemp = DBHelper.ExecuteQueryUnCommitted ( args, S_SQLSERVERVERSION ) )
            {
                if ( dtTemp.Rows.Count > 0 )
                {
                    string strVersion = dtTemp.Rows[0]["version"].ToString ();
                    // The flag is set when the version text contains 2008, or contains neither
                    // 2000 nor 2005. For example, a string beginning "Microsoft SQL Server 2005"
                    // leaves it false, and that turns off the try/catch wrapping in
                    // AppendTryCatch.
                    if ( strVersion.Contains ( "2008" ) || ( !strVersion.Contains ( "2000" ) && !strVersion.Contains ( "2005" ) ) )
                    {
                        bSqlServer2008 = true;
                    }
                }
            }

            // The config value is fetched once and then reused while kq keeps a value other than
            // -1.
            if ( kq == -1 )
            kq = GetCalSBConfig( args );

            TSDbParameterCollection inParams = new TSDbParameterCollection ();

            //准备固定的参数值
            for ( int i = 0, iMax = lstParms.Count; i < iMax; i++ )
            {
                // Each fixed value becomes a typed parameter named by its code, so formulas can
                // reference it as @code. DB type codes outside 0–4 add no parameter.
                string strParmCode = lstParms[i].ToString ().TrimEnd ();
                int iParmDBType = Convert.ToInt16 ( listFixationDBType[i] );
                if ( iParmDBType == 0 )
                {
                    string strCurValue = lstParmsValue[i].ToString ().TrimEnd ();
                    t_nDesc tDesc = new t_nDesc ( strCurValue );
                    inParams.Add ( new TSDbParameter ( strParmCode, tDesc ) );
                }
                else if ( iParmDBType == 1 )
                {
                    string strCurValue = lstParmsValue[i].ToString ().TrimEnd ();
                    byte btDestValue = 0;
                    // An empty string counts as false (0). Any other text must parse as a byte, or
                    // Convert throws.
                    if ( strCurValue != "" )
                    {
                        btDestValue = Convert.ToByte ( strCurValue );
                    }
                    t_Bool tDesc = new t_Bool ( btDestValue );
                    inParams.Add ( new TSDbParameter ( strParmCode, tDesc ) );
                }
                else if ( iParmDBType == 2 )
                {
                    string strCurValue = lstParmsValue[i].ToString ().TrimEnd ();
                    long curDecimal = 0;
                    if ( strCurValue != "" )
                    {
                        // The value is rounded to a whole number, away from zero. For example,
                        // "2.5" becomes 3 and "-2.5" becomes -3.
                        curDecimal = Convert.ToInt64 ( Math.Round ( Convert.ToDecimal ( strCurValue ), 0, MidpointRounding.AwayFromZero ) );
                    }

                    // When kq is 2 the rounded value is bound as bigint. Otherwise the same
                    // rounded value is bound as t_Qty, so it is still a whole number.
                    if ( kq == 2 )
                    {
                        t_BigID tDesc = new t_BigID ( curDecimal );
                        inParams.Add ( new TSDbParameter ( strParmCode, tDesc ) );
                    }
                    else
                    {
                        decimal tmpDecimal = 0;
                        if ( strCurValue != "" )
                        {
                            tmpDecimal = Convert.ToDecimal ( curDecimal );
                        }
                        t_Qty tDesc = new t_Qty ( tmpDecimal );
                        inParams.Add ( new TSDbParameter ( strParmCode, tDesc ) );
                    }
                }
                else if ( iParmDBType == 3 )
                {
                    string strCurValue = lstParmsValue[i].ToString ().TrimEnd ();
                    decimal curDecimal = 0;
                    if ( strCurValue != "" )
                    {
                        curDecimal = Convert.ToDecimal ( strCurValue );
                    }
                    t_Qty tDesc = new t_Qty ( curDecimal );
                    inParams.Add ( new TSDbParameter ( strParmCode, tDesc ) );
                }
                else if ( iParmDBType == 4 )
                {
                    string strCurValue = lstParmsValue[i].ToString ().TrimEnd ();
                    DateTime tmpTimeValue = new DateTime ();
                    if ( strCurValue != "" )
                    {
                        tmpTimeValue = Convert.ToDateTime ( strCurValue );
                    }
                    else
                    {
                        // An empty date falls back to 1900-01-01.
                        tmpTimeValue = Convert.ToDateTime ( "1900-01-01" );
                    }
                    t_DTSmall tDesc = new t_DTSmall ( tmpTimeValue );
                    inParams.Add ( new TSDbParameter ( strParmCode, tDesc ) );
                }
            }

            // The batch is assembled from three parts in order: all declarations, then the
            // computations in list order, then one insert per code into a results table.
            string strEleDeclare = "";
            string strEleInitial = "";
            string strEleResult = "";
            string strPriceInsertSql = "";

            //准备动态SQL
            for ( int i = 0, iMax = lstNeedCalCode.Count; i < iMax; i++ )
            {
                string strCode = lstNeedCalCode[i].ToString ().TrimEnd ();
                string strFormula = lstNeedFormula[i].ToString ().TrimEnd ();
                int iType = Convert.ToInt16 ( listNeedParmType[i] );

                // Each type code picks the SQL user type for the declared variable and the cast
                // applied to its formula. Because computations run in list order, a formula can
                // use a code set earlier in the list, but a code set later is still NULL at that
                // point.
                if ( iType == 0 )
                {
                    strEleDeclare += System.Environment.NewLine + string.Format ( "declare @{0} t_nDesc", strCode );
                    if ( strFormula != "" )
                    {
                        strEleInitial += System.Environment.NewLine + AppendTryCatch (
                            bSqlServer2008, string.Format ( "set @{0} = {1}", strCode, strFormula ) , strCode);
                    }
                    else
                    {
                        // This default assignment is not wrapped in try/catch, unlike the other
                        // branches.
                        strEleInitial += System.Environment.NewLine + string.Format ( "set @{0} = ''", strCode );
                    }
                    strPriceInsertSql += System.Environment.NewLine + string.Format (
                        @"insert @temp (ParmCode, ParmValue)
values( '@{0}', @{0})", strCode );
                }
                else if ( iType == 1 )
                {
                    strEleDeclare += System.Environment.NewLine + string.Format ( "declare @{0} t_Bool", strCode );
                    if ( strFormula != "" )
                    {
                        strEleInitial += System.Environment.NewLine + AppendTryCatch (
                            bSqlServer2008, string.Format ( "set @{0} = cast ({1} as tinyint)", strCode, strFormula ) , strCode );
                    }
                    else
                    {
                        strEleInitial += System.Environment.NewLine + AppendTryCatch (
                            bSqlServer2008, string.Format ( "set @{0} = 0", strCode ) , strCode );
                    }
                    strPriceInsertSql += System.Environment.NewLine + string.Format (
                        @"insert @temp (ParmCode, ParmValue)
values( '@{0}', cast( @{0} as  nvarchar(100)))", strCode );
                }
                else if ( iType == 2 )
                {
                    // Type 2 mirrors the parameter handling above. It is bigint when kq is 2,
                    // otherwise numeric(22,10) held in t_Qty.
                    if ( kq == 2 )
                        strEleDeclare += System.Environment.NewLine + string.Format ( "declare @{0} t_BigID", strCode );
                    else
                        strEleDeclare += System.Environment.NewLine + string.Format ( "declare @{0} t_Qty", strCode );

                    if ( strFormula != "" )
                    {
                        if ( kq == 2 )
                            strEleInitial += System.Environment.NewLine + AppendTryCatch (
                                bSqlServer2008, string.Format ( "set @{0} = cast ({1} as  bigint)", strCode, strFormula ), strCode );
                        else
                            strEleInitial += System.Environment.NewLine + AppendTryCatch (
                                bSqlServer2008, string.Format ( "set @{0} = cast ({1} as numeric(22,10))", strCode, strFormula ), strCode );
                    }
                    else
                    {
                        strEleInitial += System.Environment.NewLine + AppendTryCatch (
                            bSqlServer2008, string.Format ( "set @{0} = 0", strCode ), strCode );
                    }
                    strPriceInsertSql += System.Environment.NewLine + string.Format (
                        @"insert @temp (ParmCode, ParmValue)
values( '@{0}', cast( @{0} as  nvarchar(100)))", strCode );
                }
                else if ( iType == 3 )
                {
                    // Only the codes "J" and "J_金额" are declared as t_Price. Every other type-3
                    // code is t_Qty.
                    if ( strCode == "J" || strCode == "J_金额" )
                    {
                        strEleDeclare += System.Environment.NewLine + string.Format ( "declare @{0} t_Price", strCode );
                    }
                    else
                    {
                        strEleDeclare += System.Environment.NewLine + string.Format ( "declare @{0} t_Qty", strCode );

                    }
                    // A formula containing "exec" is emitted as it stands, so it has to assign
                    // @code itself. Any other formula is wrapped in a set with a numeric(22,10)
                    // cast.
                    if ( strFormula != "" && !strFormula.Contains ( "exec" ) )
                    {
                        strEleInitial += System.Environment.NewLine + AppendTryCatch (
                            bSqlServer2008, string.Format ( "set @{0} = cast ({1} as numeric(22,10))", strCode, strFormula ) , strCode);
                    }
                    else if ( strFormula != "" )
                    {
                        strEleInitial += System.Environment.NewLine + AppendTryCatch (
                            bSqlServer2008, string.Format ( "{0}", strFormula ) , strCode);
                    }
                    else
                    {
                        strEleInitial += System.Environment.NewLine + AppendTryCatch (
                            bSqlServer2008, string.Format ( "set @{0} = 0", strCode ) , strCode);
                    }
                    strPriceInsertSql += System.Environment.NewLine + string.Format (
                        @"insert @temp (ParmCode, ParmValue)
values( '@{0}', cast( @{0} as  nvarchar(100)))", strCode );
                }
                else if ( iType == 4 )
                {
                    strEleDeclare += System.Environment.NewLine + string.Format ( "declare @{0} t_DTSmall", strCode );
                    if ( strFormula != "" )
                    {
                        strEleInitial += System.Environment.NewLine + AppendTryCatch (
                            bSqlServer2008, string.Format ( "set @{0} = cast ({1} as smalldatetime)", strCode, strFormula ), strCode );
                    }
                    else
                    {
                        // Assigning '' to a smalldatetime variable makes SQL Server store
                        // 1900-01-01.
                        strEleInitial += System.Environment.NewLine + AppendTryCatch (
                            bSqlServer2008, string.Format ( "set @{0} = ''", strCode ) , strCode);
                    }
                    strPriceInsertSql += System.Environment.NewLine + string.Format (
                        @"insert @temp (ParmCode, ParmValue)
values( '@{0}',cast( @{0} as  nvarchar(100)))", strCode );
                }
            }

            List<string> strfactValue = new List<string> ();
            // No query runs when no code had a type in 0–4. In that case an empty list is
            // returned.
            if ( strEleDeclare != "" )
            {
                strEleResult = strEleDeclare;
                if ( strEleInitial != "" )
                {
                    strEleResult = strEleResult + strEleInitial;
                }
                // The results table is declared after the computations, and every value is stored
                // as nvarchar(100) text next to its '@code' name.
                strEleResult = strEleResult + @"
declare	@temp table( ParmCode nchar(20),
			ParmValue nvarchar(100)) ";
                strEleResult = strEleResult + strPriceInsertSql;
                strEleResult = strEleResult + @"
select * from @temp";

                try
                {
                    // All fixed values go in as bound parameters of this single batch. The values
                    // read back are trimmed and added in the order the rows are returned.
                    using ( DataTable dtTemp = DBHelper.ExecuteQueryUnCommitted ( args, strEleResult, inParams ) )
                    {
                        //形成计价参数
                        for ( int i = 0, iMax = dtTemp.Rows.Count; i < iMax; i++ )
                        {
                            DataRow dr = dtTemp.Rows[i];
                            strfactValue.Add ( dr["ParmValue"].ToString ().TrimEnd () );
                        }
                    }

                }
                catch ( Exception ex )
                {
                    // The exception is rethrown as a plain Exception that carries only the message
                    // text, including the formula error raised by AppendTryCatch.
                    throw new Exception ( ex.Message );

                }
            }

            return strfactValue;
        }

        /// <summary>
        /// Returns the statement unchanged when the flag is false. Otherwise it wraps the statement
        /// in begin try/end try. The catch raises error 80001 at severity 11 with 60004 and a
        /// message naming the failing code, then returns, so the rest of the batch does not run.
        /// </summary>
        private string AppendTryCatch( bool isUseTryCatch, string inSql, string calCodeName )
        {
            string strSql = default ( string );
            if ( !isUseTryCatch )
            {
                return inSql;
            }
            strSql += " begin try ";
            strSql += inSql;
            strSql += " end try ";
            strSql += " begin catch ";
            strSql += string.Format ( "raiserror( 80001, 11, 1,60004, '公式[{0}]异常' ) with seterror return" , calCodeName);
            strSql += " end catch ";
            return strSql;
        }

        /// <summary>
        /// Evaluates a single formula with the same fixed-parameter binding as the list overload.
        /// The difference is that DB type 2 is always bound as bigint and does not depend on kq.
        /// </summary>
        public string GetFormulaParmValue ( DALExecuteArgs args, string strCode, string strFormula,
            List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType )
        {
            string result = "";
            TSDbParameterCollection inParams = new TSDbParameterCollection ();

            //准备固定的参数值
            for ( int i = 0, iMax = lstParms.Count; i < iMax; i++ )
            {
                string strParmCode = lstParms[i].ToString ().TrimEnd ();
                int iParmDBType = Convert.ToInt16 ( listFixationDBType[i] );
                if ( iParmDBType == 0 )
                {
                    string strCurValue = lstParmsValue[i].ToString ().TrimEnd ();
                    t_nDesc tDesc = new t_nDesc ( strCurValue );
                    inParams.Add ( new TSDbParameter ( strParmCode, tDesc ) );
                }
                else if ( iParmDBType == 1 )
                {
                    string strCurValue = lstParmsValue[i].ToString ().TrimEnd ();
                    byte btDestValue = 0;
                    if ( strCurValue != "" )
                    {
                        btDestValue = Convert.ToByte ( strCurValue );
                    }
                    t_Bool tDesc = new t_Bool ( btDestValue );
                    inParams.Add ( new TSDbParameter ( strParmCode, tDesc ) );
                }
                else if ( iParmDBType == 2 )
                {
                    string strCurValue = lstParmsValue[i].ToString ().TrimEnd ();
                    long curDecimal = 0;
                    if ( strCurValue != "" )
                    {
                        // Convert.ToInt64 on a decimal rounds halves to the nearest even number,
                        // so "2.5" gives 2 here, while the list overload gives 3.
                        curDecimal = Convert.ToInt64 ( Convert.ToDecimal ( strCurValue ) );
                    }
                    t_BigID tDesc = new t_BigID ( curDecimal );
                    inParams.Add ( new TSDbParameter ( strParmCode, tDesc ) );
                }
                else if ( iParmDBType == 3 )
                {
                    string strCurValue = lstParmsValue[i].ToString ().TrimEnd ();
                    decimal curDecimal = 0;
                    if ( strCurValue != "" )
                    {
                        curDecimal = Convert.ToDecimal ( strCurValue );
                    }
                    t_Qty tDesc = new t_Qty ( curDecimal );
                    inParams.Add ( new TSDbParameter ( strParmCode, tDesc ) );
                }
                else if ( iParmDBType == 4 )
                {
                    string strCurValue = lstParmsValue[i].ToString ().TrimEnd ();
                    DateTime tmpTimeValue = new DateTime ();
                    if ( strCurValue != "" )
                    {
                        tmpTimeValue = Convert.ToDateTime ( strCurValue );
                    }
                    else
                    {
                        tmpTimeValue = Convert.ToDateTime ( "1900-01-01" );
                    }
                    t_DTSmall tDesc = new t_DTSmall ( tmpTimeValue );
                    inParams.Add ( new TSDbParameter ( strParmCode, tDesc ) );
                }
            }

            string strSql = "";
            // A formula without "exec" is selected under the column alias strCode. A formula with
            // "exec" runs as it stands and must return a result set that has a column named
            // strCode.
            if ( !strFormula.Contains ( "exec" ) )
            {
                strSql = " select " + strFormula + " as " + strCode;
            }
            else
            {
                strSql = strFormula;
            }

            using ( DataTable dt =
                ZENROVIO.DALProfile.DBHelper.ExecuteQueryUnCommitted ( args, strSql, inParams ) )
            {
                // Only the first row is read. An empty result set makes Rows[0] throw.
                result = dt.Rows[0][strCode].ToString ().TrimEnd ();
            }
            return result;
        }

        public string GetFormulaParmValueNotParm( DALExecuteArgs args, string strCode, string strFormula )
        {
            string result = "";

            // An empty formula returns "" without querying. Otherwise the formula is selected as a
            // column named strCode with no parameters, so it cannot reference @codes.
            if ( string.Compare ( strFormula, "" ) != 0 )
            {
                TSDbParameterCollection inParams = new TSDbParameterCollection ();
                string strSql = " select " + strFormula + " as " + strCode;
                using ( DataTable dt = DBHelper.ExecuteQueryUnCommitted ( args, strSql, inParams ) )
                {
                    result = dt.Rows[0][strCode].ToString ().TrimEnd ();
                }
            }
            return result;
        }
    }
}

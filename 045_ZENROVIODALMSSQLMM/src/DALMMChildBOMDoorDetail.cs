/*
 * Stores rows of dbo.MMChildBOMDoorDetail by running parameterized SQL text through
 * DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. Insert adds a row and reads back the
 * identity SQL Server generated for it. Update rewrites the twelve columns Insert writes, Delete
 * removes one row, and UpdateFormulaGen writes only the six FormulaGen columns, all keyed by
 * ChildBOMDoorDetailID. The methods share no state and each builds its own parameter collection,
 * so calls can come in any order, though all but Insert need an existing ID such as the one Insert
 * returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using DWPUB = CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
    /// <summary>
    /// Has no fields, so one instance can serve many calls; every method depends only on its
    /// arguments and the database reached through args.
    /// </summary>
    public class DALMMChildBOMDoorDetail : ZENROVIO.IDALMM.IDALMMChildBOMDoorDetail
    {
       /// <summary>
       /// Returns the new row's key through the out parameter. The FormulaGen columns are not in
       /// the insert list, so they stay at their database defaults until UpdateFormulaGen is called
       /// for this row.
       /// </summary>
       public void Insert(DALExecuteArgs args
            , out DWPUB.t_BigID ChildBOMDoorDetailID
            , DWPUB.t_BigID ChildBOMDoorHeaderID
            , DWPUB.t_BigID BOMDoorStructID
            , DWPUB.t_BigID ChildItemNCodeID
            , DWPUB.t_Formula LongFormula
            , DWPUB.t_Formula WidthFormula
            , DWPUB.t_Formula ColorFormula
            , DWPUB.t_Formula QtyFormula
            , DWPUB.t_Formula CutMethodFormula
            , DWPUB.t_Status BOMDoorFormulaType
            , DWPUB.t_Formula ItemAttrib6Formula
            , DWPUB.t_BigID RowIndex
            , DWPUB.t_nDesc InStallDirection
            )
        {
            TSDbParameterCollection tsdpc_SearchParams = null;

            // The out parameter must be assigned before it can be handed to the output parameter
            // below; it starts empty and receives the identity only after the statement has run.
            ChildBOMDoorDetailID = new DWPUB.t_BigID();

            // Both statements run as one batch, so scope_identity() returns the identity produced
            // by this insert in this scope. Identities created by triggers on other tables do not
            // affect it. The column list and the Values list must stay in the same order when a
            // column is added.
            string strSql = @"
                            Insert into dbo.MMChildBOMDoorDetail(ChildBOMDoorHeaderID,BOMDoorStructID,ChildItemNCodeID,LongFormula,WidthFormula,ColorFormula,QtyFormula,CutMethodFormula,BOMDoorFormulaType,ItemAttrib6Formula,RowIndex,InStallDirection)
                            Values(@ChildBOMDoorHeaderID,@BOMDoorStructID,@ChildItemNCodeID,@LongFormula,@WidthFormula,@ColorFormula,@QtyFormula,@CutMethodFormula,@BOMDoorFormulaType,@ItemAttrib6Formula,@RowIndex,@InStallDirection)
                            
                            set @ChildBOMDoorDetailID=scope_identity()
                            ";
            
            tsdpc_SearchParams = new TSDbParameterCollection();

            // This is the only parameter created with the extra true argument, and it is the one
            // the batch assigns with set and whose Value is read back after execution.
            tsdpc_SearchParams.Add(new TSDbParameter("ChildBOMDoorDetailID", ChildBOMDoorDetailID, true));

            // Each name matches a placeholder in strSql without its @ prefix, so renaming one side
            // alone breaks the binding.
            tsdpc_SearchParams.Add(new TSDbParameter("ChildBOMDoorHeaderID",ChildBOMDoorHeaderID));
            tsdpc_SearchParams.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID));
            tsdpc_SearchParams.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
            tsdpc_SearchParams.Add(new TSDbParameter("LongFormula", LongFormula));
            tsdpc_SearchParams.Add(new TSDbParameter("WidthFormula", WidthFormula));
            tsdpc_SearchParams.Add(new TSDbParameter("ColorFormula", ColorFormula));
            tsdpc_SearchParams.Add(new TSDbParameter("QtyFormula", QtyFormula));
            tsdpc_SearchParams.Add(new TSDbParameter("CutMethodFormula", CutMethodFormula));
            tsdpc_SearchParams.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
            tsdpc_SearchParams.Add(new TSDbParameter("ItemAttrib6Formula", ItemAttrib6Formula));
            tsdpc_SearchParams.Add(new TSDbParameter("RowIndex", RowIndex));
            tsdpc_SearchParams.Add(new TSDbParameter("InStallDirection", InStallDirection));
                       

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, tsdpc_SearchParams, true);

            // scope_identity() yields a SQL numeric value rather than a bigint, so the result is
            // converted to Int64 before it is stored in the typed ID. If Value were DBNull,
            // Convert.ToInt64 would throw here instead.
            ChildBOMDoorDetailID.SetValueWithObject(
                    Convert.ToInt64(((TSDbParameter)tsdpc_SearchParams["ChildBOMDoorDetailID"]).Value)
                );
        }
    
       /// <summary>
       /// Overwrites all twelve columns of the matching row, so callers must pass current values
       /// even for fields they did not change. The FormulaGen columns are left as they are. An ID
       /// that matches no row updates nothing, and this code raises no error for that case.
       /// </summary>
       public void Update(DALExecuteArgs args
            , DWPUB.t_BigID ChildBOMDoorDetailID
            , DWPUB.t_BigID ChildBOMDoorHeaderID
            , DWPUB.t_BigID BOMDoorStructID
            , DWPUB.t_BigID ChildItemNCodeID
            , DWPUB.t_Formula LongFormula
            , DWPUB.t_Formula WidthFormula
            , DWPUB.t_Formula ColorFormula
            , DWPUB.t_Formula QtyFormula
            , DWPUB.t_Formula CutMethodFormula
            , DWPUB.t_Status BOMDoorFormulaType
            , DWPUB.t_Formula ItemAttrib6Formula
            , DWPUB.t_BigID RowIndex
            , DWPUB.t_nDesc InStallDirection
            )
       {
	
	   TSDbParameterCollection tsdpc_SearchParams = null;
	
            string strSql = @"
                            Update dbo.MMChildBOMDoorDetail
                            set ChildBOMDoorHeaderID=@ChildBOMDoorHeaderID,
                                BOMDoorStructID=@BOMDoorStructID,
                                ChildItemNCodeID=@ChildItemNCodeID,
                                LongFormula=@LongFormula,
                                WidthFormula=@WidthFormula,
                                ColorFormula=@ColorFormula,
                                QtyFormula=@QtyFormula,
                                CutMethodFormula=@CutMethodFormula,
                                BOMDoorFormulaType = @BOMDoorFormulaType,
                                ItemAttrib6Formula = @ItemAttrib6Formula,
                                RowIndex = @RowIndex,
                                InStallDirection = @InStallDirection
                            where ChildBOMDoorDetailID=@ChildBOMDoorDetailID
                            ";
		
		tsdpc_SearchParams = new TSDbParameterCollection();
        // Used only in the where clause to pick the row, never assigned, so a row's key cannot
        // change through this method.
        tsdpc_SearchParams.Add(new TSDbParameter("ChildBOMDoorDetailID", ChildBOMDoorDetailID));
        tsdpc_SearchParams.Add(new TSDbParameter("ChildBOMDoorHeaderID", ChildBOMDoorHeaderID));
        tsdpc_SearchParams.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID));
        tsdpc_SearchParams.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
        tsdpc_SearchParams.Add(new TSDbParameter("LongFormula", LongFormula));
        tsdpc_SearchParams.Add(new TSDbParameter("WidthFormula", WidthFormula));
        tsdpc_SearchParams.Add(new TSDbParameter("ColorFormula", ColorFormula));
        tsdpc_SearchParams.Add(new TSDbParameter("QtyFormula", QtyFormula));
        tsdpc_SearchParams.Add(new TSDbParameter("CutMethodFormula", CutMethodFormula));
        tsdpc_SearchParams.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
        tsdpc_SearchParams.Add(new TSDbParameter("ItemAttrib6Formula", ItemAttrib6Formula));
        tsdpc_SearchParams.Add(new TSDbParameter("RowIndex", RowIndex));
        tsdpc_SearchParams.Add(new TSDbParameter("InStallDirection", InStallDirection));


            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, tsdpc_SearchParams, true);
        }
    

       /// <summary>
       /// Removes at most one row, because the where clause compares the key column. An unknown ID
       /// leaves the table unchanged, and this code does not report that case.
       /// </summary>
       public void Delete(DALExecuteArgs args
            , DWPUB.t_BigID ChildBOMDoorDetailID
            )
       {  
            TSDbParameterCollection tsdpc_SearchParams = null; 
            string strSql = null;

            strSql = @"
                            Delete dbo.MMChildBOMDoorDetail
                            where ChildBOMDoorDetailID=@ChildBOMDoorDetailID
                             ";
            
            tsdpc_SearchParams = new TSDbParameterCollection();
            
                    
            tsdpc_SearchParams.Add(new TSDbParameter("ChildBOMDoorDetailID", ChildBOMDoorDetailID));


             
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql,tsdpc_SearchParams, true);
        }
    
       /// <summary>
       /// Writes only the six FormulaGen columns of one row and leaves the fields set by Insert and
       /// Update untouched. This lets them be refreshed apart from the formulas they sit beside,
       /// and it requires the row to exist already.
       /// </summary>
       public void UpdateFormulaGen(DALExecuteArgs args
            , DWPUB.t_BigID ChildBOMDoorDetailID
            , DWPUB.t_Formula LongFormulaGen
            , DWPUB.t_Formula WidthFormulaGen
            , DWPUB.t_Formula ColorFormulaGen
            , DWPUB.t_Formula QtyFormulaGen
            , DWPUB.t_Formula CutMethodFormulaGen
            , DWPUB.t_Formula ItemAttrib6FormulaGen
            )
       {
	
	   TSDbParameterCollection tsdpc_SearchParams = null;
	
            string strSql = @"
            Update dbo.MMChildBOMDoorDetail
                set LongFormulaGen=@LongFormulaGen,
                    WidthFormulaGen=@WidthFormulaGen,
                    ColorFormulaGen=@ColorFormulaGen,
                    QtyFormulaGen=@QtyFormulaGen,
                    CutMethodFormulaGen=@CutMethodFormulaGen,
                    ItemAttrib6FormulaGen = @ItemAttrib6FormulaGen
                where ChildBOMDoorDetailID=@ChildBOMDoorDetailID
";
		
		    tsdpc_SearchParams = new TSDbParameterCollection();

		    // The key is bound here just as in Update and Delete; if it matches no row, none of
		    // the six values is stored.
		    tsdpc_SearchParams.Add(new TSDbParameter("ChildBOMDoorDetailID", ChildBOMDoorDetailID));
		    tsdpc_SearchParams.Add(new TSDbParameter("LongFormulaGen", LongFormulaGen));
            tsdpc_SearchParams.Add(new TSDbParameter("WidthFormulaGen", WidthFormulaGen));
            tsdpc_SearchParams.Add(new TSDbParameter("ColorFormulaGen", ColorFormulaGen));
            tsdpc_SearchParams.Add(new TSDbParameter("QtyFormulaGen", QtyFormulaGen));
            tsdpc_SearchParams.Add(new TSDbParameter("CutMethodFormulaGen", CutMethodFormulaGen));
            tsdpc_SearchParams.Add(new TSDbParameter("ItemAttrib6FormulaGen", ItemAttrib6FormulaGen));
            
            

            // As in the other methods, no affected-row count is returned, so the caller cannot
            // tell from this call whether the row existed.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, tsdpc_SearchParams, true);
        }

   }
}

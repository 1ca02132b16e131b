/*
 * Writes one row into dbo.MMBOMDoorDetailCustomer and returns the identity the database gives it.
 * The single method copies its arguments into a named parameter collection. It then runs one SQL
 * text batch that inserts the row and stores scope_identity() in a parameter, and reads that
 * parameter back into the out argument. Some columns are filled on the server instead of from
 * arguments: the change time comes from getdate(), the changer from the login name, and a few
 * columns get fixed literals.
 */
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using System.Data;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLMM
{
public partial class DALMMBOMHeaderCal :IDALMMBOMHeaderCal
{

        #region 增加门子明细客户化数据
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers, so it keeps its own
        /// stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertDetailCustomer(DALExecuteArgs args,t_BigID SessionID , t_nUser LoginName
                                ,out t_BigID BOMCustomerAutoID,
                                 t_BigID ChildItemNCodeID, t_BigID MeterialSeriesNCodeID,
			                    t_BigID BOMHeaderID, t_BigID BomDetailID,  t_Qty ChildItemQty,  t_nDesc Description, t_Qty ItemAttrib1Value, t_Qty ItemAttrib2Value, t_Qty ItemAttrib3Value, t_nDesc ItemAttrib4Value, t_nDesc ItemAttrib5Value, t_nDesc ItemAttrib6Value,
			                    t_Desc ItemStruct, t_BigID WorkProcedureNCodeID, t_Discount ScrapPercent, t_Bool IsBackFlush, t_ID DetailIndex, 
			                    t_BigID BOMDoorStructID, t_BigID BOMDoorHeaderID, t_Status BOMDoorFormulaType, t_Desc UOM, t_nDesc GTStyleValue, 
			                    t_BigID GTFittingValue, t_nDesc GTModelValue, t_BigID ChildBOMHeaderID, t_Bool IsCreateFromParent, t_Status ChildBOMHeaderType,
			                    t_Desc DoorIncisionQty, t_Desc MeterialTypeName, t_Desc InStallDirection, t_Desc BOMDoorShapeIndexName, t_nText ParmDescription, 
			                    t_BigID SourceInvoiceDetailID, t_Price ChildItemEvaluatePrice, t_Amount ChildItemEvaluateAmount,t_Status SpecialType, 
			                    t_ID GlassSpaceWidth, t_Status GlassInstallType, t_Desc SingleNumName, 
			                    t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_nDesc ChildAItemColor, t_nDesc ChildBItemColor, 
                                t_Status MaterialClassType, t_nText FormulaWText, t_nText FormulaWValueText, t_nText FormulaHText, t_nText FormulaHValueText
			                     ,t_BigID UnitProgramCustomID,t_nDesc SeriesMaterialName,t_Bool IsArcMaterial)
        {
            TSDbParameterCollection paramCollect = null;
            string strSql = null; 

            Description.IsNullToEmpty();
            // The out argument must be definitely assigned before it can be read when it is passed
            // into the parameter on the next lines. The default here is only the starting value.
            // The real id is written back into this argument after the insert runs.
            BOMCustomerAutoID = default(t_BigID);

            // Each name added here corresponds to an @name placeholder in the SQL below, so
            // renaming a parameter on one side means renaming it on the other. The order of the
            // Add calls does not follow the column order; for example, BOMDoorShapeIndexName is
            // added after MeterialTypeName but before InStallDirection.
            paramCollect = new TSDbParameterCollection();
            paramCollect.Add(new TSDbParameter("SessionID", SessionID));
            paramCollect.Add(new TSDbParameter("LoginName", LoginName));
            // This entry is the only one added with the extra true argument. The SQL assigns
            // @BOMCustomerAutoID, and its Value is read back from this same collection entry after
            // execution.
            paramCollect.Add(new TSDbParameter("BOMCustomerAutoID", BOMCustomerAutoID, true));
            paramCollect.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
            paramCollect.Add(new TSDbParameter("MeterialSeriesNCodeID", MeterialSeriesNCodeID));
            paramCollect.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            paramCollect.Add(new TSDbParameter("BomDetailID", BomDetailID));
            paramCollect.Add(new TSDbParameter("ChildItemQty", ChildItemQty));
            paramCollect.Add(new TSDbParameter("Description", Description));
            paramCollect.Add(new TSDbParameter("ItemAttrib1Value", ItemAttrib1Value));
            paramCollect.Add(new TSDbParameter("ItemAttrib2Value", ItemAttrib2Value));
            paramCollect.Add(new TSDbParameter("ItemAttrib3Value", ItemAttrib3Value));
            paramCollect.Add(new TSDbParameter("ItemAttrib4Value", ItemAttrib4Value));
            paramCollect.Add(new TSDbParameter("ItemAttrib5Value", ItemAttrib5Value));
            paramCollect.Add(new TSDbParameter("ItemAttrib6Value", ItemAttrib6Value));
            paramCollect.Add(new TSDbParameter("ItemStruct", ItemStruct));
            paramCollect.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            paramCollect.Add(new TSDbParameter("ScrapPercent", ScrapPercent));
            paramCollect.Add(new TSDbParameter("IsBackFlush", IsBackFlush));
            paramCollect.Add(new TSDbParameter("DetailIndex", DetailIndex));
            paramCollect.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID));
            paramCollect.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            paramCollect.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
            paramCollect.Add(new TSDbParameter("UOM", UOM));
            paramCollect.Add(new TSDbParameter("GTStyleValue", GTStyleValue));
            paramCollect.Add(new TSDbParameter("GTFittingValue", GTFittingValue));
            paramCollect.Add(new TSDbParameter("GTModelValue", GTModelValue));
            paramCollect.Add(new TSDbParameter("ChildBOMHeaderID", ChildBOMHeaderID));
            paramCollect.Add(new TSDbParameter("IsCreateFromParent", IsCreateFromParent));
            paramCollect.Add(new TSDbParameter("ChildBOMHeaderType", ChildBOMHeaderType));
            paramCollect.Add(new TSDbParameter("DoorIncisionQty", DoorIncisionQty));
            paramCollect.Add(new TSDbParameter("MeterialTypeName", MeterialTypeName));
            paramCollect.Add(new TSDbParameter("BOMDoorShapeIndexName", BOMDoorShapeIndexName));
            paramCollect.Add(new TSDbParameter("InStallDirection", InStallDirection));
            paramCollect.Add(new TSDbParameter("ParmDescription", ParmDescription));
            paramCollect.Add(new TSDbParameter("SourceInvoiceDetailID", SourceInvoiceDetailID));
            paramCollect.Add(new TSDbParameter("ChildItemEvaluatePrice", ChildItemEvaluatePrice));
            paramCollect.Add(new TSDbParameter("ChildItemEvaluateAmount", ChildItemEvaluateAmount));
            paramCollect.Add(new TSDbParameter("SpecialType", SpecialType));
            paramCollect.Add(new TSDbParameter("GlassSpaceWidth", GlassSpaceWidth));
            paramCollect.Add(new TSDbParameter("GlassInstallType", GlassInstallType));
            paramCollect.Add(new TSDbParameter("SingleNumName", SingleNumName));
            paramCollect.Add(new TSDbParameter("ChildAItemNCodeID", ChildAItemNCodeID));
            paramCollect.Add(new TSDbParameter("ChildBItemNCodeID", ChildBItemNCodeID));
            paramCollect.Add(new TSDbParameter("ChildAItemColor", ChildAItemColor));
            paramCollect.Add(new TSDbParameter("ChildBItemColor", ChildBItemColor));
            paramCollect.Add(new TSDbParameter("MaterialClassType", MaterialClassType));
            paramCollect.Add(new TSDbParameter("FormulaWText", FormulaWText));
            paramCollect.Add(new TSDbParameter("FormulaWValueText", FormulaWValueText));
            paramCollect.Add(new TSDbParameter("FormulaHText", FormulaHText));
            paramCollect.Add(new TSDbParameter("FormulaHValueText", FormulaHValueText));
            paramCollect.Add(new TSDbParameter("UnitProgramCustomID", UnitProgramCustomID));
            paramCollect.Add(new TSDbParameter("SeriesMaterialName", SeriesMaterialName));
            paramCollect.Add(new TSDbParameter("IsArcMaterial", IsArcMaterial));

                // The column list and the values list pair up by position, so adding or removing a
                // column needs the same change at the same place in both lists. For example,
                // ChildSndUOMRate is the 18th column and takes the literal 1, and IsLockRate is
                // the 19th column and takes the literal 0. ChangedBy uses isnull(@LoginName,''),
                // so a null login is stored as an empty string. ChangeTime takes the database
                // server's clock, not the caller's.
                strSql = @"
insert	dbo.MMBOMDoorDetailCustomer
(	
	BOMHeaderID, BomDetailID, 
	 ChildItemQty,  Description, 
	ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, ItemAttrib5Value, ItemAttrib6Value, 
	ItemStruct, WorkProcedureNCodeID, ScrapPercent, IsBackFlush, 
	ChangedBy, ChangeTime, DetailIndex, 
	ChildSndUOMRate, IsLockRate, BOMDoorStructID, BOMDoorHeaderID,BOMDoorFormulaType,UOM,
    GTStyleValue, GTFittingValue, GTModelValue, ChildBOMHeaderID, IsCreateFromParent,
    ChildItemNCodeID, MeterialSeriesNCodeID, ChildBOMHeaderType,DoorIncisionQty, MeterialTypeName, 
    BOMDoorShapeIndexName, InStallDirection,ParmDescription,SourceInvoiceDetailID,ChildItemEvaluatePrice,ChildItemEvaluateAmount,
    SpecialType,GlassSpaceWidth,GlassInstallType,SingleNumName,ChildAItemNCodeID,ChildBItemNCodeID,ChildAItemColor,ChildBItemColor,
    MaterialClassType,FormulaWText,FormulaWValueText,FormulaHText,FormulaHValueText,UnitProgramCustomID,SeriesMaterialName,IsArcMaterial)
values(	@BOMHeaderID,  @BomDetailID, 
	 @ChildItemQty,  @Description, 
	@ItemAttrib1Value, @ItemAttrib2Value, @ItemAttrib3Value, @ItemAttrib4Value, @ItemAttrib5Value, @ItemAttrib6Value,
	@ItemStruct, @WorkProcedureNCodeID, 0, 0,
	isnull(@LoginName,''), getdate(), @DetailIndex, 
	1, 0, @BOMDoorStructID, @BOMDoorHeaderID,@BOMDoorFormulaType,@UOM,
    @GTStyleValue, @GTFittingValue, @GTModelValue, @ChildBOMHeaderID, @IsCreateFromParent,
    @ChildItemNCodeID, @MeterialSeriesNCodeID,@ChildBOMHeaderType,@DoorIncisionQty, @MeterialTypeName, 
    @BOMDoorShapeIndexName, @InStallDirection,@ParmDescription,@SourceInvoiceDetailID,@ChildItemEvaluatePrice,@ChildItemEvaluateAmount,
    @SpecialType,@GlassSpaceWidth,@GlassInstallType,@SingleNumName,@ChildAItemNCodeID,@ChildBItemNCodeID,@ChildAItemColor,@ChildBItemColor,
    @MaterialClassType,@FormulaWText,@FormulaWValueText,@FormulaHText,@FormulaHValueText,@UnitProgramCustomID,@SeriesMaterialName,@IsArcMaterial)

set	@BOMCustomerAutoID = scope_identity()
";
                // The insert and the identity capture run as one batch in a single call, which
                // keeps scope_identity() in the same scope as the insert. Because of that, the
                // value is the id of this row even if a trigger inserts into another table with an
                // identity column. Splitting the set statement into a second command would not
                // return this row's id.
                DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, strSql, paramCollect, true);

            // This line only runs once ExecuteNonQuery has returned. It looks up the output entry
            // by its name, not by position, and converts the returned object through
            // SetValueWithObject. That replaces the default assigned at the start, so callers
            // receive the new row's id.
            BOMCustomerAutoID.SetValueWithObject((object)paramCollect["BOMCustomerAutoID"].Value);
        }
        #endregion
        
        
}
}

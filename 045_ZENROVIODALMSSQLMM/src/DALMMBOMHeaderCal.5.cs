/*
 * Writes order bill-of-material data for door items through inline T-SQL, with each method
 * building a parameter collection and running one batch through DBHelper.ExecuteNonQuery with the
 * caller's DALExecuteArgs. One method overwrites a customer detail row with a full set of item,
 * formula, glass and pricing fields. Two others move SMInvoiceDetail.OrderDetailEditStatus between
 * paired values: marking a detail as being edited turns 0 into 2 and 1 into 3, and restoring it
 * turns 3 back into 1 and 2 back into 0. The last method binds caller-supplied named parameters
 * and checks a door constraint expression against them, raising a database error when the check
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

using ZENROVIO.IDALMM;
using System.Data.SqlTypes;

using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLMM
{
	/// <summary>
	/// 业务处理。
	/// </summary>
	public partial class DALMMBOMHeaderCal : IDALMMBOMHeaderCal
	{
		#region IDALMMBOMHeaderCal RENAMED Methods
		/// <summary>
		/// 更新订单料单属性
		/// </summary>
		/// <param name="args">操作采用的方法和数据源</param>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void UpdateDetailCustomer( DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_nUser LoginName, CYSAREX.DWPUB.BLL.t_BigID BOMCustomerAutoID, CYSAREX.DWPUB.BLL.t_BigID ChildItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID MeterialSeriesNCodeID, CYSAREX.DWPUB.BLL.t_Qty decItemAttrib1, CYSAREX.DWPUB.BLL.t_Qty decItemAttrib2, CYSAREX.DWPUB.BLL.t_Qty decItemAttrib3, CYSAREX.DWPUB.BLL.t_nDesc strItemAttrib4, CYSAREX.DWPUB.BLL.t_nDesc strItemAttrib5, CYSAREX.DWPUB.BLL.t_nDesc strItemAttrib6, CYSAREX.DWPUB.BLL.t_Qty decChildItemQty, CYSAREX.DWPUB.BLL.t_Qty decChildItemSndQty, CYSAREX.DWPUB.BLL.t_Bool IsBackFlush, CYSAREX.DWPUB.BLL.t_BigID WorkProcedureNCodeID, CYSAREX.DWPUB.BLL.t_Discount ScrapPercent, CYSAREX.DWPUB.BLL.t_ID DetailIndex, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_BigID BOMDoorStructID, CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID, CYSAREX.DWPUB.BLL.t_Status BOMDoorFormulaType, CYSAREX.DWPUB.BLL.t_Desc UOM, CYSAREX.DWPUB.BLL.t_BigID BOMDetailID, CYSAREX.DWPUB.BLL.t_nDesc GTStyleValue, CYSAREX.DWPUB.BLL.t_BigID GTFittingValue, CYSAREX.DWPUB.BLL.t_nDesc GTModelValue, CYSAREX.DWPUB.BLL.t_BigID ChildBOMHeaderID, CYSAREX.DWPUB.BLL.t_Bool IsCreateFromParent, CYSAREX.DWPUB.BLL.t_Status ChildBOMHeaderType, CYSAREX.DWPUB.BLL.t_Desc DoorIncisionQty, CYSAREX.DWPUB.BLL.t_Desc MeterialTypeName, CYSAREX.DWPUB.BLL.t_Desc InStallDirection, CYSAREX.DWPUB.BLL.t_Desc BOMDoorShapeIndexName, CYSAREX.DWPUB.BLL.t_nText ParmDescription, CYSAREX.DWPUB.BLL.t_BigID SourceInvoiceDetailID, CYSAREX.DWPUB.BLL.t_Price ChildItemEvaluatePrice, CYSAREX.DWPUB.BLL.t_Amount ChildItemEvaluateAmount, CYSAREX.DWPUB.BLL.t_Status SpecialType, CYSAREX.DWPUB.BLL.t_ID GlassSpaceWidth, CYSAREX.DWPUB.BLL.t_Status GlassInstallType, CYSAREX.DWPUB.BLL.t_Desc SingleNumName, CYSAREX.DWPUB.BLL.t_BigID ChildAItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID ChildBItemNCodeID, CYSAREX.DWPUB.BLL.t_nDesc ChildAItemColor, CYSAREX.DWPUB.BLL.t_nDesc ChildBItemColor, CYSAREX.DWPUB.BLL.t_Status MaterialClassType, CYSAREX.DWPUB.BLL.t_nText FormulaWText, CYSAREX.DWPUB.BLL.t_nText FormulaWValueText, CYSAREX.DWPUB.BLL.t_nText FormulaHText, CYSAREX.DWPUB.BLL.t_nText FormulaHValueText, CYSAREX.DWPUB.BLL.t_BigID UnitProgramCustomID, CYSAREX.DWPUB.BLL.t_nDesc SeriesMaterialName, CYSAREX.DWPUB.BLL.t_Bool IsArcMaterial	)
		{
			Description.IsNullToEmpty();

			// Each name added here is the placeholder the statement below uses after the @ sign.
			TSDbParameterCollection TSDbparams = new TSDbParameterCollection();
			TSDbparams.Add( new TSDbParameter( "SessionID", SessionID ) );
			TSDbparams.Add( new TSDbParameter( "LoginName", LoginName ) );
			TSDbparams.Add( new TSDbParameter( "BOMCustomerAutoID", BOMCustomerAutoID ) );
			TSDbparams.Add( new TSDbParameter( "ChildItemNCodeID", ChildItemNCodeID ) );
			TSDbparams.Add( new TSDbParameter( "MeterialSeriesNCodeID", MeterialSeriesNCodeID ) );
			TSDbparams.Add( new TSDbParameter( "ItemAttrib1", decItemAttrib1 ) );
			TSDbparams.Add( new TSDbParameter( "ItemAttrib2", decItemAttrib2 ) );
			TSDbparams.Add( new TSDbParameter( "ItemAttrib3", decItemAttrib3 ) );
			TSDbparams.Add( new TSDbParameter( "ItemAttrib4", strItemAttrib4 ) );
			TSDbparams.Add( new TSDbParameter( "ItemAttrib5", strItemAttrib5 ) );
			TSDbparams.Add( new TSDbParameter( "ItemAttrib6", strItemAttrib6 ) );
			TSDbparams.Add( new TSDbParameter( "ChildItemQty", decChildItemQty ) );
			TSDbparams.Add( new TSDbParameter( "ChildItemSndQty", decChildItemSndQty ) );
			TSDbparams.Add( new TSDbParameter( "WorkProcedureNCodeID", WorkProcedureNCodeID ) );
			TSDbparams.Add( new TSDbParameter( "DetailIndex", DetailIndex ) );
			TSDbparams.Add( new TSDbParameter( "Description", Description ) );
			TSDbparams.Add( new TSDbParameter( "BOMDoorStructID", BOMDoorStructID ) );
			TSDbparams.Add( new TSDbParameter( "BOMHeaderID", BOMHeaderID ) );
			TSDbparams.Add( new TSDbParameter( "BOMDoorFormulaType", BOMDoorFormulaType ) );
			TSDbparams.Add( new TSDbParameter( "UOM", UOM ) );
			TSDbparams.Add( new TSDbParameter( "BOMDetailID", BOMDetailID ) );
			TSDbparams.Add( new TSDbParameter( "GTStyleValue", GTStyleValue ) );
			TSDbparams.Add( new TSDbParameter( "GTFittingValue", GTFittingValue ) );
			TSDbparams.Add( new TSDbParameter( "GTModelValue", GTModelValue ) );
			TSDbparams.Add( new TSDbParameter( "ChildBOMHeaderID", ChildBOMHeaderID ) );
			TSDbparams.Add( new TSDbParameter( "IsCreateFromParent", IsCreateFromParent ) );
			TSDbparams.Add( new TSDbParameter( "ChildBOMHeaderType", ChildBOMHeaderType ) );
			TSDbparams.Add( new TSDbParameter( "DoorIncisionQty", DoorIncisionQty ) );
			TSDbparams.Add( new TSDbParameter( "MeterialTypeName", MeterialTypeName ) );
			TSDbparams.Add( new TSDbParameter( "BOMDoorShapeIndexName", BOMDoorShapeIndexName ) );
			TSDbparams.Add( new TSDbParameter( "InStallDirection", InStallDirection ) );
			TSDbparams.Add( new TSDbParameter( "ParmDescription", ParmDescription ) );
			TSDbparams.Add( new TSDbParameter( "SourceInvoiceDetailID", SourceInvoiceDetailID ) );
			TSDbparams.Add( new TSDbParameter( "ChildItemEvaluatePrice", ChildItemEvaluatePrice ) );
			TSDbparams.Add( new TSDbParameter( "ChildItemEvaluateAmount", ChildItemEvaluateAmount ) );
			TSDbparams.Add( new TSDbParameter( "SpecialType", SpecialType ) );
			TSDbparams.Add( new TSDbParameter( "GlassSpaceWidth", GlassSpaceWidth ) );
			TSDbparams.Add( new TSDbParameter( "GlassInstallType", GlassInstallType ) );
			TSDbparams.Add( new TSDbParameter( "SingleNumName", SingleNumName ) );
			TSDbparams.Add( new TSDbParameter( "ChildAItemNCodeID", ChildAItemNCodeID ) );
			TSDbparams.Add( new TSDbParameter( "ChildBItemNCodeID", ChildBItemNCodeID ) );
			TSDbparams.Add( new TSDbParameter( "ChildAItemColor", ChildAItemColor ) );
			TSDbparams.Add( new TSDbParameter( "ChildBItemColor", ChildBItemColor ) );
			TSDbparams.Add( new TSDbParameter( "MaterialClassType", MaterialClassType ) );
			TSDbparams.Add( new TSDbParameter( "FormulaWText", FormulaWText ) );
			TSDbparams.Add( new TSDbParameter( "FormulaWValueText", FormulaWValueText ) );
			TSDbparams.Add( new TSDbParameter( "FormulaHText", FormulaHText ) );
			TSDbparams.Add( new TSDbParameter( "FormulaHValueText", FormulaHValueText ) );
			TSDbparams.Add( new TSDbParameter( "UnitProgramCustomID", UnitProgramCustomID ) );
			TSDbparams.Add( new TSDbParameter( "SeriesMaterialName", SeriesMaterialName ) );
			TSDbparams.Add( new TSDbParameter( "IsArcMaterial", IsArcMaterial ) );

			// Every row whose BOMCustomerAutoID equals @BOMCustomerAutoID gets all the listed
			// columns set from the parameters. A key that matches no row updates nothing, and the
			// statement raises no error for it.
			string sql = @"
update	dbo.MMBOMDoorDetailCustomer
set	ItemAttrib1Value = @ItemAttrib1,
	ItemAttrib2Value = @ItemAttrib2,
	ItemAttrib3Value = @ItemAttrib3,
	ItemAttrib4Value = @ItemAttrib4,
	ItemAttrib5Value = @ItemAttrib5,
	ItemAttrib6Value = @ItemAttrib6,
	ChildItemQty = @ChildItemQty,
	WorkProcedureNCodeID = @WorkProcedureNCodeID,
	DetailIndex = @DetailIndex,
	BOMDoorStructID = @BOMDoorStructID,
	Description = @Description,
	BOMDoorFormulaType = @BOMDoorFormulaType,
	UOM = @UOM,
	BOMDetailID = @BOMDetailID,
    GTStyleValue = @GTStyleValue,
    GTFittingValue = @GTFittingValue,
    GTModelValue = @GTModelValue,
    ChildBOMHeaderID = @ChildBOMHeaderID,
    IsCreateFromParent = @IsCreateFromParent,
    ChildItemNCodeID = @ChildItemNCodeID,
    MeterialSeriesNCodeID = @MeterialSeriesNCodeID,
  --  ChildBOMHeaderType = @ChildBOMHeaderType, -- 在算料时已经确定，修改时不用更新。因为界面没有勾选必查导致传入为0
    DoorIncisionQty=@DoorIncisionQty,
    MeterialTypeName = @MeterialTypeName,
    BOMDoorShapeIndexName = @BOMDoorShapeIndexName,
    InStallDirection = @InStallDirection,
    ParmDescription = @ParmDescription,
    SourceInvoiceDetailID=@SourceInvoiceDetailID,
    ChildItemEvaluatePrice=@ChildItemEvaluatePrice,
    ChildItemEvaluateAmount=@ChildItemEvaluateAmount,
    SpecialType = @SpecialType,
    GlassSpaceWidth = @GlassSpaceWidth,
    GlassInstallType = @GlassInstallType,
    SingleNumName = @SingleNumName,
    ChildAItemNCodeID = @ChildAItemNCodeID,
    ChildBItemNCodeID = @ChildBItemNCodeID,
    ChildAItemColor = @ChildAItemColor,
    ChildBItemColor = @ChildBItemColor,
    MaterialClassType = @MaterialClassType,
    FormulaWText = @FormulaWText,
    FormulaWValueText = @FormulaWValueText,
    FormulaHText = @FormulaHText,
    FormulaHValueText = @FormulaHValueText,
    UnitProgramCustomID = @UnitProgramCustomID,
    SeriesMaterialName = @SeriesMaterialName,
    IsArcMaterial=@IsArcMaterial
where	BOMCustomerAutoID = @BOMCustomerAutoID

";

			// One call runs the whole update as a text command against the connection and
			// transaction choices carried in args.
			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, TSDbparams, true );
		}

		/// <summary>
		/// 还原订单明细编辑状态
		/// </summary>
		/// <param name="args">操作采用的方法和数据源</param>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void UpdatLibrayChangeStatus( DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID, CYSAREX.DWPUB.BLL.t_Status OrderDetailEditStatus )
		{
			// Only InvoiceDetailID and OrderDetailEditStatus appear in the statement below. It
			// acts on the status value the caller passes in, not on the status stored in the row.
			TSDbParameterCollection TSDbparams = new TSDbParameterCollection();
			TSDbparams.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID ) );
			TSDbparams.Add( new TSDbParameter( "OrderDetailEditStatus", OrderDetailEditStatus ) );
			TSDbparams.Add( new TSDbParameter( "BOMHeaderID", BOMHeaderID ) );

			// Undoes the marking done by UpdateDetailEditStatus. For example, a passed status of 3
			// writes 1, and 2 writes 0. A null status is treated as 0, so it falls through both
			// branches, and any other value also leaves the row untouched.
			string sql = @"
if	isnull(@OrderDetailEditStatus,0) =3
	update	dbo.SMInvoiceDetail
	set	OrderDetailEditStatus =1
	where	InvoiceDetailID  = @InvoiceDetailID
else if isnull(@OrderDetailEditStatus,0) =2
	update	dbo.SMInvoiceDetail
	set	OrderDetailEditStatus =0
	where	InvoiceDetailID  = @InvoiceDetailID
";
			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, TSDbparams, true );
		}

		/// <summary>
		/// Marks an order detail as being edited by moving its status from the passed value to the
		/// paired editing value. UpdatLibrayChangeStatus reverses this step.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void UpdateDetailEditStatus( DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID, CYSAREX.DWPUB.BLL.t_Status OrderDetailEditStatus )
		{
			// Without a detail ID there is no row to mark, so the method returns before any
			// database call.
			if ( !InvoiceDetailID.Value.HasValue )
				return;

			TSDbParameterCollection TSDbparams = new TSDbParameterCollection();
			TSDbparams.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID ) );
			TSDbparams.Add( new TSDbParameter( "OrderDetailEditStatus", OrderDetailEditStatus ) );

			// A passed status of 0, or null (isnull maps it to 0), writes 2, and 1 writes 3. Any
			// other value, such as 2 or 3, which this pair already marks as editing, leaves the
			// row unchanged.
			string sql = @"
if	isnull(@OrderDetailEditStatus,0) =0
	update	dbo.SMInvoiceDetail
	set	OrderDetailEditStatus =2
	where	InvoiceDetailID  = @InvoiceDetailID
	
else	if isnull(@OrderDetailEditStatus,0) = 1
	update	dbo.SMInvoiceDetail
	set	OrderDetailEditStatus =3
	where	InvoiceDetailID  = @InvoiceDetailID
";
			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, TSDbparams, true );
		}

		/// <summary>
		/// 校验门型约束条件
		/// </summary>
		/// <param name="args">操作采用的方法和数据源</param>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void VefiyBOMDoorConstraint( DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_nUser LoginName, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_Formula BOMDoorConstraint, List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType )
		{
            // lstParms, lstParmsValue and listFixationDBType are parallel lists read at the same
            // index. The loop runs over lstParms.Count, so the other two lists need at least that
            // many entries, or indexing throws.
            TSDbParameterCollection TSDbparams = new TSDbParameterCollection();
			for ( int i = 0, iCount = lstParms.Count; i < iCount; i++ )
			{
                // Only trailing spaces are trimmed. The result is used as-is as the parameter name
                // that the constraint expression refers to.
                string sItemAttrib = lstParms[i].ToString().TrimEnd();
            
				// The type code goes through Convert.ToInt16, so a value outside the short range
				// throws OverflowException. A code matching none of the five branches adds no
				// parameter for that name.
				int iType = Convert.ToInt16( listFixationDBType[i] );
				// Each branch turns the text value into the matching typed wrapper. An empty
				// string becomes that type's default (0, empty text, or 1900-01-01 for dates)
				// instead of throwing.
				if ( iType == (int) SingleExtendParameterTypeEnum.sdString )
				{
					string sValue = lstParmsValue[i].ToString().TrimEnd();
					CYSAREX.DWPUB.BLL.t_nDesc strValue = new CYSAREX.DWPUB.BLL.t_nDesc( sValue );
					TSDbparams.Add( new TSDbParameter( sItemAttrib, strValue ) );
				}
				else if ( iType == (int) SingleExtendParameterTypeEnum.sdBool )
					{
						// Convert.ToByte only accepts numeric text here, so "1" gives 1, while
						// text such as "true" throws FormatException.
						string  sValue = lstParmsValue[i].ToString().TrimEnd();
						byte bValue = 0;
                        if(sValue != "")
                        {
                            bValue = Convert.ToByte(sValue);
                        }

						CYSAREX.DWPUB.BLL.t_Bool bBool = new CYSAREX.DWPUB.BLL.t_Bool( bValue );
						TSDbparams.Add( new TSDbParameter( sItemAttrib, bBool ) );
					}
					else if ( iType == (int) SingleExtendParameterTypeEnum.sdBigint )
						{
							string sValue = lstParmsValue[i].ToString().TrimEnd();
							long lValue = 0;
                            if (sValue != "")
                            {
                                // Parsing goes through decimal first, so text with a fractional
                                // part is accepted. Convert.ToInt64 then rounds to the nearest
                                // integer, with ties to even: "12.7" becomes 13 and "2.5" becomes
                                // 2.
                                lValue = Convert.ToInt64(Convert.ToDecimal(sValue));
                            }
							CYSAREX.DWPUB.BLL.t_BigID strValue = new CYSAREX.DWPUB.BLL.t_BigID( lValue );
							TSDbparams.Add( new TSDbParameter( sItemAttrib, strValue ) );
						}
						else if ( iType == (int) SingleExtendParameterTypeEnum.sdDecimal )
								{
									string sValue = lstParmsValue[i].ToString().TrimEnd();
									decimal dValue = 0;
                                    if (sValue != "")
                                    {
                                        // Conversion uses the current culture's number format, so
                                        // the decimal separator in the text must match it.
                                        dValue = Convert.ToDecimal(sValue);
                                    }
									CYSAREX.DWPUB.BLL.t_Qty decValue = new CYSAREX.DWPUB.BLL.t_Qty( dValue );
									TSDbparams.Add( new TSDbParameter( sItemAttrib, decValue ) );
								}
								else if ( iType == (int) SingleExtendParameterTypeEnum.sdDateTime )
								{
									string sValue = lstParmsValue[i].ToString().TrimEnd();
									DateTime dtValue = new DateTime();
                                    if (sValue != "" )
                                    {
                                        dtValue = Convert.ToDateTime(sValue);
                                    }
                                    else
                                    {
                                        // A blank date is sent as 1900-01-01 rather than null, so
                                        // the expression always receives a date value.
                                        dtValue = Convert.ToDateTime("1900-01-01");
                                    }
									CYSAREX.DWPUB.BLL.t_DTSmall dtValue1 = new CYSAREX.DWPUB.BLL.t_DTSmall( dtValue );
									TSDbparams.Add( new TSDbParameter( sItemAttrib, dtValue1 ) );
								}
			}

            // These two are added after the loop, so the header ID and the constraint text are
            // always bound, even when the lists are empty.
            TSDbparams.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            TSDbparams.Add(new TSDbParameter("BOMDoorConstraint", BOMDoorConstraint));

			// The constraint text is placed word for word as the T-SQL condition of the first IF,
			// so it must be a valid boolean expression over the @names bound above. When it fails,
			// the stored constraint for the header overwrites @BOMDoorConstraint. If no header row
			// matches, the passed value stays. ltrim(str()) strips the padding str adds, so 42
			// becomes "42" rather than "        42". raiserror then sends message 80002 at
			// severity 11 with seterror, which SqlClient reports to the caller as an error.
			string sql = @" 			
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
            // Nothing is returned. A passing constraint simply completes, and a failing one ends
            // as the database error raised by the batch.
            DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, TSDbparams, false );

		}


		#endregion //IDALMMBOMHeaderCal RENAMED Methods
	}
}

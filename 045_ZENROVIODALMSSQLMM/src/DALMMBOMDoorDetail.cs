/*
 * Stores, changes and removes door BOM detail rows in the dbo.MMBOMDoorDetail table, and finds or
 * creates structure codes in dbo.BDNCode. Each method builds its own TSDbParameterCollection, runs
 * one text SQL batch through DBHelper.ExecuteNonQuery and keeps no state between calls. Insert and
 * InsertItemStruct return a generated ID through an output parameter, which is read back from the
 * collection only after the batch has run. InsertItemStruct turns a structure name into a BDNCode
 * item ID, and Insert and Update write a BOMDoorStructID column on the detail row. Update and
 * Delete find their row by BOMDetailID alone.
 */
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALMM;

namespace ZENROVIO.DALMSSQLMM
{
    /// <summary>
    /// DAL 类：MMMMBOMDoorDetail.
    /// 简要说明：数据操作实现类
    /// 创建标识：August 03, 2016
    /// </summary>
    public class DALMMBOMDoorDetail : IDALMMBOMDoorDetail
    {
        #region SQL语句

        #region Insert

        /// <summary>
        /// Insert - 简要说明：插入指定记录行到数据库
        /// 创建标识：August 03, 2016
        /// </summary>
        public void Insert(DALExecuteArgs args,
                           out t_BigID BOMDetailID,
            																t_BigID ChildItemNCodeID, t_BigID MeterialSeriesNCodeID, t_BigID BOMDoorHeaderID, t_BigID BOMDoorStructID, t_Desc BOMDoorStructNCodeName, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ItemAttrib7Formula, t_Formula ItemAttrib8Formula, t_Qty ChildItemQty, t_nDesc Description, t_Qty ItemAttrib1Value, t_Qty ItemAttrib2Value, t_Qty ItemAttrib3Value, t_nDesc ItemAttrib4Value, t_nDesc ItemAttrib5Value, t_nDesc ItemAttrib6Value, t_nDesc ItemAttrib7Value, t_nDesc ItemAttrib8Value, t_Status BOMDoorFormulaType, t_Desc UOM, t_Desc DoorIncisionQty, t_Formula GTStyleFormula, t_nDesc GTStyleValue, t_Formula GTFittingFormula, t_BigID GTFittingValue, t_Formula GTModelFormula, t_nDesc GTModelValue, t_ID DetailIndex, t_Bool IsForbidLabel, t_BigID ChildItemValueMode, t_nDesc InStallDirection, t_Status DoorFanNameType, t_Status FittingInstallType, t_Status LeafUnitType, t_Bool IsLockFitting)
        {
            // Adds one parameter per argument, runs a single insert batch and hands the new row's
            // identity back through BOMDetailID. The batch refers to each parameter by its @-name,
            // so the names added here must match the SQL text. Adding a column means adding a
            // parameter here and an entry in both the column list and the values list below.
            TSDbParameterCollection parameters;
            // C# requires the out argument to be assigned before it is used. This default is only
            // a placeholder for the output parameter and is replaced once the batch has run.
            BOMDetailID = default(t_BigID);
            parameters = new TSDbParameterCollection();
            // The login comes from the execution arguments rather than from the caller's values.
            // The batch writes it to ChangedBy and uses getdate() for ChangeTime.
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            // Unlike the other entries, this one is added with true so that the value the batch
            // assigns to @BOMDetailID can be read back from the collection after execution.
            parameters.Add(new TSDbParameter("BOMDetailID", BOMDetailID, true));
            parameters.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
            parameters.Add(new TSDbParameter("MeterialSeriesNCodeID", MeterialSeriesNCodeID));
            // The header link and the formula type are written only on insert. Update has no
            // parameter for either, so a detail row keeps its header and formula type for life.
            parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parameters.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID));
            parameters.Add(new TSDbParameter("BOMDoorStructNCodeName", BOMDoorStructNCodeName));
            parameters.Add(new TSDbParameter("ItemAttrib1Formula", ItemAttrib1Formula));
            parameters.Add(new TSDbParameter("ItemAttrib2Formula", ItemAttrib2Formula));
            parameters.Add(new TSDbParameter("ItemAttrib3Formula", ItemAttrib3Formula));
            parameters.Add(new TSDbParameter("ItemAttrib4Formula", ItemAttrib4Formula));
            parameters.Add(new TSDbParameter("ItemAttrib5Formula", ItemAttrib5Formula));
            parameters.Add(new TSDbParameter("ItemAttrib6Formula", ItemAttrib6Formula));
            parameters.Add(new TSDbParameter("ItemAttrib7Formula", ItemAttrib7Formula));
            parameters.Add(new TSDbParameter("ItemAttrib8Formula", ItemAttrib8Formula));
            parameters.Add(new TSDbParameter("ChildItemQty", ChildItemQty));
            // A null Description does not fail the insert, because the batch replaces it with an
            // empty string before the row is written.
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("ItemAttrib1Value", ItemAttrib1Value));
            parameters.Add(new TSDbParameter("ItemAttrib2Value", ItemAttrib2Value));
            parameters.Add(new TSDbParameter("ItemAttrib3Value", ItemAttrib3Value));
            parameters.Add(new TSDbParameter("ItemAttrib4Value", ItemAttrib4Value));
            parameters.Add(new TSDbParameter("ItemAttrib5Value", ItemAttrib5Value));
            parameters.Add(new TSDbParameter("ItemAttrib6Value", ItemAttrib6Value));
            parameters.Add(new TSDbParameter("ItemAttrib7Value", ItemAttrib7Value));
            parameters.Add(new TSDbParameter("ItemAttrib8Value", ItemAttrib8Value));
            parameters.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
            parameters.Add(new TSDbParameter("UOM", UOM));
            parameters.Add(new TSDbParameter("DoorIncisionQty", DoorIncisionQty));
            parameters.Add(new TSDbParameter("GTStyleFormula", GTStyleFormula));
            parameters.Add(new TSDbParameter("GTStyleValue", GTStyleValue));
            parameters.Add(new TSDbParameter("GTFittingFormula", GTFittingFormula));
            parameters.Add(new TSDbParameter("GTFittingValue", GTFittingValue));
            parameters.Add(new TSDbParameter("GTModelFormula", GTModelFormula));
            parameters.Add(new TSDbParameter("GTModelValue", GTModelValue));
            parameters.Add(new TSDbParameter("DetailIndex", DetailIndex));
            parameters.Add(new TSDbParameter("IsForbidLabel", IsForbidLabel));
            parameters.Add(new TSDbParameter("ChildItemValueMode", ChildItemValueMode));
            parameters.Add(new TSDbParameter("InStallDirection", InStallDirection));
            parameters.Add(new TSDbParameter("DoorFanNameType", DoorFanNameType));
            parameters.Add(new TSDbParameter("FittingInstallType", FittingInstallType));
            parameters.Add(new TSDbParameter("LeafUnitType", LeafUnitType));
            parameters.Add(new TSDbParameter("IsLockFitting", IsLockFitting));
            string strSql;
            // The batch inserts exactly one row. scope_identity() returns the identity created in
            // this batch's own scope, so identities generated by triggers on the table cannot leak
            // into @BOMDetailID.
            strSql = @"
				
declare	@Code_Length		t_nDesc
declare	@Code_Width		t_nDesc
declare	@Return		 	int

set	@Description = isnull( @Description, '' )


--校验完成，写入

insert	dbo.MMBOMDoorDetail
(	BOMDoorHeaderID, ChildItemNCodeID,MeterialSeriesNCodeID,
	ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ItemAttrib7Formula, ItemAttrib8Formula, 
	ChildItemQty, Description, 
	ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, ItemAttrib5Value, ItemAttrib6Value, ItemAttrib7Value, ItemAttrib8Value,
	ChangedBy, ChangeTime, BOMDoorFormulaType, UOM, BOMDoorStructID,DoorIncisionQty,
    GTStyleFormula,GTStyleValue,GTFittingFormula,GTFittingValue,GTModelFormula,GTModelValue,DetailIndex,IsForbidLabel,ChildItemValueMode,InStallDirection,
    DoorFanNameType,FittingInstallType,LeafUnitType,IsLockFitting)
values(	@BOMDoorHeaderID, @ChildItemNCodeID, @MeterialSeriesNCodeID,
	@ItemAttrib1Formula, @ItemAttrib2Formula, @ItemAttrib3Formula, @ItemAttrib4Formula, @ItemAttrib5Formula, @ItemAttrib6Formula, @ItemAttrib7Formula, @ItemAttrib8Formula,  
	@ChildItemQty, @Description, 
	@ItemAttrib1Value, @ItemAttrib2Value, @ItemAttrib3Value, @ItemAttrib4Value, @ItemAttrib5Value, @ItemAttrib6Value, @ItemAttrib7Value, @ItemAttrib8Value, 
	@LoginName, getdate(), @BOMDoorFormulaType, @UOM, @BOMDoorStructID,@DoorIncisionQty,
    @GTStyleFormula,@GTStyleValue,@GTFittingFormula,@GTFittingValue,@GTModelFormula,@GTModelValue,@DetailIndex,@IsForbidLabel,@ChildItemValueMode,@InStallDirection,
    @DoorFanNameType,@FittingInstallType,@LeafUnitType,@IsLockFitting)

set	@BOMDetailID = scope_identity()
";
            // Runs the batch as plain text with the collected parameters. The output value is set
            // only once this call has returned.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
            // Looks up @BOMDetailID in the collection by name and converts its boxed value into
            // the out argument, so the caller receives the identity of the row just inserted.
            BOMDetailID.SetValueWithObject(((TSDbParameter)parameters["BOMDetailID"]).Value);
        }
        #endregion

        #region VerifyStatus
        /// <summary>
        /// VerifyStatus - 简要说明：更新指定记录行
        /// 创建标识：August 03, 2016
        /// </summary>
        public void VerifyStatus(DALExecuteArgs args,
                                                      t_BigID BOMDoorHeaderID)
        {
            TSDbParameterCollection parameters;
            string strSql;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            strSql = @"
declare	@PostInUse	t_Bool
declare	@ApproveStatus	t_Status

select	@PostInUse = PostInUse,
	@ApproveStatus = ApproveStatus
from	dbo.MMBOMDoorHeader
where	BOMDoorHeaderID = @BOMDoorHeaderID

--if	@PostInUse <> 0 or @ApproveStatus <> 0
--begin	
	-- 当前BOM单已审核或已使用，操作被取消。
	--raiserror( 80000, 11, 1, 63203 ) with seterror
	--return
--end
			";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }
        #endregion

        #region Insert

        /// <summary>
        /// Insert - 简要说明：插入指定记录行到数据库
        /// 创建标识：August 03, 2016
        /// </summary>
        public void InsertItemStruct(DALExecuteArgs args,
                           out t_BigID BOMDoorStructID,
                                    t_Desc BOMDoorStructNCodeName
                                   )
        {
            // Takes only a structure name and returns the matching BDNCode item ID. It fills all
            // other columns of any new code row inside the batch itself.
            TSDbParameterCollection parameters;
            BOMDoorStructID = default(t_BigID);
            parameters = new TSDbParameterCollection();
            // This is an output parameter, as in Insert. Both branches of the batch assign
            // @BOMDoorStructID, one from the existing row and the other from scope_identity().
            parameters.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID, true));
            parameters.Add(new TSDbParameter("BOMDoorStructNCodeName", BOMDoorStructNCodeName));
            string strSql;
            // Looks up a structure code by name within class 1025 and reuses its NCodeItemID; a
            // new code is created only when no row matches, so calling this twice with the same
            // name yields the same ID. The new code is derived from the trimmed name through
            // dbo.FN_BDNCode_PY. A numeric suffix is added from the highest NCodeItemIDSeq among
            // class 1025 rows whose trimmed NCodeCurrent equals that code. For example, a highest
            // sequence of 2 gives the suffix 3, and no match gives sequence 0 with no suffix. The
            // existence check and the insert are separate statements in one batch.
            strSql = @"
				if exists(select 1
							from dbo.BDNCode 
							where NCodeName = @BOMDoorStructNCodeName and
									NCodeClassID = 1025
				)
				begin
					select @BOMDoorStructID = NCodeItemID
					from dbo.BDNCode 
					where NCodeName = @BOMDoorStructNCodeName and
						NCodeClassID = 1025
				end
				else
				begin
					declare @Return				int
					declare @NCode				t_nCode
					declare @NCodeCurrent		t_nCode
					declare @NCodeItemIDSeq		t_ID
					declare @SessionID			t_BigID
					declare @LoginName			t_nDesc
					declare @Description		t_nDesc
					declare @ParentNCodeItemID	t_BigID

					select @NCode = dbo.FN_BDNCode_PY(rtrim(@BOMDoorStructNCodeName))

					set	@NCodeCurrent = @NCode

					select top 1 @NCodeItemIDSeq= NCodeItemIDSeq
					from	dbo.BDNCode
					where	NCodeClassID= 1025 and
						rtrim(NCodeCurrent) = @NCode
					order by NCodeItemIDSeq desc

					if	@@rowcount <> 0
					begin
						set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)+1
					end
					else
					begin
						set	@NCodeItemIDSeq =0
					end
					set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)

					if	@NCodeItemIDSeq>0
					begin
						set	@NCode = rtrim(@NCode)+ ltrim(str(@NCodeItemIDSeq))
					end	

					set @Description = ''

insert dbo.BDNCode
(	NCodeClassID, NCode, NCodeName, NCodeFull, NCodeNameFull, Description, 
	NCodeCurrent, ParentNCodeItemID, NCodeIsLeaf, NCodeLevel, ChangedBy, ChangeTime , NCodeItemIDSeq)
values(	1025, @NCode, @BOMDoorStructNCodeName, @NCode, @BOMDoorStructNCodeName, @Description,
	@NCode, @ParentNCodeItemID, 1, 1, '', getdate(),@NCodeItemIDSeq )

set	@BOMDoorStructID = scope_identity()

				end
			";
            // A new code row is written as a leaf at level 1, with an empty ChangedBy and
            // Description, and with NCodeCurrent set to the suffixed code. For example, if a first
            // name maps to code X, it is stored as X with sequence 0. A second, different name
            // that also maps to X finds sequence 0, gets sequence 1 and is stored as X1.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
            // One read-back serves both branches. An existing name returns the ID found by the
            // select, and a new name returns the identity of the row just inserted.
            BOMDoorStructID.SetValueWithObject(((TSDbParameter)parameters["BOMDoorStructID"]).Value);
        }
        #endregion

        #region Update
        /// <summary>
        /// Update - 简要说明：更新指定记录行
        /// 创建标识：August 03, 2016
        /// </summary>
        public void Update(DALExecuteArgs args,
			t_BigID BOMDetailID,
			t_BigID ChildItemNCodeID, t_BigID MeterialSeriesNCodeID, t_BigID BOMDoorStructID, t_Desc BOMDoorStructNCodeName, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ItemAttrib7Formula, t_Formula ItemAttrib8Formula, t_Qty ChildItemQty, t_nDesc Description, t_Qty ItemAttrib1Value, t_Qty ItemAttrib2Value, t_Qty ItemAttrib3Value, t_nDesc ItemAttrib4Value, t_nDesc ItemAttrib5Value, t_nDesc ItemAttrib6Value, t_nDesc ItemAttrib7Value, t_nDesc ItemAttrib8Value, t_Desc UOM, t_Desc DoorIncisionQty, t_Formula GTStyleFormula, t_nDesc GTStyleValue, t_Formula GTFittingFormula, t_BigID GTFittingValue, t_Formula GTModelFormula, t_nDesc GTModelValue, t_ID DetailIndex, t_Bool IsForbidLabel, t_BigID ChildItemValueMode, t_nDesc InStallDirection, t_Status DoorFanNameType, t_Status FittingInstallType, t_Status LeafUnitType, t_Bool IsLockFitting )
		{
            // Overwrites every listed column of the one detail row found by BOMDetailID. An
            // argument left at its default is written as that value and is not skipped, so callers
            // must pass the full current state of the row.
            TSDbParameterCollection parameters;
			UOM.IsNullToEmpty();
			Description.IsNullToEmpty();
			parameters = new TSDbParameterCollection();
			// As in Insert, the caller's login from the arguments becomes ChangedBy, and
			// ChangeTime is taken from the database server clock.
			parameters.Add( new TSDbParameter( "LoginName", new t_nUser( args.LoginName ) ) );
			// Unlike in Insert, this ID is input only and serves solely as the where-clause key.
			// If no row matches, the update changes nothing and the statement raises no error.
			parameters.Add( new TSDbParameter( "BOMDetailID", BOMDetailID ) );
			parameters.Add( new TSDbParameter( "ChildItemNCodeID", ChildItemNCodeID ) );
			parameters.Add( new TSDbParameter( "MeterialSeriesNCodeID", MeterialSeriesNCodeID ) );
			parameters.Add( new TSDbParameter( "BOMDoorStructID", BOMDoorStructID ) );
			parameters.Add( new TSDbParameter( "ItemAttrib1Formula", ItemAttrib1Formula ) );
			parameters.Add( new TSDbParameter( "ItemAttrib2Formula", ItemAttrib2Formula ) );
			parameters.Add( new TSDbParameter( "ItemAttrib3Formula", ItemAttrib3Formula ) );
			parameters.Add( new TSDbParameter( "ItemAttrib4Formula", ItemAttrib4Formula ) );
			parameters.Add( new TSDbParameter( "ItemAttrib5Formula", ItemAttrib5Formula ) );
			parameters.Add( new TSDbParameter( "ItemAttrib6Formula", ItemAttrib6Formula ) );
			parameters.Add( new TSDbParameter( "ItemAttrib7Formula", ItemAttrib7Formula ) );
			parameters.Add( new TSDbParameter( "ItemAttrib8Formula", ItemAttrib8Formula ) );
			parameters.Add( new TSDbParameter( "ChildItemQty", ChildItemQty ) );
			parameters.Add( new TSDbParameter( "Description", Description ) );
			parameters.Add( new TSDbParameter( "ItemAttrib1Value", ItemAttrib1Value ) );
			parameters.Add( new TSDbParameter( "ItemAttrib2Value", ItemAttrib2Value ) );
			parameters.Add( new TSDbParameter( "ItemAttrib3Value", ItemAttrib3Value ) );
			parameters.Add( new TSDbParameter( "ItemAttrib4Value", ItemAttrib4Value ) );
			parameters.Add( new TSDbParameter( "ItemAttrib5Value", ItemAttrib5Value ) );
			parameters.Add( new TSDbParameter( "ItemAttrib6Value", ItemAttrib6Value ) );
			parameters.Add( new TSDbParameter( "ItemAttrib7Value", ItemAttrib7Value ) );
			parameters.Add( new TSDbParameter( "ItemAttrib8Value", ItemAttrib8Value ) );
			parameters.Add( new TSDbParameter( "UOM", UOM ) );
			parameters.Add( new TSDbParameter( "DoorIncisionQty", DoorIncisionQty ) );
			parameters.Add( new TSDbParameter( "GTStyleFormula", GTStyleFormula ) );
			parameters.Add( new TSDbParameter( "GTStyleValue", GTStyleValue ) );
			parameters.Add( new TSDbParameter( "GTFittingFormula", GTFittingFormula ) );
			parameters.Add( new TSDbParameter( "GTFittingValue", GTFittingValue ) );
			parameters.Add( new TSDbParameter( "GTModelFormula", GTModelFormula ) );
			parameters.Add( new TSDbParameter( "GTModelValue", GTModelValue ) );
			parameters.Add( new TSDbParameter( "DetailIndex", DetailIndex ) );
			parameters.Add( new TSDbParameter( "IsForbidLabel", IsForbidLabel ) );
			parameters.Add( new TSDbParameter( "ChildItemValueMode", ChildItemValueMode ) );
			parameters.Add( new TSDbParameter( "InStallDirection", InStallDirection ) );
			parameters.Add( new TSDbParameter( "DoorFanNameType", DoorFanNameType ) );
			parameters.Add( new TSDbParameter( "FittingInstallType", FittingInstallType ) );
			parameters.Add( new TSDbParameter( "LeafUnitType", LeafUnitType ) );
			parameters.Add( new TSDbParameter( "IsLockFitting", IsLockFitting ) );
			string strSql;
			// Null descriptions are stored as empty strings here too, so a row touched by both
			// Insert and Update never stores a null Description. The column list in the SET clause
			// must stay in step with the parameters added above.
			strSql		= @"
				
declare	@Code_Length		t_nDesc
declare	@Code_Width		t_nDesc
declare	@Return		 	int

set	@Description = isnull( @Description, '' )

update	dbo.MMBOMDoorDetail
set	ItemAttrib1Formula = @ItemAttrib1Formula,
	ItemAttrib2Formula = @ItemAttrib2Formula,
	ItemAttrib3Formula = @ItemAttrib3Formula,
	ItemAttrib4Formula = @ItemAttrib4Formula,
	ItemAttrib5Formula = @ItemAttrib5Formula,
	ItemAttrib6Formula = @ItemAttrib6Formula,
	ItemAttrib7Formula = @ItemAttrib7Formula,
	ItemAttrib8Formula = @ItemAttrib8Formula,
	ChildItemQty = @ChildItemQty,
	Description = @Description,
	ItemAttrib1Value = @ItemAttrib1Value,
	ItemAttrib2Value = @ItemAttrib2Value,
	ItemAttrib3Value = @ItemAttrib3Value,
	ItemAttrib4Value = @ItemAttrib4Value,
	ItemAttrib5Value = @ItemAttrib5Value,
	ItemAttrib6Value = @ItemAttrib6Value,
	ItemAttrib7Value = @ItemAttrib7Value,
	ItemAttrib8Value = @ItemAttrib8Value,
	ChangedBy = @LoginName,
	ChangeTime = getdate(),
	UOM = @UOM,
	DoorIncisionQty = @DoorIncisionQty,
	BOMDoorStructID = @BOMDoorStructID,
    GTStyleFormula = @GTStyleFormula,
    GTStyleValue = @GTStyleValue,
    GTFittingFormula = @GTFittingFormula,
    GTFittingValue = @GTFittingValue,
    GTModelFormula = @GTModelFormula,
    GTModelValue = @GTModelValue,
    ChildItemNCodeID = @ChildItemNCodeID,
    MeterialSeriesNCodeID = @MeterialSeriesNCodeID,
    DetailIndex=@DetailIndex,
    IsForbidLabel=@IsForbidLabel,
    ChildItemValueMode=@ChildItemValueMode,
    InStallDirection = @InStallDirection,
    DoorFanNameType=@DoorFanNameType,
    FittingInstallType=@FittingInstallType,
    LeafUnitType=@LeafUnitType,
    IsLockFitting=@IsLockFitting
where	BOMDetailID = @BOMDetailID
";
			// The method returns nothing and reads no row count, so a caller cannot tell from here
			// whether BOMDetailID matched a row.
			DBHelper.ExecuteNonQuery( args, CommandType.Text, strSql, parameters, true );
		}
        #endregion

        #region Delete
		/// <summary>
		/// Delete - 简要说明：将指定记录行从数据库中删除（物理删除）
		/// 创建标识：August 03, 2016
		/// </summary>
		public void Delete(DALExecuteArgs args,
			t_BigID BOMDetailID )
		{
			// Physically removes the one detail row with the given ID. If no row has that ID,
			// nothing is deleted and no error is raised by the statement itself.
			TSDbParameterCollection parameters;
			parameters = new TSDbParameterCollection();
			parameters.Add( new TSDbParameter( "BOMDetailID", BOMDetailID ) );
			string strSql;
			strSql		= "delete dbo.MMBOMDoorDetail where BomDetailID = @BomDetailID";
			DBHelper.ExecuteNonQuery( args, CommandType.Text, strSql, parameters, true );
		}

		#endregion
		#endregion

		#region 构造函数
		/// <summary>
		/// 构造函数
		/// 创建标识：August 03, 2016
		/// </summary>
		public DALMMBOMDoorDetail(  )
			: base(  )
		{
		}
		#endregion
	}
}

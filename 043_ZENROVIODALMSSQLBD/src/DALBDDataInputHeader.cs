/*
 * Reads and writes the header rows in dbo.BDDataInputHeader and their field rows in
 * dbo.BDDataInputValue on SQL Server, plus the field and parameter metadata that goes with a
 * header's NCodeClassID. Insert and Copy add a header, take its new identity back through an
 * output parameter and fill in field rows: Insert seeds a fixed list for class 3, while Copy
 * clones the rows of another header. Update, Approve and UnApprove change one header column, and
 * Delete removes a header together with its field rows. GetFieldConfig and GetSPParms both call
 * GetPerformSPType first to get the class's MISPType_Update code, then resolve that code to a
 * stored procedure name and read the procedure's parameter list. Every call runs through DBHelper
 * with the caller's DALExecuteArgs.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
namespace ZENROVIO.DALMSSQLBD
{
	#region DALBDDataInputHeader
	/// <summary>
	/// Has no fields, so no state is kept between calls; each method builds its own SQL text and
	/// parameter collection and runs one batch.
	/// </summary>
	public class DALBDDataInputHeader: IDALBDDataInputHeader
	{
        #region Method

        /// <summary>
        /// Adds a header row and hands its new identity back through the ref argument, so after the
        /// call the caller holds the key of the row just made. When NCodeClassID is 3, the same
        /// batch also writes the default field rows for that header.
        /// </summary>
        public void Insert(DALExecuteArgs args, ref t_BigID BDDataInputHeaderID, t_ID NCodeClassID, t_Desc BDInputProjectName)
        {
			TSDbParameterCollection parameters = null;
			string strSQL = "";
			// The incoming value is thrown away before the parameter is built, so whatever the
			// caller passed in is never used as the key; the database assigns it.
			BDDataInputHeaderID = default(t_BigID);
			// scope_identity() returns the identity made by the insert just above in this batch
			// and scope, and the seeded value rows below depend on it. For example, if the new
			// header gets 1050, every seeded row is written with BDDataInputHeaderID 1050.
			strSQL = @"
				Insert into dbo.BDDataInputHeader(NCodeClassID, BDInputProjectName)
				values (@NCodeClassID, @BDInputProjectName)
				set	@BDDataInputHeaderID = scope_identity()	

			";
			// Only class 3 gets seeded rows; for any other class the header is created with no
			// field rows. The block writes 72 rows whose ShowSeq values run from 0 to 71, each
			// used once, so ShowSeq rather than insert order gives their sequence. For example,
			// NCodeIsLeaf is inserted third but has ShowSeq 0. FieldVisible and ResultVisible are
			// 0/1 flags, and ColumnWidth is set only for NCodeName (4), NCodeNameFull (2) and
			// Description (2).
			strSQL = strSQL + @"if @NCodeClassID = 3
begin

insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'NCode','',0,1,null,21)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'NCodeName','',0,1,4,22)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'NCodeIsLeaf','True',1,1,null,0)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'NCodeNameFull','',0,0,2,24)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'UOMGroupID','',1,1,null,1)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'UOM','',1,1,null,2)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'SndUOMID','',1,1,null,3)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemSndUOMRate','',1,1,null,4)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemIsLockRate','False',1,1,null,5)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'PurchaseUOMID','',1,1,null,6)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'StockBillUOMID','',1,1,null,7)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'SalesUOMID','',1,1,null,8)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemComboType','0',1,1,null,9)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ComputeUOMID','',1,1,null,10)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemPropertyNCodeID01','',0,0,null,23)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ComputePriceMethod','1',1,1,null,11)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'DoorComputePriceMethod','0',1,1,null,12)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'NCodeApproved','',0,0,null,25)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'NCodeApproveBy','',0,0,null,26)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'CompanyDivideAttribute','0',0,0,null,27)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ProducePeriods','',0,0,null,28)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemLength','',0,0,null,29)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemWidth','',0,0,null,30)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemHeight','',0,0,null,31)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'SupplierDivideAttribute','',1,1,null,20)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'SpecNCodeID',null,0,0,null,32)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemEvaluatePrice',null,0,0,null,33)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemModel',null,0,0,null,34)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'DefaultSupplierNCodeID',null,0,0,null,35)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemVolume',null,0,0,null,36)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemArea',null,0,0,null,37)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'CustomerDivideAttribute',null,0,0,null,38)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemSG',null,0,0,null,39)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemNetWeight',null,0,0,null,40)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemGrossWeight',null,0,0,null,41)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemDrawing',null,0,0,null,42)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'IntoMarketDate',null,0,0,null,43)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'DefaultWarehouseNCodeID',null,0,0,null,44)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'DefaultLocationNCodeID',null,0,0,null,45)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'PurchasePrice',null,0,0,null,46)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'LowStorage',null,0,0,null,47)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'HightStorage',null,0,0,null,48)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'SaftyStorage',null,0,0,null,49)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'SubjectID',null,0,0,null,50)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'SaleSubjectID',null,0,0,null,51)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'CostSubjectID',null,0,0,null,52)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'BOMDivideAttribute','0',0,0,null,53)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'BatchManage',null,0,0,null,54)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'ItemSNManage',null,0,0,null,55)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'UseItemAttrib1',null,1,1,null,14)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'UseItemAttrib2',null,1,1,null,15)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'UseItemAttrib3',null,1,1,null,16)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'UseItemAttrib4',null,1,1,null,17)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'UseItemAttrib5',null,1,1,null,18)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'UseItemAttrib6',null,1,1,null,19)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'STDivideAttribute','0',0,0,null,56)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'IsRelateProductionTask','True',1,1,null,13)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'Description',null,0,0,2,57)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'STDivideAttribute1','0',0,0,null,58)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'STDivideAttribute2','0',0,0,null,59)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'STDivideAttribute3','0',0,0,null,60)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'STDivideAttribute4','0',0,0,null,61)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'STDivideAttribute5',null,0,0,null,62)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'STDivideAttribute6','0',0,0,null,63)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'BatchAppendQty',null,0,0,null,64)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'MinOrderQty',null,0,0,null,65)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'DoorComputePriceMode','',0,0,null,66)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'DoorComputePriceRadix',null,0,0,null,67)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'DoorComputePriceMinArea','',0,0,null,68)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'PurchasePeriods',null,0,0,null,69)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'UnEligibleRate',null,0,0,null,70)
insert bddatainputvalue (BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq ) values(@BDDataInputHeaderID,'IfAllowSameItemName',null,0,0,null,71)
end";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BDDataInputHeaderID", BDDataInputHeaderID, true));
			parameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
			parameters.Add(new TSDbParameter("BDInputProjectName", BDInputProjectName));
            // The header insert and any seeded rows go to the server as one command text, in a
            // single call.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameters, true);
			BDDataInputHeaderID.SetValueWithObject(((TSDbParameter)parameters["BDDataInputHeaderID"]).Value);
		}
        /// <summary>
        /// Reports whether another header of the same class already uses the project name. Trailing
        /// spaces are ignored on both sides: the argument through TrimEnd and the column through
        /// rtrim. A null key means a record that is still new, so any match counts. Otherwise the
        /// row with that key is left out, so a record can keep its own name while being edited. For
        /// example, renaming header 5 to "Steel " when header 5 is already "Steel" returns false,
        /// but it returns true if header 7 of the same class is "Steel". A null name value throws
        /// in TrimEnd before any query runs.
        /// </summary>
        public bool ExistsProjectName(DALExecuteArgs args, t_BigID BDDataInputHeaderID, t_ID NCodeClassID, t_Desc BDInputProjectName)
        {
			string strSQL = "";
			if (BDDataInputHeaderID.Value == null)
			{
				// Doubling single quotes keeps a name such as O'Neil as one literal inside the
				// quoted SQL string, so the apostrophe does not end it.
				strSQL = string.Format(@"
select	1
from	dbo.BDDataInputHeader
where	NCodeClassID = {0} and
		rtrim(BDInputProjectName) = '{1}'", NCodeClassID.Value, BDInputProjectName.Value.TrimEnd().Replace("'", "''"));
			}
			else
			{
				strSQL = string.Format(@"
select	1
from	dbo.BDDataInputHeader
where	NCodeClassID = {0} and
		rtrim(BDInputProjectName) = '{1}' and
		BDDataInputHeaderID <> {2}", NCodeClassID.Value, BDInputProjectName.Value.TrimEnd().Replace("'", "''"), BDDataInputHeaderID.Value);
			}
            // Only the row count matters, because the query selects the constant 1; one or more
            // rows means the name is taken.
            return (DBHelper.ExecuteQueryUnCommitted(args, strSQL).Rows.Count > 0);
		}
        /// <summary>
        /// Changes only BDInputProjectName on the row with the given key, so the header keeps the
        /// class it was created with. The uniqueness rule enforced by ExistsProjectName is not
        /// checked here, so callers run that check first.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID BDDataInputHeaderID, t_ID NCodeClassID, t_Desc BDInputProjectName)
        {
			TSDbParameterCollection parameters = null;
			string strSQL = @"
				update dbo.BDDataInputHeader
				set BDInputProjectName = @BDInputProjectName
				where BDDataInputHeaderID = @BDDataInputHeaderID
			";

            parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BDDataInputHeaderID", BDDataInputHeaderID));
			parameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
			parameters.Add(new TSDbParameter("BDInputProjectName", BDInputProjectName));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameters, true);
		}
        /// <summary>
        /// Removes the header and every field row that has the same key, in one batch. A key that
        /// matches nothing deletes nothing and raises no error from this SQL.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID BDDataInputHeaderID)
        {
			TSDbParameterCollection parameters = null;
			string strSQL = @"
				delete dbo.BDDataInputHeader
				where BDDataInputHeaderID = @BDDataInputHeaderID

				delete dbo.BDDataInputValue
				where BDDataInputHeaderID = @BDDataInputHeaderID
			";

            parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BDDataInputHeaderID", BDDataInputHeaderID, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameters, true);
		}
        /// <summary>
        /// Joins the class row to its business object through BizObjID and returns the class's
        /// insert, update and delete stored-procedure type codes. If the class has no row or no
        /// matching business object, the table comes back with zero rows. The key is written into
        /// the SQL text as a number, not passed as a parameter.
        /// </summary>
        public DataTable GetPerformSPType(DALExecuteArgs args, t_ID NCodeClassID)
        {
			string strSQL = "";
			strSQL = strSQL + @"
				select NCodeClassID,MISPType_Insert, MISPType_Update, MISPType_Delete
				from dbo.BDNCodeClass bc 
					inner join dbo.ERP_BizObj b on
						bc.BizObjID = b.BizObjID
				where NCodeClassID = 
			" + NCodeClassID.Value;
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL);
		}
        /// <summary>
        /// Returns the maintenance-screen field settings for the class, cut down to the fields that
        /// the class's update stored procedure takes as parameters. Only the first row of the type
        /// lookup is used, and only its MISPType_Update column.
        /// </summary>
        public DataTable GetFieldConfig(DALExecuteArgs args, t_ID NCodeClassID)
        {
			DataTable dtSPType = null;
			string strSPType = "";
			dtSPType = GetPerformSPType(args, NCodeClassID);
			if (dtSPType.Rows.Count > 0)
			{
				strSPType = dtSPType.Rows[0]["MISPType_Update"].ToString();
			}
			// A missing row and an empty code both end here with null rather than an empty table,
			// so callers have to test for null before using the result.
			if (strSPType == "")
			{
				return null;
			}
			string strSQL = "";
			// The first statement turns the type code into a procedure name through
			// dbo.ERP_SPType. The second keeps only the fields whose names match that procedure's
			// parameters. substring(rtrim(Name),2,len-1) drops the leading '@' of each parameter
			// name, so "@UOM" matches field UOM. If no ERP_SPType row matches, @SPName stays null,
			// object_id returns null and the result has no rows. A blank EditorCaption falls back
			// to the field entity's FieldCaption. A null PromptBizObjID or PromptReturnField falls
			// back to the field entity's value in the same way.
			strSQL = string.Format(strSQL + @"
				declare @SPName		varchar(20)

				select @SPName = SPName
				from dbo.ERP_SPType
				where SPType = {0}

				select b.BizObjID, b.FieldName, b.EditorType, b.EditorRow, b.EditorColumn, 
					b.RowHeight, b.ColumnWidth, b.Visible, b.Visible_Add, b.Visible_Edit, b.Visible_View, b.Visible_VersionDone, 
					b.Visible_Approved, b.Visible_Completed, b.Visible_Canceled, b.Visibility, (case when rtrim(isnull(b.EditorCaption,''))='' then fe.FieldCaption else b.EditorCaption end) as FieldCaption,
					b.ReadOnly, b.ReadOnly_Add, b.ReadOnly_Edit, b.ReadOnly_VersionDone, b.ReadOnly_Approved, b.ReadOnly_Completed,
					b.ReadOnly_Canceled, b.TextBoxReadOnly, b.CanBeEmpty, b.DefaultValue, b.NeedClear, b.ShowEditorTo, b.GroupSeq, 
					b.TSInitIDColumn, b.TSInitCodeColumn, b.TSInitTextColumn, b.ValueThanZero, b.ValueReverseDsp, b.HasPromptOverride, 
					isnull(b.PromptBizObjID,fe.PromptBizObjID) as PromptBizObjID, isnull(b.PromptReturnField,fe.PromptReturnField) as PromptReturnField, 
					b.IgnoreNCodeClassID, b.FieldExpression, b.ExpRelateFields,
					fe.BaseFieldName, fe.ControlType, fe.DataType, fe.MaxLength, fe.MaxValue, fe.MinValue, 
					fe.FormatString, fe.TextAlign, fe.HasPrompt, fe.PromptBizObjID, fe.PromptReturnField, fe.NCodeClassID, 
					fe.TSLostFocusMember, fe.TSGetFocusMember, fe.TSValueMember
				from dbo.BDNCodeClass bc 
					inner join dbo.ERP_BizMaintenance b on
						bc.BizObjID = b.BizObjID
					inner join dbo.ERP_FieldEntity fe on
						fe.FieldName = b.FieldName
				where bc.NCodeClassID = {1} and
					b.FieldName in (
						select substring(rtrim(Name),2,len(rtrim(Name))-1)
						from syscolumns
						where id in (select id from sysobjects a 
						where objectproperty(id,N'IsProcedure') = 1
						and id=object_id(@SPName))
					)
			", strSPType, NCodeClassID.Value);
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL);
		}
        /// <summary>
        /// Gives the same procedure parameter names that GetFieldConfig filters on, without the
        /// '@', one per row in the FieldName column. It returns null under the same conditions as
        /// GetFieldConfig, and an empty table when the type code resolves to no procedure.
        /// </summary>
        public DataTable GetSPParms(DALExecuteArgs args, t_ID NCodeClassID)
        {
			DataTable dtSPType = null;
			string strSPType = "";
			dtSPType = GetPerformSPType(args, NCodeClassID);
			if (dtSPType.Rows.Count > 0)
			{
				strSPType = dtSPType.Rows[0]["MISPType_Update"].ToString();
			}
			if (strSPType == "")
			{
				return null;
			}
			string strSQL = "";
			// Only the type code is formatted into the SQL here; the class key was already used by
			// GetPerformSPType to find that code.
			strSQL = string.Format(@"
				declare @SPName		varchar(20)

				select @SPName = SPName
				from dbo.ERP_SPType
				where SPType = {0}

				select substring(rtrim(Name),2,len(rtrim(Name))-1) as FieldName
				from syscolumns
				where id in (select id from sysobjects a 
				where objectproperty(id,N'IsProcedure') = 1
				and id=object_id(@SPName))
			", strSPType);
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL);
		}
        /// <summary>
        /// Like Insert, it creates a new header and returns the new key through the ref argument.
        /// Instead of seeding defaults, it copies every field row of SourceBDDataInputHeaderID,
        /// including values, visibility, widths and ShowSeq, under the new key. For example,
        /// copying header 40 with 72 field rows into new header 1051 leaves 72 matching rows under
        /// 1051. A source with no field rows gives a header with none, even for class 3. The new
        /// header's class comes from NCodeClassID and is not compared with the source's class.
        /// </summary>
        public void Copy(DALExecuteArgs args, ref t_BigID BDDataInputHeaderID, t_BigID SourceBDDataInputHeaderID, t_ID NCodeClassID, t_Desc BDInputProjectName)
        {
			TSDbParameterCollection parameters = null;
			string strSQL = "";
			BDDataInputHeaderID = default(t_BigID);
			strSQL = strSQL + @"
				Insert into dbo.BDDataInputHeader(NCodeClassID, BDInputProjectName)
				values (@NCodeClassID, @BDInputProjectName)

				set	@BDDataInputHeaderID = scope_identity()	

				Insert into dbo.BDDataInputValue(BDDataInputHeaderID, FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq)
				select @BDDataInputHeaderID, FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq
				from dbo.BDDataInputValue
				where BDDataInputHeaderID = @SourceBDDataInputHeaderID
			";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BDDataInputHeaderID", BDDataInputHeaderID, true));
			parameters.Add(new TSDbParameter("SourceBDDataInputHeaderID", SourceBDDataInputHeaderID));
			parameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
			parameters.Add(new TSDbParameter("BDInputProjectName", BDInputProjectName));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameters, true);
			BDDataInputHeaderID.SetValueWithObject(((TSDbParameter)parameters["BDDataInputHeaderID"]).Value);
		}
        /// <summary>
        /// Sets ApproveStatus to 1 on the given header, whatever its status was before. Calling it
        /// again leaves the row unchanged. The field rows are not touched.
        /// </summary>
        public void Approve(DALExecuteArgs args, t_BigID BDDataInputHeaderID)
        {
			TSDbParameterCollection parameters = null;
			string strSQL = @"
				update dbo.BDDataInputHeader
				set ApproveStatus = 1
				where BDDataInputHeaderID = @BDDataInputHeaderID
			";

            parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BDDataInputHeaderID", BDDataInputHeaderID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameters, true);
		}
        /// <summary>
        /// Sets ApproveStatus back to 0, the reverse of Approve. It runs whatever the current
        /// status is, and a key that matches no row changes nothing.
        /// </summary>
        public void UnApprove(DALExecuteArgs args, t_BigID BDDataInputHeaderID)
        {
			TSDbParameterCollection parameters = null;
			string strSQL = @"
				update dbo.BDDataInputHeader
				set ApproveStatus = 0
				where BDDataInputHeaderID = @BDDataInputHeaderID
			";

            parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BDDataInputHeaderID", BDDataInputHeaderID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parameters, true);
		}
        #endregion
	}
	#endregion
}

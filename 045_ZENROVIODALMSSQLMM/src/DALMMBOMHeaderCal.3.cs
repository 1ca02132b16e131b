/*
 * Reads BOM quantity-scale and item-attribute settings, and writes door-formula values and BOM
 * detail images copied from door templates. Each method fills a TSDbParameterCollection, runs one
 * T-SQL batch through DBHelper.ExecuteNonQuery, and copies any output parameters back into its ref
 * or out arguments. SaveBOMImage returns the identity of a new MMBOMDetailImage row, and
 * SaveBOMImageDetail writes value rows under a BOMDetailImageID of that kind. DelBOMImageDetail
 * removes both image tables' rows for one BOM header.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using ZENROVIO.DALProfile;



using System.Collections.Generic;
using ZENROVIO.DALFactoryMM;

namespace ZENROVIO.DALMSSQLMM
{
	/// <summary>
	/// 物料清单-数量精度计算
	/// </summary>
	public partial class DALMMBOMHeaderCal : ZENROVIO.IDALMM.IDALMMBOMHeaderCal
	{

		/// <summary>
		/// Works out two decimal scales, for the base quantity and the second quantity. Each comes
		/// from a fallback chain. First is the SBConfigValue entry, or the SBConfig default if that
		/// entry has no row. If the setting is NULL, the ChildItemQty or ChildItemSndQty
		/// FormatString is used with its first character dropped, so 'N4' gives substring('N4', 2,
		/// 1) = '4'. If there is no format string, the t_Qty FieldScale is used. The second scale
		/// falls back to that same t_Qty FieldScale.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetQtyScale(
			DALExecuteArgs args,
			ref CYSAREX.DWPUB.BLL.t_ID FinalFieldScale,
			ref CYSAREX.DWPUB.BLL.t_ID  SndFinalFieldScale, 
			CYSAREX.DWPUB.BLL.t_BigID SessionID, 
			CYSAREX.DWPUB.BLL.t_nUser LoginName)
		{

			TSDbParameterCollection paramCol = new TSDbParameterCollection();	
			string strSql = "";

			// Parameters built with true are the ones read back after execution. The batch assigns
			// @FinalFieldScale and @SndFinalFieldScale to them.
			paramCol.Add( new  TSDbParameter( "FinalFieldScale", FinalFieldScale, true)  );


			paramCol.Add( new  TSDbParameter( "SndFinalFieldScale", SndFinalFieldScale, true)  );


			paramCol.Add( new  TSDbParameter( "LoginName", LoginName )  );


			paramCol.Add( new  TSDbParameter( "SessionID", SessionID )  );

			
   
			// If a setting has no row in either config table, raiserror 80001 (severity 11,
			// reported to the client as an error) names the key, and return ends the batch before
			// any output is assigned.
			strSql = @"
declare	@FieldPrecision	t_ID
declare	@FieldScale	t_ID
declare	@FormatString		t_Desc
declare	@SndFormatString		t_Desc
declare	@Return					t_ID

select	@FieldPrecision = FieldPrecision,
	@FieldScale = FieldScale
from	dbo.ERP_EntityConfig
where	DataType = 't_Qty'

select	@FormatString = FormatString
from	dbo.ERP_FieldEntity
where	FieldName = 'ChildItemQty'

select	@SndFormatString = FormatString
from	dbo.ERP_FieldEntity
where	FieldName = 'ChildItemSndQty'

declare	@BaseQtyScale	t_Status
declare	@SndQtyScale	t_Status

select	@BaseQtyScale = ConfigValue
from	dbo.SBConfigValue
where	ConfigKey = 'BaseQtyScale'

if	@@rowcount = 0
begin
	select	@BaseQtyScale = DefaultValue
	from	dbo.SBConfig
	where	ConfigKey = 'BaseQtyScale'

	if	@@rowcount = 0
	begin
		-- 指定的系统设置项{0}不存在。
		raiserror( 80001, 11, 1, 60177,  'BaseQtyScale' ) with seterror
		return
	end
end

select	@SndQtyScale = ConfigValue
from	dbo.SBConfigValue
where	ConfigKey = 'SndQtyScale'

if	@@rowcount = 0
begin
	select	@SndQtyScale = DefaultValue
	from	dbo.SBConfig
	where	ConfigKey = 'SndQtyScale'

	if	@@rowcount = 0
	begin
		-- 指定的系统设置项{0}不存在。
		raiserror( 80001, 11, 1, 60177,  'SndQtyScale' ) with seterror
		return
	end
end
	
if	@BaseQtyScale is not null
	set	@FinalFieldScale = @BaseQtyScale
else if	isnull(@FormatString,'') <> ''
	set	@FinalFieldScale = substring(@FormatString, 2, len(@FormatString)-1 ) 
else
	set	@FinalFieldScale = @FieldScale
	
if	@SndQtyScale is not null
	set	@SndFinalFieldScale = @SndQtyScale
else if	isnull(@SndFormatString,'') <> ''
	set	@SndFinalFieldScale = substring(@SndFormatString, 2, len(@SndFormatString)-1 ) 
else
	set	@SndFinalFieldScale = @FieldScale	
";
			




			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				strSql,
				paramCol,
				true
				);



		// SetValueWithObject copies the value the batch left in the output parameter into the
		// caller's ref argument.
		FinalFieldScale.SetValueWithObject(((TSDbParameter)paramCol["FinalFieldScale"]).Value);



		SndFinalFieldScale.SetValueWithObject(((TSDbParameter)paramCol["SndFinalFieldScale"]).Value);


		}

		/// <summary>
		/// Reads the data type and numeric scale of the three user item attributes with one SELECT
		/// each, keyed by ItemAttribFieldName. If a name has no row, T-SQL leaves that pair of
		/// variables unassigned. If several rows match, the last row read supplies the values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetItemAttribScale(
			DALExecuteArgs args,
			ref CYSAREX.DWPUB.BLL.t_ID ItemAttribDBType1, 
			ref CYSAREX.DWPUB.BLL.t_ID ItemAttribDBType2, 
			ref CYSAREX.DWPUB.BLL.t_ID ItemAttribDBType3, 
			ref CYSAREX.DWPUB.BLL.t_ID ItemAttribNumScale1, 
			ref CYSAREX.DWPUB.BLL.t_ID  ItemAttribNumScale2, 
			ref CYSAREX.DWPUB.BLL.t_ID ItemAttribNumScale3)
		{

			TSDbParameterCollection paramCol = new TSDbParameterCollection();	
			string strSql = "";

			paramCol.Add( new  TSDbParameter( "ItemAttribDBType1", ItemAttribDBType1, true)  );


			paramCol.Add( new  TSDbParameter( "ItemAttribDBType2", ItemAttribDBType2, true)  );


			paramCol.Add( new  TSDbParameter( "ItemAttribDBType3", ItemAttribDBType3, true)  );


			paramCol.Add( new  TSDbParameter( "ItemAttribNumScale1", ItemAttribNumScale1, true)  );


			paramCol.Add( new  TSDbParameter( "ItemAttribNumScale2", ItemAttribNumScale2, true)  );


			paramCol.Add( new  TSDbParameter( "ItemAttribNumScale3", ItemAttribNumScale3, true)  );

			
   
			// Each SELECT assigns two output variables at once, so an attribute's type and scale
			// always come from the same row.
			strSql = @"
select	@ItemAttribDBType1 = ItemAttribDBType,
	@ItemAttribNumScale1 = ItemAttribNumScale
from	dbo.BDItemAttribConfigUser
where	ItemAttribFieldName='ItemAttrib1'
	
select	@ItemAttribDBType2 = ItemAttribDBType,
	@ItemAttribNumScale2 = ItemAttribNumScale
from	dbo.BDItemAttribConfigUser
where	ItemAttribFieldName='ItemAttrib2'

select	@ItemAttribDBType3 = ItemAttribDBType,
	@ItemAttribNumScale3 = ItemAttribNumScale
from	dbo.BDItemAttribConfigUser
where	ItemAttribFieldName='ItemAttrib3'
";





			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				strSql,
				paramCol,
				true
				);



		// All six ref arguments are refreshed from their output parameters, in the order the
		// parameters were added.
		ItemAttribDBType1.SetValueWithObject(((TSDbParameter)paramCol["ItemAttribDBType1"]).Value);



		ItemAttribDBType2.SetValueWithObject(((TSDbParameter)paramCol["ItemAttribDBType2"]).Value);



		ItemAttribDBType3.SetValueWithObject(((TSDbParameter)paramCol["ItemAttribDBType3"]).Value);



		ItemAttribNumScale1.SetValueWithObject(((TSDbParameter)paramCol["ItemAttribNumScale1"]).Value);



		ItemAttribNumScale2.SetValueWithObject(((TSDbParameter)paramCol["ItemAttribNumScale2"]).Value);



		ItemAttribNumScale3.SetValueWithObject(((TSDbParameter)paramCol["ItemAttribNumScale3"]).Value);


		}

		/// <summary>
		/// 保存门体公式参数
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateDoorFormula(
			DALExecuteArgs args,
			CYSAREX.DWPUB.BLL.t_BigID SessionID, 
			CYSAREX.DWPUB.BLL.t_nUser LoginName, 
			CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID, 
			CYSAREX.DWPUB.BLL.t_BigID lngBOMDoorHeaderID,
			List<string> listFormulaParmCode, 
			List<string> listFormulaParmValue, 
			List<int> listFormulaParmType)
		{
			// Starts the batch with a delete of every formula value for the BOM header, so the
			// inserts appended below replace the whole set. With empty lists the batch only clears
			// the header's values.
			string strSql = @" delete dbo.MMBOMDoorFormulaValue where	BOMHeaderID = @BOMHeaderID";
			TSDbParameterCollection paramCol = new TSDbParameterCollection();
			// The three lists are indexed in parallel. listFormulaParmValue and
			// listFormulaParmType need at least as many entries as listFormulaParmCode, or the
			// loop throws ArgumentOutOfRangeException.
			int intCounter = listFormulaParmCode.Count;
			for (int ti = 0; ti < intCounter; ti++)
			{
				string tmpParmCode = listFormulaParmCode[ti].ToString().TrimEnd();
				// The index suffix gives each insert its own parameter names, e.g.
				// FormulaValue0/FormulaCode0 and FormulaValue1/FormulaCode1, so one batch can hold
				// any number of inserts.
				string tmpValueName = "FormulaValue" + ti.ToString();
				string tmpCodeName = "FormulaCode" + ti.ToString();
				// Only type codes 0 to 4 append an insert. An entry with any other code is
				// skipped, and after the initial delete it has no stored value.
				int intDataType = Convert.ToInt16(listFormulaParmType[ti]);
				if (intDataType == 0)
				{
					string tmpParmValue = listFormulaParmValue[ti].ToString().TrimEnd();
					CYSAREX.DWPUB.BLL.t_nDesc t_Value = new CYSAREX.DWPUB.BLL.t_nDesc(tmpParmValue);

					// Each insert resolves the code to BOMDoorFormulaID through MMBOMDoorFormula.
					// A code with no matching formula under the door header inserts nothing, and a
					// code matched by several rows inserts one value per row.
					strSql = strSql + @"
insert	dbo.MMBOMDoorFormulaValue
(BOMHeaderID,BOMDoorFormulaID, FormulaValue)
select	@BOMHeaderID,BOMDoorFormulaID, @" + tmpValueName + @" from	dbo.MMBOMDoorFormula
 where	BOMDoorHeaderID = @BOMDoorHeaderID  and 
				FormulaCode =@" + tmpCodeName;
					paramCol.Add(new TSDbParameter(tmpValueName, t_Value));
					paramCol.Add(new TSDbParameter(tmpCodeName, new CYSAREX.DWPUB.BLL.t_nDesc(tmpParmCode)));
				}

				else if (intDataType == 1)
				{
					string tmpParmValue = listFormulaParmValue[ti].ToString().TrimEnd();
					byte tmpParmV = 0;
					// An empty value becomes 0. Any other text goes through Convert.ToByte, which
					// throws for non-numeric text or numbers outside 0–255.
					if (tmpParmValue != "")
					{
						tmpParmV = Convert.ToByte(tmpParmValue);
					}
					CYSAREX.DWPUB.BLL.t_Bool t_Value = new CYSAREX.DWPUB.BLL.t_Bool(tmpParmV);
					strSql = strSql + @"
insert	dbo.MMBOMDoorFormulaValue
(BOMHeaderID,BOMDoorFormulaID, FormulaValue)
select	@BOMHeaderID, BOMDoorFormulaID ,cast (@" + tmpValueName + @" as nvarchar(100)) 
 from	dbo.MMBOMDoorFormula 
 where	BOMDoorHeaderID = @BOMDoorHeaderID  and 
		FormulaCode =@" + tmpCodeName;
					paramCol.Add(new TSDbParameter(tmpValueName, t_Value));
					paramCol.Add(new TSDbParameter(tmpCodeName, new CYSAREX.DWPUB.BLL.t_nDesc(tmpParmCode)));
				}

				else if (intDataType == 2)
				{
					string tmpParmValue = listFormulaParmValue[ti].ToString().TrimEnd();
					long tmpParmV = 0;
					if (tmpParmValue != "")
					{
						// The text is parsed as decimal first so fractional input is accepted.
						// Convert.ToInt64 then rounds half to even, so "12.6" gives 13 and "12.5"
						// gives 12.
						tmpParmV = Convert.ToInt64(Convert.ToDecimal(tmpParmValue));
					}
					CYSAREX.DWPUB.BLL.t_BigID t_Value = new CYSAREX.DWPUB.BLL.t_BigID(tmpParmV);

					strSql = strSql + @"
insert	dbo.MMBOMDoorFormulaValue
(BOMHeaderID, BOMDoorFormulaID, FormulaValue)
 select	@BOMHeaderID, BOMDoorFormulaID, cast (@" + tmpValueName + @" as nvarchar(100)) 
 from	dbo.MMBOMDoorFormula 
 where	BOMDoorHeaderID = @BOMDoorHeaderID  and 
		FormulaCode =@" + tmpCodeName;
					paramCol.Add(new TSDbParameter(tmpValueName, t_Value));
					paramCol.Add(new TSDbParameter(tmpCodeName, new CYSAREX.DWPUB.BLL.t_nDesc(tmpParmCode)));
				}

				else if (intDataType == 3)
				{
					string tmpParmValue = listFormulaParmValue[ti].ToString().TrimEnd();
					decimal tmpParmV;
					tmpParmV = 0;
					if (tmpParmValue != "")
					{
						// An empty value is stored as 0. Non-empty text is parsed with
						// Convert.ToDecimal under the current culture.
						tmpParmV = Convert.ToDecimal(tmpParmValue);
					}
					CYSAREX.DWPUB.BLL.t_Qty t_Value = new CYSAREX.DWPUB.BLL.t_Qty(tmpParmV);

					strSql = strSql + @"
insert	dbo.MMBOMDoorFormulaValue
(BOMHeaderID, BOMDoorFormulaID, FormulaValue)
select	@BOMHeaderID, BOMDoorFormulaID, cast (@" + tmpValueName + @" as nvarchar(100)) 
 from	dbo.MMBOMDoorFormula 
 where	BOMDoorHeaderID = @BOMDoorHeaderID  and 
		FormulaCode =@" + tmpCodeName;
					paramCol.Add(new TSDbParameter(tmpValueName, t_Value));
					paramCol.Add(new TSDbParameter(tmpCodeName, new CYSAREX.DWPUB.BLL.t_nDesc(tmpParmCode)));
				}

				else if (intDataType == 4)
				{
					string tmpParmValue = listFormulaParmValue[ti].ToString().TrimEnd();
					DateTime tmpParmV;
					tmpParmV = new DateTime();
					if (tmpParmValue != "")
					{
						// Convert.ToDateTime parses with the current culture. An empty value is
						// replaced with 1900-01-01 instead of being stored as DateTime.MinValue.
						tmpParmV = Convert.ToDateTime(tmpParmValue);
					}
					else
					{
						tmpParmV = Convert.ToDateTime("1900-01-01");
					}
					CYSAREX.DWPUB.BLL.t_DTSmall t_Value = new CYSAREX.DWPUB.BLL.t_DTSmall(tmpParmV);

					strSql = strSql + @"
insert	dbo.MMBOMDoorFormulaValue
(BOMHeaderID, BOMDoorFormulaID, FormulaValue)
select	@BOMHeaderID, BOMDoorFormulaID, cast(@" + tmpValueName + @" as nvarchar(100)) 
 from	dbo.MMBOMDoorFormula 
 where	BOMDoorHeaderID = @BOMDoorHeaderID  and 
		FormulaCode =@" + tmpCodeName;
					paramCol.Add(new TSDbParameter(tmpValueName, t_Value));
					paramCol.Add(new TSDbParameter(tmpCodeName, new CYSAREX.DWPUB.BLL.t_nDesc(tmpParmCode)));
				}

			}
			// These two parameters are added once, after the loop, and are shared by the delete
			// and every insert in the batch.
			paramCol.Add(new TSDbParameter("BOMDoorHeaderID", lngBOMDoorHeaderID));
			paramCol.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
			if (strSql != "")
			{
				DBHelper.ExecuteNonQuery(args,
				CommandType.Text,
				strSql,
				paramCol,
				true
				);
			}
       

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DelBOMImageDetail(
			DALExecuteArgs args,
			CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID)
		{

			TSDbParameterCollection paramCol = new TSDbParameterCollection();	
			string strSql = "";

			paramCol.Add( new  TSDbParameter( "BOMHeaderID", BOMHeaderID)  );

			
   
			// For one BOM header, deletes the image value rows before the image rows themselves.
			strSql = @"
delete	MMBOMDetailImageValue 
where	BOMHeaderID = @BOMHeaderID

delete	MMBOMDetailImage
where	BOMHeaderID = @BOMHeaderID ";





			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				strSql,
				paramCol,
				true
				);




		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveBOMImage(
			DALExecuteArgs args,
			CYSAREX.DWPUB.BLL.t_nUser LoginName, 
			CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID, 
			CYSAREX.DWPUB.BLL.t_BigID BOMDoorDetailImageID, 
			out CYSAREX.DWPUB.BLL.t_BigID BOMDetailImageID)
		{

			TSDbParameterCollection paramCol = null;	
			string strSql = "";

			
   
			// Copies one door template image into MMBOMDetailImage and stamps it with the BOM
			// header, login and server time. scope_identity() yields the identity of that insert,
			// or NULL if the template ID matched no row.
			strSql = @"
insert	dbo.MMBOMDetailImage
	(BOMHeaderID, ChildItemDesc,BOMDoorDetailImageID, 
	Description, ChangedBy, ChangeTime,SteelImageContent)

select	@BOMHeaderID, ChildItemDesc ,@BOMDoorDetailImageID,
	Description, @LoginName, getdate(),SteelImageContent
 from	dbo.MMBOMDoorDetailImage 
 where	BOMDoorDetailImageID = @BOMDoorDetailImageID 

set	@BOMDetailImageID = scope_identity()	";
			if (paramCol == null)
			{
				paramCol = new TSDbParameterCollection();	
			}

			

			paramCol.Add( new  TSDbParameter( "BOMHeaderID", BOMHeaderID)  );


			paramCol.Add( new  TSDbParameter( "LoginName", LoginName)  );


			paramCol.Add( new  TSDbParameter( "BOMDoorDetailImageID", BOMDoorDetailImageID)  );

			// C# requires the out argument to be assigned before it is passed into the parameter.
			// The value the batch sets in @BOMDetailImageID replaces it after execution.
			BOMDetailImageID = default(CYSAREX.DWPUB.BLL.t_BigID);
			paramCol.Add(new TSDbParameter( "BOMDetailImageID", BOMDetailImageID, true));


			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				strSql,
				paramCol,
				true
				);





		// Hands the new BOMDetailImageID back to the caller, who passes it to SaveBOMImageDetail
		// for that image's value rows.
		BOMDetailImageID.SetValueWithObject(((TSDbParameter)paramCol["BOMDetailImageID"]).Value);


		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveBOMImageDetail(
			DALExecuteArgs args,
			CYSAREX.DWPUB.BLL.t_nUser LoginName, 
			CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID, 
			CYSAREX.DWPUB.BLL.t_BigID BOMDoorDetailImageID, 
			CYSAREX.DWPUB.BLL.t_BigID BOMDetailImageID, 
			CYSAREX.DWPUB.BLL.t_Desc ImageCode, 
			CYSAREX.DWPUB.BLL.t_Desc ImageValue)
		{

			TSDbParameterCollection paramCol = null;	
			string strSql = "";

			
   
			// Inserts one value row for each template formula row with the given DoorImageLenCode.
			// Names, description and editor layout come from the template, and only the length
			// value comes from the caller.
			strSql = @"
insert	dbo.MMBOMDetailImageValue
(   BOMDetailImageID, SteelImageLenCode, SteelImageLenValue,Description, BOMHeaderID,
    EditorX, EditorY, EditorWidth, EditorHeight, EditorType,SteelImageLenName)
select	@BOMDetailImageID, DoorImageLenCode, @ImageValue ,Description,@BOMHeaderID,
        EditorX, EditorY, EditorWidth, EditorHeight, EditorType,DoorImageLenName
 from	dbo.MMBOMDoorDetailImageFormula
 where	BOMDoorDetailImageID = @BOMDoorDetailImageID   and 
		DoorImageLenCode =@ImageCode";
			if (paramCol == null)
			{
				paramCol = new TSDbParameterCollection();	
			}

			

			paramCol.Add( new  TSDbParameter( "BOMHeaderID", BOMHeaderID)  );


			paramCol.Add( new  TSDbParameter( "LoginName", LoginName)  );


			paramCol.Add( new  TSDbParameter( "BOMDetailImageID", BOMDetailImageID)  );


			paramCol.Add( new  TSDbParameter( "BOMDoorDetailImageID", BOMDoorDetailImageID)  );


			paramCol.Add( new  TSDbParameter( "ImageCode", ImageCode)  );


			// An empty or blank ImageValue is stored as 0. Other text goes through
			// Convert.ToDecimal, so "12.50" becomes 12.50 and non-numeric text throws
			// FormatException before anything is written.
			decimal decImageValue = 0;
			CYSAREX.DWPUB.BLL.t_Qty qtyImageValue = new CYSAREX.DWPUB.BLL.t_Qty(decImageValue);
			if (ImageValue.Value.TrimEnd() != "")
			{
				qtyImageValue.Value = Convert.ToDecimal(ImageValue.Value);
			}
			// The value is sent as a t_Qty decimal, not as the incoming t_Desc text, so it is
			// stored in numeric form.
			paramCol.Add(new  TSDbParameter( "ImageValue", qtyImageValue));



			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				strSql,
				paramCol,
				true
				);




		}
	}
}

/*
 * Writes the wind-pressure check results for an invoice line to SQL Server and updates material
 * settings used by those checks. Each method follows the same path: it builds a
 * TSDbParameterCollection, runs one parameterised T-SQL batch through DBHelper.ExecuteNonQuery,
 * and for inserts copies the new identity back into an out argument. The insert for a result row
 * supplies the InvoiceDetailWindResultID that the stile and glass inserts take as their parent
 * key, so it has to run first. Delete takes both that result ID and the InvoiceDetailID and clears
 * the child rows, the setting row and then the result row in one batch.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;


namespace ZENROVIO.DALMSSQLWP
{
	///<Summary>
	///data access layer of table SMInvoiceDetailWindResult.
	///</Summary>
	public class DALSMInvoiceDetailWindResult : ZENROVIO.IDALWP.IDALSMInvoiceDetailWindResult

	{
#region Method
#region Insert
		///<Summary>
		///插入[SMInvoiceDetailWindResult]
		///<Summary>
		public void SMInvoiceDetailWindResult_Insert(
			 DALExecuteArgs	args
			,out	CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindResultID
			,		CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID
			,		CYSAREX.DWPUB.BLL.t_nUser WPDoorName
			,		CYSAREX.DWPUB.BLL.t_Bool IntermediateDeflecyionState
			,		CYSAREX.DWPUB.BLL.t_Bool IntermediateBdrtState
			,		CYSAREX.DWPUB.BLL.t_Bool IntermediateSartState
			,		CYSAREX.DWPUB.BLL.t_Bool GlassDeflecyionState
			,		CYSAREX.DWPUB.BLL.t_Bool GlassIntensityState
			,		CYSAREX.DWPUB.BLL.t_Image DoorWindPressureImage
			,		CYSAREX.DWPUB.BLL.t_Image DoorAnalizeImage)

		{
			// An out argument cannot be read before it is assigned, and its value is passed into
			// the first parameter below, so it gets a default here before being overwritten from
			// the output parameter after execution.
			InvoiceDetailWindResultID = default(CYSAREX.DWPUB.BLL.t_BigID);
	try						
	{								
			// The parameter built with the extra true argument is the one whose value is read back
			// after the batch runs; the rest carry input values under the names the SQL refers to
			// with @.
			TSDbParameterCollection @__pa__ = new TSDbParameterCollection();
			@__pa__.Add(
				new TSDbParameter(
			"InvoiceDetailWindResultID",
			InvoiceDetailWindResultID,true));
						@__pa__.Add(
				new TSDbParameter(
			"InvoiceDetailID",
			InvoiceDetailID));
						@__pa__.Add(
				new TSDbParameter(
			"WPDoorName",
			WPDoorName));
						@__pa__.Add(
				new TSDbParameter(
			"IntermediateDeflecyionState",
			IntermediateDeflecyionState));
						@__pa__.Add(
				new TSDbParameter(
			"IntermediateBdrtState",
			IntermediateBdrtState));
						@__pa__.Add(
				new TSDbParameter(
			"IntermediateSartState",
			IntermediateSartState));
						@__pa__.Add(
				new TSDbParameter(
			"GlassDeflecyionState",
			GlassDeflecyionState));
						@__pa__.Add(
				new TSDbParameter(
			"GlassIntensityState",
			GlassIntensityState));
						@__pa__.Add(
				new TSDbParameter(
			"DoorWindPressureImage",
			DoorWindPressureImage));
						@__pa__.Add(
				new TSDbParameter(
			"DoorAnalizeImage",
			DoorAnalizeImage));
			// The creating user is not a method argument; it comes from the login on the execute
			// arguments, so every row records whoever ran the call.
			@__pa__.Add(
				new TSDbParameter(
			"CreateBy",
			new CYSAREX.DWPUB.BLL.t_nUser(args.LoginName)));
						// The insert is skipped when a row with the same InvoiceDetailID and
						// WPDoorName already exists. For example, calling twice with detail 10 and
						// door name "A" inserts once, and the second call adds nothing.
						// scope_identity() is then assigned to the output parameter whether or not
						// the insert ran, and the existing row's ID is not looked up.
						string sql1 = @"
            if not exists (select 1 from dbo.SMInvoiceDetailWindResult where InvoiceDetailID = @InvoiceDetailID and WPDoorName=@WPDoorName)
            begin
                insert dbo.SMInvoiceDetailWindResult(InvoiceDetailID, WPDoorName, IntermediateDeflecyionState,IntermediateBdrtState,IntermediateSartState, GlassDeflecyionState,
                GlassIntensityState, DoorWindPressureImage, DoorAnalizeImage, CreateBy, CreateTime)
            values(@InvoiceDetailID, @WPDoorName, @IntermediateDeflecyionState,@IntermediateBdrtState,@IntermediateSartState, @GlassDeflecyionState,
                @GlassIntensityState,@DoorWindPressureImage, @DoorAnalizeImage, @CreateBy, getdate())
            end
            
            set @InvoiceDetailWindResultID = scope_identity()
            ";
			// The insert and the identity assignment run as one text batch, so scope_identity()
			// sees only an insert made by this batch.
			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				sql1,
				@__pa__,
				true);
			// The out argument takes whatever the output parameter holds after execution, which is
			// the new identity when a row was inserted.
			InvoiceDetailWindResultID.SetValueWithObject(
				((TSDbParameter)@__pa__["InvoiceDetailWindResultID"]).Value);
	}					
	catch (Exception ex)
	{
		throw ex;
	}		
}																								
#endregion
#region Insert
		///<Summary>
		///插入[SMInvoiceDetailWindSetting]
		///<Summary>
		public void SMInvoiceDetailWindSetting_Insert(
			 DALExecuteArgs	args
			,out	CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindSettingID
			,		CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID
			,		CYSAREX.DWPUB.BLL.t_BigID MapProvinceID
			,		CYSAREX.DWPUB.BLL.t_BigID MapCityID
			,		CYSAREX.DWPUB.BLL.t_Float FloorRangeHeight
			,		CYSAREX.DWPUB.BLL.t_Status PressureHvcType)

		{
			// Assigned before use for the same reason as in the result insert: the out value is
			// passed into the output parameter before it is read back.
			InvoiceDetailWindSettingID = default(CYSAREX.DWPUB.BLL.t_BigID);
	try						
	{								
			TSDbParameterCollection @__pa__ = new TSDbParameterCollection();
			@__pa__.Add(
				new TSDbParameter(
			"InvoiceDetailWindSettingID",
			InvoiceDetailWindSettingID,true));
						@__pa__.Add(
				new TSDbParameter(
			"InvoiceDetailID",
			InvoiceDetailID));
						@__pa__.Add(
				new TSDbParameter(
			"MapProvinceID",
			MapProvinceID));
						@__pa__.Add(
				new TSDbParameter(
			"MapCityID",
			MapCityID));
						@__pa__.Add(
				new TSDbParameter(
			"FloorRangeHeight",
			FloorRangeHeight));
						@__pa__.Add(
				new TSDbParameter(
			"PressureHvcType",
			PressureHvcType));
						// The existence check uses only InvoiceDetailID, so each invoice line
						// keeps at most one setting row from this method. A second call for the
						// same line leaves the stored province, city, floor height and pressure
						// type unchanged rather than updating them.
						string sql1 = @"
            if not exists (select 1 from dbo.SMInvoiceDetailWindSetting where InvoiceDetailID = @InvoiceDetailID)
            begin
            insert dbo.SMInvoiceDetailWindSetting(InvoiceDetailID, MapProvinceID, MapCityID, FloorRangeHeight, PressureHvcType)
                                          values(@InvoiceDetailID, @MapProvinceID, @MapCityID, @FloorRangeHeight,@PressureHvcType)
            end

            
            set @InvoiceDetailWindSettingID = scope_identity()
            ";
			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				sql1,
				@__pa__,
				true);
			// Filled from the output parameter that scope_identity() set in the batch above.
			InvoiceDetailWindSettingID.SetValueWithObject(
				((TSDbParameter)@__pa__["InvoiceDetailWindSettingID"]).Value);
	}					
	catch (Exception ex)
	{
		throw ex;
	}		
}																								
#endregion
#region Insert
		///<Summary>
		///插入[SMInvoiceDetailWindStile]
		///<Summary>
		public void SMInvoiceDetailWindStile_Insert(
			 DALExecuteArgs	args
			,out	CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindStileID
			,		CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindResultID
			,		CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID
			,		CYSAREX.DWPUB.BLL.t_nDesc StileName
			,		CYSAREX.DWPUB.BLL.t_Float StileLength
			,		CYSAREX.DWPUB.BLL.t_Float BendCalculatedValue
			,		CYSAREX.DWPUB.BLL.t_Float BendReferenceValue
			,		CYSAREX.DWPUB.BLL.t_Float IBCalculatedValue
			,		CYSAREX.DWPUB.BLL.t_Float IBReferenceValue
			,		CYSAREX.DWPUB.BLL.t_Float ISCalculatedValue
			,		CYSAREX.DWPUB.BLL.t_Float ISReferenceValue)

		{
			// Default assignment so the out argument can be passed into its output parameter
			// before the SQL runs.
			InvoiceDetailWindStileID = default(CYSAREX.DWPUB.BLL.t_BigID);
	try						
	{								
			TSDbParameterCollection @__pa__ = new TSDbParameterCollection();
			@__pa__.Add(
				new TSDbParameter(
			"InvoiceDetailWindStileID",
			InvoiceDetailWindStileID,true));
						@__pa__.Add(
				new TSDbParameter(
			"InvoiceDetailWindResultID",
			InvoiceDetailWindResultID));
						@__pa__.Add(
				new TSDbParameter(
			"ItemNCodeID",
			ItemNCodeID));
						@__pa__.Add(
				new TSDbParameter(
			"StileName",
			StileName));
						@__pa__.Add(
				new TSDbParameter(
			"StileLength",
			StileLength));
						@__pa__.Add(
				new TSDbParameter(
			"BendCalculatedValue",
			BendCalculatedValue));
						@__pa__.Add(
				new TSDbParameter(
			"BendReferenceValue",
			BendReferenceValue));
						@__pa__.Add(
				new TSDbParameter(
			"IBCalculatedValue",
			IBCalculatedValue));
						@__pa__.Add(
				new TSDbParameter(
			"IBReferenceValue",
			IBReferenceValue));
						@__pa__.Add(
				new TSDbParameter(
			"ISCalculatedValue",
			ISCalculatedValue));
						@__pa__.Add(
				new TSDbParameter(
			"ISReferenceValue",
			ISReferenceValue));
						// A stile row is keyed by its parent result ID together with StileName.
						// Inserting the same name twice under one result keeps the first row's
						// lengths and calculated and reference values. The parent result ID has to
						// come from a prior result insert, because this batch does not check it.
						string sql1 = @"
            if not exists (select 1 from dbo.SMInvoiceDetailWindStile where InvoiceDetailWindResultID = @InvoiceDetailWindResultID and StileName=@StileName)
            begin
                 insert dbo.SMInvoiceDetailWindStile(InvoiceDetailWindResultID, ItemNCodeID, StileName, StileLength,
                BendCalculatedValue, BendReferenceValue,IBCalculatedValue,IBReferenceValue,ISCalculatedValue,ISReferenceValue)
            values(@InvoiceDetailWindResultID, @ItemNCodeID, @StileName, @StileLength,
                @BendCalculatedValue, @BendReferenceValue,@IBCalculatedValue,@IBReferenceValue,@ISCalculatedValue,@ISReferenceValue)
            end
               
            set @InvoiceDetailWindStileID = scope_identity()
            ";
			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				sql1,
				@__pa__,
				true);
			// Copies the identity produced by the batch into the caller's out argument.
			InvoiceDetailWindStileID.SetValueWithObject(
				((TSDbParameter)@__pa__["InvoiceDetailWindStileID"]).Value);
	}					
	catch (Exception ex)
	{
		throw ex;
	}		
}																								
#endregion
#region Insert
		///<Summary>
		///插入[SMInvoiceDetailWindGlass]
		///<Summary>
		public void SMInvoiceDetailWindGlass_Insert(
			 DALExecuteArgs	args
			,out	CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindGlassID
			,		CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindResultID
			,		CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID
			,		CYSAREX.DWPUB.BLL.t_nDesc LeafName
			,		CYSAREX.DWPUB.BLL.t_nDesc GlassName
			,		CYSAREX.DWPUB.BLL.t_Float DistrictWidth
			,		CYSAREX.DWPUB.BLL.t_Float DistrictHeight
			,		CYSAREX.DWPUB.BLL.t_Float GlassThiness
			,		CYSAREX.DWPUB.BLL.t_Float GDCalculatedValue
			,		CYSAREX.DWPUB.BLL.t_Float GDReferenceValue
			,		CYSAREX.DWPUB.BLL.t_Float GICalculatedValue
			,		CYSAREX.DWPUB.BLL.t_Float GIReferenceValue)

		{
			// Default assignment so the out argument can be used as the value of its output
			// parameter.
			InvoiceDetailWindGlassID = default(CYSAREX.DWPUB.BLL.t_BigID);
	try						
	{								
			TSDbParameterCollection @__pa__ = new TSDbParameterCollection();
			@__pa__.Add(
				new TSDbParameter(
			"InvoiceDetailWindGlassID",
			InvoiceDetailWindGlassID,true));
						@__pa__.Add(
				new TSDbParameter(
			"InvoiceDetailWindResultID",
			InvoiceDetailWindResultID));
						@__pa__.Add(
				new TSDbParameter(
			"ItemNCodeID",
			ItemNCodeID));
						@__pa__.Add(
				new TSDbParameter(
			"LeafName",
			LeafName));
						@__pa__.Add(
				new TSDbParameter(
			"GlassName",
			GlassName));
						@__pa__.Add(
				new TSDbParameter(
			"DistrictWidth",
			DistrictWidth));
						@__pa__.Add(
				new TSDbParameter(
			"DistrictHeight",
			DistrictHeight));
						@__pa__.Add(
				new TSDbParameter(
			"GlassThiness",
			GlassThiness));
						@__pa__.Add(
				new TSDbParameter(
			"GDCalculatedValue",
			GDCalculatedValue));
						@__pa__.Add(
				new TSDbParameter(
			"GDReferenceValue",
			GDReferenceValue));
						@__pa__.Add(
				new TSDbParameter(
			"GICalculatedValue",
			GICalculatedValue));
						@__pa__.Add(
				new TSDbParameter(
			"GIReferenceValue",
			GIReferenceValue));
						// A glass row is keyed by its parent result ID together with LeafName, not
						// GlassName. Two glasses with different names on the same leaf under one
						// result therefore store only the first one.
						string sql1 = @"
            if not exists (select 1 from dbo.SMInvoiceDetailWindGlass where InvoiceDetailWindResultID = @InvoiceDetailWindResultID and LeafName=@LeafName)
            begin
                insert dbo.SMInvoiceDetailWindGlass(InvoiceDetailWindResultID,ItemNCodeID, LeafName, GlassName, DistrictWidth,
                DistrictHeight, GlassThiness,GDCalculatedValue,GDReferenceValue,GICalculatedValue,GIReferenceValue)
            values(@InvoiceDetailWindResultID,@ItemNCodeID, @LeafName, @GlassName, @DistrictWidth,
                @DistrictHeight, @GlassThiness,@GDCalculatedValue,@GDReferenceValue,@GICalculatedValue,@GIReferenceValue)
            end
           
           
            set @InvoiceDetailWindGlassID = scope_identity()
            ";
			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				sql1,
				@__pa__,
				true);
			// Returns the identity from the batch through the out argument, in the same way as the
			// other inserts.
			InvoiceDetailWindGlassID.SetValueWithObject(
				((TSDbParameter)@__pa__["InvoiceDetailWindGlassID"]).Value);
	}					
	catch (Exception ex)
	{
		throw ex;
	}		
}																								
#endregion
#region Delete
		///<Summary>
		///删除[SMInvoiceDetailWindResult]
		///<Summary>
		public void Delete(
			 DALExecuteArgs	args
			,		CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindResultID
			,		CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID)

		{
	try						
	{								
			// Both identifiers are needed: the stile, glass and result rows are matched by the
			// result ID, while the setting row is matched by the invoice line ID.
			TSDbParameterCollection @__pa__ = new TSDbParameterCollection();
			@__pa__.Add(
				new TSDbParameter(
			"InvoiceDetailWindResultID",
			InvoiceDetailWindResultID));
						@__pa__.Add(
				new TSDbParameter(
			"InvoiceDetailID",
			InvoiceDetailID));
						// Child stile and glass rows that refer to the result ID are removed
						// before the result row itself, so none is left pointing at a removed
						// result. The setting row for the invoice line is removed as well, even
						// though it is not keyed by the result ID.
						string sql1 = @"

delete	dbo.SMInvoiceDetailWindStile
where	InvoiceDetailWindResultID=@InvoiceDetailWindResultID

delete	dbo.SMInvoiceDetailWindGlass
where	InvoiceDetailWindResultID=@InvoiceDetailWindResultID

delete from dbo.SMInvoiceDetailWindSetting where InvoiceDetailID=@InvoiceDetailID

 delete from dbo.SMInvoiceDetailWindResult where InvoiceDetailWindResultID=@InvoiceDetailWindResultID

           
";
			// No identity or output value is read back here, so the call just runs the delete
			// batch.
			DBHelper.ExecuteNonQuery(
				args,
				CommandType.Text,
				sql1,
				@__pa__,
				false);
	}					
	catch (Exception ex)
	{
		throw ex;
	}		
}								
#endregion

		#region Method for setting

#region InsertWindPressure
///<Summary>
///更新[MMItemBase] 保存修改铝材玻璃设置
///<Summary>
public void InsertWindPressure(
	DALExecuteArgs args,
	CYSAREX.DWPUB.BLL.t_BigID NCodeItemID,
	CYSAREX.DWPUB.BLL.t_Status GlassMaterialType,
	CYSAREX.DWPUB.BLL.t_Status GlassNumType,
	CYSAREX.DWPUB.BLL.t_Float WindGlassThiness
	)
{
	try
	{								
		// Despite the method name, this batch only updates MMItemBase. If no row matches
		// NCodeItemID, nothing is inserted and no rows change.
		TSDbParameterCollection @__pa__ = new TSDbParameterCollection();
		@__pa__.Add(
			new TSDbParameter(
		"NCodeItemID",
		        NCodeItemID,true));
		@__pa__.Add(
			new TSDbParameter(
		"GlassMaterialType",
		GlassMaterialType));
		@__pa__.Add(
			new TSDbParameter(
		"GlassNumType",
		GlassNumType));
		@__pa__.Add(
			new TSDbParameter(
		"WindGlassThiness",
		WindGlassThiness));
		@__pa__.Add(
			new TSDbParameter(
		"LoginName",
		new CYSAREX.DWPUB.BLL.t_nUser(args.LoginName)));
		// Only the three glass-related columns are overwritten; other MMItemBase columns for the
		// item are left as they are.
		string sql1 = @"
                        update dbo.MMItemBase set GlassMaterialType=@GlassMaterialType,GlassNumType=@GlassNumType,WindGlassThiness=@WindGlassThiness 
                        where NCodeItemID=@NCodeItemID
            
            
            ";
		// This runs as a single update statement, so a matched item has all three glass values
		// changed together.
		DBHelper.ExecuteNonQuery(
			args,
			CommandType.Text,
			sql1,
			@__pa__,
			true);
}					
catch (Exception ex)
{
	throw ex;
}		
}								
#endregion
#region InsertWindPressure1
///<Summary>
///插入[MMItemDXF] 保存修改铝材设置
///<Summary>
public void InsertWindPressure1(
	
	DALExecuteArgs args,
	CYSAREX.DWPUB.BLL.t_BigID NCodeItemID,
	CYSAREX.DWPUB.BLL.t_Float MeterialHeight,
	CYSAREX.DWPUB.BLL.t_Float MeterialWidth,
	CYSAREX.DWPUB.BLL.t_Float StileThick,
	CYSAREX.DWPUB.BLL.t_Float Area)
{
	try
	{								
		// Collects the profile dimensions for one item; the Area argument is stored in the
		// CrossArea column by the SQL below.
		TSDbParameterCollection @__pa__ = new TSDbParameterCollection();
		@__pa__.Add(
			new TSDbParameter(
		"NCodeItemID",
		NCodeItemID,true));
		@__pa__.Add(
			new TSDbParameter(
		"MeterialHeight",
		MeterialHeight));
		@__pa__.Add(
			new TSDbParameter(
		"MeterialWidth",
		MeterialWidth));
		@__pa__.Add(
			new TSDbParameter(
		"StileThick",
		StileThick));
		@__pa__.Add(
			new TSDbParameter(
		"Area",
		Area));
		@__pa__.Add(
			new TSDbParameter(
		"LoginName",
		new CYSAREX.DWPUB.BLL.t_nUser(args.LoginName)));
		// Acts as an upsert on MMItemDXF keyed by ItemNCodeID. A new row gets fixed defaults:
		// CavityWidth and the image, produce-height and DXF file columns are NULL, IsNeedCutDevice
		// and OptimizeViewType are 1, ChangedBy is the login and ChangeTime is the server time. An
		// existing row has only its height, width, stile thickness and cross area replaced, and
		// ChangedBy and ChangeTime keep their earlier values.
		string sql1 = @"
            if not exists (select 1 from dbo.MMItemDXF where ItemNCodeID = @NCodeItemID)
                begin
                      insert dbo.MMItemDXF(ItemNCodeID,MeterialHeight, MeterialWidth, CavityWidth, IsNeedCutDevice, OptimizeViewType,ChangedBy,ChangeTime,PlaceImage,ProduceAHeight,ProduceBHeight,ProduceCHeight,ProduceDHeight,ItemFileDxf,StileThick,CrossArea)
                                    values(@NCodeItemID,@MeterialHeight, @MeterialWidth, NULL, 1,1,@LoginName,getdate(),NULL,NULL,NULL,NULL,NULL,NULL,@StileThick,@Area)
                end
            else if exists (select 1 from dbo.MMItemDXF where ItemNCodeID = @NCodeItemID)
                begin
                        update dbo.MMItemDXF set ItemNCodeID=@NCodeItemID,MeterialHeight=@MeterialHeight,MeterialWidth=@MeterialWidth,StileThick=@StileThick,CrossArea=@Area 
                        where ItemNCodeID=@NCodeItemID
                end
            ";
		// Both branches run in one batch, so whether a row already exists is decided on the server
		// at execution time, not by the caller.
		DBHelper.ExecuteNonQuery(
			args,
			CommandType.Text,
			sql1,
			@__pa__,
			true);
}					
catch (Exception ex)
{
	throw ex;
}		
}								
#endregion
#endregion
#endregion
	}
}

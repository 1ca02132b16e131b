/*
 * Writes and clears stored wind-pressure results for door and window items, and the per-item
 * inputs those results depend on. The three insert methods work the same way: each builds a
 * parameter list, runs one SQL batch that inserts only when no row with the same key exists, and
 * copies the batch's scope_identity() back into its out argument. Setting rows are keyed by
 * invoice detail, while stile and glass rows belong to a result ID. Deletewp removes all of these
 * rows, and the result row itself, in one batch. The last two methods store glass and profile
 * parameters on the item and on its DXF row.
 */
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
    /// <summary>
    /// 材料相关表访问类
    /// </summary>
    public partial class DALMMItemBase : IDALMMItemBase 
    {
        #region  门窗计算 标准

        /// <summary>
        /// 新增门窗结果集设置记录
        /// </summary>
        public void SMInvoiceDetailWindSetting_Insert(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindSettingID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID MapProvinceID, CYSAREX.DWPUB.BLL.t_BigID MapCityID, CYSAREX.DWPUB.BLL.t_Float FloorRangeHeight, CYSAREX.DWPUB.BLL.t_Status PressureHvcType)
        {
            // The out ID must be assigned before it can be passed into the parameter below. This
            // default is what goes to the database, and it is replaced after execution.
            InvoiceDetailWindSettingID = default(CYSAREX.DWPUB.BLL.t_BigID);
            var collection = new TSDbParameterCollection();
            // In this method, the third argument true appears only on the ID parameter whose value
            // is read back once the batch has run.
            collection.Add(new TSDbParameter("InvoiceDetailWindSettingID", InvoiceDetailWindSettingID, true));
            collection.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            collection.Add(new TSDbParameter("MapProvinceID", MapProvinceID));
            collection.Add(new TSDbParameter("MapCityID", MapCityID));
            collection.Add(new TSDbParameter("FloorRangeHeight", FloorRangeHeight));
            collection.Add(new TSDbParameter("PressureHvcType", PressureHvcType));

            // At most one setting row is written per invoice detail. If a row already exists, the
            // new province, city, height and pressure type are dropped instead of updating it, and
            // scope_identity() reflects no insert from this batch.
            string sql = @"
            if not exists (select 1 from dbo.SMInvoiceDetailWindSetting where InvoiceDetailID = @InvoiceDetailID)
            begin
            insert dbo.SMInvoiceDetailWindSetting(InvoiceDetailID, MapProvinceID, MapCityID, FloorRangeHeight, PressureHvcType)
                                          values(@InvoiceDetailID, @MapProvinceID, @MapCityID, @FloorRangeHeight,@PressureHvcType)
            end

            
            set @InvoiceDetailWindSettingID = scope_identity()
            ";

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, collection, true);
            // Reads the ID back from the collection by name after execution. When the insert was
            // skipped, the value set here is whatever scope_identity() returned for the batch.
            InvoiceDetailWindSettingID.SetValueWithObject
               (
                   ((TSDbParameter)collection["InvoiceDetailWindSettingID"]).Value
               );
        }

        /// <summary>
        /// 新增门窗计算记录
        /// </summary>
        public void SMInvoiceDetailWindStile_Insert(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindStileID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindResultID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_nDesc StileName, CYSAREX.DWPUB.BLL.t_Float StileLength, CYSAREX.DWPUB.BLL.t_Float BendCalculatedValue, CYSAREX.DWPUB.BLL.t_Float BendReferenceValue, CYSAREX.DWPUB.BLL.t_Float IBCalculatedValue, CYSAREX.DWPUB.BLL.t_Float IBReferenceValue, CYSAREX.DWPUB.BLL.t_Float ISCalculatedValue, CYSAREX.DWPUB.BLL.t_Float ISReferenceValue)
        {
            // Same assign-first step as the settings insert, because the out value is passed into
            // the parameter list before the database fills it.
            InvoiceDetailWindStileID = default(CYSAREX.DWPUB.BLL.t_BigID);
            var collection = new TSDbParameterCollection();
            collection.Add(new TSDbParameter("InvoiceDetailWindStileID", InvoiceDetailWindStileID, true));
            collection.Add(new TSDbParameter("InvoiceDetailWindResultID", InvoiceDetailWindResultID));
            collection.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            collection.Add(new TSDbParameter("StileName", StileName));
            collection.Add(new TSDbParameter("StileLength", StileLength));
            collection.Add(new TSDbParameter("BendCalculatedValue", BendCalculatedValue));
            collection.Add(new TSDbParameter("BendReferenceValue", BendReferenceValue));
            collection.Add(new TSDbParameter("IBCalculatedValue", IBCalculatedValue));
            collection.Add(new TSDbParameter("IBReferenceValue", IBReferenceValue));
            collection.Add(new TSDbParameter("ISCalculatedValue", ISCalculatedValue));
            collection.Add(new TSDbParameter("ISReferenceValue", ISReferenceValue));

            // Stile rows are unique per result and stile name. A second call with the same pair
            // writes nothing, and the returned ID then comes from scope_identity() with no insert
            // in this batch. The bend, IB and IS values are all stored from the arguments.
            string sql = @"
            if not exists (select 1 from dbo.SMInvoiceDetailWindStile where InvoiceDetailWindResultID = @InvoiceDetailWindResultID and StileName=@StileName)
            begin
                 insert dbo.SMInvoiceDetailWindStile(InvoiceDetailWindResultID, ItemNCodeID, StileName, StileLength,
                BendCalculatedValue, BendReferenceValue,IBCalculatedValue,IBReferenceValue,ISCalculatedValue,ISReferenceValue)
            values(@InvoiceDetailWindResultID, @ItemNCodeID, @StileName, @StileLength,
                @BendCalculatedValue, @BendReferenceValue,@IBCalculatedValue,@IBReferenceValue,@ISCalculatedValue,@ISReferenceValue)
            end
               
            set @InvoiceDetailWindStileID = scope_identity()
            ";

            // Follows the same insert-then-read-back pattern as the settings method. The caller
            // needs the result row's ID first, because every stile row is keyed by it.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, collection, true);
            InvoiceDetailWindStileID.SetValueWithObject
               (
                   ((TSDbParameter)collection["InvoiceDetailWindStileID"]).Value
               );
        }

        /// <summary>
        /// 新增门窗玻璃记录
        /// </summary>
        public void SMInvoiceDetailWindGlass_Insert(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindGlassID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindResultID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_nDesc LeafName, CYSAREX.DWPUB.BLL.t_nDesc GlassName, CYSAREX.DWPUB.BLL.t_Float DistrictWidth, CYSAREX.DWPUB.BLL.t_Float DistrictHeight, CYSAREX.DWPUB.BLL.t_Float GlassThiness, CYSAREX.DWPUB.BLL.t_Float GDCalculatedValue, CYSAREX.DWPUB.BLL.t_Float GDReferenceValue, CYSAREX.DWPUB.BLL.t_Float GICalculatedValue, CYSAREX.DWPUB.BLL.t_Float GIReferenceValue)
        {
            // Assigned here so the out value can be handed to the parameter below. It is
            // overwritten from the collection once the batch has run.
            InvoiceDetailWindGlassID = default(CYSAREX.DWPUB.BLL.t_BigID);
            var collection = new TSDbParameterCollection();
            collection.Add(new TSDbParameter("InvoiceDetailWindGlassID", InvoiceDetailWindGlassID, true));
            collection.Add(new TSDbParameter("InvoiceDetailWindResultID", InvoiceDetailWindResultID));
            collection.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            collection.Add(new TSDbParameter("LeafName", LeafName));
            collection.Add(new TSDbParameter("GlassName", GlassName));
            collection.Add(new TSDbParameter("DistrictWidth", DistrictWidth));
            collection.Add(new TSDbParameter("DistrictHeight", DistrictHeight));
            collection.Add(new TSDbParameter("GlassThiness", GlassThiness));
            collection.Add(new TSDbParameter("GDCalculatedValue", GDCalculatedValue));
            collection.Add(new TSDbParameter("GDReferenceValue", GDReferenceValue));
            collection.Add(new TSDbParameter("GICalculatedValue", GICalculatedValue));
            collection.Add(new TSDbParameter("GIReferenceValue", GIReferenceValue));

            // Glass rows are unique per result and leaf name, not per glass name. For example, a
            // second call for leaf 'A' under the same result but with a different GlassName writes
            // nothing, and the first row's dimensions and values stay in place.
            string sql = @"
            if not exists (select 1 from dbo.SMInvoiceDetailWindGlass where InvoiceDetailWindResultID = @InvoiceDetailWindResultID and LeafName=@LeafName)
            begin
                insert dbo.SMInvoiceDetailWindGlass(InvoiceDetailWindResultID,ItemNCodeID, LeafName, GlassName, DistrictWidth,
                DistrictHeight, GlassThiness,GDCalculatedValue,GDReferenceValue,GICalculatedValue,GIReferenceValue)
            values(@InvoiceDetailWindResultID,@ItemNCodeID, @LeafName, @GlassName, @DistrictWidth,
                @DistrictHeight, @GlassThiness,@GDCalculatedValue,@GDReferenceValue,@GICalculatedValue,@GIReferenceValue)
            end
           
           
            set @InvoiceDetailWindGlassID = scope_identity()
            ";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, collection, true);
            // Copies the ID from the parameter into the out value, in the same way as the stile
            // and setting inserts.
            InvoiceDetailWindGlassID.SetValueWithObject
               (
                   ((TSDbParameter)collection["InvoiceDetailWindGlassID"]).Value
               );
        }

        /// <summary>
        /// 删除数据库中 风压计算数据的相关记录
        /// </summary>
        public void Deletewp(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindResultID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID)
        {
            // The two IDs act independently. The setting row is removed by invoice detail and
            // everything else by result ID, so a mismatched pair clears one detail's setting and
            // another result's stile, glass and result rows.
            var collection = new TSDbParameterCollection();
            collection.Add(new TSDbParameter("InvoiceDetailWindResultID", InvoiceDetailWindResultID));
            collection.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // Stile and glass rows that carry the result ID are deleted before the result row
            // itself, so no rows are left pointing at a removed result. All four statements run as
            // a single batch.
            string sql = @"

delete	dbo.SMInvoiceDetailWindStile
where	InvoiceDetailWindResultID=@InvoiceDetailWindResultID

delete	dbo.SMInvoiceDetailWindGlass
where	InvoiceDetailWindResultID=@InvoiceDetailWindResultID

delete from dbo.SMInvoiceDetailWindSetting where InvoiceDetailID=@InvoiceDetailID

 delete from dbo.SMInvoiceDetailWindResult where InvoiceDetailWindResultID=@InvoiceDetailWindResultID

           
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, collection, false);
        }

        /// <summary>
        /// 更新风压计算需要的玻璃厚度 料材类型 每樘料材数量
        /// </summary>
        public void InsertWindPressure(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID NCodeItemID, CYSAREX.DWPUB.BLL.t_Status GlassMaterialType, CYSAREX.DWPUB.BLL.t_Status GlassNumType, CYSAREX.DWPUB.BLL.t_Float WindGlassThiness)
        {
            // Only updates an existing MMItemBase row. If no row has this NCodeItemID, nothing is
            // inserted and the statement simply affects no rows.
            var collection = new TSDbParameterCollection();
            collection.Add(new TSDbParameter("NCodeItemID", NCodeItemID, true));
            collection.Add(new TSDbParameter("GlassMaterialType", GlassMaterialType));
            collection.Add(new TSDbParameter("GlassNumType", GlassNumType));
            collection.Add(new TSDbParameter("WindGlassThiness", WindGlassThiness));
            collection.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // Every MMItemBase row matching the given NCodeItemID receives the same three glass
            // values. Other columns of the row are left as they were.
            string sql = @"
                        update dbo.MMItemBase set GlassMaterialType=@GlassMaterialType,GlassNumType=@GlassNumType,WindGlassThiness=@WindGlassThiness 
                        where NCodeItemID=@NCodeItemID
            
            
            ";

            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, collection, true);


        }

        /// <summary>
        /// 插入型材风压参数
        /// </summary>
        public void InsertWindPressure1(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID NCodeItemID, CYSAREX.DWPUB.BLL.t_Float MeterialHeight, CYSAREX.DWPUB.BLL.t_Float MeterialWidth, CYSAREX.DWPUB.BLL.t_Float StileThick, CYSAREX.DWPUB.BLL.t_Float Area)
        {
            // Inserts or updates the profile dimensions on the item's MMItemDXF row, which is
            // matched by ItemNCodeID against the NCodeItemID argument.
            var collection = new TSDbParameterCollection();
            
            collection.Add(new TSDbParameter("NCodeItemID", NCodeItemID, true));
            collection.Add(new TSDbParameter("MeterialHeight", MeterialHeight));
            collection.Add(new TSDbParameter("MeterialWidth", MeterialWidth));
            collection.Add(new TSDbParameter("StileThick", StileThick));
            collection.Add(new TSDbParameter("Area", Area));
            collection.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            
            // A new row gets fixed defaults. CavityWidth and the image, produce-height and file
            // columns are NULL, IsNeedCutDevice and OptimizeViewType are 1, ChangedBy comes from
            // the login name and ChangeTime from getdate(). The Area argument is stored in the
            // CrossArea column.
            string sql = @"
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

            // When the row already exists, the batch overwrites only height, width, StileThick and
            // CrossArea. ChangedBy, ChangeTime and the remaining columns keep their earlier
            // values.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, collection, true);
        }

        #endregion

    }


}

/*
 * Stores and reads door and window frame data for invoice detail lines in SQL Server. Most methods
 * build a T-SQL batch, bind named TSDbParameter values and run it through DBHelper with the
 * caller's DALExecuteArgs. Two groups of tables are used: per-line tables keyed by InvoiceDetailID
 * (SMInvoiceDetailWindowFrame, SMInvoiceDetailSL and the SMInvoiceBOMDoorStruct Cell, Stick and
 * Note tables), and structure tables keyed by BOMDoorStructHeaderID (the SLBOMDoorStruct family).
 * An SMInvoiceDetail row links the two through its BOMDoorStructHeaderID column, which
 * UpdateDoorStructID and Copy set. The class has no fields, so ordering such as clearing rows
 * before inserting them again is up to the caller.
 */
using System.Data;

using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;

namespace ZENROVIO.DALMSSQLSM
{
    public class DALSMInvoiceDetailWindowFrame : IDALSMInvoiceDetailWindowFrame
    {
        /// <summary>
        /// Points one SMInvoiceDetail row at a structure header and a factory series by overwriting
        /// both columns. This is the same update that ends Copy. If the detail ID matches no row,
        /// the statement changes nothing.
        /// </summary>
        public void UpdateDoorStructID(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID BOMDoorStructHeaderID, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection _params = null;

            string _sql = @"
update d
set BOMDoorStructHeaderID = @BOMDoorStructHeaderID,
    	FactorySeriesID = @FactorySeriesID
from	 dbo.SMInvoiceDetail d
where	d.InvoiceDetailID = @InvoiceDetailID
";
            _params = new TSDbParameterCollection();

            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            _params.Add(new TSDbParameter("BOMDoorStructHeaderID", BOMDoorStructHeaderID));

            _params.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params);

        }

        /// <summary>
        /// Makes sure the detail has an SMInvoiceDetailSL row, then assigns columns in it. The
        /// batch inserts a row holding only InvoiceDetailID when none exists, so the update that
        /// follows always finds a row, even on the first call. The remaining columns keep whatever
        /// the table gives a new row until SetSQL names them. SetSQL.Value becomes the body of the
        /// SET clause.
        /// </summary>
        public void ModifySMInvoiceDetailSL(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc SetSQL)
        {
            TSDbParameterCollection _params = null;

            string _sql = @"
if not exists (select 1 from dbo.SMInvoiceDetailSL where InvoiceDetailID = @InvoiceDetailID)
begin
    insert dbo.SMInvoiceDetailSL(InvoiceDetailID)
    values(@InvoiceDetailID)
end

update dbo.SMInvoiceDetailSL
set {0}
where InvoiceDetailID = @InvoiceDetailID
";
            _sql = string.Format(_sql, SetSQL.Value);
            _params = new TSDbParameterCollection();

            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params);
        }

        /// <summary>
        /// Returns every SMInvoiceDetailSL column for the detail. An empty table means no row has
        /// been written for it yet; ModifySMInvoiceDetailSL and Copy are the writers in this class.
        /// GetStructSL runs the same query.
        /// </summary>
        public DataTable GetSMInvoiceDetailSL(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection _params = null;

            string _sql = @"
select *
from dbo.SMInvoiceDetailSL
where InvoiceDetailID = @InvoiceDetailID
";

            _params = new TSDbParameterCollection();

            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            return DBHelper.ExecuteQueryUnCommitted(args, _sql, _params);
        }


        /// <summary>
        /// Returns the cell and stick pairs of the structure header that the invoice detail points
        /// to. A cell is paired with a stick when the cell's BOMDoorDistrictID equals the stick's
        /// BOMDoorListID within the same header. A detail with no header, or a cell with no
        /// matching stick, contributes no rows. Because of select *, columns from all three tables
        /// come back together, and names such as BOMDoorStructHeaderID appear more than once.
        /// </summary>
        public DataTable GetFrameSplitArea(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection _params = null;
            string _sql = null;
            _sql = @"
select *
from dbo.SLBOMDoorStructCell c
	inner join dbo.SLBOMDoorStructStick s on
		c.BOMDoorDistrictID = s.BOMDoorListID and
		c.BOMDoorStructHeaderID = s.BOMDoorStructHeaderID
    inner join dbo.SMInvoiceDetail d on
        d.BOMDoorStructHeaderID = c.BOMDoorStructHeaderID
where d.InvoiceDetailID = @InvoiceDetailID
";
            _params = new TSDbParameterCollection();
  

            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            return DBHelper.ExecuteQueryUnCommitted(args, _sql, _params);
        }

        public DataTable DirectQuery(DALExecuteArgs args, t_nDesc QuerySQL)
        {
            return DBHelper.ExecuteQueryUnCommitted(args, QuerySQL.Value);
        }

        /// <summary>
        /// Reads one system setting by key into ConfigValue. The stored value wins, and the table's
        /// DefaultValue is used when no value row exists or the stored value is null.
        /// </summary>
        public void GetSystemConfig(DALExecuteArgs args, t_nDesc FieldName, out t_nDesc ConfigValue)
        {

            #region 传入判断条件

            TSDbParameterCollection _params = null;
            #endregion

            #region 获取解析SQL语句
            // The left outer join keeps the SBConfig row even when SBConfigValue has no row for
            // the key. In that case ConfigValue is null and isnull falls back to DefaultValue. If
            // the key is not in SBConfig at all, the variable is never assigned.
            string _sql = @"
select @ConfigValue = isnull(ConfigValue,DefaultValue)
from dbo.SBConfig f 
	left outer join dbo.SBConfigValue v on
		f.ConfigKey = v.ConfigKey
where f.ConfigKey = @FieldName
";
            #endregion

            #region 创建数据库操作参数

            _params = new TSDbParameterCollection();
            _params.Add(new TSDbParameter("FieldName", FieldName));
            // A fresh t_nDesc is created so the out argument is always assigned. The parameter
            // added with the true flag is the one the batch writes into, and it is read back after
            // execution.
            ConfigValue = new t_nDesc();
            _params.Add(new TSDbParameter("ConfigValue", ConfigValue, true));
            #endregion

            #region 执行获取相应的数据

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params);
            // The value the batch wrote is copied from the parameter collection into the out
            // object, as text through ToString.
            ConfigValue.Value = _params["ConfigValue"].Value.ToString();
            #endregion

        }

        /// <summary>
        /// Removes every SMInvoiceDetailWindowFrame row of the detail. Zero matching rows is not an
        /// error at the SQL level. The structure rows removed by DeleleAllDoorInfo and the
        /// SMInvoiceDetailSL row are left in place.
        /// </summary>
        public void DeleteSMInvoiceDetailWindowFrame(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection _params = null;
            string _sql = null;
            _sql = @"
delete SMInvoiceDetailWindowFrame
where InvoiceDetailID = @InvoiceDetailID";
            _params = new TSDbParameterCollection();
            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params);
        }

        /// <summary>
        /// Adds one SMInvoiceDetailWindowFrame row for the detail from the given values. Nothing
        /// here removes an earlier row for the same InvoiceDetailID, so calling it twice leaves two
        /// rows. DeleteSMInvoiceDetailWindowFrame clears them by detail.
        /// </summary>
        public void InsertSMInvoiceDetailWindowFrame(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ItemNCodeID, 
            t_Qty ItemAttrib1, t_Qty ItemAttrib2, 
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, 
            t_Qty PureQty, t_Qty SndPureQty, 
            t_nDesc Description, t_Price Price, t_nDesc BOMDoorShapeIndexName,t_Bool IsPurchaseGlass, t_Bool IsContainConvert, t_Bool IsContainLayer, t_Qty DoorComputePrice, 
            t_BigID FittingBOMHeaderID, t_Amount TotalAmount, t_Qty ActualArea, t_Bool IsContainsShaShan, t_BigID GlassItemNCodeID, 
            t_BigID UnitProgramID, t_nDesc BOMDoorShapeName, t_BigID KitID)
        {
            TSDbParameterCollection _params = null;

            // An INSERT ... SELECT with no FROM clause produces exactly one row. UOMID, SndUOMID
            // and SndUOMRate are written as literal nulls. SMInvoiceDetailWindowFrame_Update is
            // the method in this class that assigns them later.
            string _sql = @"
insert SMInvoiceDetailWindowFrame(InvoiceDetailID,ItemNCodeID,ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,
ItemAttrib5,ItemAttrib6,UOMID,SndUOMID,SndUOMRate,PureQty,SndPureQty,Description, BOMDoorShapeIndexName,IsPurchaseGlass, IsContainConvert, Price, DoorComputePrice, FittingBOMHeaderID,TotalAmount,ActualArea, IsContainsShaShan,GlassItemNCodeID,UnitProgramID,BOMDoorShapeName,IsContainLayer,KitID)
select @InvoiceDetailID,@ItemNCodeID,@ItemAttrib1,@ItemAttrib2,@ItemAttrib3,@ItemAttrib4,
@ItemAttrib5,@ItemAttrib6,null,null,null,@PureQty,@SndPureQty,@Description, @BOMDoorShapeIndexName,@IsPurchaseGlass, @IsContainConvert, @Price, @DoorComputePrice, @FittingBOMHeaderID,@TotalAmount,@ActualArea,@IsContainsShaShan,@GlassItemNCodeID,@UnitProgramID,@BOMDoorShapeName,@IsContainLayer,@KitID
";

            _params = new TSDbParameterCollection();

            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            _params.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            _params.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));

            _params.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));

            _params.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));

            _params.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));

            _params.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));

            _params.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));


            _params.Add(new TSDbParameter("PureQty", PureQty));

            _params.Add(new TSDbParameter("SndPureQty", SndPureQty));
            // IsNullToEmpty is called on the argument before the Description parameter is built
            // from it. The update method does the same.
            Description.IsNullToEmpty();
            _params.Add(new TSDbParameter("Description", Description));
            _params.Add(new TSDbParameter("Price", Price));
            _params.Add(new TSDbParameter("BOMDoorShapeIndexName", BOMDoorShapeIndexName));
            _params.Add(new TSDbParameter("IsPurchaseGlass", IsPurchaseGlass));
            _params.Add(new TSDbParameter("IsContainConvert", IsContainConvert));
            _params.Add(new TSDbParameter("DoorComputePrice", DoorComputePrice));
            _params.Add(new TSDbParameter("FittingBOMHeaderID", FittingBOMHeaderID));
            _params.Add(new TSDbParameter("TotalAmount", TotalAmount));

            _params.Add(new TSDbParameter("ActualArea", ActualArea));

            _params.Add(new TSDbParameter("IsContainsShaShan", IsContainsShaShan));
            _params.Add(new TSDbParameter("GlassItemNCodeID", GlassItemNCodeID));

            _params.Add(new TSDbParameter("UnitProgramID", UnitProgramID));

            _params.Add(new TSDbParameter("BOMDoorShapeName", BOMDoorShapeName));

            _params.Add(new TSDbParameter("IsContainLayer", IsContainLayer));

            _params.Add(new TSDbParameter("KitID", KitID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params);
        }

        /// <summary>
        /// 根据代码获取商品的资料
        /// </summary>
        public DataTable GetMMItemBaseByNCode(DALExecuteArgs args ,t_NumCode NCode)
        {
            #region 传入判断条件
            TSDbParameterCollection _params = null;
            #endregion

            #region 获取解析SQL语句
            // Looks up items by an equality test on NCode. An unknown code gives an empty table,
            // and a code that repeats in MMItemBase gives several rows.
            string _sql = @"
select  i.*
from    dbo.MMItemBase i
where   i.NCode = @NCode
";
            #endregion

            #region 创建数据库操作参数
            _params = new TSDbParameterCollection();
            _params.Add(new TSDbParameter("NCode", NCode));

            #endregion
            #region 执行获取相应的数据
            return DBHelper.ExecuteQueryUnCommitted(args, _sql, _params);
            #endregion
        }

        /// <summary>
        /// Appends one row to MMBOMHeaderParmValueList for a BOM header and door parameter pair.
        /// Duplicate rows are not checked for.
        /// </summary>
        public void MMBOMHeaderParmValueList_Insert(DALExecuteArgs args, t_BigID BOMHeaderID, t_ID BOMDoorParmID, t_BigID NCodeItemID, t_Qty PureQty, t_Price Price, t_nDesc Description)
        {
            TSDbParameterCollection _params = null;

            string _sql = @"

insert MMBOMHeaderParmValueList 
( BOMHeaderID, BOMDoorParmID , NCodeItemID, PureQty, Price, Description )
values
( @BOMHeaderID, @BOMDoorParmID , @NCodeItemID, @PureQty, @Price, @Description )
";

            _params = new TSDbParameterCollection();


            _params.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));

            _params.Add( new TSDbParameter("BOMDoorParmID", BOMDoorParmID));

            _params.Add( new TSDbParameter("NCodeItemID", NCodeItemID));

            _params.Add(new TSDbParameter("PureQty", PureQty));

            _params.Add(new TSDbParameter("Price", Price));

            _params.Add(new TSDbParameter("Description", Description));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params);

        }

        /// <summary>
        /// Removes every list row for the given header and parameter pair, leaving other parameters
        /// of the same header untouched. Running this before MMBOMHeaderParmValueList_Insert
        /// replaces the list for that pair instead of adding to it.
        /// </summary>
        public void MMBOMHeaderParmValueList_DeleteAll(DALExecuteArgs args, t_BigID BOMHeaderID, t_ID BOMDoorParmID)
        {
            TSDbParameterCollection _params = null;


            string _sql = @"

delete MMBOMHeaderParmValueList 
where BOMHeaderID = @BOMHeaderID and  BOMDoorParmID = @BOMDoorParmID
";

            _params = new TSDbParameterCollection();
            _params.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            _params.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));


            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params);

        }
        #region SMInvoiceDetailWindowFrame
        /// <summary>
        /// Returns all SMInvoiceDetailWindowFrame rows of the detail. Since the insert does not
        /// remove earlier rows, the table can hold more than one row per detail.
        /// </summary>
        public DataTable SMInvoiceDetailWindowFrame_Get(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection _params = null;


            string _sql = @"

select *
from SMInvoiceDetailWindowFrame f
where InvoiceDetailID = @InvoiceDetailID
";

            _params = new TSDbParameterCollection();
            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));


            return DBHelper.ExecuteQueryUnCommitted(args, _sql, _params);
        }

        /// <summary>
        /// Updates one frame row chosen by InvoiceDetailWindowFrameID, not by detail. The SET list
        /// writes the units, quantities, price and flag columns. TotalAmount, ActualArea,
        /// IsContainsShaShan, GlassItemNCodeID, UnitProgramID, BOMDoorShapeName and KitID keep the
        /// values they had from the insert or from Copy.
        /// </summary>
        public void SMInvoiceDetailWindowFrame_Update(DALExecuteArgs args, t_BigID InvoiceDetailWindowFrameID, t_BigID InvoiceDetailID, t_BigID ItemNCodeID,
            t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_Qty PureQty, t_Qty SndPureQty, t_ID UOMID, t_ID SndUOMID, t_Float SndUOMRate,
            t_nDesc Description, t_Price Price, t_nDesc BOMDoorShapeIndexName, t_Bool IsPurchaseGlass, t_Bool IsContainConvert, t_Bool IsContainLayer, t_Qty DoorComputePrice,t_BigID FittingBOMHeaderID)
        {
            TSDbParameterCollection _params = null;

            string _sql = @"
update SMInvoiceDetailWindowFrame
set
	ItemNCodeID = @ItemNCodeID,
	ItemAttrib1 = @ItemAttrib1,
	ItemAttrib2 = @ItemAttrib2,
	ItemAttrib3 = @ItemAttrib3,
	ItemAttrib4 = @ItemAttrib4,
	ItemAttrib5 = @ItemAttrib5,
	ItemAttrib6 = @ItemAttrib6,
	UOMID = @UOMID,
	SndUOMID = @SndUOMID,
	SndUOMRate = @SndUOMRate,
	PureQty = @PureQty,
	SndPureQty = @SndPureQty,
	Description = @Description,
	Price = @Price,
    IsContainConvert = @IsContainConvert,
    BOMDoorShapeIndexName = @BOMDoorShapeIndexName,
    IsPurchaseGlass = @IsPurchaseGlass,
    DoorComputePrice = @DoorComputePrice,
    FittingBOMHeaderID = @FittingBOMHeaderID,
    IsContainLayer = @IsContainLayer
where InvoiceDetailWindowFrameID = @InvoiceDetailWindowFrameID
"; 
            
            _params = new TSDbParameterCollection();
            // The row key comes first. Every @name used in the SET and WHERE clauses needs a
            // parameter of the same name in this collection.
            _params.Add(new TSDbParameter("InvoiceDetailWindowFrameID", InvoiceDetailWindowFrameID));

            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            _params.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

            _params.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));

            _params.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));

            _params.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));

            _params.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));

            _params.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));

            _params.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));

            _params.Add(new TSDbParameter("UOMID", UOMID));

            _params.Add(new TSDbParameter("SndUOMID", SndUOMID));

            _params.Add(new TSDbParameter("SndUOMRate", SndUOMRate));

            _params.Add(new TSDbParameter("PureQty", PureQty));

            _params.Add(new TSDbParameter("SndPureQty", SndPureQty));
            // Description goes through IsNullToEmpty before its parameter is built, matching the
            // insert path.
            Description.IsNullToEmpty();
            _params.Add(new TSDbParameter("Description", Description));
            _params.Add(new TSDbParameter("Price", Price));

            _params.Add(new TSDbParameter("BOMDoorShapeIndexName", BOMDoorShapeIndexName));

            _params.Add(new TSDbParameter("IsPurchaseGlass", IsPurchaseGlass));

            _params.Add(new TSDbParameter("IsContainConvert", IsContainConvert));

            _params.Add(new TSDbParameter("IsContainLayer", IsContainLayer));

            _params.Add(new TSDbParameter("DoorComputePrice", DoorComputePrice));

            _params.Add(new TSDbParameter("FittingBOMHeaderID",FittingBOMHeaderID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params);
        }



        #endregion
        #region IDALSMInvoiceDetailWindowFrame 成员


        /// <summary>
        /// Looks up the name of one factory series by ID into FactorySeriesName. If no row matches,
        /// the batch never assigns the variable.
        /// </summary>
        public void GetFactorySeries(DALExecuteArgs args, t_BigID FactorySeriesID, out  t_nDesc FactorySeriesName)
        {
            #region 传入判断条件
            TSDbParameterCollection _params = null;
            #endregion

            #region 获取解析SQL语句
            string _sql = @"
select @FactorySeriesName = FactorySeriesName
from dbo.SLFactorySeries
where FactorySeriesID = @FactorySeriesID
";
            #endregion

            #region 创建数据库操作参数
            _params = new TSDbParameterCollection();


            _params.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            // The out object is created before execution so it is assigned even when no row
            // matches. The parameter added with the true flag is the one the batch writes into.
            FactorySeriesName = new t_nDesc();
            _params.Add(new TSDbParameter("FactorySeriesName", FactorySeriesName, true));
            #endregion

            #region 执行获取相应的数据

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params);
            // The name is copied back from the parameter collection as text after the batch has
            // run.
            FactorySeriesName.Value = _params["FactorySeriesName"].Value.ToString();
            #endregion
        }

        /// <summary>
        /// Adds one cell row to SMInvoiceBOMDoorStructCell for the invoice detail and returns its
        /// new identity value through SMBOMDoorStructCellID. GetStructCell reads these rows back in
        /// ID order.
        /// </summary>
        public void InsertCell(DALExecuteArgs args, out t_BigID SMBOMDoorStructCellID, t_BigID InvoiceDetailID, t_nDesc BOMDoorWinType, t_ID BOMDoorListID, 
            t_Float BOMDoorStartX, t_Float BOMDoorStartY, t_nDesc BOMDoorCellName, t_Float BOMDoorWidth, 
            t_Float BOMDoorHeight, t_ID BOMDoorSideWidth, t_nDesc BOMDoorCurrentID, 
            t_ID BOMDoorDistrictID, t_Float BOMDoorH, t_Float BOMDoorW, t_Float BOMDoorHP, 
            t_Float BOMDoorWP, t_nDesc BOMDoorShapeIndexName, t_BigID UnitProgramID)
        {
            TSDbParameterCollection _params = null;

            // scope_identity() in the same batch returns the identity produced by this insert.
            // Identities produced in other scopes, such as triggers, are not picked up by it.
            string _sql = @"
insert dbo.SMInvoiceBOMDoorStructCell( InvoiceDetailID, BOMDoorWinType, BOMDoorListID, BOMDoorCellName, 
            BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorSideWidth, BOMDoorCurrentID, BOMDoorDistrictID, 
            BOMDoorH, BOMDoorW, BOMDoorHP, BOMDoorWP, BOMDoorShapeIndexName,UnitProgramID)
values(@InvoiceDetailID, @BOMDoorWinType, @BOMDoorListID, @BOMDoorCellName, 
            @BOMDoorStartX, @BOMDoorStartY, @BOMDoorWidth, @BOMDoorHeight, @BOMDoorSideWidth, @BOMDoorCurrentID, @BOMDoorDistrictID, 
            @BOMDoorH, @BOMDoorW, @BOMDoorHP, @BOMDoorWP, @BOMDoorShapeIndexName,@UnitProgramID)

set	@SMBOMDoorStructCellID = scope_identity()
";

            _params = new TSDbParameterCollection();

            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            _params.Add(new TSDbParameter("BOMDoorWinType", BOMDoorWinType));

            _params.Add(new TSDbParameter("BOMDoorListID", BOMDoorListID));


            _params.Add(new TSDbParameter("BOMDoorCellName", BOMDoorCellName));

            _params.Add(new TSDbParameter("BOMDoorStartX", BOMDoorStartX));

            _params.Add(new TSDbParameter("BOMDoorStartY", BOMDoorStartY));

            _params.Add(new TSDbParameter("BOMDoorWidth", BOMDoorWidth));

            _params.Add(new TSDbParameter("BOMDoorHeight", BOMDoorHeight));

            _params.Add(new TSDbParameter("BOMDoorSideWidth", BOMDoorSideWidth));

            _params.Add(new TSDbParameter("BOMDoorCurrentID", BOMDoorCurrentID));

            _params.Add(new TSDbParameter("BOMDoorDistrictID", BOMDoorDistrictID));

            _params.Add(new TSDbParameter("BOMDoorH", BOMDoorH));

            _params.Add(new TSDbParameter("BOMDoorW", BOMDoorW));

            _params.Add(new TSDbParameter("BOMDoorHP", BOMDoorHP));

            _params.Add(new TSDbParameter("BOMDoorWP", BOMDoorWP));

            _params.Add(new TSDbParameter("BOMDoorShapeIndexName", BOMDoorShapeIndexName));

            _params.Add(new TSDbParameter("UnitProgramID", UnitProgramID));

            // The out ID object is created before execution and added with the true flag so the
            // batch can write the identity into it.
            SMBOMDoorStructCellID = new t_BigID();

            _params.Add(new TSDbParameter("SMBOMDoorStructCellID", SMBOMDoorStructCellID, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params, true);

            // The identity is copied from the parameter collection into the out object with
            // SetValueWithObject.
            SMBOMDoorStructCellID.SetValueWithObject( _params["SMBOMDoorStructCellID"].Value);
        }

        /// <summary>
        /// Adds one note row to SMInvoiceBOMDoorStructNote for the invoice detail and returns its
        /// identity through SMBOMDoorStructNoteID. The SQL captures the identity with
        /// scope_identity(), the same way InsertCell does.
        /// </summary>
        public void InsertNote(DALExecuteArgs args, out t_BigID SMBOMDoorStructNoteID, t_BigID InvoiceDetailID, t_nDesc BOMDoorWinType, t_nDesc BOMDoorNoteName, 
            t_ID BOMDoorPX, t_ID BOMDoorPY, t_ID BOMDoorCellID, t_ID BOMDoorDrawHeight, 
            t_Bool BOMDoorHengShu, t_Bool BOMDoorFirstCell, t_nDesc BOMDoorNoteDetail, 
            t_nDesc BOMDoorPositions, t_ID BOMDoorStartX, t_ID BOMDoorStartY, t_ID BOMDoorEndX, 
            t_ID BOMDoorEndY)
        {
            TSDbParameterCollection _params = null;

            string _sql = @"
insert dbo.SMInvoiceBOMDoorStructNote(  InvoiceDetailID, BOMDoorWinType, BOMDoorNoteName, 
    BOMDoorPX, BOMDoorPY, BOMDoorCellID, BOMDoorDrawHeight, BOMDoorHengShu, BOMDoorFirstCell, 
    BOMDoorNoteDetail, BOMDoorPositions, BOMDoorStartX, BOMDoorStartY, BOMDoorEndX, BOMDoorEndY)
values(@InvoiceDetailID, @BOMDoorWinType, @BOMDoorNoteName, 
    @BOMDoorPX, @BOMDoorPY, @BOMDoorCellID, @BOMDoorDrawHeight, @BOMDoorHengShu, @BOMDoorFirstCell, 
    @BOMDoorNoteDetail, @BOMDoorPositions, @BOMDoorStartX, @BOMDoorStartY, @BOMDoorEndX, @BOMDoorEndY)

set	@SMBOMDoorStructNoteID = scope_identity()
";

            _params = new TSDbParameterCollection();

            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            // BOMDoorWinType goes through IsNullToEmpty before its parameter is built. In this
            // method that happens only for the note insert, not for cells or sticks.
            BOMDoorWinType.IsNullToEmpty();
            _params.Add(new TSDbParameter("BOMDoorWinType", BOMDoorWinType));

            _params.Add(new TSDbParameter("BOMDoorNoteName", BOMDoorNoteName));

            _params.Add(new TSDbParameter("BOMDoorPX", BOMDoorPX));

            _params.Add(new TSDbParameter("BOMDoorPY", BOMDoorPY));

            _params.Add(new TSDbParameter("BOMDoorCellID", BOMDoorCellID));

            _params.Add(new TSDbParameter("BOMDoorDrawHeight", BOMDoorDrawHeight));

            // Both flag arguments go through IsNullToZero before being bound.
            BOMDoorHengShu.IsNullToZero();
            _params.Add(new TSDbParameter("BOMDoorHengShu", BOMDoorHengShu));

            BOMDoorFirstCell.IsNullToZero();
            _params.Add(new TSDbParameter("BOMDoorFirstCell", BOMDoorFirstCell));

            _params.Add(new TSDbParameter("BOMDoorNoteDetail", BOMDoorNoteDetail));

            _params.Add(new TSDbParameter("BOMDoorPositions", BOMDoorPositions));

            _params.Add(new TSDbParameter("BOMDoorStartX", BOMDoorStartX));

            _params.Add(new TSDbParameter("BOMDoorStartY", BOMDoorStartY));

            _params.Add(new TSDbParameter("BOMDoorEndX", BOMDoorEndX));

            _params.Add(new TSDbParameter("BOMDoorEndY", BOMDoorEndY));

            // The out ID is created and bound with the true flag, then filled after execution from
            // the value the batch assigned.
            SMBOMDoorStructNoteID = new t_BigID();

            _params.Add(new TSDbParameter("SMBOMDoorStructNoteID", SMBOMDoorStructNoteID, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params, true);

            SMBOMDoorStructNoteID.SetValueWithObject(_params["SMBOMDoorStructNoteID"].Value);
        }

        /// <summary>
        /// Adds one stick row to SMInvoiceBOMDoorStructStick for the invoice detail and returns its
        /// identity through SMBOMDoorStructStickID. Each column in the INSERT list has a same-named
        /// parameter added below.
        /// </summary>
        public void InsertStick(DALExecuteArgs args, out t_BigID SMBOMDoorStructStickID, t_BigID InvoiceDetailID, t_nDesc BOMDoorWinType, 
            t_ID BOMDoorListID, t_Float BOMDoorSStartX, t_Float BOMDoorSStartY, t_Float BOMDoorStartX, 
            t_Float BOMDoorStartY, t_Float BOMDoorWidth, t_Float BOMDoorHeight, t_Float BOMDoorScale, 
            t_ID BOMDoorParentID, t_Desc BOMDoorChildID, t_ID BOMDoorCurrentID, t_Bool BOMDoorIsSteel, 
            t_Bool BOMDoorisHorizo, t_Formula BOMDoorNoteWidth, t_Formula BOMDoorNoteHeight, t_Float BOMDoorH2, 
            t_Float BOMDoorW2, t_Float BOMDoorW3, t_Float BOMDoorH2P, t_Float BOMDoorW2P, t_Float BOMDoorW3P, 
            t_ID BOMDoorFrameNum, t_nDesc BOMDoorFrameName, t_Float BOMDoorP1X, t_Float BOMDoorP1Y, 
            t_Float BOMDoorP2X, t_Float BOMDoorP2Y, t_Float BOMDoorLen1, t_Float BOMDoorLen2, t_ID BOMDoorDrawID)
        {
            TSDbParameterCollection _params = null;

            string _sql = @"
insert dbo.SMInvoiceBOMDoorStructStick( InvoiceDetailID, BOMDoorWinType, BOMDoorListID, BOMDoorSStartX, BOMDoorSStartY, 
    BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorScale, BOMDoorParentID, BOMDoorChildID, BOMDoorCurrentID, 
    BOMDoorIsSteel, BOMDoorisHorizo, BOMDoorNoteWidth, BOMDoorNoteHeight, BOMDoorH2, BOMDoorW2, BOMDoorW3, BOMDoorH2P, BOMDoorW2P, 
    BOMDoorW3P, BOMDoorFrameNum, BOMDoorFrameName, BOMDoorP1X, BOMDoorP1Y, BOMDoorP2X, BOMDoorP2Y, BOMDoorLen1, BOMDoorLen2,BOMDoorDrawID)
values(@InvoiceDetailID, @BOMDoorWinType, @BOMDoorListID, @BOMDoorSStartX, @BOMDoorSStartY, 
    @BOMDoorStartX, @BOMDoorStartY, @BOMDoorWidth, @BOMDoorHeight, @BOMDoorScale, @BOMDoorParentID, @BOMDoorChildID, @BOMDoorCurrentID, 
    @BOMDoorIsSteel, @BOMDoorisHorizo, @BOMDoorNoteWidth, @BOMDoorNoteHeight, @BOMDoorH2, @BOMDoorW2, @BOMDoorW3, @BOMDoorH2P, @BOMDoorW2P, 
    @BOMDoorW3P, @BOMDoorFrameNum, @BOMDoorFrameName, @BOMDoorP1X, @BOMDoorP1Y, @BOMDoorP2X, @BOMDoorP2Y, @BOMDoorLen1, @BOMDoorLen2,@BOMDoorDrawID)

set	@SMBOMDoorStructStickID = scope_identity()
";

            _params = new TSDbParameterCollection();

            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            _params.Add(new TSDbParameter("BOMDoorWinType", BOMDoorWinType));

            _params.Add(new TSDbParameter("BOMDoorListID", BOMDoorListID));

            _params.Add(new TSDbParameter("BOMDoorSStartX", BOMDoorSStartX));

            _params.Add(new TSDbParameter("BOMDoorSStartY", BOMDoorSStartY));

            _params.Add(new TSDbParameter("BOMDoorStartX", BOMDoorStartX));

            _params.Add(new TSDbParameter("BOMDoorStartY", BOMDoorStartY));

            _params.Add(new TSDbParameter("BOMDoorWidth", BOMDoorWidth));

            _params.Add(new TSDbParameter("BOMDoorHeight", BOMDoorHeight));

            _params.Add(new TSDbParameter("BOMDoorScale", BOMDoorScale));

            _params.Add(new TSDbParameter("BOMDoorParentID", BOMDoorParentID));

            _params.Add(new TSDbParameter("BOMDoorChildID", BOMDoorChildID));

            _params.Add(new TSDbParameter("BOMDoorCurrentID", BOMDoorCurrentID));

            _params.Add(new TSDbParameter("BOMDoorIsSteel", BOMDoorIsSteel));

            _params.Add(new TSDbParameter("BOMDoorisHorizo", BOMDoorisHorizo));

            _params.Add(new TSDbParameter("BOMDoorNoteWidth", BOMDoorNoteWidth));

            _params.Add(new TSDbParameter("BOMDoorNoteHeight", BOMDoorNoteHeight));

            _params.Add(new TSDbParameter("BOMDoorH2", BOMDoorH2));

            _params.Add(new TSDbParameter("BOMDoorW2", BOMDoorW2));

            _params.Add(new TSDbParameter("BOMDoorW3", BOMDoorW3));

            _params.Add(new TSDbParameter("BOMDoorH2P", BOMDoorH2P));

            _params.Add(new TSDbParameter("BOMDoorW2P", BOMDoorW2P));

            _params.Add(new TSDbParameter("BOMDoorW3P", BOMDoorW3P));

            _params.Add(new TSDbParameter("BOMDoorFrameNum", BOMDoorFrameNum));

            _params.Add(new TSDbParameter("BOMDoorFrameName", BOMDoorFrameName));

            _params.Add(new TSDbParameter("BOMDoorP1X", BOMDoorP1X));

            _params.Add(new TSDbParameter("BOMDoorP1Y", BOMDoorP1Y));

            _params.Add(new TSDbParameter("BOMDoorP2X", BOMDoorP2X));

            _params.Add(new TSDbParameter("BOMDoorP2Y", BOMDoorP2Y));

            _params.Add(new TSDbParameter("BOMDoorLen1", BOMDoorLen1));

            _params.Add(new TSDbParameter("BOMDoorLen2", BOMDoorLen2));

            _params.Add(new TSDbParameter("BOMDoorDrawID", BOMDoorDrawID));

            // The out ID object is created before execution and added with the true flag so the
            // batch can write the identity into it.
            SMBOMDoorStructStickID = new t_BigID();

            _params.Add(new TSDbParameter("SMBOMDoorStructStickID", SMBOMDoorStructStickID, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params, true);

            // The identity written by the batch is copied into the out object once the command has
            // run.
            SMBOMDoorStructStickID.SetValueWithObject(_params["SMBOMDoorStructStickID"].Value);
        }

        /// <summary>
        /// Deletes the note, stick and cell rows of the invoice detail in one batch, in that order.
        /// It leaves SMInvoiceDetailWindowFrame, SMInvoiceDetailSL and the detail's
        /// BOMDoorStructHeaderID untouched. Those are handled by DeleteSMInvoiceDetailWindowFrame,
        /// ModifySMInvoiceDetailSL and UpdateDoorStructID.
        /// </summary>
        public void DeleleAllDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection _params = null;
            string _sql = null;
            _sql = @"
delete dbo.SMInvoiceBOMDoorStructNote
where InvoiceDetailID = @InvoiceDetailID

delete dbo.SMInvoiceBOMDoorStructStick
where InvoiceDetailID = @InvoiceDetailID

delete dbo.SMInvoiceBOMDoorStructCell
where InvoiceDetailID = @InvoiceDetailID
";
            _params = new TSDbParameterCollection();
            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params, true);
            
        }

        /// <summary>
        /// Returns the detail's cell rows sorted by SMBOMDoorStructCellID, the ID that InsertCell
        /// returns. Sorting by it returns rows in the order of their identity values.
        /// </summary>
        public DataTable GetStructCell(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection _params = null;
            string _sql = null;
            _sql = @"
select *
from dbo.SMInvoiceBOMDoorStructCell
where InvoiceDetailID = @InvoiceDetailID
order by SMBOMDoorStructCellID
";
            _params = new TSDbParameterCollection();
            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            return DBHelper.ExecuteQueryUnCommitted(args, _sql, _params);

        }

        /// <summary>
        /// Returns the detail's note rows. Unlike the cell and stick queries, no ORDER BY is given,
        /// so row order is up to the server.
        /// </summary>
        public DataTable GetStructNote(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection _params = null;
            string _sql = null;
            _sql = @"
select *
from dbo.SMInvoiceBOMDoorStructNote
where InvoiceDetailID = @InvoiceDetailID
";
            _params = new TSDbParameterCollection();
            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            return DBHelper.ExecuteQueryUnCommitted(args, _sql, _params);

        }

        /// <summary>
        /// Returns the detail's stick rows sorted by SMBOMDoorStructStickID, the ID that
        /// InsertStick returns.
        /// </summary>
        public DataTable GetStructStick(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection _params = null;
            string _sql = null;
            _sql = @"
select *
from dbo.SMInvoiceBOMDoorStructStick
where InvoiceDetailID = @InvoiceDetailID
order by SMBOMDoorStructStickID
";
            _params = new TSDbParameterCollection();
            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            return DBHelper.ExecuteQueryUnCommitted(args, _sql, _params);

        }


        /// <summary>
        /// Returns the detail's SMInvoiceDetailSL rows with the same query that
        /// GetSMInvoiceDetailSL runs.
        /// </summary>
        public DataTable GetStructSL(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            TSDbParameterCollection _params = null;
            string _sql = null;
            _sql = @"
select *
from dbo.SMInvoiceDetailSL
where InvoiceDetailID = @InvoiceDetailID
";
            _params = new TSDbParameterCollection();
            _params.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            return DBHelper.ExecuteQueryUnCommitted(args, _sql, _params);

        }

        /// <summary>
        /// Reads the serial rows of a structure header. The lookup is keyed by
        /// BOMDoorStructHeaderID, not by invoice detail.
        /// </summary>
        public DataTable GetStructHeaderSerial(DALExecuteArgs args, t_BigID BOMDoorStructHeaderID)
        {
            TSDbParameterCollection _params = null;

            string _sql = @"
select *
from dbo.SLBOMDoorStructHeaderSerial
where BOMDoorStructHeaderID = @BOMDoorStructHeaderID
";

            _params = new TSDbParameterCollection();
            _params.Add(new TSDbParameter("BOMDoorStructHeaderID", BOMDoorStructHeaderID));

            return DBHelper.ExecuteQueryUnCommitted(args, _sql, _params);
        }

        /// <summary>
        /// Reads one structure header row by ID. An unknown ID gives an empty table.
        /// </summary>
        public DataTable GetBOMDoorStructHeader(DALExecuteArgs args, t_BigID BOMDoorStructHeaderID)
        {
            TSDbParameterCollection _params = null;

            string _sql = @"
select *
from dbo.SLBOMDoorStructHeader
where BOMDoorStructHeaderID = @BOMDoorStructHeaderID
";

            _params = new TSDbParameterCollection();
            _params.Add(new TSDbParameter("BOMDoorStructHeaderID", BOMDoorStructHeaderID));

            return DBHelper.ExecuteQueryUnCommitted(args, _sql, _params);
        }

        /// <summary>
        /// Copies all frame data of one invoice detail onto another in a single batch. The
        /// destination's existing rows are not removed first, so the copied rows are added
        /// alongside any it already has. New identity IDs are produced for the copied rows.
        /// Reference columns such as BOMDoorCellID or BOMDoorParentID are copied with their source
        /// values unchanged.
        /// </summary>
        public void Copy(DALExecuteArgs args, t_BigID FromInvoiceDetailID, t_BigID ToInvoiceDetailID)
        {
            TSDbParameterCollection _params = null;

            // The batch first reads the source detail's header, IsUnDisplay (null counts as 0) and
            // FactorySeriesID. If no header is found, it returns before any write and the
            // destination is not touched. Otherwise it copies sticks, cells, notes, window frame
            // and SL rows to ToInvoiceDetailID. When IsUnDisplay is 1, it clones the header and
            // its detail, cell, note, stick and serial rows under a new header ID. For example,
            // with source detail 10 on header 5 and IsUnDisplay 0, detail 20 shares header 5. With
            // IsUnDisplay 1, a new header is created and detail 20 points at it.
            string _sql = @"

declare @SourceBOMDoorStructHeaderID        t_BigID
declare @NewBOMDoorStructHeaderID           t_BigID
declare @IsUnDisplay                        t_Bool
declare @FactorySeriesID                    t_BigID

select @SourceBOMDoorStructHeaderID = d.BOMDoorStructHeaderID, @IsUnDisplay = isnull(IsUnDisplay,0), @FactorySeriesID = d.FactorySeriesID
from dbo.SMInvoiceDetail d
    inner join dbo.SLBOMDoorStructHeader h on
        d.BOMDoorStructHeaderID = h.BOMDoorStructHeaderID
where d.InvoiceDetailID = @FromInvoiceDetailID

if @SourceBOMDoorStructHeaderID is null
    return;

insert dbo.SMInvoiceBOMDoorStructStick( InvoiceDetailID, BOMDoorWinType, BOMDoorListID, BOMDoorSStartX, BOMDoorSStartY, 
    BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorScale, BOMDoorParentID, BOMDoorChildID, BOMDoorCurrentID, 
    BOMDoorIsSteel, BOMDoorisHorizo, BOMDoorNoteWidth, BOMDoorNoteHeight, BOMDoorH2, BOMDoorW2, BOMDoorW3, BOMDoorH2P, BOMDoorW2P, 
    BOMDoorW3P, BOMDoorFrameNum, BOMDoorFrameName, BOMDoorP1X, BOMDoorP1Y, BOMDoorP2X, BOMDoorP2Y, BOMDoorLen1, BOMDoorLen2,BOMDoorDrawID)
select @ToInvoiceDetailID, BOMDoorWinType, BOMDoorListID, BOMDoorSStartX, BOMDoorSStartY, 
    BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorScale, BOMDoorParentID, BOMDoorChildID, BOMDoorCurrentID, 
    BOMDoorIsSteel, BOMDoorisHorizo, BOMDoorNoteWidth, BOMDoorNoteHeight, BOMDoorH2, BOMDoorW2, BOMDoorW3, BOMDoorH2P, BOMDoorW2P, 
    BOMDoorW3P, BOMDoorFrameNum, BOMDoorFrameName, BOMDoorP1X, BOMDoorP1Y, BOMDoorP2X, BOMDoorP2Y, BOMDoorLen1, BOMDoorLen2,BOMDoorDrawID
from dbo.SMInvoiceBOMDoorStructStick
where InvoiceDetailID = @FromInvoiceDetailID

insert dbo.SMInvoiceBOMDoorStructCell( InvoiceDetailID, BOMDoorWinType, BOMDoorListID, BOMDoorCellName, 
            BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorSideWidth, BOMDoorCurrentID, BOMDoorDistrictID, 
            BOMDoorH, BOMDoorW, BOMDoorHP, BOMDoorWP, BOMDoorShapeIndexName,UnitProgramID)
select @ToInvoiceDetailID, BOMDoorWinType, BOMDoorListID, BOMDoorCellName, 
            BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorSideWidth, BOMDoorCurrentID, BOMDoorDistrictID, 
            BOMDoorH, BOMDoorW, BOMDoorHP, BOMDoorWP, BOMDoorShapeIndexName,UnitProgramID
from dbo.SMInvoiceBOMDoorStructCell
where InvoiceDetailID = @FromInvoiceDetailID

insert dbo.SMInvoiceBOMDoorStructNote(  InvoiceDetailID, BOMDoorWinType, BOMDoorNoteName, 
    BOMDoorPX, BOMDoorPY, BOMDoorCellID, BOMDoorDrawHeight, BOMDoorHengShu, BOMDoorFirstCell, 
    BOMDoorNoteDetail, BOMDoorPositions, BOMDoorStartX, BOMDoorStartY, BOMDoorEndX, BOMDoorEndY)
select @ToInvoiceDetailID, BOMDoorWinType, BOMDoorNoteName, 
    BOMDoorPX, BOMDoorPY, BOMDoorCellID, BOMDoorDrawHeight, BOMDoorHengShu, BOMDoorFirstCell, 
    BOMDoorNoteDetail, BOMDoorPositions, BOMDoorStartX, BOMDoorStartY, BOMDoorEndX, BOMDoorEndY
from dbo.SMInvoiceBOMDoorStructNote
where InvoiceDetailID = @FromInvoiceDetailID

insert SMInvoiceDetailWindowFrame(InvoiceDetailID,ItemNCodeID,ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,
        ItemAttrib5,ItemAttrib6,UOMID,SndUOMID,SndUOMRate,PureQty,SndPureQty,Description, BOMDoorShapeIndexName,IsPurchaseGlass, IsContainConvert, Price, DoorComputePrice, FittingBOMHeaderID,TotalAmount, ActualArea, IsContainsShaShan, BOMDoorShapeName, GlassItemNCodeID, UnitProgramID, IsContainLayer, KitID)
select @ToInvoiceDetailID,ItemNCodeID,ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,
        ItemAttrib5,ItemAttrib6,UOMID,SndUOMID,SndUOMRate,PureQty,SndPureQty,Description, BOMDoorShapeIndexName,IsPurchaseGlass, IsContainConvert, Price, DoorComputePrice, FittingBOMHeaderID,TotalAmount, ActualArea, IsContainsShaShan, BOMDoorShapeName, GlassItemNCodeID, UnitProgramID, IsContainLayer, KitID
from SMInvoiceDetailWindowFrame
where InvoiceDetailID = @FromInvoiceDetailID

insert dbo.SMInvoiceDetailSL( InvoiceDetailID, W1, W2, W3, W4, W5, W6, W7, W8, W9, W10, W11, W12, W13, W14, W15, H1, H2, H3, H4, H5, H6, H7, H8, H9, H10, H11, H12, H13, H14, H15, H, W, RelateParmCode, FixedYTType, ActivityYTType,TwoGDType,ThreeGDType,DoorSizeDesc)
select  @ToInvoiceDetailID, W1, W2, W3, W4, W5, W6, W7, W8, W9, W10, W11, W12, W13, W14, W15, H1, H2, H3, H4, H5, H6, H7, H8, H9, H10, H11, H12, H13, H14, H15, H, W, RelateParmCode, FixedYTType, ActivityYTType,TwoGDType,ThreeGDType,DoorSizeDesc
from dbo.SMInvoiceDetailSL
where InvoiceDetailID = @FromInvoiceDetailID



if  @IsUnDisplay = 1
begin
    insert dbo.SLBOMDoorStructHeader( BOMDoorStructName, DoorStructSeriesID, IsUnDisplay, RelateParmCode)
    select  BOMDoorStructName, DoorStructSeriesID, IsUnDisplay, RelateParmCode
    from dbo.SLBOMDoorStructHeader
    where BOMDoorStructHeaderID = @SourceBOMDoorStructHeaderID

    set	@NewBOMDoorStructHeaderID = scope_identity()

    insert dbo.SLBOMDoorStructDetail(BOMDoorStructHeaderID, LBBOMDoorStructID, DoorStructType, ItemAttrib1Formula, ItemAttrib1FormulaGen, ItemAttrib1Value, ItemAttrib2Formula, ItemAttrib2FormulaGen, ItemAttrib2Value, ItemAttrib3Formula, ItemAttrib3FormulaGen, ItemAttrib3Value, ItemAttrib4Formula, ItemAttrib4FormulaGen, ItemAttrib4Value, ItemAttrib5Formula, ItemAttrib5FormulaGen, ItemAttrib5Value, ItemAttrib6Formula, ItemAttrib6FormulaGen, ItemAttrib6Value, ChildItemQtyFormula, ChildItemQty, Description, ChangedBy, ChangeTime, DetailIndex, ChildItemQtyFormulaGen, CutAngle, BOMDoorShapeIndexName, InStallDirection,MeterialTypeName,UnitTypeName,StartStructConnectTypeName,EndStructConnectTypeName,LeftStructConnectTypeName,RightStructConnectTypeName,WidthNoteFormula,HeightNoteFormula,TopStructConnectTypeName,BottomStructConnectTypeName)
    select @NewBOMDoorStructHeaderID, LBBOMDoorStructID, DoorStructType, ItemAttrib1Formula, ItemAttrib1FormulaGen, ItemAttrib1Value, ItemAttrib2Formula, ItemAttrib2FormulaGen, ItemAttrib2Value, ItemAttrib3Formula, ItemAttrib3FormulaGen, ItemAttrib3Value, ItemAttrib4Formula, ItemAttrib4FormulaGen, ItemAttrib4Value, ItemAttrib5Formula, ItemAttrib5FormulaGen, ItemAttrib5Value, ItemAttrib6Formula, ItemAttrib6FormulaGen, ItemAttrib6Value, ChildItemQtyFormula, ChildItemQty, Description, ChangedBy, ChangeTime, DetailIndex, ChildItemQtyFormulaGen, CutAngle, BOMDoorShapeIndexName, InStallDirection,MeterialTypeName,UnitTypeName,StartStructConnectTypeName,EndStructConnectTypeName,LeftStructConnectTypeName,RightStructConnectTypeName,WidthNoteFormula,HeightNoteFormula,TopStructConnectTypeName,BottomStructConnectTypeName
    from dbo.SLBOMDoorStructDetail
    where BOMDoorStructHeaderID = @SourceBOMDoorStructHeaderID

    insert dbo.SLBOMDoorStructCell(
BOMDoorStructHeaderID, BOMDoorWinType, BOMDoorListID, BOMDoorCellName, BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorSideWidth, BOMDoorCurrentID, BOMDoorDistrictID, BOMDoorH, BOMDoorW, BOMDoorHP, BOMDoorWP, BOMDoorShapeIndexName,UnitProgramID)
    select  @NewBOMDoorStructHeaderID, BOMDoorWinType, BOMDoorListID, BOMDoorCellName, BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorSideWidth, BOMDoorCurrentID, BOMDoorDistrictID, BOMDoorH, BOMDoorW, BOMDoorHP, BOMDoorWP, BOMDoorShapeIndexName,UnitProgramID
    from dbo.SLBOMDoorStructCell
    where BOMDoorStructHeaderID = @SourceBOMDoorStructHeaderID

    insert dbo.SLBOMDoorStructNote( BOMDoorStructHeaderID, BOMDoorWinType, BOMDoorNoteName, BOMDoorPX, BOMDoorPY, BOMDoorCellID, BOMDoorDrawHeight, BOMDoorHengShu, BOMDoorFirstCell, BOMDoorNoteDetail, BOMDoorPositions, BOMDoorStartX, BOMDoorStartY, BOMDoorEndX, BOMDoorEndY)
    select @NewBOMDoorStructHeaderID, BOMDoorWinType, BOMDoorNoteName, BOMDoorPX, BOMDoorPY, BOMDoorCellID, BOMDoorDrawHeight, BOMDoorHengShu, BOMDoorFirstCell, BOMDoorNoteDetail, BOMDoorPositions, BOMDoorStartX, BOMDoorStartY, BOMDoorEndX, BOMDoorEndY
    from dbo.SLBOMDoorStructNote
    where BOMDoorStructHeaderID = @SourceBOMDoorStructHeaderID 

    insert dbo.SLBOMDoorStructStick( BOMDoorStructHeaderID, BOMDoorWinType, BOMDoorListID, BOMDoorSStartX, BOMDoorSStartY, BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorScale, BOMDoorParentID, BOMDoorChildID, BOMDoorCurrentID, BOMDoorIsSteel, BOMDoorisHorizo, BOMDoorNoteWidth, BOMDoorNoteHeight, BOMDoorH2, BOMDoorW2, BOMDoorW3, BOMDoorH2P, BOMDoorW2P, BOMDoorW3P, BOMDoorFrameNum, BOMDoorFrameName, BOMDoorP1X, BOMDoorP1Y, BOMDoorP2X, BOMDoorP2Y, BOMDoorLen1, BOMDoorLen2,BOMDoorDrawID)
    select @NewBOMDoorStructHeaderID, BOMDoorWinType, BOMDoorListID, BOMDoorSStartX, BOMDoorSStartY, BOMDoorStartX, BOMDoorStartY, BOMDoorWidth, BOMDoorHeight, BOMDoorScale, BOMDoorParentID, BOMDoorChildID, BOMDoorCurrentID, BOMDoorIsSteel, BOMDoorisHorizo, BOMDoorNoteWidth, BOMDoorNoteHeight, BOMDoorH2, BOMDoorW2, BOMDoorW3, BOMDoorH2P, BOMDoorW2P, BOMDoorW3P, BOMDoorFrameNum, BOMDoorFrameName, BOMDoorP1X, BOMDoorP1Y, BOMDoorP2X, BOMDoorP2Y, BOMDoorLen1, BOMDoorLen2,BOMDoorDrawID
    from dbo.SLBOMDoorStructStick
    where BOMDoorStructHeaderID = @SourceBOMDoorStructHeaderID 

    insert dbo.SLBOMDoorStructHeaderSerial( BOMDoorStructHeaderID, StructInfo, StructInfoType)
    select @NewBOMDoorStructHeaderID, StructInfo, StructInfoType
    from dbo.SLBOMDoorStructHeaderSerial
    where BOMDoorStructHeaderID = @SourceBOMDoorStructHeaderID
end
else
begin
    set	@NewBOMDoorStructHeaderID = @SourceBOMDoorStructHeaderID
end

update d
set BOMDoorStructHeaderID = @NewBOMDoorStructHeaderID,
    FactorySeriesID = @FactorySeriesID
from	 dbo.SMInvoiceDetail d
where	d.InvoiceDetailID = @ToInvoiceDetailID


";
            _params = new TSDbParameterCollection();

            // Only the two detail IDs are bound. The header, series and flag values are read
            // inside the batch, so the destination takes the source detail's FactorySeriesID as it
            // stands when the batch runs.
            _params.Add(new TSDbParameter("FromInvoiceDetailID", FromInvoiceDetailID));

            _params.Add(new TSDbParameter("ToInvoiceDetailID", ToInvoiceDetailID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sql, _params, true);

        }
        #endregion
    }
}

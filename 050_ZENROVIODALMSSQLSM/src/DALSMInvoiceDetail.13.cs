/*
 * Data access for the door and window parts of invoice detail lines. The tables form a chain:
 * SMInvoiceDetailWPDoorInfo, then SMInvoiceDetailWPDoor, then SMInvoiceDetailWPDistrict, then
 * fitting items and fans under each district. Reads return a DataTable from ExecuteQuery, and
 * writes run text SQL through ExecuteNonQuery. Each method builds its own TSDbParameterCollection,
 * so the methods share no state apart from the args they are given. Doors whose ModifyBillHeaderID
 * is null count as 0, so 0 selects doors that belong to no modify bill.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSM
{
    public partial class DALSMInvoiceDetail : IDALSMInvoiceDetail
    {
        /// <summary>
        /// Removes every door, district, district fan and district fitting item under one door
        /// info, but keeps the SMInvoiceDetailWPDoorInfo row. The deletes run from the leaves
        /// upward. The fitting item and fan deletes find their rows through
        /// SMInvoiceDetailWPDistrict and SMInvoiceDetailWPDoor, so those rows must still exist when
        /// the first two statements run. The WHERE test on do.InvoiceDetailWPDoorInfoID rejects
        /// rows whose left join found nothing, so the left joins act like inner joins here.
        /// </summary>
        public void DeleleAllWPDoor(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID )
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
			// The condition is constant, so the block always runs and dbProperties is set before
			// it is used.
			if (true)
			{
				dbProperties = new TSDbParameterCollection();
			       dbProperties.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
				ExecuteNonQuery(args, CommandType.Text  ,
@"
delete df
from dbo.SMInvoiceDetailWPDistrictFittingItem df
left join SMInvoiceDetailWPDistrict d on
    df.InvoiceDetailWPDistrictID = d.InvoiceDetailWPDistrictID
left join dbo.SMInvoiceDetailWPDoor do on
    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
where do.InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID

delete dbo.SMInvoiceDetailWPDistrictFan
where InvoiceDetailWPDistrictID in (select InvoiceDetailWPDistrictID from dbo.SMInvoiceDetailWPDistrict d
                                    left join SMInvoiceDetailWPDoor do  on d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
                                    where do.InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID)

delete dbo.SMInvoiceDetailWPDistrict
where InvoiceDetailWPDoorID in (select InvoiceDetailWPDoorID from dbo.SMInvoiceDetailWPDoor
                                where InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID)

delete dbo.SMInvoiceDetailWPDoor
where InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
"
, dbProperties, true);
			}
            #endregion
        }

        /// <summary>
        /// Returns the door info row with its item code and name. The left join keeps the row even
        /// when no MMItemBase item matches, and the two item columns are then null.
        /// </summary>
        public DataTable GetSMInvoiceDetailWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID )
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
			if (true)
			{
				dbProperties = new TSDbParameterCollection();
			       dbProperties.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
#region strSQL
const string strSQL = @"
select f.*, bd.NCode as ItemNCode, bd.NCodeName as ItemNCodeName
from dbo.SMInvoiceDetailWPDoorInfo f
left join dbo.MMItemBase bd on
	f.ItemNCodeID = bd.NCodeItemID
where InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";
#endregion
				return ExecuteQuery(args, strSQL, dbProperties);
			}
            #endregion
        }

        
        /// <summary>
        /// Lists the doors of one door info. ItemNCode and ItemNCodeName come from the series
        /// material's child item when one is found, and otherwise from the door's own item. For
        /// example, if a door's material points to a child item, that child's code is shown. If the
        /// door has no material, or the child item is missing, the code of d.ItemNCodeID is shown
        /// instead. ComboIsContainFrame is 0 when no material row matches.
        /// </summary>
        public DataTable GetSMInvoiceDetailWPDoor(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID )
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
			if (true)
			{
				dbProperties = new TSDbParameterCollection();
			       dbProperties.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
#region strSQL
const string strSQL = @"
select d.*, isnull(bdm.NCode,bd.NCode) as ItemNCode, isnull(bdm.NCodeName,bd.NCodeName) as ItemNCodeName,isnull(m.ComboIsContainFrame,0) as ComboIsContainFrame
from dbo.SMInvoiceDetailWPDoor d
left join dbo.MMItemBase bd on
	d.ItemNCodeID = bd.NCodeItemID
left join dbo.WPFactorySeriesMaterial m on
	m.FactorySeriesMaterialID = d.FactorySeriesMaterialID
left join dbo.MMItemBase bdm on
    m.ChildItemNCodeID = bdm.NCodeItemID
where d.InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";
#endregion
				return ExecuteQuery(args, strSQL, dbProperties);
			}
            #endregion
        }

        /// <summary>
        /// Returns every column of the invoice line's doors, keeping only doors whose
        /// ModifyBillHeaderID is null or 0, so rows tied to a modify bill are left out.
        /// </summary>
        public DataTable GetSMInvoiceDetailWPDoorByInvoice(DALExecuteArgs args, t_BigID InvoiceDetailID )
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
			if (true)
			{
				dbProperties = new TSDbParameterCollection();
			       dbProperties.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
#region strSQL
const string strSQL = @"
select d.*
from dbo.SMInvoiceDetailWPDoor d
where d.InvoiceDetailID = @InvoiceDetailID and
	isnull(d.ModifyBillHeaderID,0)=0
";
#endregion
				return ExecuteQuery(args, strSQL, dbProperties);
			}
            #endregion
        }

        /// <summary>
        /// Uses the same filter as GetSMInvoiceDetailWPDoorByInvoice but returns only
        /// InvoiceDetailWPDoorID, for callers that need just the keys.
        /// </summary>
        public DataTable GetSMInvoiceDetailWPDoorByInvoiceFew(DALExecuteArgs args, t_BigID InvoiceDetailID )
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
			if (true)
			{
				dbProperties = new TSDbParameterCollection();
			       dbProperties.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
#region strSQL
const string strSQL = @"
select InvoiceDetailWPDoorID
from dbo.SMInvoiceDetailWPDoor d
where d.InvoiceDetailID = @InvoiceDetailID and
	isnull(d.ModifyBillHeaderID,0)=0
";
#endregion
				return ExecuteQuery(args, strSQL, dbProperties);
			}
            #endregion
        }


        /// <summary>
        /// Finds door info rows through doors whose ModifyBillHeaderID, with null read as 0, equals
        /// the parameter. Because the join to SMInvoiceDetailWPDoor is inner, a door info with no
        /// doors is not returned. A door info with two matching doors comes back twice. Glass item
        /// names come from MMItemBase, and the install type text comes from ERP_ConstConfig entries
        /// whose FieldName is 'GlassInstallType'.
        /// </summary>
        public DataTable GetSMInvoiceDetailWPDoorInfoByModifyNo(DALExecuteArgs args, t_BigID ModifyBillHeaderID )
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
			if (true)
			{
				dbProperties = new TSDbParameterCollection();
			       dbProperties.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));
#region strSQL
const string strSQL = @"
select d.*, bi.NCodeName as WPInnerGlassNCodeName, bo.NCodeName as OuterGlassNCodeName, c.ConstText as GlassInstallTypeName,
	g.NCodeName as WPGlassNCodeName
from  SMInvoiceDetailWPDoorInfo d
		inner join dbo.SMInvoiceDetailWPDoor df on
				d.InvoiceDetailWPDoorInfoID= df.InvoiceDetailWPDoorInfoID
		left outer join dbo.MMItemBase bi on
			d.WPInnerGlassNCodeID = bi.NCodeItemID 
		left outer join dbo.MMItemBase bo on
			d.WPOuterGlassNCodeID= bo.NCodeItemID
		left outer join dbo.MMItemBase g on
			d.WPGlassNCodeID = g.NCodeItemID
		left outer join dbo.ERP_ConstConfig c on
			d.GlassInstallType = c.ConstValue and
			c.FieldName='GlassInstallType'
where isnull(df.ModifyBillHeaderID,0)=@ModifyBillHeaderID
";
#endregion
				return ExecuteQuery(args, strSQL, dbProperties);
			}
            #endregion
        }

        /// <summary>
        /// Returns the same columns as GetSMInvoiceDetailWPDoorInfoByModifyNo, but selects by door
        /// info ID and does not join doors. A door info with no doors still gives one row, and the
        /// row is never repeated.
        /// </summary>
        public DataTable GetSMInvoiceDetailWPDoorInfo4Diff(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID )
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
			if (true)
			{
				dbProperties = new TSDbParameterCollection();
			       dbProperties.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
#region strSQL
const string strSQL = @"
select d.*, bi.NCodeName as WPInnerGlassNCodeName, bo.NCodeName as OuterGlassNCodeName, c.ConstText as GlassInstallTypeName,
	g.NCodeName as WPGlassNCodeName
from  SMInvoiceDetailWPDoorInfo d
		left outer join dbo.MMItemBase bi on
			d.WPInnerGlassNCodeID = bi.NCodeItemID 
		left outer join dbo.MMItemBase bo on
			d.WPOuterGlassNCodeID= bo.NCodeItemID
		left outer join dbo.MMItemBase g on
			d.WPGlassNCodeID = g.NCodeItemID
		left outer join dbo.ERP_ConstConfig c on
			d.GlassInstallType = c.ConstValue and
			c.FieldName='GlassInstallType'
where d.InvoiceDetailWPDoorInfoID=@InvoiceDetailWPDoorInfoID
";
#endregion
				return ExecuteQuery(args, strSQL, dbProperties);
			}
            #endregion
        }

        /// <summary>
        /// Passing 0 returns doors whose ModifyBillHeaderID is null or 0. Any other value returns
        /// the doors recorded against that modify bill.
        /// </summary>
        public DataTable GetSMInvoiceDetailWPDoorByModifyNo(DALExecuteArgs args, t_BigID ModifyBillHeaderID )
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
			if (true)
			{
				dbProperties = new TSDbParameterCollection();
			       dbProperties.Add(new TSDbParameter("ModifyBillHeaderID", ModifyBillHeaderID));
#region strSQL
const string strSQL = @"
select d.*
from dbo.SMInvoiceDetailWPDoor d
where isnull(d.ModifyBillHeaderID,0)=@ModifyBillHeaderID
";
#endregion
				return ExecuteQuery(args, strSQL, dbProperties);
			}
            #endregion
        }

        /// <summary>
        /// Lists the districts of every door under one door info, each with its door's name. The
        /// inner, outer and double glass codes and names and the fitting item code, name and
        /// StuffStyle are looked up in MMItemBase. ActivityGlassCount and ActivityGauzeCount come
        /// back as 0 when stored as null. The WHERE test on the door table drops districts whose
        /// door row is missing.
        /// </summary>
        public DataTable GetSMInvoiceDetailWPDistrict(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID )
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
			if (true)
			{
				dbProperties = new TSDbParameterCollection();
			       dbProperties.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
#region strSQL
const string strSQL = @"
select d.InvoiceDetailWPDistrictID, d.InvoiceDetailWPDoorID, d.WPDistrictName, d.InvoiceDetailID,
    d.DistrictLength, d.DistrictWidth, d.DistrictArea, d.DoorComputePriceQty, d.DoorComputePrice,
    d.DoorComputeAmount, d.IsContainScreenWindow, d.CellConvertType, d.IsContainAgainstLine, 
    d.GlassInstallType, d.IsContainLayer, d.WPUnitType, d.FittingBOMDoorHeaderID, do.WPDoorName,
    d.WPInnerGlassNCodeID, bdi.NCode as WPInnerGlassNCode, bdi.NCodeName as WPInnerGlassNCodeName,
    d.WPOuterGlassNCodeID, bdo.NCode as WPOuterGlassNCode, bdo.NCodeName as WPOuterGlassNCodeName,
    d.WPDoubleGlassNCodeID, bdd.NCode as WPDoubleGlassNCode, bdd.NCodeName as WPDoubleGlassNCodeName,
    d.FittingPackageProjectID, d.FittingPutModeID, d.FittingPutModePictureID ,d.GlassDescription,
    d.FittingPackageProjectIsChanged,d.GlassSpaceWidth, d.IsWPDoubleGlass,d.FittingItemNCodeID,
    ni.NCode as FittingItemNCode, ni.NCodeName as FittingItemNCodeName,isnull(d.ActivityGlassCount,0) as ActivityGlassCount,
    isnull(d.ActivityGauzeCount,0) as ActivityGauzeCount, ni.StuffStyle as FittingStuffStyle,
    d.WPPutModeImg, d.WPPutModeSerialize, d.UnitProgramMoreID, d.ArcFrameStileCount, d.WPGlassStyleNCodeName, d.IsUseGlassStyle,
    d.FixedCount
from dbo.SMInvoiceDetailWPDistrict d
left join dbo.SMInvoiceDetailWPDoor do on
    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
left join MMItemBase bdi on
	d.WPInnerGlassNCodeID = bdi.NCodeItemID
left join MMItemBase bdo on
	d.WPOuterGlassNCodeID = bdo.NCodeItemID
left join MMItemBase bdd on
	d.WPDoubleGlassNCodeID = bdd.NCodeItemID
left outer join MMItemBase ni on
    ni.NCodeItemID = d.FittingItemNCodeID
where do.InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";
#endregion
				return ExecuteQuery(args, strSQL, dbProperties);
			}
            #endregion
        }

        /// <summary>
        /// Points the invoice line at a door info by writing
        /// SMInvoiceDetail.InvoiceDetailWPDoorInfoID. If no line has the given InvoiceDetailID, no
        /// row changes and no error is raised.
        /// </summary>
        public void SMInvoiceDetail_UpdateWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID InvoiceDetailWPDoorInfoID )
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
			if (true)
			{
				dbProperties = new TSDbParameterCollection();
			       dbProperties.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			       dbProperties.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
				ExecuteNonQuery(args, CommandType.Text  ,
@"
update	dbo.SMInvoiceDetail
set     InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
where	InvoiceDetailID = @InvoiceDetailID
"
, dbProperties, true);
			}
            #endregion
        }

        public void WPDelete(DALExecuteArgs args, t_BigID InvoiceDetailID )
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
			if (true)
			{
				dbProperties = new TSDbParameterCollection();
			       dbProperties.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
				// The steps run in one batch so the child tables are emptied before
				// SMInvoiceDetailWPDistrict, SMInvoiceDetailWPDoor and finally
				// SMInvoiceDetailWPDoorInfo. If the invoice line has no door row, the door info is
				// taken from the line's own link. If it has several
				// door rows, the SELECT assignment keeps the value from only one of them.
				ExecuteNonQuery(args, CommandType.Text  ,
@"
--新窗型
declare @InvoiceDetailWPDoorInfoID t_BigID

select @InvoiceDetailWPDoorInfoID = InvoiceDetailWPDoorInfoID
from dbo.SMInvoiceDetailWPDoor
where InvoiceDetailID = @InvoiceDetailID

if @InvoiceDetailWPDoorInfoID is null
select @InvoiceDetailWPDoorInfoID = InvoiceDetailWPDoorInfoID
from dbo.SMInvoiceDetail
where InvoiceDetailID = @InvoiceDetailID

delete df
from dbo.SMInvoiceDetailWPDistrictFittingItem df
left join SMInvoiceDetailWPDistrict d on
    df.InvoiceDetailWPDistrictID = d.InvoiceDetailWPDistrictID
left join dbo.SMInvoiceDetailWPDoor do on
    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
where do.InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID

delete dbo.SMInvoiceDetailWPDistrictFan
where InvoiceDetailWPDistrictID in (select InvoiceDetailWPDistrictID from dbo.SMInvoiceDetailWPDistrict d
                                    left join SMInvoiceDetailWPDoor do  on d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
                                    where do.InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID)

delete dbo.SMInvoiceDetailWPDistrict
where InvoiceDetailWPDoorID in (select InvoiceDetailWPDoorID from dbo.SMInvoiceDetailWPDoor
                                where InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID)

delete dbo.SMInvoiceDetailWPDoor
where InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID

delete dbo.SMInvoiceDetailWPDoorInfo
where InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID

"
, dbProperties, true);
			}
            #endregion
        }

        public void CheckIsConfirmPrice(DALExecuteArgs args, t_BigID InvoiceDetailID )
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
			if (true)
			{
				dbProperties = new TSDbParameterCollection();
			       dbProperties.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
				ExecuteNonQuery(args, CommandType.Text  ,
@"
declare @IsComputePrice t_Bool
--此为M3方法，门窗通暂时未现实
--select @IsComputePrice = IsComputePrice
--from    dbo.SMInvoiceDetail
--where InvoiceDetailID = @InvoiceDetailID
set @IsComputePrice = 0
-- 	已经确认计价，不能再重新计价。
if  @IsComputePrice=1
begin
    raiserror( 80000,  11, 1, 66165 )
    return 
end
"
, dbProperties, true);
			}
            #endregion
        }




        /// <summary>
        /// 未处理未选择价格包或未选中的五金
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailWPDoorInfoID"></param>
        /// <returns></returns>
        public DataTable GetSMInvoiceDetailWPDistrictFittingItem(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID)
        {
            TSDbParameterCollection dbProperties;

            #region Construct SQL
            if (true)
            {
                dbProperties = new TSDbParameterCollection();
                dbProperties.Add(new TSDbParameter("InvoiceDetailWPDoorInfoID", InvoiceDetailWPDoorInfoID));
                #region strSQL
                // Gives one row per fitting item in each district under the door info. A district
                // with no fitting items still appears once, with the item, fitting type, item name
                // and place columns null. An item listed under several WPFittingTypeItem rows
                // comes back once for each of them. LeafName and FrameComboName repeat
                // WPDistrictName and WPDoorName under other column names.
                const string strSQL = @"
select  d.WPDistrictName, d.FittingPackageProjectID, d.FittingPutModeID, d.FittingPutModePictureID, d.FittingPackageProjectIsChanged,
    do.WPDoorName,
    i.FittingPutModePlaceID, i.ItemNCodeID, i.ItemNQty,
    f.FittingTypeID,
	t.FittingTypeName, t.FittingLockDirection,
	n.NCodeName as ItemNCodeName,
	p.PlaceLockDirection, p.PlaceNumber, p.PlaceCode,
    fp.FittingPackageProjectName,i.BOMDoorStructID, d.WPDistrictName as LeafName, do.WPDoorName as FrameComboName,  d.WPUnitType
from dbo.SMInvoiceDetailWPDistrict d
	left join dbo.SMInvoiceDetailWPDoor do on
    	d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
	left outer join dbo.SMInvoiceDetailWPDistrictFittingItem i on
    	i.InvoiceDetailWPDistrictID = d.InvoiceDetailWPDistrictID
	left outer join dbo.WPFittingTypeItem f on
		f.ItemNCodeID = i.ItemNCodeID
	left outer join dbo.WPFittingType t on
		t.FittingTypeID = f.FittingTypeID
	left outer join dbo.MMItemBase n on
		n.NCodeItemID = i.ItemNCodeID
	left outer join dbo.WPFittingPutModePlace p on
	 	p.FittingPutModePlaceID = i.FittingPutModePlaceID
    left outer join dbo.WPFittingPackageProject fp on
        fp.FittingPackageProjectID = d.FittingPackageProjectID
    
where do.InvoiceDetailWPDoorInfoID = @InvoiceDetailWPDoorInfoID
";
                #endregion
                // The caller receives one DataTable with the columns in the order of the SELECT
                // list above.
                return ExecuteQuery(args, strSQL, dbProperties);
            }
            #endregion
        }


    }
}

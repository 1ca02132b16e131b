/*
 * Reads and writes invoice detail data in SQL Server: pictures for a unit type and program index,
 * material amounts, detail images, door product extended parameter rows, and outbound quantities.
 * Each method builds a named parameter collection, pairs it with fixed T-SQL text, and passes both
 * with the caller's DALExecuteArgs to the class's ExecuteQuery or ExecuteNonQuery helpers. Queries
 * return the helper's result cast to DataTable. Scalar results are read back from the parameter
 * collection after execution and copied into out or ref arguments. The methods keep no shared
 * state between calls, so they can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.DBWork;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>
    /// 从 SMInvoice 表中派生出的BLL类。
    /// </summary>
    public partial class DALSMInvoiceDetail : IDALSMInvoiceDetail
    {
        /// <summary>
        /// 得到图片BLL信息。
        /// </summary>
        /// <param name="args"></param>
        /// <param name="WPUnitType"></param>
        /// <param name="UnitProgramIndex"></param>
        /// <returns></returns>
        public DataTable GetWPFittingPutModePicture(DALExecuteArgs args, t_ID WPUnitType, t_ID UnitProgramIndex)
        {
            // Parameter names must match the @-names in the SQL text, because the helpers bind
            // them by name.
            TSDbParameterCollection CacheParams = new TSDbParameterCollection();
            CacheParams.Add(new TSDbParameter("WPUnitType", WPUnitType));
            CacheParams.Add(new TSDbParameter("UnitProgramIndex", UnitProgramIndex));
            // Inner joins keep only pictures linked through a picture unit to a program unit and
            // on to a unit program, so a picture with no such chain is left out. Because the query
            // uses select *, the table carries the columns of all four tables.
            string mainStr = @"
select *
from dbo.WPFittingPutModePicture p
	inner join dbo.WPFittingPutModePictureUnit u on	
		p.PutModePictureUnitID = u.FittingPutModePictureUnitID
	inner join dbo.WPFittingPutModeRefProgramUnit pu on
		pu.PictureUnitID = u.PictureUnitID
	inner join dbo.WPUnitProgram pg on
		pg.UnitProgramID = pu.UnitProgramID
where pg.WPUnitType = @WPUnitType and pu.UnitProgramIndex = @UnitProgramIndex
";
            // The helper returns an object, and this cast relies on it being a DataTable for this
            // call.
            DataTable result = (DataTable)ExecuteQuery(args, mainStr, CacheParams);
            return result;
        }

        /// <summary>
        /// 更新门类订单提单明细行 单板料金额
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        public void UpdateMaterialAmount(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // The only input is the detail line key; the amount is computed entirely in SQL.
            TSDbParameterCollection CacheParams = new TSDbParameterCollection();
            CacheParams.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));

            // The derived table totals ChildItemEvaluateAmount per BOMHeaderID, counting nulls as
            // zero, so children worth 5, null and 3 give 8. With the left join, a detail whose
            // BOMHeaderID has no child rows gets MaterialAmount set to NULL rather than 0.
            string mainStr = @"
update d
set d.MaterialAmount = t.MaterialAmount
from dbo.SMInvoiceDetail d
left join (
select BOMHeaderID,sum(isnull(ChildItemEvaluateAmount,0)) as MaterialAmount
from dbo.MMBOMDoorDetailCustomer
group by BOMHeaderID
) t on d.BOMHeaderID = t.BOMHeaderID
where InvoiceDetailID = @InvoiceDetailID

";
            ExecuteNonQuery(args, CommandType.Text, mainStr, CacheParams, true);
        }

        /// <summary>
        /// 保存BDAccessory一条记录。
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BillDetailID"></param>
        /// <param name="ImageValue"></param>
        /// <param name="AccessoryFileName"></param>
        /// <param name="AccessoryBillType"></param>
        public void SaveImage4BillDetail(DALExecuteArgs args, t_BigID BillDetailID,
            t_nText ImageValue, t_nDesc AccessoryFileName, t_ID AccessoryBillType)
        {
            TSDbParameterCollection CacheParams = new TSDbParameterCollection();
            CacheParams.Add(new TSDbParameter("BillDetailID", BillDetailID));
            CacheParams.Add(new TSDbParameter("ImageValue", ImageValue));
            CacheParams.Add(new TSDbParameter("AccessoryFileName", AccessoryFileName));
            // The login name comes from the caller's execution arguments rather than from a method
            // parameter, so the stored procedure records whoever is running the call.
            CacheParams.Add(new TSDbParameter("LoginName", new t_nDesc(args.LoginName)));
            CacheParams.Add(new TSDbParameter("AccessoryBillType", AccessoryBillType));
            // All saving logic sits in the stored procedure BDAccessoryForPic_InserAndUpdate. This
            // text only passes the parameters in order and stops the batch on a nonzero return
            // code.
            String mainStr = @"
declare @Return     int
declare @BDBillClassID     int
declare @AccessoryID    bigint
declare @SessionID  bigint

exec	@Return = dbo.BDAccessoryForPic_InserAndUpdate
    @SessionID,
	@LoginName,
	@BillDetailID,
	@AccessoryBillType,
	@AccessoryFileName,
	@ImageValue
	

if	@Return <> 0
	return
";
            ExecuteNonQuery(args, CommandType.Text, mainStr, CacheParams, true);
        }

        /// <summary>
        /// 获得图片BLL。
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BillDetailID"></param>
        /// <param name="WindowPic"></param>
        /// <param name="WindowLockPic"></param>
        /// <param name="WindowVerticalViewPic"></param>
        /// <param name="WindowAgainstImage"></param>
        public void GetImage4BillDetail(DALExecuteArgs args,
            t_BigID BillDetailID, out t_nText WindowPic, out t_nText WindowLockPic, out t_nText WindowVerticalViewPic, out t_nText WindowAgainstImage)
        {
            TSDbParameterCollection CacheParams = new TSDbParameterCollection();
            CacheParams.Add(new TSDbParameter("BillDetailID", BillDetailID));
            // Rows are matched on AccessoryBillID and limited to the four file-name codes that the
            // loop below handles.
            string mainStr = @"


select AccessoryFileName,AccessoryContent
from dbo.BDAccessory
where AccessoryBillID = @BillDetailID and
    AccessoryFileName in ('10','11','12','13')


";
            // Every out value is created before the query runs, so a code with no matching row
            // still comes back as an empty t_nText instead of null.
            WindowPic = new t_nText();
            WindowLockPic = new t_nText();
            WindowVerticalViewPic = new t_nText();
            WindowAgainstImage = new t_nText();
            DataTable dt = (DataTable)ExecuteQuery(args, mainStr, CacheParams);
            // Each row's code picks one of four outputs: "10" fills WindowPic, "11" WindowLockPic,
            // "12" WindowVerticalViewPic and "13" WindowAgainstImage. If a code appears on several
            // rows, the last row read wins.
            foreach (DataRow dr in dt.Rows)
            {
                // TrimEnd strips trailing padding, so a stored value such as "10  " still matches
                // "10".
                if (dr["AccessoryFileName"].ToString().TrimEnd() == "10")
                {
                    WindowPic.SetValueWithObject(dr["AccessoryContent"]);
                }
                else if (dr["AccessoryFileName"].ToString().TrimEnd() == "13")
                {
                    WindowAgainstImage.SetValueWithObject(dr["AccessoryContent"]);
                }
                else if (dr["AccessoryFileName"].ToString().TrimEnd() == "12")
                {
                    WindowVerticalViewPic.SetValueWithObject(dr["AccessoryContent"]);
                }
                else if (dr["AccessoryFileName"].ToString().TrimEnd() == "11")
                {
                    WindowLockPic.SetValueWithObject(dr["AccessoryContent"]);
                }
            }
        }


        #region 门类产品明细扩展属性( 扩展网上订单的转化过程 )

        /// <summary>
        /// 删除门类产品明细扩展属性表中的数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <param name="BOMDoorParmID"> 门大参数设置ID </param>
        public void MMBOMHeaderParmValueList_Delete(
            DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID BOMDoorParmID)
        {
            // This overload removes only the rows for one door parameter under the header; the
            // overload below clears every row for the header.
            TSDbParameterCollection CacheParams = new TSDbParameterCollection();
            CacheParams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            CacheParams.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            string mainStr = @"
delete MMBOMHeaderParmValueList
where BOMHeaderID = @BOMHeaderID and BOMDoorParmID = @BOMDoorParmID
";
            ExecuteNonQuery(args, CommandType.Text, mainStr, CacheParams, true);
        }

        /// <summary>
        /// 删除门类产品明细扩展属性表中的数据
        /// </summary>
        /// <param name="args"></param>
        public void MMBOMHeaderParmValueList_Delete(
            DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            // This deletes all extended parameter rows for the header, for example before the full
            // set is written again with MMBOMHeaderParmValueList_Insert.
            TSDbParameterCollection CacheParams = new TSDbParameterCollection();
            CacheParams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            string mainStr = @"
delete MMBOMHeaderParmValueList
where BOMHeaderID = @BOMHeaderID
";
            ExecuteNonQuery(args, CommandType.Text, mainStr, CacheParams, true);
        }

        /// <summary>
        /// 在门类产品明细扩展属性表中插入数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <param name="BOMDoorParmID"> 门大参数设置ID </param>
        /// <param name="NCodeItemID"> 物料BLLID </param>
        /// <param name="BOMDoorStructID"> 门组成结构ID </param>
        /// <param name="PureQty"> 净数量 </param>
        /// <param name="Price"> 单价 </param>
        /// <param name="Description"> 备注 </param>
        /// <param name="SndPureQty"> 标准净数量 </param>
        /// <param name="ItemAttrib1"> 扩展字段1 </param>
        /// <param name="ItemAttrib2"> 扩展字段2 </param>
        /// <param name="ItemAttrib3"> 扩展字段3 </param>
        /// <param name="ItemAttrib4"> 扩展字段4 </param>
        /// <param name="ItemAttrib5"> 扩展字段5 </param>
        /// <param name="ItemAttrib6"> 扩展字段6 </param>
        public void MMBOMHeaderParmValueList_Insert(
            DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID BOMDoorParmID, t_BigID NCodeItemID,
            t_BigID BOMDoorStructID, t_Qty PureQty, t_Price Price, t_nDesc Description, t_Qty SndPureQty,
            t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            // Each call adds one row. The SQL does no existence check, so calling it twice with
            // the same BOMHeaderID and BOMDoorParmID inserts two rows unless the table itself
            // prevents that.
            TSDbParameterCollection CacheParams = new TSDbParameterCollection();
            CacheParams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            CacheParams.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            CacheParams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            CacheParams.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID));
            CacheParams.Add(new TSDbParameter("PureQty", PureQty));
            CacheParams.Add(new TSDbParameter("SndPureQty", SndPureQty));
            CacheParams.Add(new TSDbParameter("Price", Price));
            CacheParams.Add(new TSDbParameter("Description", Description));
            CacheParams.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            CacheParams.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            CacheParams.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            CacheParams.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            CacheParams.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            CacheParams.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            // The column list and the values list must stay in the same order; the parameters were
            // added in a different order, which is fine because binding is by name.
            String MainStr = @"
insert MMBOMHeaderParmValueList(BOMDoorParmID,BOMHeaderID,NCodeItemID,BOMDoorStructID,PureQty,SndPureQty,Price,Description,
       ItemAttrib1 ,ItemAttrib2,ItemAttrib3,ItemAttrib4,ItemAttrib5,ItemAttrib6)
values(@BOMDoorParmID,@BOMHeaderID,@NCodeItemID,@BOMDoorStructID,@PureQty,@SndPureQty,@Price,@Description,
       @ItemAttrib1 ,@ItemAttrib2,@ItemAttrib3,@ItemAttrib4,@ItemAttrib5,@ItemAttrib6)

";
            ExecuteNonQuery(args, CommandType.Text, MainStr, CacheParams, true);
        }

        /// <summary>
        /// 获得门类产品明细扩展属性表中的数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <returns></returns>
        public DataTable MMBOMHeaderParmValueList_Get(
            DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection CacheParams = new TSDbParameterCollection();
            CacheParams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            string mainStr = @"
select *
from MMBOMHeaderParmValueList
where BOMHeaderID = @BOMHeaderID
";
            return (DataTable)ExecuteQuery(args, mainStr, CacheParams);
        }

        /// <summary>
        /// 获得门类产品明细扩展属性表中的数据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <returns></returns>
        public DataTable MMBOMHeaderParmValueList_GetFew(
            DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            // Returns only the BOMDoorParmID column, one row per stored parameter row for the
            // header.
            TSDbParameterCollection CacheParams = new TSDbParameterCollection();
            CacheParams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            string mainStr = @"
select BOMDoorParmID 
from MMBOMHeaderParmValueList
where BOMHeaderID = @BOMHeaderID
";
            return (DataTable)ExecuteQuery(args, mainStr, CacheParams);
        }

        #endregion 门类产品明细扩展属性( 扩展网上订单的转化过程 )

        #region 默认备品数量(IMSN默认备品数)计算

        /// <summary>
        /// 门类订单提单明细行，计算实际还可出库数量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="IMSNOutStockPlanQty"></param>
        /// <param name="IMSNOutStockFactQty"></param>
        public void SMInvoiceDetail_GetCorrectOutStockQty(
            DALExecuteArgs args, t_BigID InvoiceDetailID, ref t_Qty IMSNOutStockPlanQty,
            ref t_Qty IMSNOutStockFactQty)
        {
            TSDbParameterCollection CacheParams = new TSDbParameterCollection();
            CacheParams.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            // Both quantities are added with the extra true argument so that the values the SQL
            // assigns can be read back from CacheParams after execution.
            CacheParams.Add(new TSDbParameter("IMSNOutStockPlanQty", IMSNOutStockPlanQty, true));
            CacheParams.Add(new TSDbParameter("IMSNOutStockFactQty", IMSNOutStockFactQty, true));
            // Both counts are of IMSN rows for the detail line. The plan count takes
            // SNOuStockStatus of at least 1 and the actual count at least 2, so the actual count
            // can never exceed the plan count. For statuses 0, 1, 2 and 3 the result is plan 3 and
            // actual 2. count(1) yields 0 when no rows match.
            string mainStr = @"
select  @IMSNOutStockPlanQty = count(1) 
from    dbo.IMSN 
where   InvoiceDetailID = @InvoiceDetailID and SNOuStockStatus>=1

select  @IMSNOutStockFactQty = count(1) 
from    dbo.IMSN
where   InvoiceDetailID = @InvoiceDetailID and SNOuStockStatus>=2
";
            ExecuteNonQuery(args, CommandType.Text, mainStr, CacheParams, false);
            // The incoming values of the ref arguments are replaced by the counts just read from
            // the parameter collection.
            IMSNOutStockPlanQty.SetValueWithObject(((TSDbParameter)CacheParams["IMSNOutStockPlanQty"]).Value);
            IMSNOutStockFactQty.SetValueWithObject(((TSDbParameter)CacheParams["IMSNOutStockFactQty"]).Value);
        }



        #endregion 默认备品数量(IMSN默认备品数)计算

        #region 门类订单提单明细行

        /// <summary>
        /// 门类订单提单明细行，计算实际还可出库数量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="OutStockPlanQty"></param>
        /// <param name="OutStockFactQty"></param>
        public void SMInvoiceDetail_GetCurrentOutStockQty(
            DALExecuteArgs args, t_BigID InvoiceDetailID, ref t_Qty OutStockPlanQty,
            ref t_Qty OutStockFactQty)
        {
            TSDbParameterCollection CacheParams = new TSDbParameterCollection();
            CacheParams.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
            CacheParams.Add(new TSDbParameter("OutStockPlanQty", OutStockPlanQty, true));
            CacheParams.Add(new TSDbParameter("OutStockFactQty", OutStockFactQty, true));
            // isnull turns missing quantities on an existing row into 0. If no row has this
            // InvoiceDetailID, the select assigns nothing, so the parameters keep whatever value
            // they held before the batch ran.
            string mainStr = @"
select  @OutStockPlanQty = isnull(OutStockPlanQty, 0), @OutStockFactQty = isnull(OutStockFactQty, 0)
from    dbo.SMInvoiceDetail
where   InvoiceDetailID = @InvoiceDetailID
";
            // No rows are returned; the results come only through the output parameters, which are
            // read back below.
            ExecuteNonQuery(args, CommandType.Text, mainStr, CacheParams, false);
            // The values are copied from the parameter collection into the ref arguments,
            // replacing what the caller passed in.
            OutStockPlanQty.SetValueWithObject(((TSDbParameter)CacheParams["OutStockPlanQty"]).Value);
            OutStockFactQty.SetValueWithObject(((TSDbParameter)CacheParams["OutStockFactQty"]).Value);
        }

        #endregion 门类订单提单明细行

    }
}

/*
 * Data-access methods for item master records, built on the ExecuteQuery and ExecuteNonQuery
 * helpers of this partial class. Each method follows the same pattern: it binds its arguments into
 * a TSDbParameterCollection, writes a SQL text, and hands both to a helper. The results come back
 * as DataTables, as booleans derived from row counts, or as out tables. The queries read or update
 * MMItemBase and BDNCode, and check related stock bill, invoice, door detail and purchase order
 * tables. GetContactTables is the one method that splices values into the SQL text, so it first
 * reduces its ID list with ToSafeIdList; no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using TSTool.DataConverter;
using ZENROVIO.DALFactoryMM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMItemBase : IDALMMItemBase
    {
        #region IDALMMItemBase 成员

        /// <summary>
        /// 依货品编号取货品批次资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCode"></param>
        /// <returns></returns>
        public DataTable GetItemBaseByNCode(DALExecuteArgs args, t_nDesc ItemNCode)
        {
            TSDbParameterCollection tsParams;
            string mySql;

            //一、创建参数
            tsParams = new TSDbParameterCollection();
            // The lookup goes against BDNCode, not MMItemBase, and the class ID 3 and leaf flag
            // are fixed in the SQL, so only leaf entries of that class with an exactly matching
            // NCode are returned.
            tsParams.Add(new TSDbParameter("ItemNCode", ItemNCode));
            
            //二、创建SQL
            mySql = @"
select  * 
from    dbo.BDNCode 
where   NCodeClassID = 3 and
	    NCode = @ItemNCode and
	    NCodeIsLeaf = 1
";

            return ExecuteQuery(args, mySql, tsParams);
        }

        /// <summary>
        /// 依货品编号得到批次资料
        /// 2007-11-21 新增：NCodeForbidden(启用状态)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        /// <returns></returns>
        public DataTable GetItemBase(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection tsParams;
            string mySql;
         
            //一、创建参数
            tsParams = new TSDbParameterCollection();
            // The inner join drops any MMItemBase row without a matching BDNCode row, so an empty
            // table can mean either no item or no code entry.
            tsParams.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            
            //二、创建SQL
            mySql = @"
select  i.*, n.NCodeForbidden, n.NCodeApproved
from    dbo.MMItemBase i
    inner join dbo.BDNCode n on
        n.NCodeItemID = i.NCodeItemID
where   i.NCodeItemID = @ItemNCodeID
";
            
            // Besides every item column, each row carries NCodeForbidden and NCodeApproved from
            // the joined BDNCode entry.
            return ExecuteQuery(args, mySql, tsParams);
        }
        
        /// <summary>
        /// 取货品属性配置用户
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public DataTable GetBDItemAttribConfigUser(DALExecuteArgs args)
        {
            string mySql;
        
            //二、创建SQL
            mySql = @"
select * 
from dbo.BDItemAttribConfigUser
";
            
            // No parameters are bound; the whole BDItemAttribConfigUser table is returned
            // unfiltered.
            return ExecuteQuery(args,  mySql);
        }
        
        /// <summary>
        /// 验证是否已使用货品资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        /// <returns></returns>
        public DataTable VerifyIsBeUsed(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection tsParams;
            string mySql;
        
            //一、创建参数
            tsParams = new TSDbParameterCollection();
            tsParams.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
        
            //二、创建SQL
            mySql = @"
select  b.NCodeName
from    dbo.SMInvoiceDetail d
	inner join dbo.MMItemBase b on
		b.NCodeItemID = d.ItemNCodeID
where   d.ItemNCodeID = @ItemNCodeID
";

            // One row is returned per SMInvoiceDetail line that references the item, so the same
            // name may repeat; callers only need a non-empty result to treat the item as used.
            return ExecuteQuery(args, mySql, tsParams);
        }

        /// <summary>
        /// 取得某物料资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        /// <returns></returns>
        public DataTable GetItemProperty(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection tsParams;
            string mySql;

            //二、创建参数
            tsParams = new TSDbParameterCollection();
            // The SQL walks up the BDNCode parent chain starting from the item's
            // ItemPropertyNCodeID01 and records every ID it visits in a table variable.
            tsParams.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            //一、创建SQL
            mySql = @"

declare @ItemPropertyNCodeID01					t_BigID

declare @dtItemProperty table
(
	ItemPropertyNCodeID01	bigint
)

select @ItemPropertyNCodeID01 = isnull(ItemPropertyNCodeID01,0)
from dbo.MMItemBase 
where NCodeItemID = @ItemNCodeID

insert into  @dtItemProperty (ItemPropertyNCodeID01)
values(@ItemPropertyNCodeID01)

while isnull(@ItemPropertyNCodeID01,0) <> 0
begin
	select @ItemPropertyNCodeID01 = ParentNCodeItemID
	from dbo.BDNCode 
	where NCodeItemID = @ItemPropertyNCodeID01

	insert into  @dtItemProperty (ItemPropertyNCodeID01)
	values(@ItemPropertyNCodeID01)
end

select *
from @dtItemProperty

			";


            // Worked example: if the item's ItemPropertyNCodeID01 is 50, code 50 has parent 20,
            // and 20 has parent 0, the rows are 50, 20, 0. A missing item yields a single NULL
            // row, and an item with a NULL property yields a single 0 row. Whenever the loop
            // stops, the final row holds the 0 or NULL that ended the walk.
            return ExecuteQuery(args, mySql, tsParams);
        }

        /// <summary>
        /// 验证货品资料是否已经存在
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        /// <param name="NCodeName"></param>
        /// <returns></returns>
        public bool VerifyIfExists(DALExecuteArgs args, t_BigID NCodeItemID, t_nDesc NCodeName)
        {
            TSDbParameterCollection tsParams;
            string mySql;

            // The name is converted to full-width form before it is bound, so the comparison in
            // the SQL runs against that converted form rather than the raw input.
            NCodeName.Value = TSTypeConverter.StringToFullAngle(NCodeName.Value);
        
            //一、创建参数
            tsParams = new TSDbParameterCollection();
            tsParams.Add(new TSDbParameter("NCodeName", NCodeName));
            tsParams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            
            //二、创建SQL
            mySql = @"
				if @NCodeItemID is null
				begin
					select 1
					from dbo.MMItemBase
					where	NCodeName = @NCodeName --and 
							--NCodeClassID = 3
				end
				else
				begin
					select 1
					from dbo.MMItemBase
					where	NCodeName = @NCodeName and
							--NCodeClassID = 3 and
							NCodeItemID<>@NCodeItemID
				end
";

            // Only the row count is used: any matching row returns true, and no matching row
            // returns false.
            if (ExecuteQuery(args, mySql, tsParams).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// 更新货品的扩展属性过滤字段
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        /// <param name="UseItemAttrib1"></param>
        /// <param name="UseItemAttrib2"></param>
        /// <param name="UseItemAttrib3"></param>
        /// <param name="UseItemAttrib4"></param>
        /// <param name="UseItemAttrib5"></param>
        /// <param name="UseItemAttrib6"></param>
        public void UpdateUseItemAttribs(DALExecuteArgs args, t_BigID NCodeItemID, t_Bool UseItemAttrib1, t_Bool UseItemAttrib2, t_Bool UseItemAttrib3, t_Bool UseItemAttrib4, t_Bool UseItemAttrib5, t_Bool UseItemAttrib6)
        {
            TSDbParameterCollection tsParams;
            string mySql;
            
            tsParams = new TSDbParameterCollection();
            tsParams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            tsParams.Add(new TSDbParameter("UseItemAttrib1", UseItemAttrib1));
            tsParams.Add(new TSDbParameter("UseItemAttrib2", UseItemAttrib2));
            tsParams.Add(new TSDbParameter("UseItemAttrib3", UseItemAttrib3));
            tsParams.Add(new TSDbParameter("UseItemAttrib4", UseItemAttrib4));
            tsParams.Add(new TSDbParameter("UseItemAttrib5", UseItemAttrib5));
            tsParams.Add(new TSDbParameter("UseItemAttrib6", UseItemAttrib6));
            
            // All six UseItemAttrib columns are overwritten together, so each flag must carry its
            // intended value even when only one of them is changing.
            mySql = @"
update dbo.MMItemBase
set UseItemAttrib1 = @UseItemAttrib1,
    UseItemAttrib2 = @UseItemAttrib2,
    UseItemAttrib3 = @UseItemAttrib3,
    UseItemAttrib4 = @UseItemAttrib4,
    UseItemAttrib5 = @UseItemAttrib5,
    UseItemAttrib6 = @UseItemAttrib6
where NCodeItemID = @NCodeItemID
";
            
            ExecuteNonQuery(args, CommandType.Text, mySql, tsParams, true);
        }
        
        /// <summary>
        /// 获取联系单关联表体
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID">门扇发货单</param>
        /// <param name="NCodeItemIDList">查询货品编号串</param>
        /// <param name="DtStockBillDetail">联系单-库存单据</param>
        /// <param name="DTDoorDetail">联系单-门扇发货单</param>
        public void GetContactTables(DALExecuteArgs args, t_BigID SessionID, t_nDesc NCodeItemIDList, out t_Table DtStockBillDetail, out t_Table DTDoorDetail, out t_Table DTDoorDetailCustomer, out t_Table DTPurchaseOrderDetail)
        {
            TSDbParameterCollection tsParams;
            string mySql, strItemID;

            // C# requires out parameters to be assigned; each one is set to its default here
            // before being filled from a query below.
            DtStockBillDetail = default(t_Table);
            DTDoorDetail = default(t_Table);
            DTDoorDetailCustomer = default(t_Table);
            DTPurchaseOrderDetail = default(t_Table);

            //创建参数
            tsParams = new TSDbParameterCollection();
            tsParams.Add(new TSDbParameter("SessionID", SessionID));
            tsParams.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // The ID list is concatenated into the SQL text instead of being bound, so it is
            // reduced to plain integers first. For example, "12, 7,abc" becomes "12,7". A null or
            // empty list leaves the WHERE clause off, so all four tables come back unfiltered.
            strItemID = ToSafeIdList(NCodeItemIDList.Value);

            // The same ID list filters ItemNCodeID in the stock bill and purchase order details,
            // and ChildItemNCodeID in both door detail tables.
            mySql = @"select * from dbo.IMStockBillDetail " + (string.IsNullOrEmpty(strItemID) ? "" : (" where ItemNCodeID in (" + strItemID + ")"));

            DtStockBillDetail.SetValueWithObject(ExecuteQuery(args, mySql, tsParams));

            mySql = "select * from dbo.MMBOMDoorDetail " + (string.IsNullOrEmpty(strItemID) ? "" : (" where ChildItemNCodeID in (" + strItemID + ")"));

            DTDoorDetail.SetValueWithObject(ExecuteQuery(args, mySql, tsParams));

            mySql = "select * from dbo.MMBOMDoorDetailCustomer " + (string.IsNullOrEmpty(strItemID) ? "" : (" where ChildItemNCodeID in (" + strItemID + ")"));

            DTDoorDetailCustomer.SetValueWithObject(ExecuteQuery(args, mySql, tsParams));

            mySql = "select * from dbo.PMPurchaseOrderDetail " + (string.IsNullOrEmpty(strItemID) ? "" : (" where ItemNCodeID in (" + strItemID + ")"));

            DTPurchaseOrderDetail.SetValueWithObject(ExecuteQuery(args, mySql, tsParams));
        }

        /// <summary>
        /// 将货品编号串整理为仅含数字编号的列表
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSafeIdList(string value)
        {
            List<string> ids;
            long id;

            // A null or empty input is returned unchanged so the caller can detect it with
            // string.IsNullOrEmpty and skip the filter entirely.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            ids = new List<string>();
            foreach (string part in value.Split(','))
            {
                // Each comma-separated part is trimmed and parsed as a long, and anything that
                // fails to parse is dropped. The number is re-emitted through ToString, so " +007"
                // becomes "7"; duplicates are kept.
                if (long.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }

            // When no part parses, "null" is returned, which keeps the IN clause syntactically
            // valid while matching no rows.
            return ids.Count == 0 ? "null" : string.Join(",", ids);
        }

        /// <summary>
        /// 验证所选系列等级是否存在
        /// </summary>
        /// <param name="args"></param>
        /// <param name="MeterialSeriesNCodeName"></param>
        /// <returns></returns>
        public DataTable ExistsSeries(DALExecuteArgs args, t_nDesc MeterialSeriesNCodeName, t_ID NCodeClassID)
        {
            TSDbParameterCollection tsParams;
            string mySql;

            //创建参数
            tsParams = new TSDbParameterCollection();
            tsParams.Add(new TSDbParameter("MeterialSeriesNCodeName", MeterialSeriesNCodeName));
            tsParams.Add(new TSDbParameter("NCodeClassID", NCodeClassID));

            //创建SQL
            mySql = @"
				select  NCodeItemID
                from    dbo.BDNCode
                where   NCodeName = @MeterialSeriesNCodeName and
                        NCodeClassID = @NCodeClassID
";

            // Returns the NCodeItemID of every BDNCode entry in the given class with exactly this
            // name. An empty table means the series does not exist, and more than one row is
            // possible.
            return ExecuteQuery(args, mySql, tsParams);
        }
        
        /// <summary>
        /// 验证货品物料是否已存在
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeName"></param>
        /// <param name="ItemType"></param>
        /// <returns></returns>
        public DataTable ExistsItemBase(DALExecuteArgs args, t_nDesc ItemNCodeName, t_Status ItemType)
        {
            TSDbParameterCollection tsParams;
            string mySql;
        
            //创建参数
            tsParams = new TSDbParameterCollection();

            tsParams.Add(new TSDbParameter("ItemNCodeName", ItemNCodeName));
            // Unlike VerifyIfExists, the name is bound as given, without full-width conversion,
            // and must match together with ItemType.
            tsParams.Add(new TSDbParameter("ItemType", ItemType));
            
            //创建SQL
            mySql = @"
				select  *
                from    dbo.MMItemBase i
                where   i.NCodeName = @ItemNCodeName and
                        i.ItemType = @ItemType
";
            
            return ExecuteQuery(args, mySql, tsParams);
        }
        
        /// <summary>
        /// 据货品编码判断是否已存在
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCode"></param>
        /// <param name="NCodeClassID"></param>
        /// <param name="ItemType"></param>
        /// <returns></returns>
        public DataTable ExistsItemBaseByCode(DALExecuteArgs args, t_nDesc NCode, t_Status NCodeClassID, t_Status ItemType)
        {
            TSDbParameterCollection tsParams;
            string mySql;
        
            //创建参数
            tsParams = new TSDbParameterCollection();

            tsParams.Add(new TSDbParameter("NCode", NCode));
            tsParams.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            // NCodeClassID is compared on the BDNCode side of the join, while NCode and ItemType
            // are compared on MMItemBase.
            tsParams.Add(new TSDbParameter("ItemType", ItemType));
            
            //创建SQL
            mySql = @"
				select  i.*, b.Description
                from    dbo.BDNCode b
                    inner join dbo.MMItemBase i on
                        b.NCodeItemID = i.NCodeItemID
                where   i.NCode = @NCode and
                        b.NCodeClassID = @NCodeClassID and 
                        i.ItemType = @ItemType
";
            
            // Each row carries all item columns plus Description from BDNCode; an empty table
            // means no item has this code in that class and type.
            return ExecuteQuery(args, mySql, tsParams);
        }
        
        /// <summary>
        /// 据货品属性，数量判断是否有其它单据已使用此库存，是，则不允许此修改
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="ItemAttrib1"></param>
        /// <param name="ItemAttrib2"></param>
        /// <param name="ItemAttrib3"></param>
        /// <param name="ItemAttrib4"></param>
        /// <param name="ItemAttrib5"></param>
        /// <param name="ItemAttrib6"></param>
        /// <returns></returns>
        public DataTable GetStockBillDetailByAttrib(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            TSDbParameterCollection tsParams;
            string mySql;
            
            tsParams = new TSDbParameterCollection();
            
            tsParams.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            tsParams.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            tsParams.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            tsParams.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            tsParams.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            tsParams.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            tsParams.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            
            // isnull maps NULL to 0 for the three numeric attributes and to '' for the three text
            // attributes, so a NULL column matches a NULL parameter. As a result, a stored NULL
            // ItemAttrib1 also matches a parameter of 0, and a stored NULL ItemAttrib4 matches ''.
            mySql = @"
select 1 from dbo.IMStockBillDetail
where ItemNCodeID = @ItemNCodeID 
and isnull(ItemAttrib1,0)=isnull(@ItemAttrib1,0) 
and isnull(ItemAttrib2,0)=isnull(@ItemAttrib2,0) 
and isnull(ItemAttrib3,0)=isnull(@ItemAttrib3,0) 
and isnull(ItemAttrib4,'')=isnull(@ItemAttrib4,'') 
and isnull(ItemAttrib5,'')=isnull(@ItemAttrib5,'') 
and isnull(ItemAttrib6,'')=isnull(@ItemAttrib6,'')
";
            
            // Any returned row means stock bill details already hold this item with exactly this
            // attribute combination.
            return ExecuteQuery(args, mySql, tsParams);
        }

        /// <summary>
        /// 更新物料系列
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="MeterialSeriesNCodeID"></param>
        public void TransferMeterial(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID MeterialSeriesNCodeID)
        {
            TSDbParameterCollection tsParams;
            string mySql;

            //创建参数
            tsParams = new TSDbParameterCollection();

            tsParams.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            tsParams.Add(new TSDbParameter("MeterialSeriesNCodeID", MeterialSeriesNCodeID));

            //创建SQL
            mySql = @"
update dbo.MMItemBase
set MeterialSeriesNCodeID = @MeterialSeriesNCodeID
where NCodeItemID = @ItemNCodeID
";

            // Only MeterialSeriesNCodeID of the single item row is changed; when the item ID
            // matches no row, nothing is updated.
            ExecuteNonQuery(args, CommandType.Text, mySql, tsParams, true);
        }

        /// <summary>
        /// 验证货品编号是否已使用
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        /// <returns></returns>
        public bool VerifyNCodeIsLeaf(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            TSDbParameterCollection tsParams;
            string mySql;
            
            //创建参数
            tsParams = new TSDbParameterCollection();
            tsParams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));

            //创建SQL
            mySql = @"
select  1
from    dbo.BDNCode
where   ParentNCodeItemID = @NCodeItemID
";

            // The check looks for children, not for the node itself: any BDNCode row whose parent
            // is this ID makes the result false. An ID with no children, including one that does
            // not exist at all, returns true.
            if (ExecuteQuery(args, mySql, tsParams).Rows.Count > 0)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}

using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALIM;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLIM
{
    /// <summary>
    /// 库存期初 (BLLBalWarehouse's data access, created by name by DALFactoryIM): the new stock manager hides an item of
    /// given attributes by marking its preset row (dbo.MMItemCompany.IsHidden), making one when the item has none; its
    /// hide list (dbo.IMHiddenItemQuery) reads the marked rows. The new stock manager's delete (41001) removes a
    /// balance of no stock. The balance list and colours read queries no file shows; those members refuse.
    /// </summary>
    public class DALBalWarehouse : IDALBalWarehouse
    {
        private const string ItemMatch = @"ItemNCodeID = @ItemNCodeID and isnull(ItemAttrib1, 0) = isnull(@ItemAttrib1, 0)
	and isnull(ItemAttrib2, 0) = isnull(@ItemAttrib2, 0) and isnull(ItemAttrib3, 0) = isnull(@ItemAttrib3, 0)
	and isnull(ItemAttrib4, '') = isnull(@ItemAttrib4, '') and isnull(ItemAttrib5, '') = isnull(@ItemAttrib5, '')
	and isnull(ItemAttrib6, '') = isnull(@ItemAttrib6, '')";

        /// <summary>
        /// Hides the item: with a table named, its preset rows are marked and counts is how many; without (the client's
        /// second call when none was marked), a hidden preset row is made and counts is 1.
        /// </summary>
        public void Hidden(DALExecuteArgs args, t_BigID ItemNCodeID, t_Status ItemType, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc TableName, ref t_NumCode counts)
        {
            TSDbParameterCollection parameters = ItemParameters(args, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6);
            string sql = string.IsNullOrEmpty(TableName.Value) ? @"
insert dbo.MMItemCompany ( ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, IsHidden, ChangedBy, ChangeTime )
values ( @ItemNCodeID, @ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6, 1, @LoginName, getdate() )
set @counts = @@rowcount
" : @"
update dbo.MMItemCompany
set IsHidden = 1, ChangedBy = @LoginName, ChangeTime = getdate()
where " + ItemMatch + @"
set @counts = @@rowcount
";
            counts = Execute(args, sql, parameters);
        }

        /// <summary>Shows the item again: its preset rows lose the mark; counts is how many.</summary>
        public void unHidden(DALExecuteArgs args, t_BigID ItemNCodeID, t_Status ItemType, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc TableName, ref t_NumCode counts)
        {
            TSDbParameterCollection parameters = ItemParameters(args, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6);
            string sql = @"
update dbo.MMItemCompany
set IsHidden = 0, ChangedBy = @LoginName, ChangeTime = getdate()
where " + ItemMatch + @"
set @counts = @@rowcount
";
            counts = Execute(args, sql, parameters);
        }

        /// <summary>The hidden items of the kind that the filters match (the series filter: the view holds no series).</summary>
        public DataTable GetHiddenMMItemCompany(DALExecuteArgs args, t_Status ItemType
        , t_nDesc ItemNCodeFilter, t_nDesc ItemNCodeNameFilter, t_Qty ItemAttrib1Filter, t_Qty ItemAttrib2Filter,
            t_Qty ItemAttrib3Filter, t_nDesc ItemAttrib4Filter, t_nDesc ItemAttrib6Filter, t_nDesc MeterialSeriesNCodeNameFilter,
            t_nDesc ItemModelFilter)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ItemType", ItemType));
            parameters.Add(new TSDbParameter("ItemNCodeFilter", ItemNCodeFilter));
            parameters.Add(new TSDbParameter("ItemNCodeNameFilter", ItemNCodeNameFilter));
            parameters.Add(new TSDbParameter("ItemAttrib1Filter", ItemAttrib1Filter));
            parameters.Add(new TSDbParameter("ItemAttrib2Filter", ItemAttrib2Filter));
            parameters.Add(new TSDbParameter("ItemAttrib3Filter", ItemAttrib3Filter));
            parameters.Add(new TSDbParameter("ItemAttrib4Filter", ItemAttrib4Filter));
            parameters.Add(new TSDbParameter("ItemAttrib6Filter", ItemAttrib6Filter));
            parameters.Add(new TSDbParameter("ItemModelFilter", ItemModelFilter));
            // an unset number filter comes as 0 (the pages' convention), an unset text one as empty
            return DBHelper.ExecuteQueryUnCommitted(args, @"
select * from dbo.IMHiddenItemQuery
where ( @ItemType is null or ItemType = @ItemType )
	and ItemNCode like '%' + isnull(@ItemNCodeFilter, '') + '%' and ItemNCodeName like '%' + isnull(@ItemNCodeNameFilter, '') + '%'
	and ( isnull(@ItemAttrib1Filter, 0) = 0 or ItemAttrib1 = @ItemAttrib1Filter ) and ( isnull(@ItemAttrib2Filter, 0) = 0 or ItemAttrib2 = @ItemAttrib2Filter )
	and ( isnull(@ItemAttrib3Filter, 0) = 0 or ItemAttrib3 = @ItemAttrib3Filter )
	and isnull(ItemAttrib4, '') like '%' + isnull(@ItemAttrib4Filter, '') + '%' and isnull(ItemAttrib6, '') like '%' + isnull(@ItemAttrib6Filter, '') + '%'
	and isnull(ItemModel, '') like '%' + isnull(@ItemModelFilter, '') + '%'", parameters);
        }

        /// <summary>The hidden items of every kind.</summary>
        public DataTable GetHiddenMMItemCompany4NewStock(DALExecuteArgs args
        , t_nDesc ItemNCodeFilter, t_nDesc ItemNCodeNameFilter, t_Qty ItemAttrib1Filter, t_Qty ItemAttrib2Filter,
            t_Qty ItemAttrib3Filter, t_nDesc ItemAttrib4Filter, t_nDesc ItemAttrib6Filter, t_nDesc MeterialSeriesNCodeNameFilter,
            t_nDesc ItemModelFilter)
        {
            return GetHiddenMMItemCompany(args, new t_Status(), ItemNCodeFilter, ItemNCodeNameFilter, ItemAttrib1Filter, ItemAttrib2Filter,
                ItemAttrib3Filter, ItemAttrib4Filter, ItemAttrib6Filter, MeterialSeriesNCodeNameFilter, ItemModelFilter);
        }

        private static TSDbParameterCollection ItemParameters(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            parameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            parameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            parameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            parameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            parameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            parameters.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            parameters.Add(new TSDbParameter("counts", new t_ID(), true));
            return parameters;
        }

        private static t_NumCode Execute(DALExecuteArgs args, string sql, TSDbParameterCollection parameters)
        {
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
            return new t_NumCode(Convert.ToString(parameters["counts"].Value));
        }

        public DataTable GetMMItemCompany(DALExecuteArgs args, t_Status ItemType
        , t_nDesc ItemNCodeFilter, t_nDesc ItemNCodeNameFilter, t_Qty ItemAttrib1Filter, t_Qty ItemAttrib2Filter,
            t_Qty ItemAttrib3Filter, t_nDesc ItemAttrib4Filter, t_nDesc ItemAttrib6Filter, t_nDesc MeterialSeriesNCodeNameFilter,
            t_nDesc ItemModelFilter, t_BigID WarehouseNCodeID)
        {
            throw new NotSupportedException("The stock balance list is not available here: its query is in no file (the new stock manager reads select type 1014523).");
        }

        public DataTable GetAllColor(DALExecuteArgs args)
        {
            throw new NotSupportedException("The colour list is not available: its table is in no file.");
        }

        public DataTable GetUsedColor(DALExecuteArgs args, t_nDesc ItemNCodeIDStr)
        {
            throw new NotSupportedException("The colour list is not available: its table is in no file.");
        }

        public bool IMBalWarehouse_ExistBill(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc ItemBatch)
        {
            throw new NotSupportedException("A balance's bill check is not available: no query for it exists.");
        }

        /// <summary>The new stock manager's delete (41001): the item's balance row in the warehouse.</summary>
        public void IMBalWarehouse_Delete(DALExecuteArgs args, t_BigID WarehouseNCodeID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            TSDbParameterCollection parameters = ItemParameters(args, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6);
            parameters.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
            Execute(args, "delete dbo.IMBalWarehouse where WarehouseNCodeID = @WarehouseNCodeID and " + ItemMatch + " set @counts = @@rowcount", parameters);
        }

        /// <summary>With the balance row, the item's location balances of no stock (dbo.IMBalLocation).</summary>
        public void IMBalWarehouse_DeleteLocation(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            Execute(args, "delete dbo.IMBalLocation where isnull(PureQtyBal, 0) = 0 and " + ItemMatch + " set @counts = @@rowcount",
                ItemParameters(args, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6));
        }

        /// <summary>With the balance row, the item's total balance (dbo.IMBalItem) when it holds no stock.</summary>
        public void IMBalWarehouse_DeleteItem(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3,
            t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6)
        {
            Execute(args, "delete dbo.IMBalItem where isnull(PureQtyBal, 0) = 0 and " + ItemMatch + " set @counts = @@rowcount",
                ItemParameters(args, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6));
        }

        public void IMBalWarehouse_GetItemNCode(DALExecuteArgs args, t_BigID ItemNCodeID, ref t_NumCode ItemNCode)
        {
            throw new NotSupportedException("A balance's item code is not available: no query for it exists.");
        }

        public void IMBalWarehouse_Get(DALExecuteArgs args, t_BigID BalStockWarehouseID, ref t_BigID ItemNCodeID, ref t_Qty ItemAttrib1, ref t_Qty ItemAttrib2,
            ref t_Qty ItemAttrib3, ref t_nDesc ItemAttrib4, ref t_nDesc ItemAttrib5, ref t_nDesc ItemAttrib6,
            ref t_nDesc ItemBatch, ref t_Qty PureQtyBal, ref t_Qty SndPureQtyBal, ref t_Qty TotalLockQty, ref t_Qty SndTotalLockQty,
            ref t_BigID WarehouseNCodeID)
        {
            throw new NotSupportedException("A balance is not available: no query for it exists.");
        }

        public void IMBalWarehouse_Get(DALExecuteArgs args, t_BigID WarehouseNCodeID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_nDesc ItemBatch, ref t_Qty PureQtyBal, ref t_Qty SndPureQtyBal, ref t_Qty TotalLockQty, ref t_Qty SndTotalLockQty,
            ref t_Bool IsLockRate)
        {
            // the delete's check (41001): the row's stock in both units; no file holds locked quantities, and the item's
            // locked rate says which unit counts
            TSDbParameterCollection parameters = ItemParameters(args, ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6);
            parameters.Add(new TSDbParameter("WarehouseNCodeID", WarehouseNCodeID));
            parameters.Add(new TSDbParameter("ItemBatch", ItemBatch));
            DataTable found = DBHelper.ExecuteQueryUnCommitted(args, @"
select PureQtyBal, SndPureQtyBal, ( select ItemIsLockRate from dbo.MMItemBase where NCodeItemID = @ItemNCodeID ) as IsLockRate
from dbo.IMBalWarehouse
where WarehouseNCodeID = @WarehouseNCodeID and isnull(ItemBatch, '') = isnull(@ItemBatch, '') and " + ItemMatch, parameters);
            if (found.Rows.Count == 0) return;
            PureQtyBal.SetValueWithObject(found.Rows[0]["PureQtyBal"]);
            SndPureQtyBal.SetValueWithObject(found.Rows[0]["SndPureQtyBal"]);
            IsLockRate.SetValueWithObject(found.Rows[0]["IsLockRate"]);
        }
    }
}

/*
 * Runs inline T-SQL batches against the BOM door tables for one BOM header, door header or item.
 * Each method builds its own SQL text and a fresh parameter collection whose names match the @
 * placeholders in that text. It then hands both, with the caller's args, to the base class's
 * ExecuteNonQuery, ExecuteQuery or ExecuteScalar helper. No fields are kept between calls, so the
 * methods can be called in any order. Reads come back as the DataTable cast from ExecuteQuery, and
 * the two Verify methods reduce a scalar or output value to a bool.
 */
using System;
using ZENROVIO.IDALMM;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.DataLibrary;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;


namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMBOMHeaderCal : IDALMMBOMHeaderCal
    {
        #region IDALMMBOMHeaderCal 成员
        /// <summary>
        /// Clears the calculated rows of one BOM header before it is recalculated. MMBOMDetail and
        /// MMBOMDoorFormulaValue are deleted on every call, while MMBOMDoorDetailCustomer is
        /// deleted only when IsReCal is 1. Because of the isnull in the batch, IsReCal 0 or null
        /// keeps the customer rows and only the other two tables are emptied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID, t_Status IsReCal)
        {
            TSDbParameterCollection prams = null;
            #region 代码

            string strsql = @" 
delete	dbo.MMBOMDetail
where	BOMHeaderID = @BOMHeaderID

delete	dbo.MMBOMDoorFormulaValue
where	BOMHeaderID = @BOMHeaderID

if	isnull(@IsReCal,0) =1 
begin
	delete	dbo.MMBOMDoorDetailCustomer
	where	BOMHeaderID = @BOMHeaderID
    -- 清空玻璃总数-未知有什么用
    --update es
    --set GlassTotalQty =0
    --from dbo.EXSMInvoiceDetail es 
	 --   inner join dbo.SMInvoiceDetail sd on
	--	    es.InvoiceDetailID = sd.InvoiceDetailID
    --where sd.BOMHeaderID = @BOMHeaderID

end
";

            // Both values are bound even when IsReCal is not 1, because the batch text refers to
            // @IsReCal in every case.
            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            prams.Add(new TSDbParameter("IsReCal", IsReCal));

            #endregion
            ExecuteNonQuery(args, CommandType.Text, strsql, prams);

        }

        /// <summary>
        /// Removes a single customer detail row by its own key, unlike DeleteDetailCustomer, which
        /// works on every row of a header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteDetailCustomerByAutoID(DALExecuteArgs args, t_BigID BOMCustomerAutoID)
        {
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @" 

	delete	dbo.MMBOMDoorDetailCustomer
	where	BOMCustomerAutoID = @BOMCustomerAutoID

";
            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("BOMCustomerAutoID", BOMCustomerAutoID));

            #endregion
            ExecuteNonQuery(args, CommandType.Text, strsql, prams);

        }

        /// <summary>
        /// 变形计算计算时弹出 全部的库窗口时用-选几
        /// </summary>
        /// <param name="args"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowSelectLibrary(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName)
        {
            TSDbParameterCollection prams = null;
            #region 代码
            // The collection stays empty; neither SessionID nor LoginName is added to it.
            prams = new TSDbParameterCollection();
            // The batch does nothing but raise a server error with severity 11 and return, so
            // running it reports an error to the caller instead of reading or writing rows.
            string strsql = @"
raiserror( 80000, 11, 1, 66144 ) with seterror
return

";
            #endregion
            ExecuteNonQuery(args, CommandType.Text, strsql, prams, false);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VerifyExistsMMBOMDoorDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            // Tells whether a header has any customer detail rows.
            TSDbParameterCollection prams = null;
            #region 代
            string strsql = @" 

	select 1
	from dbo.MMBOMDoorDetailCustomer
	where	BOMHeaderID = @BOMHeaderID

";
            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            #endregion
            // When rows exist, the first value returned is 1 and the result is true. If the helper
            // returns a null reference because nothing matched, Convert.ToInt32 gives 0 and the
            // result is false.
            if (Convert.ToInt32(ExecuteScalar(args, strsql, prams)) > 0)
            {
                return true;
            }

            return false;

        }
        /// <summary>
        /// Looks up door headers by the item's code name through BDNCode. Both sides are
        /// right-trimmed, so a name padded with trailing spaces still matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetBOMDoorHeaderByItem(DALExecuteArgs args, t_nDesc ItemNCodeName)
        {
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @" 
	            select *
	            from dbo.MMBOMDoorHeader h
                    inner join dbo.BDNCode n on
                        n.NCodeItemID = h.ItemNCodeID
	            where	rtrim(n.NCodeName) = rtrim(@ItemNCodeName)
";


            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("ItemNCodeName", ItemNCodeName));
            #endregion

            return (DataTable)ExecuteQuery(args, strsql, prams);
        }
        /// <summary>
        /// Same name lookup, but joined through MMItemBase instead of BDNCode, and it returns only
        /// the two ID columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetBOMDoorHeaderByItemFew(DALExecuteArgs args, t_nDesc ItemNCodeName)
        {
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @" 
	            select h.BOMDoorHeaderID,h.ItemNCodeID
	            from dbo.MMBOMDoorHeader h
                    inner join dbo.MMItemBase n on
                        n.NCodeItemID = h.ItemNCodeID
	            where	rtrim(n.NCodeName) = rtrim(@ItemNCodeName)
";


            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("ItemNCodeName", ItemNCodeName));
            #endregion

            return (DataTable)ExecuteQuery(args, strsql, prams);
        }
        /// <summary>
        /// Looks up by item ID. The inner join to MMItemBase drops any door header whose item row
        /// is absent, and select * returns the columns of both tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetBOMDoorHeaderByItem(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @" 
	            select *
	            from dbo.MMBOMDoorHeader h
                    inner join dbo.MMItemBase n on
                        n.NCodeItemID = h.ItemNCodeID
	            where	h.ItemNCodeID = @ItemNCodeID
";

            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            #endregion

            return (DataTable)ExecuteQuery(args, strsql, prams);
        }
        /// <summary>
        /// Lightest variant: no join, only BOMDoorHeaderID for the given item ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetBOMDoorHeaderByItemFew(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @" 
	            select h.BOMDoorHeaderID
	            from dbo.MMBOMDoorHeader h
	            where	h.ItemNCodeID = @ItemNCodeID
";

            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            #endregion

            return (DataTable)ExecuteQuery(args, strsql, prams);
        }
        /// <summary>
        /// Because of the inner join, a code row with no matching BDGTFittings row yields an empty
        /// table, even when the code itself exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetFittings(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @" 
	            select *
	            from dbo.BDNCode n
                    inner join dbo.BDGTFittings f on
                        n.NCodeItemID = f.NCodeItemID
	            where	n.NCodeItemID = @NCodeItemID and
                        NCodeClassID = 2062
";

            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            #endregion

            return (DataTable)ExecuteQuery(args, strsql, prams);
        }

        /// <summary>
        /// Returns every column of the header row; an unknown ID gives an empty table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetBOMHeader(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @" 
	            select *
	            from dbo.MMBOMHeader
	            where BOMHeaderID = @BOMHeaderID
";

            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            #endregion

            return (DataTable)ExecuteQuery(args, strsql, prams);
        }
        /// <summary>
        /// Returns only the door header ID linked to the BOM header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetBOMHeaderFew(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @" 
	            select h.BOMDoorHeaderID
	            from dbo.MMBOMHeader h
	            where h.BOMHeaderID = @BOMHeaderID
";

            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            #endregion

            return (DataTable)ExecuteQuery(args, strsql, prams);
        }
        /// <summary>
        /// Deletes only the customer rows flagged IsCreateFromParent = 1. Rows entered directly on
        /// this header are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteGTBOMDoorDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection prams = null;

            #region 代码
            string strsql = @" 
	            delete
	            from dbo.MMBOMDoorDetailCustomer
	            where BOMHeaderID = @BOMHeaderID and
                        IsCreateFromParent = 1
";
            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            #endregion

            ExecuteNonQuery(args, CommandType.Text, strsql, prams);

        }

        /// <summary>
        /// Returns the customer detail rows owned by this header through BOMHeaderID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetBOMDoorDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @" 
	            select *
	            from dbo.MMBOMDoorDetailCustomer
	            where	BOMHeaderID = @BOMHeaderID
";
            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            #endregion

            return (DataTable)ExecuteQuery(args, strsql, prams);
        }
        /// <summary>
        /// Matches on ChildBOMHeaderID rather than BOMHeaderID. It returns rows of other headers
        /// that point to this header as their child, not this header's own rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetParentBOMDoorDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @" 
	            select *
	            from dbo.MMBOMDoorDetailCustomer
	            where	ChildBOMHeaderID = @BOMHeaderID
";
            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            #endregion

            return (DataTable)ExecuteQuery(args, strsql, prams);
        }
        /// <summary>
        /// Returns the header's parameter values with the right-trimmed ParmCodeContent of each
        /// parameter. Because of the inner join, values whose parameter row is missing are left
        /// out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetBOMParmValue(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @" 
	            select v.*,rtrim(p.ParmCodeContent) as ParmCodeContent
	            from dbo.MMBOMHeaderParmValue v
                    inner join dbo.MMBOMDoorParm p on
                        p.BOMDoorParmID = v.BOMDoorParmID
	            where	BOMHeaderID = @BOMHeaderID
";

            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
            #endregion

            return (DataTable)ExecuteQuery(args, strsql, prams);
        }

        /// <summary>
        /// 判断是否需要重新计算
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VerifyIfReCalculate(DALExecuteArgs args, t_BigID BOMDoorHeaderID)
        {
            // Filled from the output parameter once the batch has run.
            t_Bool Recalculate = new t_Bool();
            TSDbParameterCollection prams = null;
            #region 代码
            // A detail row counts as uncalculated when the left join finds no formula row for it.
            // For example, with three details and formula rows for only two of them, the exists
            // test is true and @Recalculate becomes 1.
            string strsql = @" 
	            declare @DetailCount        t_ID
                declare @FormulaCount       t_ID

                if exists(select 1
                from dbo.MMBOMDoorDetail d
                    left outer join dbo.MMBOMDoorDetailFormu f on
                        d.BomDetailID = f.BomDetailID
                where d.BOMDoorHeaderID = @BOMDoorHeaderID and
                        f.BomDetailID is null)
                begin
                    set @Recalculate = 1
                end
                else
                begin
                    set @Recalculate = 0
                end

";

            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            // The batch sets @Recalculate itself, so it is bound as an output parameter and its
            // value is read back from the collection afterwards.
            prams.Add(new TSDbParameter("Recalculate", Recalculate, true));

            #endregion

            // The scalar return value is ignored; only the side effect on the output parameter is
            // used.
            ExecuteScalar(args, strsql, prams);
            Recalculate.SetValueWithObject(((TSDbParameter)prams["Recalculate"]).Value);

            // A null output counts as false, as does any value other than 1.
            if (Recalculate.Value.HasValue && Recalculate.Value.Value == 1)
            {
                return true;
            }

            return false;

        }


        /// <summary>
        /// 查找图档 是否存在 
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetItemInfoByName(DALExecuteArgs args, t_nDesc ItemNCodeName)
        {
            // The left join keeps an item even when it has no door header, and BOMDoorHeaderID is
            // then null. An item with several door headers returns one row per header. Only the
            // column is trimmed, not the parameter.
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @" 
select  i.*, h.BOMDoorHeaderID 
from    dbo.MMItemBase i
    left outer join dbo.MMBOMDoorHeader h on
        h.ItemNCodeID = i.NCodeItemID
where   rtrim(i.NCodeName) = @ItemNCodeName
";

            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("ItemNCodeName", ItemNCodeName));
            #endregion

            return (DataTable)ExecuteQuery(args, strsql, prams);
        }

        /// <summary>
        /// 查找图档 是否存在 
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetItemInfoByName(DALExecuteArgs args, t_nDesc ItemNCodeName, t_Status ItemType)
        {
            // Filters on ItemType as well as the name and has no join, so door header IDs are not
            // included.
            TSDbParameterCollection prams = null;
            #region 代码
            string strsql = @"
select  * 
from    dbo.MMItemBase i
where   rtrim(i.NCodeName) = @ItemNCodeName and i.ItemType=@ItemType
";

            prams = new TSDbParameterCollection();
            prams.Add(new TSDbParameter("ItemNCodeName", ItemNCodeName));
            prams.Add(new TSDbParameter("ItemType", ItemType));
            #endregion

            return (DataTable)ExecuteQuery(args, strsql, prams);
        }



        #endregion


    }
}

/*
 * Data-access methods for item master rows, the code tree and stock bill detail, each built the
 * same way: collect named parameters, build a SQL text, then run it through the inherited
 * ExecuteQuery or ExecuteNonQuery with the caller's execution arguments. Read methods return a
 * DataTable, or a bool for the name check. Two methods write. UpdateItemPropertyFullName rebuilds
 * the category-path full name of every item under a code node in one SQL batch.
 * BLLMMItemBase_UpdateItemType4BOMDoorHeader sets a single item's type. No state is kept between
 * calls.
 */
using DWPUB = CYSAREX.DWPUB;
using System.Linq;

namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMItemBase : IDALMM.IDALMMItemBase
    {

        /// <summary>
        /// select i.NCodeItemID, i.NCodeName from dbo.MMItemBase i where i.ItemPropertyNCodeID01 = @NCodeItemID
        /// </summary>
        ///	<param name="args">执行环境参数</param>
        ///	<param name="NCodeItemID"></param>
        ///	returns：资料集
        public System.Data.DataTable GetChildrenByItemPropertyNCodeID01(DALProfile.DALExecuteArgs args
		, DWPUB.BLL.t_BigID NCodeItemID)
        {
			#region ==建立参数==

			DALProfile.TSDbParameterCollection paramCol= null;
			paramCol = new DALProfile.TSDbParameterCollection();
            // The name "NCodeItemID" binds to @NCodeItemID in the query; the rows returned are
            // items whose first property code is this node, so only direct members are found, not
            // those of sub-nodes.
            paramCol.Add(new DALProfile.TSDbParameter("NCodeItemID", NCodeItemID));
			#endregion
			
			#region ==执行SQL==
			string sql = "\r\n" +
			"select  i.NCodeItemID, i.NCodeName \r\n" +
			"from    dbo.MMItemBase i\r\n" +
			"where   i.ItemPropertyNCodeID01 = @NCodeItemID" +
			"";

			
			return this.ExecuteQuery(args, sql, paramCol);

			
			#endregion
        }

       
        /// <summary>
        /// 更新节点下所有物料的 ItemPropertyFullName
        /// </summary>
        ///	<param name="args">执行环境参数</param>
        ///	<param name="NCodeItemID"></param>
        public void UpdateItemPropertyFullName(DALProfile.DALExecuteArgs args
		, DWPUB.BLL.t_BigID NCodeItemID)
        {
			#region ==建立参数==

			DALProfile.TSDbParameterCollection paramCol= null;
			paramCol = new DALProfile.TSDbParameterCollection();
            // The parameter is registered as "ItemNCodeID" because the batch reads @ItemNCodeID,
            // even though the C# argument is named NCodeItemID.
            paramCol.Add(new DALProfile.TSDbParameter("ItemNCodeID", NCodeItemID));
			#endregion
			
			#region ==执行SQL==
			// The batch first collects the node and all its descendants in @counttable. IsSelect
			// marks each row as 0 (just found), 1 (being expanded) or 2 (done). Example: node 10
			// has children 11 and 12, and 11 has child 13. The first pass expands 10, adds 11 and
			// 12, and counts one grandchild. The second pass expands 11 and 12, adds 13, counts
			// zero and stops, leaving 10, 11, 12 and 13. If the node has no children, @count
			// starts at 0 and only the node itself is used.
			string sql = "\r\n" +
			"declare @dtTemp table --初始（游标select）\r\n" +
			"(\r\n" +
			"	NCodeitemID	numeric(38),\r\n" +
			"	ItemPropertyFullName varchar(100)\r\n" +
			")\r\n" +
			"declare @dtTemp1 table --初始（游标select）\r\n" +
			"(\r\n" +
			"	NCodeitemID	numeric(38),\r\n" +
			"	ItemPropertyFullName varchar(100)\r\n" +
			")\r\n" +
			"declare @counttable table --\r\n" +
			"(\r\n" +
			"	NCodeitemID	bigint,\r\n" +
			"	IsSelect int default 0\r\n" +
			")\r\n" +
			"\r\n" +
			"declare \r\n" +
			"@NCodeitemID numeric(38),--物料ID\r\n" +
			"@ItemPropertyFullName1 varchar(100),--物料全称\r\n" +
			"@tNCodeitemID varchar(100),\r\n" +
			"@count int,\r\n" +
			"@count1 varchar(100),\r\n" +
			"@ItemID bigint\r\n" +
			"\r\n" +
			"    set @ItemID=@ItemNCodeID\r\n" +
			"--获取节点内所有ID\r\n" +
			"select @count=count(*) from bdncode where ParentNCodeItemID=@ItemID --14827 14955\r\n" +
			"insert into @counttable(NCodeitemID) values(@ItemID)--14827\r\n" +
			"while @count>0\r\n" +
			"begin\r\n" +
			"	update @counttable set IsSelect=1 where IsSelect=0\r\n" +
			"	\r\n" +
			"	insert into @counttable(NCodeItemID)\r\n" +
			"	select NCodeItemID from BDNcode\r\n" +
			"	where ParentNCodeItemID in (select NCodeItemID from @counttable where IsSelect=1)\r\n" +
			"	\r\n" +
			"	update @counttable set IsSelect=2 where IsSelect=1\r\n" +
			"	select @count=count(*) from bdncode where ParentNCodeItemID in (select NCodeItemID from @counttable where IsSelect=0)\r\n" +
			"\r\n" +
			"end\r\n" +
			"\r\n" +
			"insert @dtTemp(NCodeitemID,ItemPropertyFullName)\r\n" +
			"select NCodeitemID,ItemPropertyFullName from  MMItemBase\r\n" +
			"where ItemPropertyNCodeID01 in (select NCodeitemID from @counttable)--节点内物料ID 14827\r\n" +
			"--select * from @dtTemp\r\n" +
			"\r\n" +
			"declare @cur cursor\r\n" +
			"set @cur=cursor forward_only read_only for select NCodeitemID,ItemPropertyFullName\r\n" +
			"from @dtTemp --order by BillDate \r\n" +
			"\r\n" +
			"--游标\r\n" +
			"open @cur\r\n" +
			"fetch next from @cur into @NCodeitemID,@ItemPropertyFullName1\r\n" +
			"while @@fetch_status=0\r\n" +
			"begin\r\n" +
			"\r\n" +
			"--生成物料类别+物料名称字符串\r\n" +
			"declare @ItemPropertyFullName		varchar(100)\r\n" +
			"declare @ItemPropertyNCodeName		varchar(100)\r\n" +
			"declare @ItemPropertyNCodeID01_t	t_BigID\r\n" +
			"declare @ItemNCodeName varchar(100)\r\n" +
			"declare @VisitedNCodeID		table (NCodeItemID bigint)\r\n" +
			"\r\n" +
			"set @ItemPropertyFullName = ''\r\n" +
			"delete @VisitedNCodeID\r\n" +
			"--set @ItemPropertyNCodeID01_t  =@ItemID -- 10874--14827\r\n" +
			"select @ItemPropertyNCodeID01_t=ItemPropertyNCodeID01 from MMItemBase--根据物料ID查节点ID\r\n" +
			"where NCodeitemID=@NCodeitemID\r\n" +
			"\r\n" +
			"while @ItemPropertyNCodeID01_t is not null\r\n" +
			"begin\r\n" +
			"	if exists (select 1 from @VisitedNCodeID where NCodeItemID = @ItemPropertyNCodeID01_t)\r\n" +
			"		break\r\n" +
			"	insert @VisitedNCodeID(NCodeItemID) values (@ItemPropertyNCodeID01_t)\r\n" +
			"	set @ItemPropertyNCodeName = ''\r\n" +
			"	select @ItemPropertyNCodeName = rtrim(isnull(NCodeName,'')),\r\n" +
			"		@ItemPropertyNCodeID01_t = ParentNCodeItemID\r\n" +
			"	from dbo.BDNCode\r\n" +
			"	where 	NCodeClassID in( 1009,2082) and\r\n" +
			"		NCodeItemID = @ItemPropertyNCodeID01_t\r\n" +
			"	select  @ItemNCodeName=NCodeNameFull\r\n" +
			"	from    dbo.MMItemBase\r\n" +
			"	where   NCodeitemID=@NCodeitemID\r\n" +
			"	\r\n" +
			"	if @ItemPropertyNCodeName<>''\r\n" +
			"	begin\r\n" +
			"		if @ItemPropertyFullName<>''\r\n" +
			"			set @ItemPropertyFullName = '\\'+@ItemPropertyFullName\r\n" +
			"		set @ItemPropertyFullName = @ItemPropertyNCodeName + @ItemPropertyFullName\r\n" +
			"	end\r\n" +
			"end\r\n" +
			"if @ItemPropertyFullName<>''\r\n" +
			"begin\r\n" +
			"	set @ItemPropertyFullName = @ItemPropertyFullName + '\\' + @ItemNCodeName\r\n" +
			"end\r\n" +
			"\r\n" +
			"set @ItemPropertyFullName1=@ItemPropertyFullName\r\n" +
			"\r\n" +
			"update  MMItemBase\r\n" +
			"set ItemPropertyFullName=@ItemPropertyFullName1\r\n" +
			"where NCodeitemID=@NCodeitemID\r\n" +
			"\r\n" +
			"insert @dtTemp1\r\n" +
			"values (@NCodeitemID,@ItemPropertyFullName)\r\n" +
			"\r\n" +
			"fetch next from  @cur into @NCodeitemID,@ItemPropertyFullName\r\n" +
			"end\r\n" +
			"close @cur\r\n" +
			"deallocate @cur" +
			"";
            // The whole batch runs as one text command and returns nothing. The results are
            // written directly into MMItemBase.ItemPropertyFullName.
            this.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, paramCol, true);

			
			#endregion
        }

     	/// <summary>
        /// select 1 from dbo.IMStockBillDetail where ItemNCodeID=@ItemNCodeID
        /// </summary>
        ///	<param name="args">执行环境参数</param>
        ///	<param name="ItemNCodeID"></param>
        ///	returns：资料集
        public System.Data.DataTable GetStockBillDetailByItemNCodeID(DALProfile.DALExecuteArgs args
		, DWPUB.BLL.t_BigID ItemNCodeID)
        {
			#region ==建立参数==

			DALProfile.TSDbParameterCollection paramCol= null;
			paramCol = new DALProfile.TSDbParameterCollection();
            paramCol.Add(new DALProfile.TSDbParameter("ItemNCodeID", ItemNCodeID));
			#endregion
			
			#region ==执行SQL==
			// Returns one constant row per stock bill detail line that references the item.
			// Callers can use the row count to tell whether the item appears in any stock bill.
			string sql = "\r\n" +
			"select 1\r\n" +
			"from dbo.IMStockBillDetail\r\n" +
			"where ItemNCodeID = @ItemNCodeID\r\n" +
			"" +
			"";

			
			return this.ExecuteQuery(args, sql, paramCol);

			
			#endregion
        }

     	/// <summary>
        /// select 1 from dbo.BDNCode where NCodeClassID = 1008 and NCodeName = @ItemAttrib4
        /// </summary>
        ///	<param name="args">执行环境参数</param>
        ///	<param name="ItemAttrib4"></param>
        ///	returns：是否存在
        public bool GetExistsBDNCode4Name(DALProfile.DALExecuteArgs args
		, DWPUB.BLL.t_nDesc ItemAttrib4)
        {
			#region ==建立参数==

			DALProfile.TSDbParameterCollection paramCol= null;
			paramCol = new DALProfile.TSDbParameterCollection();
            paramCol.Add(new DALProfile.TSDbParameter("ItemAttrib4", ItemAttrib4));
			#endregion
			
			#region ==执行SQL==
			// Only codes in class 1008 are compared. The match is on the exact NCodeName.
			string sql = "\r\n" +
			"select  1\r\n" +
			"from    dbo.BDNCode\r\n" +
			"where   NCodeClassID = 1008 and NCodeName = @ItemAttrib4\r\n" +
			"" +
			"";

			
			// Any returned row means the name exists. An empty result gives false.
			if (
			ExecuteQuery(args, sql, paramCol).Rows.Count
			 > 0)
			
			return true;
			else
            return false;
			
			
			#endregion
        }

     	/// <summary>
        /// select PurchaseComputePriceMode from dbo.MMItemBase where NCodeItemID = @ItemNCodeID
        /// </summary>
        ///	<param name="args">执行环境参数</param>
        ///	<param name="ItemNCodeID"></param>
        ///	returns：资料集
        public System.Data.DataTable BLLMMItemBase_GetPurchaseComputePriceMode(DALProfile.DALExecuteArgs args
		, DWPUB.BLL.t_BigID ItemNCodeID)
        {
			#region ==建立参数==

			DALProfile.TSDbParameterCollection paramCol= null;
			paramCol = new DALProfile.TSDbParameterCollection();
            paramCol.Add(new DALProfile.TSDbParameter("ItemNCodeID", ItemNCodeID));
			#endregion
			
			#region ==执行SQL==
			// Returns one row per matching item, and no rows if the id is unknown. The column
			// holds the formula text that BLLMMItemBase_GetMinComputePriceArea expects as its
			// second argument.
			string sql = "\r\n" +
			"select  PurchaseComputePriceMode\r\n" +
			"from    dbo.MMItemBase\r\n" +
			"where   NCodeItemID = @ItemNCodeID\r\n" +
			"" +
			"";

			
			return this.ExecuteQuery(args, sql, paramCol);

			
			#endregion
        }

     	/// <summary>
        /// select (PurchaseComputePriceMode) as MinComputePriceArea
        /// </summary>
        ///	<param name="args">执行环境参数</param>
        ///	<param name="A36"></param>
        ///	<param name="PurchaseComputePriceMode"></param>
        ///	returns：资料集
        public System.Data.DataTable BLLMMItemBase_GetMinComputePriceArea(DALProfile.DALExecuteArgs args
		, DWPUB.BLL.t_Qty A36, DWPUB.BLL.t_Formula PurchaseComputePriceMode)
        {
			#region ==建立参数==

			// Both values are registered as parameters, but only @A36 can be referenced by the SQL
			// text.
			DALProfile.TSDbParameterCollection paramCol= null;
			paramCol = new DALProfile.TSDbParameterCollection();
            paramCol.Add(new DALProfile.TSDbParameter("A36", A36));
            paramCol.Add(new DALProfile.TSDbParameter("PurchaseComputePriceMode", PurchaseComputePriceMode));
			#endregion
			
			#region ==执行SQL==
			// With an empty or null formula the query is "select (@A36) as MinComputePriceArea",
			// so the result is A36 itself. Otherwise the formula text is placed verbatim inside
			// the parentheses, and the database evaluates it, @A36 references included. For
			// example, a formula of "@A36*2" with A36 = 3 yields 6.
			string sql = "select ("+(string.IsNullOrEmpty(PurchaseComputePriceMode.Value) ? "@A36" : PurchaseComputePriceMode.Value)+") as MinComputePriceArea";

			
			// The result is a single-row table with one column, MinComputePriceArea.
			return this.ExecuteQuery(args, sql, paramCol);

			
			#endregion
        }

     	/// <summary>
        /// select * from dbo.MMItemBase where WPFactorySeriesID = @WPFactorySeriesID
        /// </summary>
        ///	<param name="args">执行环境参数</param>
        ///	<param name="WPFactorySeriesID"></param>
        ///	returns：资料集
        public System.Data.DataTable BLLMMItemBase_GetByWPFactorySeriesID(DALProfile.DALExecuteArgs args
		, DWPUB.BLL.t_BigID WPFactorySeriesID)
        {
			#region ==建立参数==

			DALProfile.TSDbParameterCollection paramCol= null;
			paramCol = new DALProfile.TSDbParameterCollection();
            paramCol.Add(new DALProfile.TSDbParameter("WPFactorySeriesID", WPFactorySeriesID));
			#endregion
			
			#region ==执行SQL==
			// Selects every column of each item in the given factory series, so the table's shape
			// follows the MMItemBase schema.
			string sql = "\r\n" +
			"Select * \r\n" +
			"from dbo.MMItemBase ib\r\n" +
			"where ib.WPFactorySeriesID = @WPFactorySeriesID\r\n" +
			"" +
			"";

			
			return this.ExecuteQuery(args, sql, paramCol);

			
			#endregion
        }

     	
        /// <summary>
        /// update dbo.MMItemBase set ItemType = @ItemType where NCodeItemID = @ItemNCodeID
        /// </summary>
        ///	<param name="args">执行环境参数</param>
        ///	<param name="ItemNCodeID"></param>
        ///	<param name="ItemType"></param>
        public void BLLMMItemBase_UpdateItemType4BOMDoorHeader(DALProfile.DALExecuteArgs args
		, DWPUB.BLL.t_BigID ItemNCodeID , DWPUB.BLL.t_ID ItemType)
        {
			#region ==建立参数==

			DALProfile.TSDbParameterCollection paramCol= null;
			paramCol = new DALProfile.TSDbParameterCollection();
            paramCol.Add(new DALProfile.TSDbParameter("ItemNCodeID", ItemNCodeID));
			  paramCol.Add(new DALProfile.TSDbParameter("ItemType", ItemType));
			#endregion
			
			#region ==执行SQL==
			// Only the ItemType of the one item matching @ItemNCodeID changes. An unknown id
			// updates no rows.
			string sql = "\r\n" +
			"update dbo.MMItemBase\r\n" +
			"set ItemType = @ItemType\r\n" +
			"where NCodeItemID = @ItemNCodeID\r\n" +
			"" +
			"";
            this.ExecuteNonQuery(args, System.Data.CommandType.Text, sql, paramCol, true);

			
			#endregion
        }
    }
}

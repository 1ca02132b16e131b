using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
    /// <summary>
    /// 编码目录树(窗型目录、客户区域等)的数据操作, over dbo.BDNCode / dbo.BDNCodeClass.
    /// </summary>
    public class DALBDNCodeTreeView : IDALBDNCodeTreeView
    {
        /// <summary>
        /// 分类范围列表: the class's top node (IsTopNode 1, from dbo.BDNCodeClass) and its codes, each with the
        /// number of customers placed in it (RelateCount). The data permission flag restricts nothing here.
        /// </summary>
        public DataTable GetNCodeRegionLevel(DALExecuteArgs args, t_ID NCodeClassID, bool APP_PermissionData)
        {
            TSDbParameterCollection sqlDbParams = new TSDbParameterCollection();
            sqlDbParams.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            string strSQL = @"
select	c.NCodeClassName as fTVItemName, c.NCodeClassName as fTVItemText, '' as RelateCount, '' as fTVClassSelectTarget,
	c.NCodeClassID as fTVItemID, 0 as fTVParentItemID, c.NCodeClassID as fTVNCodeClassID, 0 as fTVNCodeIsLeaf, 1 as IsTopNode, 0 as ShowSeq
from	dbo.BDNCodeClass c
where	c.NCodeClassID = @NCodeClassID
union all
select	n.NCodeName, n.NCode, cast(( select count(*) from dbo.BDCustomer u where u.RegionNCodeID = n.NCodeItemID ) as nvarchar(20)), '',
	n.NCodeItemID, isnull(n.ParentNCodeItemID, 0), n.NCodeClassID, n.NCodeIsLeaf, 0, n.NCodeItemID
from	dbo.BDNCode n
where	n.NCodeClassID = @NCodeClassID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, sqlDbParams);
        }

        /// <summary>
        /// 同类中是否已有同名编码(本身除外)
        /// </summary>
        public t_Bool ExistsNCodeName(DALExecuteArgs args, t_ID NCodeClassID, t_nDesc NCodeName, t_BigID NCodeItemID)
        {
            TSDbParameterCollection sqlDbParams = new TSDbParameterCollection();
            sqlDbParams.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            sqlDbParams.Add(new TSDbParameter("NCodeName", NCodeName));
            sqlDbParams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            string strSQL = @"
select	count(*) as ExistsItem
from	dbo.BDNCode
where	NCodeClassID = @NCodeClassID and NCodeName = @NCodeName and NCodeItemID <> isnull(@NCodeItemID, 0)
";
            DataTable dt = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, sqlDbParams);
            return new t_Bool(Convert.ToInt32(dt.Rows[0][0]) > 0 ? 1 : 0);
        }

        /// <summary>
        /// 插入编码: as BD's code insert (DALBDNCode.Insert) stores it; the code it stored comes back in NCodeReturn.
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, out t_NumCode NCodeReturn, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_BigID ParentNCodeItemID, t_Bool NCodeIsLeaf)
        {
            NCodeReturn = new t_NumCode();
            NCodeReturn.SetValueWithObject(NCode.Value);
            new DALBDNCode().Insert(args, out NCodeItemID, NCodeClassID, ref NCodeReturn, NCodeName, Description, ParentNCodeItemID, NCodeIsLeaf, new t_Bool(0));
        }

        public void Update(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName)
        {
            TSDbParameterCollection sqlDbParams = new TSDbParameterCollection();
            sqlDbParams.Add(new TSDbParameter("LoginName", (t_nUser)args.LoginName));
            sqlDbParams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            sqlDbParams.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            sqlDbParams.Add(new TSDbParameter("NCode", NCode));
            sqlDbParams.Add(new TSDbParameter("NCodeName", NCodeName));
            string strSQL = @"
update	dbo.BDNCode
set	NCode = @NCode, NCodeName = @NCodeName, ChangedBy = @LoginName, ChangeTime = getdate()
where	NCodeItemID = @NCodeItemID and NCodeClassID = @NCodeClassID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, sqlDbParams, true);
        }

        /// <summary>
        /// 删除编码 (with the codes under it)
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID)
        {
            TSDbParameterCollection sqlDbParams = new TSDbParameterCollection();
            sqlDbParams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            sqlDbParams.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            string strSQL = @"
delete	dbo.BDNCode
where	NCodeClassID = @NCodeClassID and ( NCodeItemID = @NCodeItemID or ParentNCodeItemID = @NCodeItemID )
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, sqlDbParams, true);
        }

        /// <summary>
        /// 修改父类关系: the code goes under the region (0: to the top)
        /// </summary>
        public void Transfer(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_BigID RegionNCodeID)
        {
            Transfer4Node(args, NCodeItemID, NCodeClassID, RegionNCodeID);
        }

        public void Transfer4CanningType(DALExecuteArgs args, t_BigID NCodeItemID, t_BigID CanningTypeNCodeID)
        {
            throw new NotSupportedException("DALBDNCodeTreeView.Transfer4CanningType: the canning types' table is in no schema");
        }

        /// <summary>
        /// 移动节点: the code goes under the parent node, one level below it
        /// </summary>
        public void Transfer4Node(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_BigID ParentNCodeItemID)
        {
            TSDbParameterCollection sqlDbParams = new TSDbParameterCollection();
            sqlDbParams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            sqlDbParams.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            sqlDbParams.Add(new TSDbParameter("ParentNCodeItemID", ParentNCodeItemID));
            string strSQL = @"
update	dbo.BDNCode
set	ParentNCodeItemID = nullif(@ParentNCodeItemID, 0),
	NCodeLevel = isnull(( select p.NCodeLevel + 1 from dbo.BDNCode p where p.NCodeItemID = @ParentNCodeItemID ), 1)
where	NCodeItemID = @NCodeItemID and NCodeClassID = @NCodeClassID

update	dbo.BDNCode
set	NCodeIsLeaf = 0
where	NCodeItemID = @ParentNCodeItemID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, sqlDbParams, true);
        }

        /// <summary>
        /// 判断是否已存在关联: customers placed in the code
        /// </summary>
        public t_Bool ExistsItem(DALExecuteArgs args, t_ID NCodeClassID, t_BigID NCodeItemID)
        {
            TSDbParameterCollection sqlDbParams = new TSDbParameterCollection();
            sqlDbParams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            string strSQL = @"
select	count(*) from dbo.BDCustomer where RegionNCodeID = @NCodeItemID
";
            DataTable dt = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, sqlDbParams);
            return new t_Bool(Convert.ToInt32(dt.Rows[0][0]) > 0 ? 1 : 0);
        }

        public DataTable GetNCodeItemID4NoExistsItem(DALExecuteArgs args, t_ID NCodeClassID)
        {
            TSDbParameterCollection sqlDbParams = new TSDbParameterCollection();
            sqlDbParams.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            string strSQL = @"
select	n.NCodeItemID
from	dbo.BDNCode n
where	n.NCodeClassID = @NCodeClassID
	and not exists ( select 1 from dbo.BDCustomer u where u.RegionNCodeID = n.NCodeItemID )
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, sqlDbParams);
        }

        public DataTable GetTreeNodeInfo(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            TSDbParameterCollection sqlDbParams = new TSDbParameterCollection();
            sqlDbParams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            string strSQL = @"
select	* from dbo.BDNCode where NCodeItemID = @NCodeItemID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, sqlDbParams);
        }

        public DataTable GetTreeNodeChildren(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            TSDbParameterCollection sqlDbParams = new TSDbParameterCollection();
            sqlDbParams.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            string strSQL = @"
select	* from dbo.BDNCode where ParentNCodeItemID = @NCodeItemID order by NCode
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, sqlDbParams);
        }

        public DataTable DALBDNCodeTreeView_GetNCodeItemID4WindowLevel(DALExecuteArgs args, t_BigID FactorySeriesLevelID, t_BigID DoorStructSeriesID)
        {
            throw new NotSupportedException("DALBDNCodeTreeView: the window levels' tables (WP) are in no schema");
        }

        public void DALBDNCodeTreeView_UpdateMMItemCategory(DALExecuteArgs args, t_BigID NCodeItemID, t_BigID FactorySeriesLevelID, t_BigID DoorStructSeriesID, t_Status ItemCategoryStatus)
        {
            throw new NotSupportedException("DALBDNCodeTreeView: the window levels' tables (WP) are in no schema");
        }

        public DataTable DALBDNCodeTreeView_GetNCodeItemIDByFactorySeriesID(DALExecuteArgs args, t_nText FactorySeriesIDs)
        {
            throw new NotSupportedException("DALBDNCodeTreeView: the window levels' tables (WP) are in no schema");
        }

        public void DALBDNCodeTreeView_UpdateForbiddenToNetOrder(DALExecuteArgs args, t_nDesc NCodeItemIDs, t_Bool ForbiddenToNetOrder)
        {
            throw new NotSupportedException("DALBDNCodeTreeView: dbo.BDNCode has no ForbiddenToNetOrder column");
        }
    }
}

/*
 * Builds, updates and removes a fixed four-node operation-group tree for one menu ID. The add path
 * stages four rows in a DataTable: a top node M{id} under T0, its children M{id}.M and B{id}00,
 * and B{id}00.A under B{id}00. It then inserts them plus one operation inside a single DBHelper
 * transaction. Edit and delete find the same four codes through CreateOperationGroupCodeAll.
 * OnGetSPTypeMethod maps numeric SP types to the names of these three public methods.
 */
using System;
using System.Data;
using ZENROVIO.IDALSBBase;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.CONTANTS;
using ZENROVIO.Base;
namespace ZENROVIO.BLLSBBase
{
    public class BLLSBOperationGroup : BLLObjectBase
    {
        /// <summary>
        /// Both data-access objects are created by the DataOpeartion factory in the constructor and
        /// used by every method below.
        /// </summary>
        public IDALSBOperationGroup mSBOperationGroup;
        public IDALSBOperation mSBOperation;
        public BLLSBOperationGroup()
            : base()
        {
            mSBOperationGroup = (IDALSBOperationGroup)DataOpeartion.CreateSBOperationGroup();
            mSBOperation = (IDALSBOperation)DataOpeartion.CreateSBOperation();
        }
        /// <summary>
        /// MP2009203, MP2009204 and MP2009205 map to add, edit and delete by name; any other type
        /// returns an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPFunction = "";
            switch (iSPType)
            {
                case (int)SPType.MP2009203:
                    {
                        strSPFunction = "SBOperationGroup_AddSubmit";
                    }
                    break;
                case (int)SPType.MP2009204:
                    {
                        strSPFunction = "SBOperationGroup_EditSubmit";
                    }
                    break;
                case (int)SPType.MP2009205:
                    strSPFunction = "SBOperationGroup_Delete";
                    break;
                default:
                    break;
            }
            return strSPFunction;
        }
        public void SBOperationGroup_AddSubmit(DALExecuteArgs args, t_ID MenuID, t_nDesc OperationGroup, t_nDesc Description, t_Bool Forbidden2MT, t_Bool Forbidden2RENVATOR, t_Bool Forbidden2SOLRELIA)
        {
            DataTable mData;
            DataRow drow;
            t_BigID optionGroupID = new t_BigID();
            // The three flags are normalized before use because the same values are copied into
            // every staged row and passed to Operation_AddSubmit.
            Forbidden2MT.IsNullToZero();
            Forbidden2RENVATOR.IsNullToZero();
            Forbidden2SOLRELIA.IsNullToZero();
            // Staging table for the tree; for MenuID 12 it holds M12 (parent T0), M12.M (parent
            // M12), B1200 (parent M12) and B1200.A (parent B1200).
            mData = new DataTable();
            mData.Columns.Add("OperationGroupCode", typeof(string));
            mData.Columns.Add("OperationGroup", typeof(string));
            mData.Columns.Add("ParentOperationGroupCode", typeof(string));
            mData.Columns.Add("Description", typeof(string));
            mData.Columns.Add("Forbidden2MT", typeof(int));
            mData.Columns.Add("Forbidden2RENVATOR", typeof(int));
            mData.Columns.Add("Forbidden2SOLRELIA", typeof(int));
            // 把第一层的权限组添加进Table
            drow = mData.NewRow();
            drow["OperationGroupCode"] = "M" + MenuID.Value;
            drow["OperationGroup"] = OperationGroup.Value;
            drow["ParentOperationGroupCode"] = "T0";
            drow["Description"] = OperationGroup.Value;
            drow["Forbidden2MT"] = Forbidden2MT.Value;
            drow["Forbidden2RENVATOR"] = Forbidden2RENVATOR.Value;
            drow["Forbidden2SOLRELIA"] = Forbidden2SOLRELIA.Value;
            mData.Rows.Add(drow);
            // 把下面各层的权限组添加进Table
            drow = mData.NewRow();
            drow["OperationGroupCode"] = "M" + MenuID.Value + ".M";
            drow["OperationGroup"] = "菜单";
            drow["ParentOperationGroupCode"] = "M" + MenuID.Value;
            drow["Description"] = Description.Value;
            drow["Forbidden2MT"] = Forbidden2MT.Value;
            drow["Forbidden2RENVATOR"] = Forbidden2RENVATOR.Value;
            drow["Forbidden2SOLRELIA"] = Forbidden2SOLRELIA.Value;
            mData.Rows.Add(drow);
            drow = mData.NewRow();
            drow["OperationGroupCode"] = "B" + MenuID.Value + "00";
            drow["OperationGroup"] = OperationGroup.Value;
            drow["ParentOperationGroupCode"] = "M" + MenuID.Value;
            drow["Description"] = OperationGroup.Value;
            drow["Forbidden2MT"] = Forbidden2MT.Value;
            drow["Forbidden2RENVATOR"] = Forbidden2RENVATOR.Value;
            drow["Forbidden2SOLRELIA"] = Forbidden2SOLRELIA.Value;
            mData.Rows.Add(drow);
            drow = mData.NewRow();
            drow["OperationGroupCode"] = "B" + MenuID.Value + "00.A";
            drow["OperationGroup"] = "操作";
            drow["ParentOperationGroupCode"] = "B" + MenuID.Value + "00";
            drow["Description"] = OperationGroup.Value + "_操作";
            drow["Forbidden2MT"] = Forbidden2MT.Value;
            drow["Forbidden2RENVATOR"] = Forbidden2RENVATOR.Value;
            drow["Forbidden2SOLRELIA"] = Forbidden2SOLRELIA.Value;
            mData.Rows.Add(drow);

            mData.AcceptChanges();
            // This check runs before the transaction starts, so when OperationGroup_Select returns
            // false nothing is inserted and the exception carries the duplicate-group message.
            if (false == mSBOperationGroup.OperationGroup_Select(args, new t_Desc("M" + MenuID.Value)))
            {
                throw new Exception("已存在相同权限组，添加失败！");
            }
            // The delegate captures mData and optionGroupID, and it receives its own
            // DALExecuteArgs e from ExecInTrans, which is used for every call inside it.
            DBHelper.ExecInTransDelegate mInTrans = new DBHelper.ExecInTransDelegate(delegate(DALExecuteArgs e)
            {
                // 执行插入操作
                foreach (DataRow dr in mData.Rows)
                {
                    // Rows are inserted in table order, so each parent code is written before the
                    // rows that name it as ParentOperationGroupCode.
                    mSBOperationGroup.OperationGroup_AddSubmit(e, new t_Desc(dr["OperationGroupCode"]), new t_nDesc(dr["OperationGroup"]), new t_Desc(dr["ParentOperationGroupCode"]), new t_nDesc(dr["Description"]),
                        new t_Bool(dr["Forbidden2MT"]), new t_Bool(dr["Forbidden2RENVATOR"]), new t_Bool(dr["Forbidden2SOLRELIA"]));
                }

                // 添加权限组的时候 自动添加一个操作
                mSBOperation.Operation_AddSubmit(e, out optionGroupID, new t_Desc("M" + MenuID.Value + ".M"), new t_Status((byte)0), OperationGroup, Description, new t_nDesc("M" + MenuID.Value + ".M"), Forbidden2MT, Forbidden2RENVATOR, Forbidden2SOLRELIA);
            });
            // The inserts run only here, when the delegate is handed to ExecInTrans together with
            // the caller's args.
            DBHelper.ExecInTrans(args, mInTrans);
        }

        public void SBOperationGroup_EditSubmit(DALExecuteArgs args, t_ID MenuID, t_nDesc OperationGroup, t_nDesc Description, t_Bool Forbidden2MT, t_Bool Forbidden2RENVATOR, t_Bool Forbidden2SOLRELIA)
        {
            Forbidden2MT.IsNullToZero();
            Forbidden2RENVATOR.IsNullToZero();
            Forbidden2SOLRELIA.IsNullToZero();
            // 权限组代码全称：菜单各操作代码
            string OperationGroupCodeAll = CreateOperationGroupCodeAll(MenuID);
            string OperationGroupCode = "M" + MenuID.Value;
            string OperationGroupCodeM = "M" + MenuID.Value + ".M";
            DBHelper.ExecInTransDelegate mInTrans = new DBHelper.ExecInTransDelegate(delegate(DALExecuteArgs e)
            {
                // 更新权限操作组表
                mSBOperationGroup.SBOperationGroup_EditForbidden(e, new t_Desc(OperationGroupCodeAll), Forbidden2MT, Forbidden2RENVATOR, Forbidden2SOLRELIA);
                // Only the top node M{id} is renamed; the B{id}00 row keeps the name it was given
                // at add time.
                mSBOperationGroup.SBOperationGroup_EditOperationGroup(e, new t_Desc(OperationGroupCode), OperationGroup);
                // The description is written only to the M{id}.M node, which is the node that
                // received Description at add time.
                mSBOperationGroup.SBOperationGroup_EditDescription(e, new t_Desc(OperationGroupCodeM), Description);
            });
            DBHelper.ExecInTrans(args, mInTrans);
        }
        /// <summary>
        /// The four codes are removed through a single data-access call on the caller's args,
        /// without a DBHelper transaction wrapper.
        /// </summary>
        public void SBOperationGroup_Delete(DALExecuteArgs args, t_ID MenuID)
        {
            string OperationGroupCodeAll = CreateOperationGroupCodeAll(MenuID);
            mSBOperationGroup.SBOperationGroup_Delete(args, new t_Desc(OperationGroupCodeAll));
        }
        // 权限组代码全称：菜单各操作代码
        public string CreateOperationGroupCodeAll(t_ID MenuID)
        {
            // Builds a comma-separated list of single-quoted codes, in the same order as the rows
            // staged in SBOperationGroup_AddSubmit; the quoting suggests the data layer places the
            // list inside an IN clause.
            string OperationGroupCodeAll;
            OperationGroupCodeAll = string.Empty;
            OperationGroupCodeAll = OperationGroupCodeAll + "'M" + MenuID.Value + "'";
            OperationGroupCodeAll = OperationGroupCodeAll + ",'M" + MenuID.Value + ".M'";
            OperationGroupCodeAll = OperationGroupCodeAll + ",'B" + MenuID.Value + "00'";
            OperationGroupCodeAll = OperationGroupCodeAll + ",'B" + MenuID.Value + "00.A'";
            return OperationGroupCodeAll;
        }

    }
}

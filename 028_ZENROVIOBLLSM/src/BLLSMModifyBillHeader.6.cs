/*
 * Finds the users who may approve a modify bill in a given approval category, and saves a bill's
 * correction value. GetApproverList turns the numeric category into an ApprovalRole.
 * CollectApprovers then loads every user through mSMModifyBillHeader and keeps each one that
 * VerifyApprovePermission accepts. That check asks mBLLSBPermission about a list type name built
 * from the role. SaveDiffValue passes its arguments straight to the data layer.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLSBBase;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IDALSM;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.DALFactoryBD;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryPM;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IBLLPT;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMModifyBillHeader : BLLObjectBase, IBLLSMModifyBillHeader
    {
        #region 获取审批人列表
        /// <summary>
        /// 获取审批人列表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ApproveType">分类</param>
        /// <returns></returns>
        public void GetApproverList(DALExecuteArgs args, t_Status ApproveType)
        {
            #region 参数定义
            // If no branch below matches, this empty table with no columns is what the caller
            // receives.
            DataTable dt = new DataTable();
            #endregion

            #region 业务处理
            // Category 0 maps to stock, 1 to produce and 2 to finance approval; any other value
            // skips the user lookup entirely.
            if (ApproveType.Value == 0)
            {
                this.CollectApprovers(args, ApprovalRole.StockApprove, out dt);
            }
            else if (ApproveType.Value == 1)
            {
                this.CollectApprovers(args, ApprovalRole.ProduceApprove, out dt);
            }
            else if (ApproveType.Value == 2)
            {
                this.CollectApprovers(args, ApprovalRole.FinanceApprove, out dt);
            }
            // The result goes back through args.SelectResult rather than a return value.
            args.SelectResult = dt;
            #endregion
        }

        /// <summary>
        /// 查询用户
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        private void CollectApprovers(DALExecuteArgs o, ApprovalRole s, out DataTable n)
        {
            #region
            DataTable dt = (DataTable)mSMModifyBillHeader.GetAllUser(o);
            // Clone copies only the columns, so ImportRow can add rows to n. The table starts
            // empty and gains only the users who pass the check.
            n = (DataTable)dt.Clone();
            // One t_nUser object is reused for every row, and its Value is overwritten before each
            // permission check.
            t_nUser user = new t_nUser();
            foreach (DataRow User in dt.Rows)
            {
                // TrimEnd removes trailing padding from the login name before it is used in the
                // check.
                user.Value = User["LoginName"].ToString().TrimEnd();
                if (VerifyApprovePermission(o, user, s))
                {
                    //增加到有权限的用户列表
                    n.ImportRow(User);
                }
            }
            #endregion
        }

        /// <summary>
        /// 验证用户是否有审批权限
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="ApproveType"></param>
        /// <returns></returns>
        private bool VerifyApprovePermission(DALExecuteArgs o, t_nUser s, ApprovalRole ApproveType)
        {
            #region 参数定义
            t_nDesc listType = new t_nDesc();
            t_ID m_ApproveType = new t_ID();
            // The permission check is always made with status 2 and a fresh t_ID as the approve
            // type; the role is carried only by the list type name.
            t_Status m_ApproveStatus = new t_Status((byte)2);
            t_Bool NeedUsePassword;
            t_nDesc NeedRecheck;
            t_nDesc NeedPrint;
            t_Bool m_Check = new t_Bool();
            #endregion

            #region 业务处理
            //是否生产主管
            if (ApproveType == ApprovalRole.ProduceApprove)
            {
                // Each role maps to its own list type name. An unmatched role leaves listType
                // unset.
                listType.Value = "D10099_ProduceApprove";
            }//是否财务主管
            else if (ApproveType == ApprovalRole.FinanceApprove)
            {
                listType.Value = "D10099_FinanceApprove";
            } //是否仓库主管
            else if (ApproveType == ApprovalRole.StockApprove)
            {
                listType.Value = "D10099_StockApprove";
            }

            this.mBLLSBPermission.PermissionVerify(o, s, m_ApproveType, m_ApproveStatus, listType, out NeedUsePassword, out NeedRecheck, out NeedPrint, m_Check);

            // The approver decision is read from the NeedUsePassword output. Only a value whose
            // text is "1" counts as permitted, and anything else returns false.
            return NeedUsePassword.Value.ToString() == "1";
            #endregion
        }


        #endregion

        #region 保存修正值
        public void SaveDiffValue(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_nDesc ModifyDiffValue)
        {
            // No checks happen here; the id and the value go unchanged to the data layer.
            mSMModifyBillHeader.SaveDiffValue(args, ModifyBillHeaderID, ModifyDiffValue);
        }
        #endregion
    }
}

/*
 * Business logic for the header of an overflow/loss bill (报溢报损单). The constructor obtains header
 * and detail data-access objects from DataOpeartion, and every public method normalises its inputs
 * or checks the bill's state before calling them. OnGetSPTypeMethod maps numeric operation codes
 * to the names of this class's public methods. Delete, Approve and UnApprove run their data calls
 * inside a delegate handed to DBHelper.ExecInTrans.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALPT;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLPT
{
    /// <summary>
    /// 报溢报损单{表头}[单据]业务逻辑
    /// </summary>
    public class BLLPTOuterFlowHeader : BLLObjectBase
    {
        //声明业务逻辑操作的数据库对象
        public IDALPTOuterFlowHeader mPTOuterFlowHeader = null;
        /// <summary>
        /// The detail data object is used only by Delete, which must clear a bill's detail rows
        /// along with its header.
        /// </summary>
        public IDALPTOuterFlowDetail mPTOuterFlowDetail = null;

        /// <summary>
        /// 报溢报损单[表头/单据]业务逻辑[构造函数]
        /// 执行:创建数据库操作对象。
        /// </summary>
        public BLLPTOuterFlowHeader()
        {
            // Both casts succeed only if the factory returns objects implementing these
            // interfaces; otherwise construction throws InvalidCastException.
            mPTOuterFlowHeader = (IDALPTOuterFlowHeader)DataOpeartion.CreatePTOuterFlowHeader();
            mPTOuterFlowDetail = (IDALPTOuterFlowDetail)DataOpeartion.CreatePTOuterFlowDetail();
        }

        #region  执行:onGetSPTypeMethod
        /// <summary>
        /// OnGetSPTypeMethod
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any code outside 2004100 to 2004104 falls through the switch and returns this empty
            // string.
            string sMethodName = "";
            sMethodName = "";
            // Codes map in order to insert, update, delete, approve and un-approve; for example,
            // 2004103 yields "PTOuterFlowHeader_Approve".
            switch (iSPType)
            {
                //新增
                case 2004100:
                    sMethodName = "PTOuterFlowHeader_Insert";
                    break;
                //修改
                case 2004101:
                    sMethodName = "PTOuterFlowHeader_Update";
                    break;
                //删除
                case 2004102:
                    sMethodName = "PTOuterFlowHeader_Delete";
                    break;
                //审核
                case 2004103:
                    sMethodName = "PTOuterFlowHeader_Approve";
                    break;
                //反审核
                case 2004104:
                    sMethodName = "PTOuterFlowHeader_UnApprove";
                    break;
            }//Switch
            return sMethodName;
        }//OnGetSPTypeMethod
        #endregion

        #region PTOuterFlowHeader_Insert(报溢报损单
        /// <summary>
        /// PTOuterFlowHeader_Insert(报溢报损单)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OuterFlowHeaderNo">报溢报损单号/唯一标识，新增更新</param>
        /// <param name="BillDate">单据日期</param>
        /// <param name="Description">备注</param>
        /// <param name="OuterFlowCoding">报益编码</param>
        /// <param name="IsRedBill">是否红单</param>
        public void PTOuterFlowHeader_Insert(DALExecuteArgs args,
             out t_BigID OuterFlowHeaderNo, t_DTSmall BillDate, t_Desc Description
             , t_Desc OuterFlowCoding, t_Bool IsRedBill)
        {
            // Description and OuterFlowCoding are normalised in place before the insert, and
            // IsRedBill is normalised to zero, so the data layer is never handed these fields in
            // their null state.
            if (true)
            { //防止Description有空值---------------------
                Description.IsNullToEmpty();
            }
            if (true)
            { //OuterFlowCoding-报溢编码
                OuterFlowCoding.IsNullToEmpty();
            }
            //是否红单
            IsRedBill.IsNullToZero();
            //--------------------------------------------
            OuterFlowHeaderNo = new t_BigID();

            // The out parameter is reassigned here by the data layer, so the new bill number the
            // caller receives comes from that call.
            mPTOuterFlowHeader.PTOuterFlowHeader_Insert(args, out OuterFlowHeaderNo, BillDate, Description, OuterFlowCoding, IsRedBill);
        }//PTOuterFlowHeader_Insert
        #endregion

        #region PTOuterFlowHeader_Update(报溢报损单)
        /// <summary>
        /// PTOuterFlowHeader_Update(报溢报损单)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OuterFlowHeaderNo">报溢报损单号/唯一标识，新增更新</param>
        /// <param name="BillDate">单据日期</param>
        /// <param name="Description">备注</param>
        /// <param name="OuterFlowCoding">报益编码</param>
        public void PTOuterFlowHeader_Update(DALExecuteArgs args,
            t_BigID OuterFlowHeaderNo, t_DTSmall BillDate, t_Desc Description, t_Desc OuterFlowCoding)
        {
            // Same normalisation as Insert; IsRedBill is not a parameter of Update, so the
            // red-bill flag cannot be changed here.
            if (true)
            { //防止Description有空值---------------------
                Description.IsNullToEmpty();
            }
            if (true)
            { //OuterFlowCoding-报溢编码
                OuterFlowCoding.IsNullToEmpty();
            }

            // The bill date is passed through unchanged, as in Insert.
            mPTOuterFlowHeader.PTOuterFlowHeader_Update(args, OuterFlowHeaderNo, BillDate, Description, OuterFlowCoding);
        }//PTOuterFlowHeader_Update
        #endregion

        #region PTOuterFlowHeader_Delete(报溢报损单)删除方法体
        /// <summary>
        /// PTOuterFlowHeader_Delete(报溢报损单)删除
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OuterFlowHeaderNo">报溢报损单号/唯一标识，新增更新</param>
        /// <param name="ApproveStatus">审核状态
        /// 假如为null，表示该库存单不存在
        /// </param>
        /// <param name="BillVersionDone">红蓝单，假如为0时表示
        /// 该库存单不存在</param>
        public void PTOuterFlowHeader_Delete(DALExecuteArgs args
            , t_BigID OuterFlowHeaderNo)
        {
            //获取出入库单的审核状态
            t_ID BillVersionDone = new t_ID();
            // If the lookup returns no rows, the checks below test these freshly constructed
            // objects instead of stored values.
            t_ID ApproveStatus = new t_ID();
            t_Bool IsRedBill = new t_Bool();
            // The bill's state is read before deletion so that approved or processed bills can be
            // refused.
            DataTable tb = mPTOuterFlowHeader.GetPTOuterFlowHeaderInfo(args, OuterFlowHeaderNo);
            if (tb.Rows.Count > 0)
            {
                // Only the first row is used; a DBNull in any of these three columns makes Convert
                // throw before any deletion happens.
                BillVersionDone.Value = Convert.ToInt16(tb.Rows[0]["BillVersionDone"]);
                ApproveStatus.Value = Convert.ToInt16(tb.Rows[0]["ApproveStatus"]);
                IsRedBill.Value = Convert.ToByte(tb.Rows[0]["IsRedBill"]);
            }
            //已审核的单据不需要删除
            if (ApproveStatus.Value == 2)
            {
                // Approval status 2 blocks deletion.
                throw new Exception("该库存单已审核，无法删除！");
            }
            // A BillVersionDone value of 1 also blocks deletion and throws the same message.
            if (BillVersionDone.Value == 1)
            {
                throw new Exception("该库存单已审核，无法删除！");
            }
            //------------------
            DBHelper.ExecInTransDelegate exec = delegate(DALExecuteArgs o)
           {
               // Detail rows are removed before their header, and both calls receive the same args
               // object o passed into the delegate.
               mPTOuterFlowDetail.DeleteHeaderByDetail(o, OuterFlowHeaderNo);
               mPTOuterFlowHeader.PTOuterFlowHeader_Delete(o, OuterFlowHeaderNo);
           };
            // Nothing is deleted until this call runs the delegate; the exceptions above therefore
            // leave the data untouched.
            DBHelper.ExecInTrans(args, exec);
        }//PTOuterFlowHeader_Delete
        #endregion

        #region PTOuterFlowHeader_Approve(报溢报损单)审核执行 审核执行
        /// <summary>
        /// PTOuterFlowHeader_Approve(报溢报损单)审核执行 审核执行
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OuterFlowHeaderNo">报溢报损单号/唯一标识，新增更新</param>
        /// <param name="ApproveStatus">审核状态</param>
        public void PTOuterFlowHeader_Approve(DALExecuteArgs args
             , t_BigID OuterFlowHeaderNo, t_Status ApproveStatus)
        {
            //获取单据信息
            DataTable tb = mPTOuterFlowHeader.GetPTOuterFlowHeaderInfo(args, OuterFlowHeaderNo);
            //其他
            DBHelper.ExecInTransDelegate exec = delegate(DALExecuteArgs o)
            {
                // Only the header's approve call runs inside the delegate; no detail rows are
                // touched.
                this.mPTOuterFlowHeader.PTOuterFlowHeader_Approve(o, OuterFlowHeaderNo);
            };
            //审核状态
            if (tb.Rows.Count > 0 && ApproveStatus.Value != 0)
            {
                throw new Exception("单据已审核，不允许执行审核！");
            }
            // Approval proceeds only after the check above has passed.
            DBHelper.ExecInTrans(args, exec);
            //------------------

        }//PTOuterFlowHeader_Approve

        /// <summary>
        /// PTOuterFlowHeader_UnApprove(撤消审核
        /// </summary>
        /// <param name="args"></param>
        /// <param name="OuterFlowHeaderNo"></param>
        public void PTOuterFlowHeader_UnApprove(DALExecuteArgs args
             , t_BigID OuterFlowHeaderNo)
        {
            // Unlike Delete and Approve, no state is read beforehand, so any restriction on
            // un-approving rests with the data layer.
            DBHelper.ExecInTransDelegate exec = delegate(DALExecuteArgs o)
             {
                 this.mPTOuterFlowHeader.PTOuterFlowHeader_UnApprove(o, OuterFlowHeaderNo);
             };
            // The bill number is passed through with no lookup or validation.
            DBHelper.ExecInTrans(args, exec);
        }//PTOuterFlowHeader_UnApprove
        #endregion
    }//BLLPTOuterFlowHeader
}

/*
 * Business-layer wrapper for attachment records. Each public method forwards its arguments to an
 * IDALBDAccessoryOnly object that DataOpeartion creates when the class is built. Insert and Update
 * run the data call and then BDAccessoryOnly_GenRandomName inside one DBHelper.ExecInTrans
 * callback, so both steps use the same callback args. They then copy the resulting ID back to the
 * caller. GetData hands its result back on args.SelectResult, and OnGetSPTypeMethod maps numeric
 * type codes to the names of these methods.
 */
using System.Runtime.Remoting.Channels;
using CYSAREX.DWPUB.BLL;
using ZENROVIO;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using DataOpeartion = ZENROVIO.DALFactoryBD.DataOpeartion;
namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 附件BLL
    /// </summary>
    public class BLLBDAccessoryOnly
        : BLLCommon.BLLObjectBase
    {
        /// <summary>
        /// Every method delegates to this object; it is null unless IfUseDALFactory was true at
        /// construction, so the methods below require that flag to have been set.
        /// </summary>
        public IDALBDAccessoryOnly mBDAccessoryOnly;

        public BLLBDAccessoryOnly()
        {
            if (BLLCommon.BLLCommonHelper.IfUseDALFactory == true)
            {
                mBDAccessoryOnly = (IDALBDAccessoryOnly)DataOpeartion.CreateBDAccessoryOnly();
                // Passes this instance to the base class only on the factory path, after the
                // data-access object has been created.
                this.SetCommonProperty(this);                
            }            
        }

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPUsed = "";
            // The codes 0x9ab7 through 0x9abc are consecutive and each yields the name of a public
            // method below, e.g. 0x9aba gives "BDAccessoryOnly_GetData"; any other code falls to
            // default and the method returns the empty string.
            switch (iSPType)
            {
                case 0x9ab7:                          //删除
                    strSPUsed = "BDAccessoryOnly_DeleteExt";
                    break;
                case 0x9ab8:                        // 插入
                    strSPUsed = "BDAccessoryOnly_Insert";
                    break;
                case 0x9ab9:                        //  更新
                    strSPUsed = "BDAccessoryOnly_Update";
                    break;
                case 0x9aba:                        // 得到数据
                    strSPUsed = "BDAccessoryOnly_GetData";
                    break;
                case 0x9abb:                        // 审核
                    strSPUsed = "BDAccessoryOnly_ApproveExt";
                    break;
                case 0x9abc:                        // 解审
                    strSPUsed = "BDAccessoryOnly_UnApproveExt";
                    break;
                default:
                    break;
            }
            return strSPUsed;
        }
        #region <<新增产品基础数据维护>>
        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="AccessoryID">ID</param>
        public void BDAccessoryOnly_DeleteExt(
            DALExecuteArgs args,
            t_BigID AccessoryID
            )
        {
            mBDAccessoryOnly. BDAccessoryOnly_DeleteExt(args, AccessoryID);
        }
        #endregion


        /// <summary>
        /// 插入方法
        /// </summary>
        public void BDAccessoryOnly_Insert(
            DALExecuteArgs args,
            out t_BigID AccessoryID,
            t_BigID AccessoryBillID,
            t_Status AccessorySourceType,
            t_Desc AccessoryDesc,
            t_nLongDesc AccessoryFileName,
            t_ID AccessoryFileSize,
            t_Image AccessoryData,
            t_Desc AccessorySuffixName
            )
        {
            // An out parameter cannot be used inside a lambda, so the caller's ID is assigned
            // here, the new ID is collected in a local captured by the lambda, and it is copied
            // across once the callback finishes.
            AccessoryID = new t_BigID();
            t_BigID aNewAccessoryID = new t_BigID();
            DBHelper.ExecInTrans(args, _args =>
            {
                mBDAccessoryOnly.BDAccessoryOnly_Insert(_args,
                    out aNewAccessoryID,
                    AccessoryBillID,
                    AccessorySourceType,
                    AccessoryDesc,
                    AccessoryFileName,
                    AccessoryFileSize,
                    AccessoryData,
                    AccessorySuffixName);

                // Runs in the same callback as the insert and uses the ID the insert just
                // produced, so it only runs after the insert call returns.
                this.BDAccessoryOnly_GenRandomName(_args, aNewAccessoryID);
            });
            // Copies only the value, so the caller keeps the t_BigID instance created at the top
            // of the method.
            AccessoryID.Value = aNewAccessoryID.Value;
        }

        /// <summary>
        /// 编辑方法
        /// </summary>
        public void BDAccessoryOnly_Update(
            DALExecuteArgs args,
            ref t_BigID AccessoryID,
            t_BigID AccessoryBillID,
            t_Status AccessorySourceType,
            t_Desc AccessoryDesc,
            t_nLongDesc AccessoryFileName,
            t_ID AccessoryFileSize,
            t_Image AccessoryData
            )
        {
            // A ref parameter also cannot be captured by a lambda, so the ID is copied into a
            // local; the data layer may change it through its own ref, and the value is written
            // back after the callback.
            t_BigID aNewAccessoryID = new t_BigID(AccessoryID.Value);
            DBHelper.ExecInTrans(args, _args =>
            {
                mBDAccessoryOnly.BDAccessoryOnly_Update(_args,
                    ref aNewAccessoryID,
                    AccessoryBillID,
                    AccessorySourceType,
                    AccessoryDesc,
                    AccessoryFileName,
                    AccessoryFileSize,
                    AccessoryData);
                // Regenerates the random name for the updated record inside the same callback as
                // the update, with the ID the update left in the local.
                this.BDAccessoryOnly_GenRandomName(_args, aNewAccessoryID);
            });
            AccessoryID.Value = aNewAccessoryID.Value;
        }

        /// <summary>
        /// GetData方法
        /// </summary>
        public void BDAccessoryOnly_GetData(
            DALExecuteArgs args,
            t_BigID AccessoryID)
        {
            // The result goes to the caller through args.SelectResult, and the method itself
            // returns nothing.
            args.SelectResult = mBDAccessoryOnly.BDAccessoryOnly_GetData(
                args,
                AccessoryID
                );
        }
        #region <<新增产品基础数据维护>>
        /// <summary>
        /// 产品基础数据维护审核方法
        /// </summary>
        public void BDAccessoryOnly_ApproveExt(DALExecuteArgs args, t_BigID AccessoryID)             {
            mBDAccessoryOnly.BDAccessoryOnly_ApproveExt(args, AccessoryID);
        }
        /// <summary>
        /// 产品基础数据维护解审方法
        /// </summary>
        public void BDAccessoryOnly_UnApproveExt(DALExecuteArgs args, t_BigID AccessoryID)
        {
            mBDAccessoryOnly.BDAccessoryOnly_UnApproveExt(args, AccessoryID);
        }
        #endregion

        /// <summary>
        /// 修改附件随即名
        /// </summary>
        public void BDAccessoryOnly_GenRandomName(DALExecuteArgs args, t_BigID AccessoryID)
        {
            // Insert and Update call this with their ExecInTrans callback args, and it can also be
            // called on its own with any existing ID.
            mBDAccessoryOnly.BDAccessoryOnly_GenRandomName(args, AccessoryID);
        }
    }
}

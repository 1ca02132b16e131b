/*
 * Business-layer operations for fittings items, each stored as an NCode item plus a fittings row
 * that holds a height and a width. The constructor gets a fittings data-access object from
 * DataOpeartion and an NCode business object through a BLLHelper event. Insert, Update and Delete
 * each build a delegate that calls the NCode object first and then the fittings data layer with
 * the same item ID. Each method passes that delegate to DBHelper.ExecInTrans, so both calls
 * receive the same execution args e. Insert and Update copy the resulting code, and Insert also
 * the new ID, into the caller's objects only after that call returns.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSBBase;

using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using BLLSqlTypeNames = CYSAREX.DWPUB.BLL.SPType;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 这是基础数据（常规件）(BDGTFittings)业务处理类
    /// </summary>
    public class BLLBDGTFittings : BLLObjectBase
    {
        /// <summary>
        /// Data-access object for the fittings row, which holds only the item ID, height and width.
        /// </summary>
        public IDALBDGTFittings mBDGTFittings;
        /// <summary>
        /// Business object for the shared NCode item (code, name, description, parent, leaf flag).
        /// The fittings methods delegate to it first.
        /// </summary>
        public IBLLBDNCode mBLLBDNCode;
        /// <summary>
        /// 这是基础数据(BDGTFittings)业务处理类 构造函数
        /// 生成相关的数据访问层的实例
        /// </summary>
        public BLLBDGTFittings()
        {
            mBDGTFittings = (IDALBDGTFittings)DataOpeartion.CreateBDGTFittings();
            // Looked up by index through an event raised in BLLHelper and then cast, so an object
            // of another type throws InvalidCastException while constructing.
            mBLLBDNCode = (IBLLBDNCode)ZENROVIO.BLLCommon.BLLHelper.RaiseGetBLLObjectEvent((int)CYSAREX.DWPUB.Contants.BLLObjectIndexs.BDNCodeBLL);
        }

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sSPTypeMethod = "";

            // Maps the three fittings codes to the public method names. For example,
            // (int)BLLSqlTypeNames.BDGTFittingsDelete yields "Delete", and any other code yields
            // the empty string.
            switch (iSPType)
            {
                case (int)BLLSqlTypeNames.BDGTFittingsInsert:
                    {
                        sSPTypeMethod = "Insert";
                        break;
                    }

                case (int)BLLSqlTypeNames.BDGTFittingsUpdate:
                    {
                        sSPTypeMethod = "Update";
                        break;
                    }

                case (int)BLLSqlTypeNames.BDGTFittingsDelete:
                    {
                        sSPTypeMethod = "Delete";
                        break;
                    }

                default:
                    {
                        sSPTypeMethod = "";
                        break;
                    }
            }

            return sSPTypeMethod;
        }

        /// <summary>
        /// 用户增加基础数据（常规件）(BDGTFittings)
        /// </summary>
        /// <param name="args">登录过程,服务器调用过程的传送的参数</param>
        /// <param name="NCodeItemID">:</param>
        /// <param name="NCodeClassID">:类别ID</param>
        /// <param name="NCode">:编码</param>
        /// <param name="NCodeName">:名称</param>
        /// <param name="Description">:其他描述</param>
        /// <param name="ParentNCodeItemID">:上级节点ID</param>
        /// <param name="NCodeIsLeaf">:是否叶节点</param>
        /// <param name="IsFromDirect">:是否继承自上级附属类</param>
        /// <param name="FittingsHeight">:常规件高度</param>
        /// <param name="FittingsWidth">:常规件宽度</param>
        public void Insert(
            DALExecuteArgs args,
            out t_BigID NCodeItemID,
            t_ID NCodeClassID,
            t_NumCode NCode,
            t_nDesc NCodeName,
            t_nDesc Description,
            t_BigID ParentNCodeItemID,
            t_Bool NCodeIsLeaf,
            t_Bool IsFromDirect,
            t_Qty FittingsHeight,
            t_Qty FittingsWidth)
        {
            // Starts at 0 so the out parameter is assigned. It gets the new ID only after the
            // transaction call returns.
            NCodeItemID = new t_BigID(0);
            DALExecuteArgs sArgs = (DALExecuteArgs)args;
            t_nUser lvNMaker = new t_nUser(args.LoginName);
            t_BigID tempNCodeItemID = new t_BigID();
            t_ID tempNCodeClassID = NCodeClassID;
            // A new code object is built from the input's value and passed by ref to the NCode
            // insert, which can change it without touching NCode. Its value is copied back at the
            // end.
            t_NumCode tempNCode = new t_NumCode(NCode.Value);
            t_nDesc tempNCodeName = NCodeName;
            t_nDesc tempDescription = Description;
            t_BigID tempParentNCodeItemID = ParentNCodeItemID;
            t_Bool tempNCodeIsLeaf = NCodeIsLeaf;
            // The leaf flag is set to 1 whatever the caller passed, so every new fittings item is
            // inserted with NCodeIsLeaf set to 1.
            tempNCodeIsLeaf.SetValueWithObject(1);
            t_Bool tempIsFromDirect = IsFromDirect;
            // Keeps the caller's NCode object so that its Value can be set to the code produced
            // inside the delegate.
            t_NumCode NCode1 = NCode;
            // The order matters. The NCode insert assigns tempNCodeItemID, and the fittings row is
            // then inserted under that ID. Swapping the two calls would insert the row with an
            // unassigned ID.
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate delOp = delegate(DALExecuteArgs e)
            {
                mBLLBDNCode.Insert(e, out tempNCodeItemID, tempNCodeClassID, ref tempNCode, tempNCodeName, tempDescription, tempParentNCodeItemID, tempNCodeIsLeaf, tempIsFromDirect);
                this.mBDGTFittings.Insert(e, tempNCodeItemID, FittingsHeight, FittingsWidth);
            };
            ZENROVIO.DALProfile.DBHelper.ExecInTrans(sArgs, delOp);
            // Reached only if ExecInTrans returns normally. If it throws, NCodeItemID stays 0 and
            // NCode keeps its old value.
            NCodeItemID.Value = tempNCodeItemID.Value;
            NCode1.Value = tempNCode.Value; 
        }

        /// <summary>
        /// 用户修改基础数据（常规件）(BDGTFittings)
        /// </summary>
        /// <param name="args">登录过程,服务器调用过程的传送的参数</param>
        /// <param name="NCodeItemID">:</param>
        /// <param name="NCode">:编码</param>
        /// <param name="NCodeName">:名称</param>
        /// <param name="Description">:其他描述</param>
        /// <param name="ParentNCodeItemID">:上级节点</param>
        /// <param name="IsFromDirect">:是否继承自上级附属类</param>
        /// <param name="FittingsHeight">:常规件高度</param>
        /// <param name="FittingsWidth">:常规件宽度</param>
        public void Update(
                DALExecuteArgs args,
                t_BigID NCodeItemID,
                t_NumCode NCode,
                t_nDesc NCodeName,
                t_nDesc Description,
                t_BigID ParentNCodeItemID,
                t_Bool IsFromDirect,
                t_Qty FittingsHeight,
                t_Qty FittingsWidth)
        {
            DALExecuteArgs sArgs = (DALExecuteArgs)args;
            t_BigID tempNCodeItemID = NCodeItemID;
            // As in Insert, the code is copied into a new object so that the by-ref NCode update
            // works on the copy.
            t_NumCode tempNCode = new t_NumCode(NCode.Value);
            t_nDesc tempNCodeName = NCodeName;
            t_nDesc tempDescription = Description;
            t_BigID tempParentNCodeItemID = ParentNCodeItemID;
            t_Bool tempIsFromDirect = IsFromDirect;
            t_nUser lvNModifier = new t_nUser(args.LoginName);
            t_NumCode NCode1 = NCode;
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate delOp = delegate(DALExecuteArgs e)
            {
                // The NCode item is updated before the fittings row, and both use the unchanged
                // item ID passed in. The class ID and leaf flag cannot be changed through this
                // method.
                mBLLBDNCode.Update(e, tempNCodeItemID, ref tempNCode, tempNCodeName, tempDescription, tempParentNCodeItemID, tempIsFromDirect);

                this.mBDGTFittings.Update(e, tempNCodeItemID, FittingsHeight, FittingsWidth);
            };
            ZENROVIO.DALProfile.DBHelper.ExecInTrans(sArgs, delOp);
            // Copies the code held in tempNCode after the NCode update back into the caller's
            // NCode object.
            NCode1.Value = tempNCode.Value;
        }

        /// <summary>
        /// 用户删除基础数据（常规件）(BDGTFittings)
        /// </summary>
        /// <param name="args">登录过程,服务器调用过程的传送的参数</param>
        /// <param name="NCodeItemID">:</param>
        public void Delete(
                DALExecuteArgs args,
                t_BigID NCodeItemID)
        {
            DALExecuteArgs sArgs = (DALExecuteArgs)args;
            t_nUser lvNDelmaker = new t_nUser(args.LoginName);
            
            t_BigID tempNCodeItemID = NCodeItemID;
            // The NCode item is deleted before the fittings row with the same ID, inside the same
            // ExecInTrans call. Nothing is copied back afterwards.
            ZENROVIO.DALProfile.DBHelper.ExecInTransDelegate delOp = delegate(DALExecuteArgs e)
            {
                mBLLBDNCode.Delete(e, tempNCodeItemID);
                mBDGTFittings.Delete(e, tempNCodeItemID);
            };
            ZENROVIO.DALProfile.DBHelper.ExecInTrans(sArgs, delOp);
        }
    }
}

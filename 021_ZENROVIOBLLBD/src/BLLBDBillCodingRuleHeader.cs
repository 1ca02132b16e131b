/*
 * Business-layer wrapper for bill coding rule headers. The constructor gets a data-access object
 * from DataOpeartion, and each public method passes its arguments unchanged to the method of the
 * same name on that object. OnGetSPTypeMethod maps three numeric SPType codes to the names of
 * those methods. Insert, Update and UpdateBillCoding make no checks of their own, so any
 * validation, error or returned value comes from the data layer.
 */
using ZENROVIO.IDALBD;
using ZENROVIO.IBLLBD;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IBLLSBBase;

using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 这是基础数据(BDBillCodingRuleHeader)业务处理类
    /// 主要封装了对基础数据的业务逻辑操作，包括了增加、修改
    /// </summary>
    public class BLLBDBillCodingRuleHeader : BLLObjectBase
    {
        /// <summary>
        /// Set once in the constructor and used by every public method. It is public, so outside
        /// code can replace it, and a null here makes each call throw NullReferenceException.
        /// </summary>
        public IDALBDBillCodingRuleHeader mBDBillCodingRuleHeader;
        /// <summary>
        /// 这是基础数据(BDBillCodingRuleHeader)业务处理类 构造函数
        /// 生成相关的数据访问层的实例
        /// </summary>
        public BLLBDBillCodingRuleHeader()
        {
            // The factory result is cast to the interface, so a factory object of another type
            // throws InvalidCastException here and no instance is built.
            mBDBillCodingRuleHeader = (IDALBDBillCodingRuleHeader)DataOpeartion.CreateBDBillCodingRuleHeader();
        }

        /// <summary>
        /// Overrides the base-class hook that turns a numeric SPType code into a method name of
        /// this class.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sSPTypeMethod = "";

            // Each header code maps to the matching public method name. For example,
            // (int)SPType.BDBillCodingRuleHeaderUpdateBillCoding yields "UpdateBillCoding".
            switch (iSPType)
            {
                case (int)SPType.BDBillCodingRuleHeaderInsert:
                    {
                        sSPTypeMethod = "Insert";
                        break;
                    }

                case (int)SPType.BDBillCodingRuleHeaderUpdate:
                    {
                        sSPTypeMethod = "Update";
                        break;
                    }

                case (int)SPType.BDBillCodingRuleHeaderUpdateBillCoding:
                    {
                        sSPTypeMethod = "UpdateBillCoding";
                        break;
                    }

                // Any other code, including codes for other entities, yields the empty string
                // instead of throwing.
                default:
                    {
                        sSPTypeMethod = "";
                        break;
                    }
            }

            return sSPTypeMethod;
        }

        /// <summary>
        /// 用户增加基础数据（BDBillCodingRuleHeader）
        /// </summary>
        /// <param name="args">登录过程,服务器调用过程的传送的参数</param>
        /// <param name="BillCodingRuleHeaderNo">返回:</param>
        /// <param name="BDBillClassID">:</param>
        /// <param name="AllowUserEditBillCoding">:</param>
        /// <param name="UseBillCodingRule">:</param>
        /// <param name="BillNoAddType">:</param>
        /// <param name="CodingDescription">:</param>
        /// <param name="CodingCreateType">:</param>
        /// <param name="AllowRepeat">:</param>
        public void Insert(
            DALExecuteArgs args,
            out t_BigID BillCodingRuleHeaderNo,
            t_BigID BDBillClassID,
            t_Bool AllowUserEditBillCoding,
            t_Bool UseBillCodingRule,
            t_Status BillNoAddType,
            t_nDesc CodingDescription,
            t_Status CodingCreateType,
            t_Bool AllowRepeat)
        {
            BillCodingRuleHeaderNo = new t_BigID();
            DALExecuteArgs sArgs = (DALExecuteArgs)args;
            // The out parameter receives whatever the data layer's Insert assigns, which replaces
            // the fresh object created just above.
            mBDBillCodingRuleHeader.Insert(sArgs, out BillCodingRuleHeaderNo, BDBillClassID, AllowUserEditBillCoding, UseBillCodingRule, BillNoAddType, CodingDescription, CodingCreateType, AllowRepeat);
        }

        /// <summary>
        /// 用户修改基础数据（BDBillCodingRuleHeader）
        /// </summary>
        /// <param name="args">登录过程,服务器调用过程的传送的参数</param>
        /// <param name="BillCodingRuleHeaderNo">:</param>
        /// <param name="BDBillClassID">:</param>
        /// <param name="AllowUserEditBillCoding">:</param>
        /// <param name="UseBillCodingRule">:</param>
        /// <param name="BillNoAddType">:</param>
        /// <param name="CodingDescription">:</param>
        /// <param name="CodingCreateType">:</param>
        /// <param name="AllowRepeat">:</param>
        public void Update(
                DALExecuteArgs args,
                t_BigID BillCodingRuleHeaderNo,
                t_BigID BDBillClassID,
                t_Bool AllowUserEditBillCoding,
                t_Bool UseBillCodingRule,
                t_Status BillNoAddType,
                t_nDesc CodingDescription,
                t_Status CodingCreateType,
                t_Bool AllowRepeat)
        {
            mBDBillCodingRuleHeader.Update(args, BillCodingRuleHeaderNo, BDBillClassID, AllowUserEditBillCoding, UseBillCodingRule, BillNoAddType, CodingDescription, CodingCreateType, AllowRepeat);
        }

        /// <summary>
        /// Both ref values go to the data layer as they are, so the caller sees any value it
        /// assigns to BillCodingID or BillMaxID. BDBillClassID is input only.
        /// </summary>
        public void UpdateBillCoding(
                DALExecuteArgs args,
                ref t_BigID BillCodingID,
                t_BigID BDBillClassID,
                ref t_ID BillMaxID)
        {
            mBDBillCodingRuleHeader.UpdateBillCoding(args, ref BillCodingID, BDBillClassID, ref BillMaxID);
        }
    }
}

/*
 * Business-layer logic for queued SMS rows keyed by mobile number. Insert checks a receiver's
 * phone string and splits it into single numbers. It inserts one row per number through the
 * data-access object inside DBHelper.ExecInTrans and returns the last row's ID. Delete forwards
 * straight to the data-access object, and codes 1009807 and 1009808 map to the names Insert and
 * Delete.
 */
using System;
using System .Collections .Generic;
using System .Linq;
using System .Text;
using System .Threading .Tasks;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALProfile;
using CYSAREX .DWPUB .BLL;

namespace CYSAREX .DW .BLLBD
{
    /// <summary>
    /// 【短信发送表(手机号)】【BLL】
    /// --系统自动生成类
    /// --创建时间：2017-08-03 13:12:07
    /// </summary>
    public class BLLSMSMobileMsg : ZENROVIO.BLLCommon.BLLObjectBase
    {
        public IDALSMSMobileMsg mSMSMobileMsg;

        public BLLSMSMobileMsg()
        {
            FactoryObjectCacheBD.RegisterObjectCache(this);
            mSMSMobileMsg = (DataOpeartion.CreateSMSMobileMsg() as IDALSMSMobileMsg);
        }

        #region 重写基类方法

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethod = "";
            switch (iSPType)
            {
                case 1009807:
                    sMethod = "Insert";
                    break;
                case 1009808:
                    sMethod = "Delete";
                    break;
            }
            return sMethod;
        }

        #endregion

        #region 自定义方法

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="args">数据库辅助参数</param>
        /// <param name="MobileMsgID">手机编号</param>
        public void Insert(DALExecuteArgs args
            , t_BigID SessionID, out t_BigID MobileMsgID
            , t_Status MsgReceiverType, t_nDesc MsgReceiverName, t_nDesc MobilePhoneNo, t_nLongDesc MobileMsgContent, t_DTSmall MsgBookTime)
        {
            //去除结尾的空白字符
            string mobilePhoneNo = (MobilePhoneNo.Value == null ? "" : MobilePhoneNo.Value.TrimEnd());
            // A null value is treated like an empty one, so blank input such as "  " is rejected
            // here, with the receiver name in the message.
            if (mobilePhoneNo == "")
            {
                throw new Exception("请输入" + MsgReceiverName.Value + "手机号码！");
            }

            //校验手机格式
            var regEx = new System.Text.RegularExpressions.Regex(@"^[0-9]*$");
            //是否手机号码
            var match = regEx.Match(mobilePhoneNo);
            //不是手机号码时须为包含分隔符的多号码
            if (!match.Success && !mobilePhoneNo.Contains(",") && !mobilePhoneNo.Contains(";") && !mobilePhoneNo.Contains("/"))
            {
                // The pattern ^[0-9]*$ accepts only all-digit strings; any other string passes
                // only if it has a comma, semicolon or slash, and its parts are checked one by one
                // later.
                throw new Exception(MsgReceiverName.Value + "的号码（" + mobilePhoneNo + ")格式有误：手机号码必须为数字或者以[;][,]作为多号码的分隔符！");
            }

            //统一分隔符
            mobilePhoneNo = mobilePhoneNo.Replace(';', ',');
            mobilePhoneNo = mobilePhoneNo.Replace('/', ',');
            //分割号码
            string[] mobileArr = mobilePhoneNo.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Input made only of separators, e.g. ",;/", leaves no entries once empty ones are
            // dropped.
            if (mobileArr.Length == 0)
            {
                throw new Exception(MsgReceiverName.Value + "的号码（" + mobilePhoneNo + ")格式有误：手机号码必须为数字或者以[;][,]作为多号码的分隔符！");
            }

            MobileMsgID = new t_BigID();
            // Out parameters cannot be used inside anonymous methods, so the delegate writes each
            // new ID to this captured local, which is copied into MobileMsgID after ExecInTrans
            // returns.
            t_BigID lastMobileMsgID = new t_BigID();

            // 事务
            DBHelper.ExecInTransDelegate trans = delegate(DALExecuteArgs TxArgs)
            {
                //服务端调用,多号码分解
                string mobile = "";
                for (int i = 0; i < mobileArr.Length; i++)
                {
                    //获取单一号码
                    mobile = mobileArr[i];
                    //逐一校验
                    if (!regEx.IsMatch(mobile))
                    {
                        // A part such as "138a" in "138a,139" passed the earlier check because of
                        // the comma and is caught here; the message shows the whole comma-joined
                        // string, and the loop stops before any later number.
                        throw new Exception(MsgReceiverName.Value + "的号码（" + mobilePhoneNo + ")包含数字以外的字符，发送失败！");
                    }
                    // Each row gets its own one-number t_nDesc, while all other values are shared
                    // by every row.
                    t_nDesc Mobiles = new t_nDesc();
                    lastMobileMsgID = new t_BigID();
                    Mobiles.Value = mobile;
                    mSMSMobileMsg.Insert(TxArgs, SessionID, out lastMobileMsgID
                   , MsgReceiverType, MsgReceiverName, Mobiles, MobileMsgContent, MsgBookTime);
                }

            };
            DBHelper.ExecInTrans(args, trans);
            // Only the last inserted number's ID is returned: for "13800000000;13900000000", two
            // rows are inserted and the second row's ID comes back.
            MobileMsgID.Value = lastMobileMsgID.Value;

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="args">数据库辅助参数</param>
        /// <param name="MobileMsgID">手机编号</param>
        public void Delete(DALExecuteArgs args
            , t_BigID MobileMsgID)
        {
            mSMSMobileMsg.Delete(args, MobileMsgID);
        }
        #endregion
    }
}

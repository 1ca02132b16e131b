/*
 * Manages physical location records, each made of a dictionary entry that holds the name and
 * description and a location row that holds a generated serial code. Insert first builds the next
 * code from the largest stored one, then adds the dictionary entry and the location row through
 * one DBHelper.ExecInTrans call. The dictionary entry's new ID becomes the location ID. Update
 * changes only the dictionary entry. Delete removes both records in one ExecInTrans call.
 */
using System;

using System.Data.SqlClient;
using System.Data.Common;
using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLBD;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLBD
{    
    /// <summary>
    /// 物理位置
    /// </summary>
    public class BLLBDItemLocation : BLLObjectBase
    {
        #region 对象构造

        //物理位置
        public IDALBDItemLocation mBDItemLocation;
        /// <summary>
        /// Dictionary-entry business object, fetched by numeric key in the constructor. Insert,
        /// Update and Delete use it for the name and description part of a location.
        /// </summary>
        public IBLLBDNCode mIBLLBDNCode;
        
        /// <summary>
        /// The data-access object comes from the factory when ServicesHelper.IsDistributed is true,
        /// and otherwise from the object registered under the Location SP type. Both casts use as,
        /// so an object of the wrong type leaves the field null and the error shows up only at
        /// first use.
        /// </summary>
        public BLLBDItemLocation()
        {
            //物理位置
            if (ServicesHelper.IsDistributed == true)
            {
                mBDItemLocation = DataOpeartion.CreateBDItemLocation() as IDALBDItemLocation;
            }
            else
            {
                mBDItemLocation = BLLHelper.RaiseGetBLLObjectEvent((int)TSBD.SP.BD.Location) as IDALBDItemLocation;
            }

            //字典表
            mIBLLBDNCode = (BLLHelper.RaiseGetBLLObjectEvent(1001700) as IBLLBDNCode);
        }
        #endregion

        #region 快速查询的SQL构造

        /// <summary>
        /// Maps an SP type to a verb suffix. The plain Location query and any unlisted type both
        /// give an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string spType;
            switch (iSPType)
            {
                #region 标准产品目录物理位置
                case (int)TSBD.SP.BD.Location: spType = ""; break;
                case (int)TSBD.SP.BD.InsertLocation: spType = "Insert"; break;
                case (int)TSBD.SP.BD.UpdateLocation: spType = "Update"; break;
                case (int)TSBD.SP.BD.DeleteLocation: spType = "Delete"; break;
                #endregion


                default: spType = ""; break;
            }
            return spType;
        }

        #endregion

        #region 插入 ，编辑 ，删除

        #region 插入

        /// <summary>
        /// 标准产品目录物理位置插入
        /// </summary>
        public void Insert(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID ItemLocationID, out CYSAREX.DWPUB.BLL.t_Code LocationSNCode, CYSAREX.DWPUB.BLL.t_nDesc ItemLocationNCodeName, CYSAREX.DWPUB.BLL.t_nDesc Description)
        {
            #region 数据处理（自建编号）

            // The code is generated before the transaction starts, using the caller's args rather
            // than the transaction's e.
            GetLocationSNCode(args, out LocationSNCode);
            ItemLocationID = new t_BigID();
            t_NumCode newNCode = new t_NumCode();
            t_BigID ncodeID = new t_BigID();
            t_Code locationSNCode = new t_Code(LocationSNCode.Value);

            #endregion

            // The dictionary insert has to run first, because its out ncodeID is the key the
            // location row is stored under.
            DBHelper.ExecInTransDelegate handler = delegate(DALExecuteArgs e)
            {

                #region 添加字典表
                mIBLLBDNCode.Insert(
                    e,
                    out ncodeID,
                    new t_ID(2063),//类别编号
                    ref newNCode,
                    ItemLocationNCodeName,//品名
                    Description,
                    new t_BigID(0),
                    new t_Bool(1),
                    new t_Bool(0)
                    );
                #endregion

                #region 添加 物理位置基础数据
                mBDItemLocation.Insert(
                    e,
                    ncodeID,
                    locationSNCode
                    );
                #endregion

            };
            
            // ExecInTrans hands its own DALExecuteArgs to the handler as e, so both inserts use
            // the same e.
            DBHelper.ExecInTrans(args, handler);

            // ncodeID is captured by the delegate, so after the call it holds the ID that the
            // dictionary insert assigned. The location ID therefore equals the dictionary entry
            // ID, which Update and Delete rely on.
            ItemLocationID.Value = ncodeID.Value;

            
        }

        /// <summary>
        /// Builds a 13-digit code: the fixed prefix, a six-digit serial and a check digit.
        /// </summary>
        private void GetLocationSNCode(DALExecuteArgs e, out t_Code o)
        {
            o = new t_Code("");

            string Name_Code = "110101";

            t_nDesc maxCode = new t_nDesc();
            mBDItemLocation.GetMaxCode(e, new t_Desc(Name_Code), out maxCode);

            int currentNumber = 300001;
            // With no stored code the serial starts at 300001. Otherwise the six characters after
            // the prefix are read and incremented, so the stored maximum must be at least 12
            // characters long or Substring throws. For example, 1101013000014 gives 300002.
            if (maxCode.Value != "")
            {
                currentNumber = Convert.ToInt32(maxCode.Value.Substring(6, 6)) + 1;
            }


            string code = Name_Code + currentNumber.ToString();

            //奇数位与偶数位求和
            int oddSum = 0;
            int evenSum = 0;
            // Digits at even indexes get weight 1 and digits at odd indexes get weight 3.
            for (int i = 0; i < 12; i += 2)
            {
                oddSum += Convert.ToInt32(code.Substring(i, 1));
                evenSum += Convert.ToInt32(code.Substring(i + 1, 1));
            }

            // For 110101300001: 4 + 4*3 = 16, which leaves 6 after removing the tens, so the check
            // digit is 4 and the code is 1101013000014.
            int iRetValue = oddSum + evenSum * 3;
            iRetValue -= iRetValue / 10 * 10;

            int mod = 0;
            // A remainder of 0 keeps the check digit at 0 rather than 10, so it stays one digit.
            if (iRetValue != 0)
            {
                mod = 10 - iRetValue;
            }

            code = code + mod.ToString();

            o.Value = code;

            return;

        }
        #endregion

        #region 编辑

        /// <summary>
        /// 标准产品目录物理位置编辑
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ItemLocationID, t_nDesc ItemLocationNCodeName, t_nDesc Description)
        {
            //更新字典表
            t_NumCode newNCode = new t_NumCode();
            mIBLLBDNCode.Update(args, ItemLocationID, ref newNCode, ItemLocationNCodeName, Description, new t_BigID(0), new t_Bool(0));
        }

        #endregion

        #region 删除
        /// <summary>
        /// 标准产品目录物理位置删除
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ItemLocationID)
        {

            DBHelper.ExecInTransDelegate handler = delegate(DALExecuteArgs e)
            {
                mIBLLBDNCode.Delete(e, ItemLocationID);
                mBDItemLocation.Delete(e, ItemLocationID);
            };
            DBHelper.ExecInTrans(args, handler);

        }
        #endregion

        #endregion
    }

}

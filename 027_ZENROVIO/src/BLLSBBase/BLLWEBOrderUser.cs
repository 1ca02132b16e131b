/*
 * Checks, normalises and encrypts web order login account data, then passes it to a data-access
 * object; it also maps numeric operation codes to stored procedure names. The constructor gets the
 * data object once, and every operation calls through it. Insert and full update require a
 * customer ID and a free login code, run status and each permission flag through IsNullToZero, and
 * DES-encrypt any given password before the data call. Partial update skips those checks and the
 * password and only normalises status and flags. Delete, and any change of the administrator's
 * login code, are refused with plain exceptions before anything is written.
 */
using System;
using System.Text;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.IDALSBBase;
using ZENROVIO.DALProfile;
using System.Security.Cryptography;
using System.IO;


using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLSBBase
{
    /// <summary>
    /// SBBASE数据库公共层,这是是对\Source\Access\ZENROVIO.Databases\SBBASE.Table.WEBOrderUser的数据操作类文件。
    /// WEBOrderUser
    /// </summary>
    public class BLLWEBOrderUser : BLLObjectBase
    {
        /// <summary>
        /// Data-access object that every operation here calls. It is set in the constructor and is
        /// public, so callers can replace it after construction.
        /// </summary>
        public IDALWEBOrderUser mWEBOrderUser;

        /// <summary>
        /// Builds the data object through DataOpeartion.CreateWEBOrderUser and casts it. The cast
        /// throws at construction if the factory returns another type.
        /// </summary>
        public BLLWEBOrderUser()
            : base()
        {

            //获取数据库操作对象
            mWEBOrderUser = (IDALWEBOrderUser)DataOpeartion.CreateWEBOrderUser();
        }

        /// <summary>
        /// Returns the stored procedure name for an operation code. For example, 1029103 gives
        /// "WEBOrderUser_UpdateFew", and any code outside the four cases falls through and returns
        /// the empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPMethod = "";
            switch (iSPType)
            {
                case 1029100: strSPMethod = "WEBOrderUser_Insert"; break;
                case 1029101: strSPMethod = "WEBOrderUser_Update"; break;
                case 1029103: strSPMethod = "WEBOrderUser_UpdateFew"; break;
                case 1029102: strSPMethod = "WEBOrderUser_Delete"; break;
            }

            return strSPMethod;
        }

        #region 增加登录账户

        /// <summary>
        /// 增加登录账户
        /// </summary>
        public void WEBOrderUser_Insert(DALExecuteArgs args, ref t_ID UserID, t_NumCode LoginCode, t_nUser UserName, t_Desc Password, t_Status Status, t_ID T3UserID, t_nDesc Description, t_Bool CanSeeOrder, t_Bool CanAddOrder, t_Bool CanDeleteOrder, t_Bool CanUpdateOrder, t_Bool CanSubmitOrder, t_Bool CanUploadImage, t_Bool CanSeeLog, t_Bool CanDelLog, t_Bool CanResetOrder, t_Bool CanPrint, t_Bool CanExcel, t_Bool IsDeleteReport, t_Bool IsPreviewReport, t_Bool IsDownReport, t_Bool IsConfigReport, t_Bool IsInsertReport, t_Bool IsUpdateReport, t_Bool IsUpdateReportParm, t_Bool IsAppUser, t_Bool CanReadReferPrice)
        {
            // The customer ID check comes first, so nothing is queried when it is missing.
            if (!T3UserID.Value.HasValue)
            {
                throw new Exception("客户不能为空。");
            }

            // Insert passes an ID of 0 to the duplicate check, while update passes the edited
            // user's own ID. A taken login code stops the call, and its value is put in the
            // message.
            if (mWEBOrderUser.WEBOrderUser_ExistsLoginCode(args, new t_ID(0), LoginCode))
            {
                throw new Exception("登录名[" + LoginCode.Value + "]已存在。");
            }

            // Status and every flag pass through IsNullToZero here, so the data layer receives
            // normalised values rather than raw input.
            Status.IsNullToZero();

            CanSeeOrder.IsNullToZero();
            CanAddOrder.IsNullToZero();
            CanDeleteOrder.IsNullToZero();
            CanUpdateOrder.IsNullToZero();
            CanSubmitOrder.IsNullToZero();
            CanUploadImage.IsNullToZero();
            CanSeeLog.IsNullToZero();
            CanDelLog.IsNullToZero();
            CanResetOrder.IsNullToZero();
            CanPrint.IsNullToZero();
            CanExcel.IsNullToZero();
            IsDeleteReport.IsNullToZero();
            IsPreviewReport.IsNullToZero();
            IsDownReport.IsNullToZero();
            IsConfigReport.IsNullToZero();
            IsInsertReport.IsNullToZero();
            IsUpdateReport.IsNullToZero();
            IsUpdateReportParm.IsNullToZero();

            //增加非清洁app账户处理方式
            IsAppUser.IsNullToZero();

            CanReadReferPrice.IsNullToZero();

            // Only a non-null password is encrypted, and the result is written back into the same
            // parameter object. A null password reaches the data layer unchanged.
            if (Password.Value != null)
            {
                Password.SetValueWithObject(TranDESEncrypt(Password.Value, _TranDESEncryptKey));
            }

            // UserID is passed by ref, so the data layer can return the new row's ID to the
            // caller.
            mWEBOrderUser.WEBOrderUser_Insert(args, ref UserID, LoginCode, UserName, Password, Status, T3UserID, Description, CanSeeOrder, CanAddOrder, CanDeleteOrder, CanUpdateOrder, CanSubmitOrder, CanUploadImage, CanSeeLog, CanDelLog, CanResetOrder, CanPrint, CanExcel, IsDeleteReport, IsPreviewReport, IsDownReport, IsConfigReport, IsInsertReport, IsUpdateReport, IsUpdateReportParm, IsAppUser, CanReadReferPrice);
        }
        #endregion

        #region 更新登录账户

        /// <summary>
        /// 更新登录账户
        /// </summary>
        public void WEBOrderUser_Update(DALExecuteArgs args,
            t_ID UserID,
            t_NumCode LoginCode,
            t_nUser UserName,
            t_Desc Password,
            t_Status Status,
            t_ID T3UserID,
            t_nDesc Description,
            t_Bool CanSeeOrder,
            t_Bool CanAddOrder,
            t_Bool CanDeleteOrder,
            t_Bool CanUpdateOrder,
            t_Bool CanSubmitOrder,
            t_Bool CanUploadImage,
            t_Bool CanSeeLog,
            t_Bool CanDelLog,
            t_Bool CanResetOrder,
            t_Bool CanPrint,
            t_Bool CanExcel,
            t_Bool IsDeleteReport,
            t_Bool IsPreviewReport,
            t_Bool IsDownReport,
            t_Bool IsConfigReport,
            t_Bool IsInsertReport,
            t_Bool IsUpdateReport,
            t_Bool IsUpdateReportParm,
            t_Bool IsAppUser,
            t_Bool CanReadReferPrice
            )
        {
            // Same customer requirement as insert, checked before any database query.
            if (!T3UserID.Value.HasValue)
            {
                throw new Exception("客户不能为空。");
            }

            //如果系统管理员则无法修改登录名,避免影响系统管理员的操作
            if (mWEBOrderUser.WEBOrderUser_IsAdmin(args, UserID) && LoginCode.Value != "admin")
            {
                // The administrator row can be updated only while its login code stays "admin".
                // Any other code is refused before the duplicate check runs.
                throw new Exception("不能修改系统管理员登录名。");
            }
            else
            {
                // Reached for ordinary users and for the administrator keeping "admin". The
                // duplicate check is given this user's own ID, not 0 as in insert.
                if (mWEBOrderUser.WEBOrderUser_ExistsLoginCode(args, UserID, LoginCode))
                {
                    throw new Exception("登录名[" + LoginCode.Value + "]已存在。");
                }

                // Same normalisation as insert, covering status and the same twenty flags.
                Status.IsNullToZero();

                CanSeeOrder.IsNullToZero();
                CanAddOrder.IsNullToZero();
                CanDeleteOrder.IsNullToZero();
                CanUpdateOrder.IsNullToZero();
                CanSubmitOrder.IsNullToZero();
                CanUploadImage.IsNullToZero();
                CanSeeLog.IsNullToZero();
                CanDelLog.IsNullToZero();
                CanResetOrder.IsNullToZero();
                CanPrint.IsNullToZero();
                CanExcel.IsNullToZero();
                IsDeleteReport.IsNullToZero();
                IsPreviewReport.IsNullToZero();
                IsDownReport.IsNullToZero();
                IsConfigReport.IsNullToZero();
                IsInsertReport.IsNullToZero();
                IsUpdateReport.IsNullToZero();
                IsUpdateReportParm.IsNullToZero();

                //增加非清洁app账户处理方式
                IsAppUser.IsNullToZero();

                CanReadReferPrice.IsNullToZero();

                // A null password is passed on as null, and a given one is replaced by its
                // encrypted form before the update.
                if (Password.Value != null)
                {
                    Password.SetValueWithObject(TranDESEncrypt(Password.Value, _TranDESEncryptKey));
                }

                // All values go to the data layer only after every check above has passed.
                mWEBOrderUser.WEBOrderUser_Update(args, UserID, LoginCode, UserName, Password, Status, T3UserID, Description, CanSeeOrder, CanAddOrder, CanDeleteOrder, CanUpdateOrder, CanSubmitOrder, CanUploadImage, CanSeeLog, CanDelLog, CanResetOrder, CanPrint, CanExcel, IsDeleteReport, IsPreviewReport, IsDownReport, IsConfigReport, IsInsertReport, IsUpdateReport, IsUpdateReportParm, IsAppUser, CanReadReferPrice);
            }
        }
        #endregion

        #region 更新部分数据

        /// <summary>
        /// 更新部分数据
        /// </summary>
        public void WEBOrderUser_UpdateFew(DALExecuteArgs args,
            t_ID UserID,
            t_Status Status,
            t_Bool CanSeeOrder,
            t_Bool CanAddOrder,
            t_Bool CanDeleteOrder,
            t_Bool CanUpdateOrder,
            t_Bool CanSubmitOrder,
            t_Bool CanUploadImage,
            t_Bool CanSeeLog,
            t_Bool CanDelLog,
            t_Bool CanResetOrder,
            t_Bool CanPrint,
            t_Bool CanExcel,
            t_Bool IsDeleteReport,
            t_Bool IsPreviewReport,
            t_Bool IsDownReport,
            t_Bool IsConfigReport,
            t_Bool IsInsertReport,
            t_Bool IsUpdateReport,
            t_Bool IsUpdateReportParm,
            t_Bool IsAppUser,
            t_Bool CanReadReferPrice
            )
        {
            // No customer, login code or administrator checks run here, and no password is
            // handled. Status and all twenty flags are normalised, in a different order from the
            // parameter list.
            Status.IsNullToZero();
            IsDeleteReport.IsNullToZero();
            IsPreviewReport.IsNullToZero();
            IsDownReport.IsNullToZero();
            IsConfigReport.IsNullToZero();
            IsInsertReport.IsNullToZero();
            IsUpdateReport.IsNullToZero();
            IsUpdateReportParm.IsNullToZero();
            IsAppUser.IsNullToZero();
            CanDeleteOrder.IsNullToZero();
            CanAddOrder.IsNullToZero();
            CanExcel.IsNullToZero();
            CanPrint.IsNullToZero();
            CanResetOrder.IsNullToZero();
            CanSeeOrder.IsNullToZero();
            CanSeeLog.IsNullToZero();
            CanSubmitOrder.IsNullToZero();
            CanUpdateOrder.IsNullToZero();
            CanUploadImage.IsNullToZero();
            CanDelLog.IsNullToZero();
            CanReadReferPrice.IsNullToZero();

            // UserID only picks the row. Login code, name, password, customer and description are
            // not passed here.
            mWEBOrderUser.WEBOrderUser_UpdateFew(args, UserID, Status, CanSeeOrder, CanAddOrder, CanDeleteOrder, CanUpdateOrder, CanSubmitOrder, CanUploadImage, CanSeeLog, CanDelLog, CanResetOrder, CanPrint, CanExcel, IsDeleteReport, IsPreviewReport, IsDownReport, IsConfigReport, IsInsertReport, IsUpdateReport, IsUpdateReportParm, IsAppUser, CanReadReferPrice);


        }
        #endregion

        #region 删除登录账户

        /// <summary>
        /// 删除登录账户
        /// </summary>
        public void WEBOrderUser_Delete(DALExecuteArgs args, t_ID UserID)
        {
            // 不能删除系统管理员
            if (mWEBOrderUser.WEBOrderUser_IsAdmin(args, UserID))
            {
                // The administrator check runs before the delete, so that row is never removed
                // through this method.
                throw new Exception("不能删除系统管理员。");
            }

            // Only the ID is needed to delete the row.
            mWEBOrderUser.WEBOrderUser_Delete(args, UserID);
        }
        #endregion



        /// <summary>
        /// DES加密处理
        /// </summary>
        /// <param name="pToEncrypt">明文</param>
        /// <param name="sKey">加密的密匙</param>
        /// <returns>密文</returns>
        internal static string TranDESEncrypt(object pToEncrypt, object sKey)
        {
            // DESCryptoServiceProvider defaults to CBC mode with PKCS7 padding. The ciphertext
            // length is therefore the UTF-8 byte length rounded up to the next multiple of 8, with
            // a whole padding block added when the length is already a multiple of 8.
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            //把字符串放到byte数组中
            byte[] inputByteArray = (byte[])Encoding.GetEncoding("UTF-8").GetBytes((string)pToEncrypt);

            ASCIIEncoding ascEnc = new ASCIIEncoding();
            // DES takes 64-bit keys and blocks, so the key and IV strings must each give exactly
            // eight ASCII bytes. Other lengths make these setters throw.
            des.Key = ascEnc.GetBytes((string)sKey);
            des.IV = ascEnc.GetBytes(_TranDESEncryptJM);

            //建立加密对象的流
            MemoryStream ms = new MemoryStream();
            // The encryptor writes its ciphertext into the memory stream, which is then read back
            // with ToArray.
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);

            //用byte数组初始化。然后把他们清空。再把刚才建立的加密对象的流，全部初始化为空
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock writes the last padded block. Without it the output would lack its
            // final bytes. For example, a 5-byte password gives 8 cipher bytes and 12 Base64
            // characters, and an 8-byte one gives 16 bytes and 24 characters.
            cs.FlushFinalBlock();

            //建立密文存储byte数组。convert他们
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// Key shared by insert and update. Changing it only affects passwords written afterwards.
        /// </summary>
        internal static string _TranDESEncryptKey = "CHANGEME";

        /// <summary>
        /// The IV is fixed, so the same password and key always produce the same stored text.
        /// </summary>
        private static string _TranDESEncryptJM = "12345678";
    }
}

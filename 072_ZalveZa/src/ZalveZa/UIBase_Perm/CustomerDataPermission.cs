/*
 * Asks the database, through stored procedures run by ClientExcuteSQL.ExecuteSP, whether the
 * logged-in user (Settings.LoginUserID) may work with a given customer record, and which customers
 * the user may see. Each call builds a one-row DataTable holding the input values, runs the
 * procedure, and reads the answer from the first row of the first returned table. The two public
 * checks share one private routine that yields both a permission flag and the customer name. One
 * check shows a message on denial, and the other returns the flag. Nothing is cached, so every
 * call makes a fresh round trip.
 */
using System.Data;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;


namespace ZalveZa.UIBase_Perm
{
    /// <summary>
    /// 客户数据权限类
    /// </summary>
    public class CustomerDataPermission
    {
        /// <summary>
        /// 本用户是否有对指定客户[及其关联单据]进行操作的权限，没有权限时显示提示
        /// </summary>
        /// <param name="lCustomerNCodeID">客户[档案]NCodeID（非客户１NCodeID）</param>
        public static void CDP4VerifyCustomerPermissionShowMessage(long lCustomerNCodeID)
        {
            bool bolHasPermission;
            string strCustomerNCodeName;
            // The name comes from the same call so the message can name the customer; when no row
            // comes back the flag stays true and no message appears.
            CDP4VerifyCustomerPermission(lCustomerNCodeID, out bolHasPermission, out strCustomerNCodeName);

            if (!bolHasPermission)
            {
                WinFunction.ShowNormalMessage("本用户没有对客户[" + strCustomerNCodeName + "]及其关联单据进行操作的权限！");
            }
        }

        /// <summary>
        /// 本用户是否有对指定客户[及其关联单据]进行操作的权限，返回true表示有权限，返回false表示没有权限
        /// </summary>
        /// <param name="lCustomerNCodeID">客户[档案]NCodeID（非客户１NCodeID）</param>
        public static bool CDP4VerifyCustomerPermission(long lCustomerNCodeID)
        {
            bool bolHasPermission;
            string strCustomerNCodeName;

            // The name output is discarded; only the flag is returned.
            CDP4VerifyCustomerPermission(lCustomerNCodeID, out bolHasPermission, out strCustomerNCodeName);

            return bolHasPermission;
        }

        /// <summary>
        /// 取得客户权限
        /// </summary>
        /// <param name="lCustomerNCodeID">客户[档案]NCodeID（非客户１NCodeID）</param>
        /// <param name="bolHasPermission">返回是否有权限标识。true：有权限；false：没有权限</param>
        /// <param name="strCustomerNCodeName">返回客户名称</param>
        private static void CDP4VerifyCustomerPermission(long lCustomerNCodeID, out bool bolHasPermission, out string strCustomerNCodeName)
        {
            // The CustomerNCodeName and HasPermission columns are declared but left null in the
            // row sent; the answer is read from result columns whose names carry an "@" prefix.
            DataTable dtInput = new DataTable();
            dtInput.Columns.Add("UserID", typeof(int));
            dtInput.Columns.Add("CustomerNCodeID", typeof(long));
            dtInput.Columns.Add("CustomerNCodeName", typeof(string));
            dtInput.Columns.Add("HasPermission", typeof(bool));

            DataRow drNew = dtInput.NewRow();
            drNew["CustomerNCodeID"] = lCustomerNCodeID;
            drNew["UserID"] = Settings.LoginUserID;
            dtInput.Rows.Add(drNew);

            // Marks the added row Unchanged before the table is handed to ExecuteSP.
            dtInput.AcceptChanges();

            DataView dvReturn = null;
            DataSet dsReturn = null;
            // dsReturn is read below without a null check, so ExecuteSP must assign it.
            ClientExcuteSQL.ExecuteSP(SPName.CDP4VerifyCustomerPermission, dtInput, ref dvReturn, ref dsReturn);

            // 设定默认值
            bolHasPermission = true;
            // These defaults stand when no table or no row comes back: permission is granted and
            // the name is empty.
            strCustomerNCodeName = "";

            if (dsReturn.Tables.Count > 0 && dsReturn.Tables[0].Rows.Count > 0)
            {
                DataRow drOut = dsReturn.Tables[0].Rows[0];

                // A returned row with DBNull in @HasPermission counts as denied, unlike a missing
                // row: no row gives true, a row with DBNull gives false, and a row with 1 gives
                // true.
                bolHasPermission = drOut["@HasPermission"] != System.DBNull.Value && System.Convert.ToBoolean(drOut["@HasPermission"]);
                // Trailing spaces are trimmed, so "A01   " becomes "A01".
                strCustomerNCodeName = drOut["@CustomerNCodeName"].ToString().TrimEnd();
            }
        }

        /// <summary>
        /// 取得客户数据权限
        /// </summary>
        /// <param name="eDataPermissionType">返回数据类型</param>
        /// <param name="strDataStr">返回数据，多个以[,]分隔</param>
        /// <param name="bolHasAllRight">返回true表示有全权限</param>
        public static void CDP4CustomerData_Get(DataPermissionType eDataPermissionType, out string strDataStr,out bool bolHasAllRight)
        {
            strDataStr = "";
            bolHasAllRight = true;
            // Forwards to the private overload, which overwrites both outputs set just above.
            CDP4CustomerData_Get(out bolHasAllRight, out strDataStr);
        }


        #region private

        /// <summary>
        /// 取得NCodeID
        /// </summary>
        /// <param name="bolHasAllRight">返回true表示有全权限</param>
        /// <param name="strDataStr">返回数据，多个以[,]分隔</param>
        private static void CDP4CustomerData_Get(out bool bolHasAllRight, out string strDataStr)
        {
            
            // Same one-row pattern as the permission check, but keyed only by the user.
            DataTable dtInput = new DataTable();
            dtInput.Columns.Add("UserID", typeof(long));
            dtInput.Columns.Add("CustomerNCodeNameStr", typeof(string));
            dtInput.Columns.Add("HasAllCustomerRight", typeof(bool));

            DataRow drNew = dtInput.NewRow();
            drNew["UserID"] = Settings.LoginUserID;
            dtInput.Rows.Add(drNew);

            dtInput.AcceptChanges();

            DataView dvReturn = null;
            DataSet dsReturn = null;
            ClientExcuteSQL.ExecuteSP(SPName.CDP4CustomerData_Get, dtInput, ref dvReturn, ref dsReturn);

            // 设定默认值
            bolHasAllRight = true;
            strDataStr = "";

            if (dsReturn.Tables.Count > 0 && dsReturn.Tables[0].Rows.Count > 0)
            {
                DataRow drOut = dsReturn.Tables[0].Rows[0];

                // When a row exists, DBNull in @HasAllCustomerRight means no full right;
                // @CustomerNCodeNameStr is returned as comma-separated text with trailing spaces
                // trimmed, for example "1,5,9" for three entries.
                bolHasAllRight = drOut["@HasAllCustomerRight"] != System.DBNull.Value && System.Convert.ToBoolean(drOut["@HasAllCustomerRight"]);
                strDataStr = drOut["@CustomerNCodeNameStr"].ToString().TrimEnd();
            }

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerDataPermission"/> class.
        /// </summary>
        public CustomerDataPermission()
		{
		}
        #endregion

    }
}

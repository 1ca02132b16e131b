/*
 * Builds and saves BOM door parameter data for invoice detail lines, and derives a pricing
 * quantity from door dimensions. UpdateParmsOnly rebuilds the product description through
 * ReplaceParmTokens and checks that the bill is unmodified and that the customer permission holds.
 * It then copies the detail row's item id and attribute quantities into a DeleteHelper, runs the
 * helper's SaveMMBOMHeader inside a transaction, and returns the resulting header id through its
 * ref parameter. AutoCalculate turns height and width into an area or length according to the
 * item's compute method. LoadOriginalAmounts reads the two original amount columns of the invoice
 * header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IDALBD;
using ZENROVIO.IBLLMM;
using ZENROVIO.IDALMM;
using ZENROVIO.IDALPT;
using ZENROVIO.IBLLSBBase;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
    {
        #region OriginalGenReceivedAmount
        /// <summary>
        /// Only the first header row is read, and nothing happens when none matches. Each amount is
        /// converted only when its column isn't DBNull, so a null column is skipped instead of
        /// throwing.
        /// </summary>
        private void LoadOriginalAmounts(DALExecuteArgs args, t_BigID invoiceId)
        {
            DataTable asWHere_InvoiceHeader = null;
            DataRow asRow_InvoiceHeader = null;

            asWHere_InvoiceHeader = (DataTable)QueryInvoiceHeader(mSMInvoiceHeader, args, invoiceId);

            if (asWHere_InvoiceHeader.Rows.Count > 0)
            {
                asRow_InvoiceHeader = asWHere_InvoiceHeader.Rows[0];

                if (asRow_InvoiceHeader["OriginalInvoiceAmount"] != DBNull.Value)
                {
                    decimal OriginalInvoiceAmount = Convert.ToDecimal(asRow_InvoiceHeader["OriginalInvoiceAmount"]);
                }

                if (asRow_InvoiceHeader["OriginalGenReceivedAmount"] != DBNull.Value)
                {
                    decimal OriginalGenReceivedAmount = Convert.ToDecimal(asRow_InvoiceHeader["OriginalGenReceivedAmount"]);
                }
            }
        }
        #endregion OriginalGenReceivedAmount

        #region 仅修改BOM参数单元

        /// <summary>
        /// BOMHeaderID works both ways: its incoming value is copied to helper.ExistingId, and
        /// after the save it is overwritten with helper.TargetValue.
        /// </summary>
        public void UpdateParmsOnly(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_nUser LoginName,
            t_BigID InvoiceNo,
            t_BigID InvoiceDetailID,
            ref t_BigID BOMHeaderID,
            t_BigID BOMDoorHeaderID,
            t_BigID ItemNCodeID,
            t_nDesc Description,
            t_nDesc BOMParmCode,
            t_nDesc BOMDoorParmValue,
            t_nDesc BOMDoorParmIsVerifyStr
        )
        {
            #region 定义变量
            DeleteHelper helper = new DeleteHelper();

            t_Qty asHeight_ItemModify = default(t_Qty);
            t_Qty asWidth_ItemModify = default(t_Qty);
            t_Qty asArea_ItemModify = default(t_Qty);

            t_nDesc asComputedDoorParmText = default(t_nDesc);
            t_Qty asDoorComputePriceQty;
            #endregion

            // CurrentValue takes the door header id and NewValue the new item id. TargetValue, the
            // quantities, DescA to DescC and the id fields are reset here before SaveMMBOMHeader
            // reads them.
            helper.Owner = this;
            helper.CurrentValue = BOMDoorHeaderID;
            helper.NewValue = ItemNCodeID;
            helper.HeaderId = SessionID;
            helper.User = LoginName;
            helper.DescD = Description;
            helper.DescE = BOMParmCode;
            helper.DescF = BOMDoorParmValue;
            helper.TargetValue = default(t_BigID);
            helper.QtyA = default(t_Qty);
            helper.QtyB = default(t_Qty);
            helper.QtyC = default(t_Qty);
            helper.DescA = default(t_nDesc);
            helper.DescB = default(t_nDesc);
            helper.DescC = default(t_nDesc);
            helper.OutputId = default(t_Qty);
            helper.OldValue = default(t_BigID);
            helper.ExistingId = default(t_BigID);
            helper.ExistingId.Value = BOMHeaderID.Value;

            InvokeGetBomParmValue(mSMInvoiceDetail, args, BOMHeaderID);
            // The incoming description is replaced by text assembled from the parameter template,
            // with codes in DescE paired by position with the values in DescF.
            helper.DescD.Value = ReplaceParmTokens(args, helper.DescE, helper.DescF);

            // These checks run before the detail lookup and the transaction, so an exception from
            // them stops the method before anything is saved.
            VerifyBillNotModified(mIBLLSMModifyBillHeader, args, InvoiceDetailID);

            using (DataTable asWhere_InvoiceDetail
                 = (DataTable)QueryInvoiceDetailsByIds(mSMInvoiceDetail, args, helper.HeaderId, InvoiceDetailID))
            {
                // When no detail row matches, the permission check is skipped and OldValue and the
                // three quantities keep their defaults.
                if (asWhere_InvoiceDetail.Rows.Count > 0)
                {
                    DataRow rowItemInfo = asWhere_InvoiceDetail.Rows[0];

                    VerifyCustomerPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(rowItemInfo["CustomerNCodeID"]), new t_Status(4));

                    if (rowItemInfo["ItemNCodeID"] != DBNull.Value)
                    {
                        helper.OldValue.Value = Convert.ToInt64(rowItemInfo["ItemNCodeID"]);
                    }

                    // ItemAttrib1, 2 and 3 feed QtyA, QtyB and QtyC in that order, and
                    // Convert.ToInt64 stores them as whole numbers.
                    if (rowItemInfo["ItemAttrib1"] != DBNull.Value)
                    {
                        asHeight_ItemModify.Value = Convert.ToInt64(rowItemInfo["ItemAttrib1"]);
                    }

                    if (rowItemInfo["ItemAttrib2"] != DBNull.Value)
                    {
                        asWidth_ItemModify.Value = Convert.ToInt64(rowItemInfo["ItemAttrib2"]);
                    }

                    if (rowItemInfo["ItemAttrib3"] != DBNull.Value)
                    {
                        asArea_ItemModify.Value = Convert.ToInt64(rowItemInfo["ItemAttrib3"]);
                    }
                }
            }

            helper.QtyA = asHeight_ItemModify;
            helper.QtyB = asWidth_ItemModify;
            helper.QtyC = asArea_ItemModify;

            asDoorComputePriceQty = new t_Qty(decimal.Zero);

            mMMBOMHeader.GetDoorParmByCodeContent(args, helper.HeaderId, helper.User, BOMHeaderID, new t_Code("1"), out asComputedDoorParmText);

            // A null or empty text leaves the quantity at zero. Non-numeric text makes
            // Convert.ToDecimal throw.
            if (asComputedDoorParmText.Value != null)
            {
                if (asComputedDoorParmText.Value != "")
                {
                    asDoorComputePriceQty.Value = Convert.ToDecimal(asComputedDoorParmText.Value);
                }
            }

            // TargetValue was reset above, so the id copied back to the caller is whatever
            // SaveMMBOMHeader stored there inside the transaction.
            RunInTransaction(args, new DBHelper.ExecInTransDelegate(helper.SaveMMBOMHeader));

            BOMHeaderID.Value = helper.TargetValue.Value;
        }

        #endregion 仅修改BOM参数单元

        #region 取数量
        /// <summary>
        /// The item row supplies the compute method and the minimum area. A missing row or DBNull
        /// column means method 0 and minimum 0.
        /// </summary>
        public void AutoCalculate(DALExecuteArgs args, t_BigID ItemNCodeID,
             t_Qty ParmHeightValue,
            t_Qty ParmWidthValue,
            ref t_Qty DoorComputePriceQty
        )
        {
            decimal linArea = decimal.Zero;
            int liProcessType = 0;
            int liSmallHeight = 0, liSmallWidth = 0;
            decimal asMinArea = decimal.Zero;

            using (DataTable asWhere_BOMHeader = (DataTable)QueryMmItemBase(mSMInvoiceDetail, args, ItemNCodeID))
            {
                if (asWhere_BOMHeader.Rows.Count > 0)
                {
                    DataRow asRow_BOMHeader = asWhere_BOMHeader.Rows[0];

                    if (asRow_BOMHeader["DoorComputePriceMethod"] != DBNull.Value)
                        liProcessType = Convert.ToInt32(asRow_BOMHeader["DoorComputePriceMethod"]);
                    else
                        liProcessType = 0;

                    if (asRow_BOMHeader["DoorComputePriceMinArea"] != DBNull.Value)
                        asMinArea = Convert.ToDecimal(asRow_BOMHeader["DoorComputePriceMinArea"]);
                    else
                        asMinArea = decimal.Zero;
                }
            }

            // Convert.ToInt32 rounds a decimal to the nearest integer with ties to even, so 1200.5
            // becomes 1200. A missing value counts as 0.
            if (ParmHeightValue.Value.HasValue)
                liSmallHeight = Convert.ToInt32(ParmHeightValue.Value);
            else
                liSmallHeight = 0;

            if (ParmWidthValue.Value.HasValue)
                liSmallWidth = Convert.ToInt32(ParmWidthValue.Value);
            else
                liSmallWidth = 0;

            if (liProcessType == 1)
            {
                // The cast applies to the height first, so the product is computed in decimal and
                // can't overflow int. For example, 2000 by 900 gives 1800000 / 1000000 = 1.8.
                linArea = (decimal)liSmallHeight * liSmallWidth / 1000000;
            }
            else if (liProcessType == 2)
            {
                // Only the height is used here, so 2100 gives 2.1.
                linArea = (decimal)liSmallHeight / 1000;
            }
            else
            {
                // Any other method returns early and leaves the caller's DoorComputePriceQty
                // unchanged.
                return;
            }

            // The minimum acts as a floor: with a minimum of 1.5 and a computed 1.2 the result is
            // 1.5, while a computed 1.8 stays 1.8.
            DoorComputePriceQty.Value = (asMinArea < linArea ? linArea : asMinArea);
        }
        #endregion 取数量

        #region 拼接成品说明
        /// <summary>
        /// Fills the parameter template: each bracketed code becomes its value and each bracketed
        /// name becomes a "name:" label, parameters with an empty or "0" value are removed, and a
        /// second pass strips any known code still left in brackets.
        /// </summary>
        private string ReplaceParmTokens(
        DALExecuteArgs args,
        t_nDesc parmCodes,
        t_nDesc parmValues
      )
        {
            int i;
            string[] lasBOMParmCode;
            string[] lasBOMParmValue;
            DataTable asWhere_BOMParameters;
            DataRow[] asRowsArray_BOMParameters;
            string asBOMContent;
            string asBOMParmCode;
            string asBOMParmText;
            string lsValue;
            bool lbIsHaveBOMCode;
            List<string> asBOMParmCode_List;

            parmCodes.IsNullToEmpty();
            parmValues.IsNullToEmpty();

            // Both texts are split on carriage returns and paired by index, so the value text
            // needs at least as many segments as the code text.
            lasBOMParmCode = parmCodes.Value.Split('\r');
            lasBOMParmValue = parmValues.Value.Split('\r');

            asWhere_BOMParameters = (DataTable)InvokeGetDoorAllParm(mSMInvoiceDetail, args);
            asBOMContent = (string)InvokeGetParmTemplate(mSMInvoiceDetail, args);

            // An empty template is returned at once with no substitution.
            if (asBOMContent == "")
            {
                return asBOMContent;
            }

            for (i = 0; i < lasBOMParmCode.Length; i++)
            {
                // Single quotes are doubled so that the code fits the DataTable.Select filter
                // syntax. Codes with no parameter row are skipped.
                asRowsArray_BOMParameters = asWhere_BOMParameters.Select("BOMParmCode='" + lasBOMParmCode[i].Replace("'", "''") + "'");

                if (asRowsArray_BOMParameters.Length == 0)
                {
                    continue;
                }

                asBOMParmText = asRowsArray_BOMParameters[0]["BOMParmName"].ToString().TrimEnd();
                asBOMParmCode = "[" + lasBOMParmCode[i] + "]";
                lsValue = lasBOMParmValue[i];

                // For an empty or "0" value, the code placeholder is removed together with both
                // label forms, [name] and [name:].
                if (lsValue == "" || lsValue == "0")
                {
                    asBOMContent = asBOMContent.Replace(asBOMParmCode, "");
                    asBOMContent = asBOMContent.Replace("[" + asBOMParmText + "]", "");
                    asBOMContent = asBOMContent.Replace("[" + asBOMParmText + ":]", "");
                }
                else
                {
                    // For example, with the template "[Color][C01]", code C01, name Color and
                    // value Red, this step gives "[Color]Red" and the next gives "Color:Red".
                    if (asBOMContent.Contains(asBOMParmCode))
                    {
                        asBOMContent = asBOMContent.Replace(asBOMParmCode, lsValue);
                    }

                    // Because of the else-if, the [name:] form is rewritten only when no [name]
                    // form is present.
                    if (asBOMContent.Contains("[" + asBOMParmText + "]"))
                    {
                        asBOMContent = asBOMContent.Replace("[" + asBOMParmText + "]", asBOMParmText + ":");
                    }
                    else if (asBOMContent.Contains("[" + asBOMParmText + ":]"))
                    {
                        asBOMContent = asBOMContent.Replace("[" + asBOMParmText + ":]", asBOMParmText + ":");
                    }
                }
            }

            asBOMParmCode_List = new List<string>();
            lsValue = "";
            lbIsHaveBOMCode = false;

            // Collects the text between each '[' and the following ']'. The ']' test comes first
            // and the '[' test last, so neither bracket is captured; "[a[b]" yields "b", and a ']'
            // with no '[' before it adds an empty entry.
            foreach (char lcChar in asBOMContent)
            {
                if (lcChar == ']')
                {
                    asBOMParmCode_List.Add(lsValue);
                    lsValue = "";
                    lbIsHaveBOMCode = false;
                }

                if (lbIsHaveBOMCode)
                {
                    lsValue += lcChar;
                }

                if (lcChar == '[')
                {
                    lsValue = "";
                    lbIsHaveBOMCode = true;
                }
            }

            // Only leftovers that match a parameter code are removed, along with that parameter's
            // name placeholders. Bracketed text that matches no code stays in the result.
            foreach (string lsParmCode in asBOMParmCode_List)
            {
                asRowsArray_BOMParameters = asWhere_BOMParameters.Select("BOMParmCode='" + lsParmCode.Replace("'", "''") + "'");

                if (asRowsArray_BOMParameters.Length == 0)
                {
                    continue;
                }

                asBOMParmText = asRowsArray_BOMParameters[0]["BOMParmName"].ToString().TrimEnd();

                asBOMContent = asBOMContent.Replace("[" + lsParmCode + "]", "");
                asBOMContent = asBOMContent.Replace("[" + asBOMParmText + "]", "");
                asBOMContent = asBOMContent.Replace("[" + asBOMParmText + ":]", "");
            }

            return asBOMContent;
        }
        #endregion 拼接成品说明
    }
}

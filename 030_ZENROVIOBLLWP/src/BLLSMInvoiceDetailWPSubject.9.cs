/*
 * Business operations on invoice-detail subject rows, passing most calls straight on to the dew
 * object. Insert, Update, Delete and the two bulk deletes hand their arguments over with no checks
 * or changes. GetFormulaRelateParm rewrites a formula so that known variable names become
 * @-prefixed upper-case parameters, and it protects quoted string literals while it does this.
 * SMInvoiceDetailPrices_Update chooses a soft flag from SettingDBType.SoftFlag, may adjust the
 * discount rate, and then sends every price and amount field to dew by reference so results can
 * flow back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZENROVIO.IDALWP;
using ZENROVIO.BLLCommon;
using ZENROVIO.Setting;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLL;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL.Data;
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 业务逻辑类BLLSMInvoiceDetailWPSubject 的摘要说明
    /// </summary>
    public partial class BLLSMInvoiceDetailWPSubject : BLLObjectBase, IBLLSMInvoiceDetailWPSubject
    {
        /// <summary>
        /// Passes every value unchanged to dew.Insert; the new row's identifier comes back only
        /// through the out parameter that dew.Insert assigns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(
                DALExecuteArgs args,
                out t_BigID InvoiceDetailWPSubjectID,
                t_BigID InvoiceDetailID,
                t_nDesc WPSubjectName,
                t_Status WPSubjectType,
                t_Qty SubjectFactQty,
                t_Qty SubjectPriceQty,
                t_Price SubjectPrice,
                t_Amount SubjectAmount,
                t_Desc SubjectUOM,
                t_Qty ItemAttrib1,
                t_Qty ItemAttrib2,
                t_Qty ItemAttrib3,
                t_nDesc ItemAttrib4,
                t_nDesc ItemAttrib5,
                t_nDesc ItemAttrib6,
                t_nDesc Description,
                t_BigID ItemNCodeID,
                t_BigID BOMDetailID,
                t_Float SubjectDiscount,
                t_ID DetailIndex,
                t_nDesc BOMDoorShapeIndexName,
                t_nDesc SingleNumName,
                t_Status IsManual,
                t_BigID InvoiceDetailChildItemID)
        {
            dew.Insert(
                    args,
                    out InvoiceDetailWPSubjectID,
                    InvoiceDetailID,
                    WPSubjectName,
                    WPSubjectType,
                    SubjectFactQty,
                    SubjectPriceQty,
                    SubjectPrice,
                    SubjectAmount,
                    SubjectUOM,
                    ItemAttrib1,
                    ItemAttrib2,
                    ItemAttrib3,
                    ItemAttrib4,
                    ItemAttrib5,
                    ItemAttrib6,
                    Description,
                    ItemNCodeID,
                    BOMDetailID,
                    SubjectDiscount,
                    DetailIndex,
                    BOMDoorShapeIndexName,
                    SingleNumName,
                    IsManual,
                    InvoiceDetailChildItemID);
        }

        /// <summary>
        /// Passes values to dew.Update. This signature has no IsManual or InvoiceDetailChildItemID
        /// parameter, so this method never passes those two fields on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update(
                DALExecuteArgs args,
                t_BigID InvoiceDetailWPSubjectID,
                t_BigID InvoiceDetailID,
                t_nDesc WPSubjectName,
                t_Status WPSubjectType,
                t_Qty SubjectFactQty,
                t_Qty SubjectPriceQty,
                t_Price SubjectPrice,
                t_Amount SubjectAmount,
                t_Desc SubjectUOM,
                t_Qty ItemAttrib1,
                t_Qty ItemAttrib2,
                t_Qty ItemAttrib3,
                t_nDesc ItemAttrib4,
                t_nDesc ItemAttrib5,
                t_nDesc ItemAttrib6,
                t_nDesc Description,
                t_BigID ItemNCodeID,
                t_BigID BOMDetailID,
                t_Float SubjectDiscount,
                t_ID DetailIndex,
                t_nDesc BOMDoorShapeIndexName,
                t_nDesc SingleNumName)
        {
            dew.Update(
                    args,
                    InvoiceDetailWPSubjectID,
                    InvoiceDetailID,
                    WPSubjectName,
                    WPSubjectType,
                    SubjectFactQty,
                    SubjectPriceQty,
                    SubjectPrice,
                    SubjectAmount,
                    SubjectUOM,
                    ItemAttrib1,
                    ItemAttrib2,
                    ItemAttrib3,
                    ItemAttrib4,
                    ItemAttrib5,
                    ItemAttrib6,
                    Description,
                    ItemNCodeID,
                    BOMDetailID,
                    SubjectDiscount,
                    DetailIndex,
                    BOMDoorShapeIndexName,
                    SingleNumName);
        }

        /// <summary>
        /// Removes a single subject row by its identifier through dew.Delete.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Delete(
                DALExecuteArgs args,
                t_BigID InvoiceDetailWPSubjectID)
        {
            dew.Delete(args, InvoiceDetailWPSubjectID);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetFormulaRelateParm(string strCode, string strFormula, out string strFormulaInSP, List<string> lstParms, List<string> lstFormulaCode)
        {
            //剔除公式中含的字符串
            StringBuilder sbForNoStr = new StringBuilder();

            strFormulaInSP = strFormula;
            Dictionary<int, string> htForStr = new Dictionary<int, string>();
            string strFormulaSource = strFormula;
            string strTemp = strFormula;
            strFormula = "";
            // Each turn of this loop uses one pair of quotes. Text outside the quotes is kept, and
            // the text between them is stored under a counter starting at 1.
            int nIndex = strTemp.IndexOf("'");
            int nWhichStr = 0;
            while (nIndex >= 0)
            {
                // Keeps the text before the opening quote; the quote character itself is dropped.
                sbForNoStr.Append(strTemp.Substring(0, nIndex));
                strTemp = strTemp.Substring(nIndex + 1);
                nIndex = strTemp.IndexOf("'");
                // An opening quote with no closing quote raises an exception whose message names
                // strCode, dfh and the untouched source formula.
                if (nIndex < 0)
                {
                    throw new Exception(string.Format("{1}变量{0}的公式[{2}]所包含的字符串书写不正确：单引号不匹配。", strCode, dfh, strFormulaSource));
                }
                string strEle = strTemp.Substring(0, nIndex);
                nWhichStr += 1;
                htForStr.Add(nWhichStr, strEle);
                // The zero-padded counter keeps each placeholder unique, for example 1 becomes
                // "00001". This means identifiers inside a literal are never read as variables.
                sbForNoStr.Append("公式所含字符串" + nWhichStr.ToString().PadLeft(5, '0'));
                strTemp = strTemp.Substring(nIndex + 1);
                nIndex = strTemp.IndexOf("'");
            }
            // Adds whatever follows the last closing quote, or the whole formula when it has no
            // quotes.
            sbForNoStr.Append(strTemp);
            strFormula = sbForNoStr.ToString();

            //将公式中的变量替换为参数
            StringBuilder sbFormulaInSP = new StringBuilder();
            strFormulaInSP = "";
            List<string> lsForFormula = new List<string>();
            // An identifier here starts with a Latin letter, underscore or a character in
            // U+4E00–U+FA29, and digits may follow. Bare numbers such as "2" never match and stay
            // as plain text. A placeholder also matches, but it is copied unchanged unless a list
            // happens to contain it.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("[A-Za-z_\\u4E00-\\uFA29]+[0-9A-Za-z_\\u4E00-\\uFA29]*",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Match m = r.Match(strFormula);
            //如果没有找到
            if (!m.Success)
            {
                // With no identifier at all, the formula text (still holding placeholders) is
                // copied as it is.
                sbFormulaInSP.Append(strFormula);
            }
            else
            {
                // iTag marks the first match, so the text before the first identifier is added to
                // the output exactly once.
                int iTag = 0;
                while (m.Success)
                {
                    string strFetched = m.Value;
                    int nIndexOfFetched = m.Index;
                    if (iTag == 0 && nIndexOfFetched != 0)
                    {
                        sbFormulaInSP.Append(strFormula.Substring(0, m.Index));
                    }
                    iTag = 1;
                    // A match counts as a parameter when its upper-case form appears in either
                    // list. Anything else, function names included, is copied with its case kept.
                    if (lstParms.Contains(strFetched.ToUpper()) || lstFormulaCode.Contains(strFetched.ToUpper()))
                    {
                        // The returned list has no duplicates and keeps the order in which names
                        // first appear.
                        if (!lsForFormula.Contains(strFetched.ToUpper()))
                        {
                            lsForFormula.Add(strFetched.ToUpper());
                        }
                        if (nIndexOfFetched > 0 && sbFormulaInSP.ToString() == "")
                        {
                            sbFormulaInSP.Append(strFormula.Substring(0, nIndexOfFetched));
                        }
                        sbFormulaInSP.Append("@" + strFetched.ToUpper());
                    }
                    else
                    {
                        sbFormulaInSP.Append(strFetched);
                    }
                    // After each match, this copies the text up to the next match, or to the end
                    // of the formula, so operators and numbers are kept between rewritten names.
                    m = m.NextMatch();
                    if (!m.Success)
                    {
                        sbFormulaInSP.Append(strFormula.Substring(nIndexOfFetched + strFetched.Length));
                    }
                    else
                    {
                        // The gap length is the next match's start minus the end of this match.
                        // For example, in "A*2+B" the match A ends at 1 and B starts at 4, so
                        // "*2+" is copied.
                        sbFormulaInSP.Append(strFormula.Substring(nIndexOfFetched + strFetched.Length, m.Index - nIndexOfFetched - strFetched.Length));
                    }
                }
            }
            strFormulaInSP = sbFormulaInSP.ToString();
            // Each placeholder is put back with its single quotes, so the literals come out just
            // as they were written.
            foreach (KeyValuePair<int, string> item in htForStr)
            {
                string strKey = "公式所含字符串" + item.Key.ToString().PadLeft(5, '0');
                strFormulaInSP = strFormulaInSP.Replace(strKey, "'" + item.Value + "'");
            }

            return lsForFormula;
        }

        /// <summary>
        /// The caller's price and amount objects are passed by reference to
        /// dew.UpdateSMInvoiceDetailPrices, so any values it assigns reach the caller. allManual is
        /// fixed at 1 and dp at 0 for every call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SMInvoiceDetailPrices_Update(DALExecuteArgs args,
                                   t_BigID SessionID,
                                   t_nUser LoginName,
                                   t_BigID InvoiceDetailID,
                                   t_BigID BOMHeaderID,
                                   ref t_Price DoorPriceAddMinus,
                                   ref t_Price DoorPriceAdjust,
                                   ref t_Price DoorPricePolicy,
                                   ref t_Price OriginalBillPrice,
                                   ref t_Qty DoorComputePriceQty,
                                   ref t_Float DiscountRate,
                                   ref t_Float TaxRate,
                                   ref t_Price OriginalBillPrice4Tax,
                                   ref t_Price OriginalRealBillPrice4Tax,
                                   ref t_Amount OriginalTotalAmount,
                                   ref t_Amount OriginalTaxAmount,
                                   ref t_Amount OriginalDiscountAmount,
                                   ref t_Amount OriginalTotalAmount4Tax,
                                   ref t_Price BillPrice,
                                   ref t_Price BillPrice4Tax,
                                   ref t_Price RealBillPrice4Tax,
                                   ref t_Amount TotalAmount,
                                   ref t_Amount TaxAmount,
                                   ref t_Amount DiscountAmount,
                                   ref t_Amount TotalAmount4Tax,
                                   ref t_Discount DoorPriceDiscount,
                                   ref t_Float MeterialDiscountRate)
        {
            //如果发现所有的子项均为手动添加，则重算一次
            t_Bool allManual = new t_Bool((byte)1);
            t_Price dp = new t_Price((decimal?)0);
            t_Status softFlag = null;
            if (1 == 1)
            {
                //软包
                if (SettingDBType.SoftFlag == SettingDBType.enSoftFlag.软包)
                {
                    softFlag = new t_Status((int)ZENROVIO.Setting.SettingDBType.enSoftFlag.软包);
                    dew.SetAllInvoiceDetailWPSubjectIs非零( args
                                                 , softFlag
                                                 , InvoiceDetailID);
                    // This writes the caller's DiscountRate object directly, so the caller sees
                    // the complemented value even before dew runs.
                    DiscountRate.Value = 100 - DiscountRate.Value;
                }
                else
                {
                    // Any setting other than 软包 uses the 定包 flag and leaves the discount rate
                    // unchanged.
                    softFlag = new t_Status((int)ZENROVIO.Setting.SettingDBType.enSoftFlag.定包);
                }
                dew.UpdateSMInvoiceDetailPrices(args
                                    , SessionID
                                    , LoginName
                                    , softFlag
                                    , InvoiceDetailID
                                    , BOMHeaderID
                                    , ref DoorPriceAddMinus
                                    , ref DoorPriceAdjust
                                    , ref DoorPricePolicy
                                    , ref OriginalBillPrice
                                    , ref DoorComputePriceQty
                                    , ref DiscountRate
                                    , ref TaxRate
                                    , ref OriginalBillPrice4Tax
                                    , ref OriginalRealBillPrice4Tax
                                    , ref OriginalTotalAmount
                                    , ref OriginalTaxAmount
                                    , ref OriginalDiscountAmount
                                    , ref OriginalTotalAmount4Tax
                                    , ref BillPrice
                                    , ref BillPrice4Tax
                                    , ref RealBillPrice4Tax
                                    , ref TotalAmount
                                    , ref TaxAmount
                                    , ref DiscountAmount
                                    , ref TotalAmount4Tax
                                    , dp
                                    , ref DoorPriceDiscount
                                    , allManual
                                    , ref MeterialDiscountRate);
            }
            
        }

        /// <summary>
        /// SessionID and LoginName are accepted but not passed on; dew.DeleteAll receives only the
        /// invoice detail identifier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteAll(
                DALExecuteArgs args,
                t_BigID SessionID,
                t_nUser LoginName,
                t_BigID InvoiceDetailID)
        {
            dew.DeleteAll(
                    args,
                     InvoiceDetailID);
        }

        /// <summary>
        /// Like DeleteAll, this passes on only InvoiceDetailID, and which rows count as manual is
        /// left to dew.DeleteAllExceptManual.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteAllExceptManual(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID)
        {
            dew.DeleteAllExceptManual(args, InvoiceDetailID);
        }

    }
}

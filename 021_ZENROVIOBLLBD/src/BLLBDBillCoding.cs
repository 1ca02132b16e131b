/*
 * Generates or checks bill codes for one bill class. Verify and Verify_New both start by reading
 * the class's coding-rule header row. When UseBillCodingRule is 1 and CodingCreateType is 1, the
 * run of '#' placeholders in the caller's code is replaced by a zero-padded serial index from the
 * DAL's GetMaxIndex. When the rule is on in any other case, the code becomes empty. When no rule
 * applies and the caller gave no code, one is built as prefix + two-digit year, month and day +
 * "_" + index. A final loop appends a growing counter until the lookup no longer finds the code,
 * and the result is written back through the ref parameter.
 */
using System;
using ZENROVIO.BLLCommon;
using System.Data;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryBD;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// Business object for bill coding: it holds two DAL objects and implements IBLLBDBillCoding.
    /// Every method here delegates its data access to those DAL objects.
    /// </summary>
    public class BLLBDBillCoding : BLLObjectBase, IBLLBDBillCoding
    {
        /// <summary>
        /// DAL for the coding-rule header and rule rows, the bill class row, and the serial index.
        /// It is assigned in the constructor.
        /// </summary>
        public IDALBDBillCoding mBDBillCoding;
        /// <summary>
        /// DAL for bill rows. Verify and Verify_New use it to test whether a candidate code is
        /// already taken.
        /// </summary>
        public IDALBDBill mBDBill;

        /// <summary>
        /// Runs the base initialisation first, then creates both DAL objects through the
        /// DataOpeartion factory. Each field is non-null once construction finishes, provided the
        /// factory returns an object.
        /// </summary>
        public BLLBDBillCoding()
        {
            base.InitBLLSB();

            mBDBillCoding = (IDALBDBillCoding)DataOpeartion.CreateBDBillCoding();

            mBDBill = (IDALBDBill)DataOpeartion.CreateBDBill();
        }

        #region
        /// <summary>
        /// 其他存储过程类型映射表
        /// </summary>
        /// <param name="iSPType">存储过程类型。参考：SPType枚举</param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Only the stored-procedure type code 39401 maps to a method name, "GetMaxIndex". Any
            // other code returns an empty string rather than null.
            string strMethodName;
            if (iSPType == 39401)
            {
                strMethodName = "GetMaxIndex";
            }
            else
                strMethodName = "";

            return strMethodName;
        }
        #endregion

        /// <summary>
        /// 验证单据编码，单据编码为空时按单据编号规则生成新的单据编码
        /// </summary>
        public void Verify(DALExecuteArgs args, t_BigID BDBillClassID, t_BigID BDBillNo, ref t_nDesc BillCoding, out t_ID BillMaxID)
        {
            // Working values for the whole method. Each one starts as a fresh default object and
            // is filled from the rule header, the class row or the serial index as the branches
            // below need it.
            t_Bool iBillNoAddType = new t_Bool();
            t_nDesc tmpBillCoding = new t_nDesc();
            t_ID iYear = new t_ID(), iMonth = new t_ID(), iDay = new t_ID();
            t_Desc sMonth = new t_Desc(), sDay = new t_Desc();
            t_Bool inUseBillCodingRule = new t_Bool();
            t_BigID tmpBillCodingID = new t_BigID();
            t_Bool inAllowUserEditBillCoding = new t_Bool();
            t_ID intBillIndex = new t_ID();
            t_Status inCodingCreateType = new t_Status();
            t_BigID BillCodingID = new t_BigID();
            t_Qty inCodingLength = new t_Qty();
            t_Code tmpMidBillCoding = new t_Code();
            t_Desc tmpBillIndexFormat = new t_Desc();
            t_Qty tmpBillIndexLength = new t_Qty();
            t_DTSmall BillDate = new t_DTSmall();
            String strWhere;
            t_nDesc strBillCoding = new t_nDesc();
            t_ID tmpBillIndex = new t_ID();
            t_nDesc str1 = new t_nDesc(), str2 = new t_nDesc();
            t_ID tmpIndexLength = new t_ID();
            String sYear;

            DataTable dtBill;

            DataRow drBill;

            DataTable dtBillCodingRule;

            DataRow drBillCodingRule;

            DataTable dtCodingLength;

            DataRow drCodingLength;

            DataTable dtBillClass;

            DataRow drBillClass;

            // The out parameter is assigned up front, so it has a value on every path. Its final
            // value is the serial index that was used, set at the end.
            BillMaxID = new t_ID();

            //取单据日期
            dtBill = (DataTable)mBDBill.GetBDBill(args, BDBillNo);
            // Only the first returned row is read. If the bill has no row, or the BillDate column
            // gives no value, the date stays empty and the step below falls back to the current
            // time.
            try
            {
                if (dtBill.Rows.Count > 0)
                {
                    drBill = dtBill.Rows[0];

                    BillDate.SetValueWithObject(drBill["BillDate"]);
                }
            }
            finally
            {
                if (dtBill != null)
                {
                    dtBill.Dispose();
                }
            }

            // The year, month and day of this date feed both the serial-index lookup and the
            // yyMMdd-style part of generated codes, so it must not stay empty.
            if (!BillDate.Value.HasValue)
            {
                BillDate.Value = DateTime.Now;
            }

            tmpMidBillCoding.Value = "";
            intBillIndex.Value = 0;
            // The trimmed copy is the working code. strBillCoding keeps the untrimmed input, and
            // later it decides whether the caller supplied a code at all.
            tmpBillCoding.Value = BillCoding.Value == null ? "" : BillCoding.Value.Trim();
            iYear.Value = BillDate.Value.Value.Year;
            iMonth.Value = BillDate.Value.Value.Month;
            iDay.Value = BillDate.Value.Value.Day;
            // The WHERE text is built by concatenating the numeric class ID. The rule header is
            // looked up for that class.
            strWhere = " where BDBillClassID = " + BDBillClassID.Value.ToString();
            strBillCoding.Value = BillCoding.Value;

            dtBillCodingRule = (DataTable)mBDBillCoding.GetBDBillCodingRuleHeader(args, strWhere);
            try
            {
                // If the class has no rule header, every flag stays at its default. The method
                // then behaves as if no coding rule were used.
                if (dtBillCodingRule.Rows.Count > 0)
                {
                    drBillCodingRule = dtBillCodingRule.Rows[0];

                    //单据编号分配类型
                    if (drBillCodingRule["BillNoAddType"] != System.DBNull.Value && drBillCodingRule["BillNoAddType"].ToString().TrimEnd(new char[] { }) != "")
                    {
                        // Read only when the column is non-null and non-blank. Later, the value 4
                        // makes the rule path skip the GetMaxIndex call.
                        iBillNoAddType.Value = Convert.ToByte(drBillCodingRule["BillNoAddType"]);
                    }

                    // A null or blank column counts as 0. A non-numeric value would make
                    // Convert.ToByte throw, and the finally block still disposes the table.
                    inAllowUserEditBillCoding.Value = Convert.ToByte(drBillCodingRule["AllowUserEditBillCoding"] == System.DBNull.Value || drBillCodingRule["AllowUserEditBillCoding"].ToString().TrimEnd(new char[] { }) == "" ? (object)0 : drBillCodingRule["AllowUserEditBillCoding"]);

                    // CodingCreateType 1 selects placeholder replacement in the rule branch. A
                    // null or blank column becomes "0", which turns that branch off.
                    inCodingCreateType.Value = Convert.ToByte(drBillCodingRule["CodingCreateType"] == System.DBNull.Value || drBillCodingRule["CodingCreateType"].ToString().TrimEnd(new char[] { }) == "" ? "0" : drBillCodingRule["CodingCreateType"].ToString().TrimEnd(new char[] { }));

                    // Only the value 1 enables the rule branch below. A null or blank column gives
                    // 0.
                    inUseBillCodingRule.Value = Convert.ToByte(drBillCodingRule["UseBillCodingRule"] == System.DBNull.Value || drBillCodingRule["UseBillCodingRule"].ToString().TrimEnd(new char[] { }) == "" ? (object)0 : drBillCodingRule["UseBillCodingRule"]);

                    //单据编号规则ID
                    if (drBillCodingRule["BillCodingRuleHeaderNo"] != System.DBNull.Value && drBillCodingRule["BillCodingRuleHeaderNo"].ToString().TrimEnd(new char[] { }) != "")
                    {
                        // The header number keys the query for rule rows that gives the
                        // serial-code length.
                        BillCodingID.Value = Convert.ToInt64(drBillCodingRule["BillCodingRuleHeaderNo"]);
                    }
                }
            }
            finally
            {
                if (dtBillCodingRule != null)
                {
                    dtBillCodingRule.Dispose();
                }
            }

            // With the rule in use, the caller's code acts as a template only when
            // CodingCreateType is 1 and the code is non-empty. In every other case the code is
            // cleared and returned empty.
            if (inUseBillCodingRule.Value == 1)
            {
                if (inCodingCreateType.Value == 1 && tmpBillCoding.Value != "")
                {
                    //流水码长度
                    strWhere = " where BillCodingRuleHeaderNo = " + BillCodingID.Value.ToString() + " and FieldNameType = 3";
                    // The first rule row with FieldNameType 3 supplies CodingLength. If there is
                    // no such row or the length is blank, the length stays at its default, and the
                    // padding and placeholder steps do nothing.
                    dtCodingLength = (DataTable)mBDBillCoding.GetBDBillCodingRule(args, strWhere);
                    try
                    {
                        if (dtCodingLength.Rows.Count > 0)
                        {
                            drCodingLength = dtCodingLength.Rows[0];

                            if (drCodingLength["CodingLength"] != System.DBNull.Value && drCodingLength["CodingLength"].ToString().TrimEnd(new char[] { }) != "")
                            {
                                inCodingLength.Value = Convert.ToDecimal(drCodingLength["CodingLength"]);
                            }
                        }
                    }
                    finally
                    {
                        if (dtCodingLength != null)
                        {
                            dtCodingLength.Dispose();
                        }
                    }

                    // When BillNoAddType is 4, no index is fetched, and tmpBillIndex keeps its
                    // initial value for the formatting below.
                    if (iBillNoAddType.Value != 4)
                    {
                        mBDBillCoding.GetMaxIndex(args, BDBillClassID, out tmpBillCodingID, new t_Bool((byte)1), out tmpBillIndex, BillDate);
                    }

                    //流水码补零
                    tmpBillIndexFormat.Value = tmpBillIndex.Value.ToString().TrimStart(new char[] { });
                    // The number of leading zeros needed. For example, CodingLength 4 and index 7
                    // give 4 - 1 = 3, so the loop produces "0007". An index already as long as the
                    // length, or longer, gets no zeros.
                    tmpBillIndexLength.Value = inCodingLength.Value - tmpBillIndexFormat.Value.Length;
                    if (tmpBillIndexLength.Value > 0)
                    {
                        for (decimal i = tmpBillIndexLength.Value.HasValue ? Convert.ToDecimal(tmpBillIndexLength.Value.ToString()) : 0; i > 0; i--)
                        {
                            tmpBillIndexFormat.Value = "0" + tmpBillIndexFormat.Value;
                        }
                    }

                    //流水码占位符
                    if (inCodingLength.Value > 0)
                    {
                        // Builds a run of '#' exactly CodingLength long. A length of 4 gives
                        // "####".
                        for (decimal j = inCodingLength.Value.HasValue ? Convert.ToDecimal(inCodingLength.Value.ToString()) : 0; j > 0; j--)
                        {
                            tmpMidBillCoding.Value = tmpMidBillCoding.Value + "#";
                        }
                    }

                    if (tmpMidBillCoding.Value != "")
                    {
                        // Every occurrence of that exact run is replaced. For example, template
                        // "PO-####" with index 7 and length 4 becomes "PO-0007". If the template
                        // holds no run of that length, it is left unchanged.
                        tmpBillCoding.Value = tmpBillCoding.Value.ToString().Replace(tmpMidBillCoding.Value, tmpBillIndexFormat.Value);
                    }
                }
                else
                {
                    tmpBillCoding.Value = "";
                }
            }
            else if (strBillCoding.Value == null || strBillCoding.Value.ToString().TrimEnd(new char[] { }) == "")
            {
                str1.Value = "";
                strWhere = " where BDBillClassID = " + BDBillClassID.Value.ToString();
                // The code prefix comes from the class's BillCodingFont column, with trailing
                // spaces removed. A missing class row or a null column leaves it empty.
                dtBillClass = (DataTable)mBDBillCoding.GetBDBillClass(args, strWhere);
                try
                {
                    if (dtBillClass.Rows.Count > 0)
                    {
                        drBillClass = dtBillClass.Rows[0];

                        str1.Value = drBillClass["BillCodingFont"] == System.DBNull.Value ? "" : drBillClass["BillCodingFont"].ToString().TrimEnd(new char[] { });
                    }
                }
                finally
                {
                    if (dtBillClass != null)
                    {
                        dtBillClass.Dispose();
                    }
                }

                if (str1.Value == "")
                {
                    // An empty prefix falls back to "BILL". This guarantees the next condition
                    // holds.
                    str1.Value = "BILL";
                }

                if (str1.Value != null && str1.Value != "")
                {
                    // Takes the last two digits of a four-digit year. Month and day are then
                    // padded to two digits, so month 3 becomes "03".
                    sYear = iYear.Value.ToString().Substring(2, 2);
                    sMonth.Value = iMonth.Value < 10 ? "0" + iMonth.Value.ToString() : iMonth.Value.ToString();
                    sDay.Value = iDay.Value < 10 ? "0" + iDay.Value.ToString() : iDay.Value.ToString();
                    str2.Value = sYear + sMonth.Value + sDay.Value;

                    // The starting index comes from the DAL. The loop below raises it by one until
                    // the lookup by code and class returns no rows.
                    mBDBillCoding.GetMaxIndex(args, BDBillClassID, out tmpBillCodingID, new t_Bool((byte)1), out tmpBillIndex, BillDate);

                    while (true)
                    {
                        tmpBillIndexFormat.Value = tmpBillIndex.Value.ToString();
                        tmpIndexLength.Value = tmpBillIndexFormat.Value.Length;
                        // Pads the index to at least three digits: 5 becomes "005" and 42 becomes
                        // "042", while 1234 stays "1234". The code then reads prefix + date + "_"
                        // + index.
                        if (tmpIndexLength.Value == 1)
                        {
                            tmpBillIndexFormat.Value = "00" + tmpBillIndexFormat.Value;
                        }
                        else if (tmpIndexLength.Value == 2)
                        {
                            tmpBillIndexFormat.Value = "0" + tmpBillIndexFormat.Value;
                        }

                        tmpBillCoding.Value = str1.Value + str2.Value + "_" + tmpBillIndexFormat.Value;

                        if (((DataTable)mBDBill.GetBDBill(args, new t_Desc(tmpBillCoding.Value.TrimEnd(new char[] { })), BDBillClassID)).Rows.Count <= 0)
                        {
                            break;
                        }

                        // The candidate code was found, so the next index is tried. The final
                        // index is reported through BillMaxID.
                        tmpBillIndex.Value = tmpBillIndex.Value + 1;
                    }
                }
            }

            //单据编码重复时追加序号
            while (tmpBillCoding.Value.TrimEnd(new char[] { }) != "")
            {
                if (((DataTable)mBDBill.GetBDBill(args, new t_Desc(tmpBillCoding.Value.TrimEnd(new char[] { })), BDBillClassID)).Rows.Count <= 0)
                {
                    break;
                }

                intBillIndex.Value = intBillIndex.Value + 1;

                tmpBillCoding.Value = tmpBillCoding.Value.TrimEnd(new char[] { }) + intBillIndex.Value.ToString().TrimStart(new char[] { });
            }

            strBillCoding.Value = tmpBillCoding.Value;

            // The result goes back through the ref parameter. On the rule path with no template,
            // it is an empty string.
            BillCoding.Value = strBillCoding.Value;

            // This is the index the code was built from. On paths that never fetch an index, it is
            // the initial value of tmpBillIndex.
            BillMaxID.Value = tmpBillIndex.Value;
        }

        /// <summary>
        /// A direct pass-through to the DAL's GetMaxIndex with the same arguments. Both outputs are
        /// whatever the DAL sets. The initial assignments satisfy the out-parameter rule.
        /// </summary>
        public void GetMaxIndex(DALExecuteArgs args, t_BigID BDBillClassID, out t_BigID BillCodingID, t_Bool IsAutoAdd, out t_ID BillMaxID, t_DTSmall BillDate)
        {
            BillCodingID = new t_BigID();
            BillMaxID = new t_ID();

            mBDBillCoding.GetMaxIndex(args, BDBillClassID, out BillCodingID, IsAutoAdd, out BillMaxID, BillDate);
        }

        /// <summary>
        /// Follows the same rules as Verify, with these differences. The caller passes the bill
        /// date rather than a bill number. A preloaded class table can be passed in DTClass. Codes
        /// are tested with CheckCoding against the class's BillHeaderTable instead of a bill
        /// lookup.
        /// </summary>
        public void Verify_New(DALExecuteArgs args, t_ID BDBillClassID, t_DTSmall BillDate, t_Table DTClass, ref t_nDesc BillCoding, out t_ID BillMaxID)
        {
            t_Bool iBillNoAddType = new t_Bool();
            t_nDesc tmpBillCoding = new t_nDesc();
            t_ID iYear = new t_ID(), iMonth = new t_ID(), iDay = new t_ID();
            t_Desc sMonth = new t_Desc(), sDay = new t_Desc();
            t_Bool inUseBillCodingRule = new t_Bool();
            t_BigID tmpBillCodingID = new t_BigID();
            t_Bool inAllowUserEditBillCoding = new t_Bool();
            t_ID intBillIndex = new t_ID();
            t_Status inCodingCreateType = new t_Status();
            t_BigID BillCodingID = new t_BigID();
            t_Qty inCodingLength = new t_Qty();
            t_Code tmpMidBillCoding = new t_Code();
            t_Desc tmpBillIndexFormat = new t_Desc();
            t_Qty tmpBillIndexLength = new t_Qty();

            String strWhere;
            t_nDesc strBillCoding = new t_nDesc();
            t_ID tmpBillIndex = new t_ID();
            t_nDesc str1 = new t_nDesc(), str2 = new t_nDesc(), str3 = new t_nDesc();
            t_ID tmpIndexLength = new t_ID();
            String sYear;

            DataTable dt;

            DataTable dtBillClass;

            DataRow drBillClass;

            DataTable dtBillCodingRule;

            DataRow drBillCodingRule;

            DataTable dtCodingLength;

            DataRow drCodingLength;

            BillMaxID = new t_ID();

            // Only an empty date is replaced, with the current time. A date the caller supplied is
            // used as given for the year, month and day, and for GetMaxIndex.
            if (!BillDate.Value.HasValue)
            {
                BillDate.Value = DateTime.Now;
            }

            tmpMidBillCoding.Value = "";
            intBillIndex.Value = 0;
            tmpBillCoding.Value = BillCoding.Value == null ? "" : BillCoding.Value.Trim();
            iYear.Value = BillDate.Value.Value.Year;
            iMonth.Value = BillDate.Value.Value.Month;
            iDay.Value = BillDate.Value.Value.Day;
            strWhere = " where BDBillClassID = " + BDBillClassID.Value.ToString();
            strBillCoding.Value = BillCoding.Value;

            // The rule header is read and defaulted just as in Verify. Null or blank columns give
            // 0, and only the first row counts.
            dtBillCodingRule = (DataTable)mBDBillCoding.GetBDBillCodingRuleHeader(args, strWhere);
            try
            {
                if (dtBillCodingRule.Rows.Count > 0)
                {
                    drBillCodingRule = dtBillCodingRule.Rows[0];

                    //单据编号分配类型
                    if (drBillCodingRule["BillNoAddType"] != System.DBNull.Value && drBillCodingRule["BillNoAddType"].ToString().TrimEnd(new char[] { }) != "")
                    {
                        iBillNoAddType.Value = Convert.ToByte(drBillCodingRule["BillNoAddType"]);
                    }

                    inAllowUserEditBillCoding.Value = Convert.ToByte(drBillCodingRule["AllowUserEditBillCoding"] == System.DBNull.Value || drBillCodingRule["AllowUserEditBillCoding"].ToString().TrimEnd(new char[] { }) == "" ? (object)0 : drBillCodingRule["AllowUserEditBillCoding"]);

                    inCodingCreateType.Value = Convert.ToByte(drBillCodingRule["CodingCreateType"] == System.DBNull.Value || drBillCodingRule["CodingCreateType"].ToString().TrimEnd(new char[] { }) == "" ? "0" : drBillCodingRule["CodingCreateType"].ToString().TrimEnd(new char[] { }));

                    inUseBillCodingRule.Value = Convert.ToByte(drBillCodingRule["UseBillCodingRule"] == System.DBNull.Value || drBillCodingRule["UseBillCodingRule"].ToString().TrimEnd(new char[] { }) == "" ? (object)0 : drBillCodingRule["UseBillCodingRule"]);

                    //单据编号规则ID
                    if (drBillCodingRule["BillCodingRuleHeaderNo"] != System.DBNull.Value && drBillCodingRule["BillCodingRuleHeaderNo"].ToString().TrimEnd(new char[] { }) != "")
                    {
                        BillCodingID.Value = Convert.ToInt64(drBillCodingRule["BillCodingRuleHeaderNo"]);
                    }
                }
            }
            finally
            {
                if (dtBillCodingRule != null)
                {
                    dtBillCodingRule.Dispose();
                }
            }

            //单据类型信息
            strWhere = " where BDBillClassID = " + BDBillClassID.Value.ToString();
            dt = DTClass.Value;
            dtBillClass = dt;
            try
            {
                // The class row comes from DTClass when the caller supplied one. Otherwise it is
                // queried by class ID.
                if (dtBillClass == null)
                {
                    dtBillClass = (DataTable)mBDBillCoding.GetBDBillClass(args, strWhere);
                }

                if (dtBillClass.Rows.Count > 0)
                {
                    drBillClass = dtBillClass.Rows[0];

                    // Both the code prefix and the header-table name come from the same first
                    // class row. If there is no row, both keep their defaults.
                    str1.Value = drBillClass["BillCodingFont"] == System.DBNull.Value ? "" : drBillClass["BillCodingFont"].ToString().TrimEnd(new char[] { });

                    // The header-table name is passed to every CheckCoding call below.
                    str2.SetValueWithObject(drBillClass["BillHeaderTable"]);
                }
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }

            if (inUseBillCodingRule.Value == 1)
            {
                if (inCodingCreateType.Value == 1 && tmpBillCoding.Value != "")
                {
                    //流水码长度
                    strWhere = " where BillCodingRuleHeaderNo = " + BillCodingID.Value.ToString() + " and FieldNameType = 3";
                    dtCodingLength = (DataTable)mBDBillCoding.GetBDBillCodingRule(args, strWhere);
                    try
                    {
                        if (dtCodingLength.Rows.Count > 0)
                        {
                            drCodingLength = dtCodingLength.Rows[0];

                            if (drCodingLength["CodingLength"] != System.DBNull.Value && drCodingLength["CodingLength"].ToString().TrimEnd(new char[] { }) != "")
                            {
                                inCodingLength.Value = Convert.ToDecimal(drCodingLength["CodingLength"]);
                            }
                        }
                    }
                    finally
                    {
                        if (dtCodingLength != null)
                        {
                            dtCodingLength.Dispose();
                        }
                    }

                    // Unlike Verify, this path always fetches the index, whatever BillNoAddType
                    // holds. The t_ID class ID is wrapped as a t_BigID for the DAL.
                    mBDBillCoding.GetMaxIndex(args, new t_BigID(BDBillClassID.Value), out tmpBillCodingID, new t_Bool((byte)1), out tmpBillIndex, BillDate);

                    //流水码补零
                    tmpBillIndexFormat.Value = tmpBillIndex.Value.ToString().TrimStart(new char[] { });
                    // Same zero padding as in Verify: CodingLength minus the digit count of the
                    // index. For example, length 5 and index 12 give "00012".
                    tmpBillIndexLength.Value = inCodingLength.Value - tmpBillIndexFormat.Value.Length;
                    if (tmpBillIndexLength.Value > 0)
                    {
                        for (decimal i = tmpBillIndexLength.Value.HasValue ? Convert.ToDecimal(tmpBillIndexLength.Value.ToString()) : 0; i > 0; i--)
                        {
                            tmpBillIndexFormat.Value = "0" + tmpBillIndexFormat.Value;
                        }
                    }

                    //流水码占位符
                    if (inCodingLength.Value > 0)
                    {
                        for (decimal j = inCodingLength.Value.HasValue ? Convert.ToDecimal(inCodingLength.Value.ToString()) : 0; j > 0; j--)
                        {
                            tmpMidBillCoding.Value = tmpMidBillCoding.Value + "#";
                        }
                    }

                    if (tmpMidBillCoding.Value != "")
                    {
                        // The run of CodingLength '#' characters in the caller's template is
                        // replaced by the padded index.
                        tmpBillCoding.Value = tmpBillCoding.Value.ToString().Replace(tmpMidBillCoding.Value, tmpBillIndexFormat.Value);
                    }
                }
                else
                {
                    tmpBillCoding.Value = "";
                }
            }
            else if (strBillCoding.Value == null || strBillCoding.Value.ToString().TrimEnd(new char[] { }) == "")
            {
                // The prefix comes from the class row read above. It is not queried again, and it
                // falls back to "BILL" when empty.
                if (str1.Value == "")
                {
                    str1.Value = "BILL";
                }

                if (str1.Value != null && str1.Value != "")
                {
                    sYear = iYear.Value.ToString().Substring(2, 2);
                    sMonth.Value = iMonth.Value < 10 ? "0" + iMonth.Value.ToString() : iMonth.Value.ToString();
                    sDay.Value = iDay.Value < 10 ? "0" + iDay.Value.ToString() : iDay.Value.ToString();
                    // The date part is kept in str3, because str2 already holds the header-table
                    // name needed by CheckCoding.
                    str3.Value = sYear + sMonth.Value + sDay.Value;

                    mBDBillCoding.GetMaxIndex(args, new t_BigID(BDBillClassID.Value), out tmpBillCodingID, new t_Bool((byte)1), out tmpBillIndex, BillDate);

                    while (true)
                    {
                        tmpBillIndexFormat.Value = tmpBillIndex.Value.ToString();
                        tmpIndexLength.Value = tmpBillIndexFormat.Value.Length;
                        if (tmpIndexLength.Value == 1)
                        {
                            tmpBillIndexFormat.Value = "00" + tmpBillIndexFormat.Value;
                        }
                        else if (tmpIndexLength.Value == 2)
                        {
                            tmpBillIndexFormat.Value = "0" + tmpBillIndexFormat.Value;
                        }

                        tmpBillCoding.Value = str1.Value + str3.Value + "_" + tmpBillIndexFormat.Value;

                        // The loop keeps raising the index while CheckCoding returns true for the
                        // candidate code in this class and header table. It stops at the first
                        // false result.
                        if (!mBDBill.CheckCoding(args, new t_Desc(tmpBillCoding.Value.TrimEnd(new char[] { })), new t_ID(BDBillClassID.Value), str2))
                        {
                            break;
                        }

                        tmpBillIndex.Value = tmpBillIndex.Value + 1;
                    }
                }
            }

            //单据编码重复时追加序号
            while (tmpBillCoding.Value.TrimEnd(new char[] { }) != "")
            {
                if (!mBDBill.CheckCoding(args, new t_Desc(tmpBillCoding.Value.TrimEnd(new char[] { })), new t_ID(BDBillClassID.Value), str2))
                {
                    break;
                }

                intBillIndex.Value = intBillIndex.Value + 1;

                tmpBillCoding.Value = tmpBillCoding.Value.TrimEnd(new char[] { }) + intBillIndex.Value.ToString().TrimStart(new char[] { });
            }

            strBillCoding.Value = tmpBillCoding.Value;

            BillCoding.Value = strBillCoding.Value;

            // BillMaxID reports the serial index behind the code. On paths with no index fetch, it
            // keeps the initial value of tmpBillIndex.
            BillMaxID.Value = tmpBillIndex.Value;
        }

        /// <summary>
        /// Delegates to the DAL overload that takes the class ID itself. Verify builds a WHERE
        /// string for the same lookup instead. The table is returned to the caller without being
        /// disposed here.
        /// </summary>
        public DataTable GetBDBillClass(DALExecuteArgs args, t_ID BDBillClassID)
        {
            DataTable result;
            result = (DataTable)mBDBillCoding.GetBDBillClass(args, BDBillClassID);

            return result;
        }
    }
}

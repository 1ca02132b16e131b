/*
 * Manages coding rules for business bill classes and builds bill numbers from them. Rule
 * maintenance (insert, update, read, delete) and the named special-rule path are thin calls into
 * three data access objects created in the constructor. CreateBillCoding and CreateBillCoding_New
 * share one flow. They read the class's rule header and return early when rules are off, a code is
 * already supplied, or the bill's state does not meet the creation type; otherwise they pick a
 * coding date, draw a serial number, and walk the rule items, appending one segment each, padded
 * or cut by DealBillCoding. The serial first goes in as a # mask, so a duplicate check can swap in
 * newer serials until the code is free. CreateBillCoding reads the bill and invoice by bill number
 * and fetches fields through GetBillFieldValue, while CreateBillCoding_New uses caller-supplied
 * tables (fetching them when absent) and reads fields through GetHeaderFieldValue.
 */
using System;
using ZENROVIO.IBLLBD;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryBD;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 编码规则
    /// </summary> 
    public class BLLBDBillCodingRule : BLLObjectBase, IBLLBDBillCodingRule
    {
        /// <summary>
        /// 业务单据数据访问对象
        /// </summary>
        public IDALBDBill mBDBill;
        /// <summary>
        /// 编码规则数据访问对象
        /// </summary>
        public IDALBDBillCodingRule mBDBillCodingRule;
        /// <summary>
        /// 编码记录数据访问对象
        /// </summary>
        public IDALBDBillCoding mBDBillCoding;

        /// <summary>
        /// 构造方法
        /// </summary>
        public BLLBDBillCodingRule()
            : base()
        {
            // All three data access objects are created here through the factory and cast to their
            // interfaces. Every public method below calls through them, so none of it works until
            // construction has finished. The fields are public, so a caller can replace one
            // afterwards.
            mBDBillCodingRule = (IDALBDBillCodingRule)DataOpeartion.CreateBDBillCodingRule();
            mBDBill = (IDALBDBill)DataOpeartion.CreateBDBill();
            mBDBillCoding = (IDALBDBillCoding)DataOpeartion.CreateBDBillCoding();
        }
        /// <summary>
        /// 取存储过程方法标记
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string methodName;
            // Maps a numeric operation code to the name of the method that serves it. Codes are
            // matched literally, and any code not listed returns an empty string rather than
            // throwing.
            switch (iSPType)
            {
                case 39500:
                    methodName = "Insert";
                    break;
                case 39501:
                    methodName = "Update";
                    break;
                case 39502:
                    methodName = "Delete";
                    break;
                case 39402:
                    methodName = "BDBillCodingRule_Get";
                    break;
                case 39403:
                    methodName = "BuildSpecRule";
                    break;
                default:
                    methodName = "";
                    break;
            }
            return methodName;
        }
        #region 公共方法

        /// <summary>
        /// 新增编码规则
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="BillCodingRuleID">编码规则ID</param>
        /// <param name="BDBillClassID">业务单据分类ID</param>
        /// <param name="CodingLevel">编码层次</param>         
        /// <param name="ItemSourceID">项目来源</param>
        /// <param name="CodingFormat">编码格式</param>
        /// <param name="CodingLength">编码位数</param>
        /// <param name="FillInSymbol">填补字符</param>
        /// <param name="ReplaceSymbol">替换字符</param>
        /// <returns></returns>
        public void Insert(DALExecuteArgs args, out t_BigID BillCodingRuleID, t_BigID BDBillClassID, t_ID CodingLevel, t_BigID ItemSourceID, t_nDesc CodingFormat, t_Qty CodingLength
            , t_nDesc FillInSymbol, t_nDesc ReplaceSymbol, t_BigID BillCodingRuleHeaderNo)
        {
            // The data layer's Insert assigns BillCodingRuleID again through its own out
            // parameter, so this initial value does not survive a successful call.
            BillCodingRuleID = new t_BigID();
            this.mBDBillCodingRule.Insert(args, out BillCodingRuleID, BDBillClassID, CodingLevel, ItemSourceID, CodingFormat, CodingLength
            , FillInSymbol, ReplaceSymbol, BillCodingRuleHeaderNo);
        }

        /// <summary>
        /// 更新编码规则信息
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="BillCodingRuleID">编码规则ID</param>
        /// <param name="BDBillClassID">业务单据分类ID</param>
        /// <param name="CodingLevel">编码层次</param>         
        /// <param name="ItemSourceID">项目来源</param>
        /// <param name="CodingFormat">编码格式</param>
        /// <param name="CodingLength">编码位数</param>
        /// <param name="FillInSymbol">填补字符</param>
        /// <param name="ReplaceSymbol">替换字符</param>
        /// <returns></returns>
        public void Update(DALExecuteArgs args, t_BigID BillCodingRuleID, t_BigID BDBillClassID, t_ID CodingLevel, t_BigID ItemSourceID, t_nDesc CodingFormat, t_Qty CodingLength
            , t_nDesc FillInSymbol, t_nDesc ReplaceSymbol, t_BigID BillCodingRuleHeaderNo)
        {
            // No check on the values is made at this layer; every argument reaches the data layer
            // unchanged.
            this.mBDBillCodingRule.Update(args, BillCodingRuleID, BDBillClassID, CodingLevel, ItemSourceID, CodingFormat, CodingLength
            , FillInSymbol, ReplaceSymbol, BillCodingRuleHeaderNo);
        }

        /// <summary>
        /// 获取编码规则datatable
        /// </summary>
        /// <param name="BDBillClassID">业务单据分类ID</param>  
        /// <returns></returns>
        public void BDBillCodingRule_Get(DALExecuteArgs args, t_BigID BDBillClassID)
        {
            DataTable sourceDataTable = this.mBDBillCodingRule.BDBillCodingRule_Get(args, BDBillClassID);
            // The rows travel back through args.SelectResult rather than a return value, so the
            // caller reads them from the same args object it passed in.
            args.SelectResult = sourceDataTable;
        }

        /// <summary>
        /// 删除编码规则
        /// </summary>
        /// <param name="BillCodingRuleID">编码规则ID</param>         
        /// <returns></returns>
        public void Delete(DALExecuteArgs args, t_BigID BillCodingRuleID)
        {
            // Deletion is keyed only on BillCodingRuleID and is delegated unchanged.
            this.mBDBillCodingRule.Delete(args, BillCodingRuleID);
        }

        /// <summary>
        /// 根据特殊的编码规则,生成单据编码
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SpecRuleName">特殊编码规则名称</param>
        /// <param name="OBJBillInfo">传入的业务单据信息</param>
        /// <param name="BillCoding">获取的编码结果</param>
        public void BuildSpecRule(DALExecuteArgs args, t_Desc SpecRuleName, t_Object OBJBillInfo, out t_Desc BillCoding)
        {
            DataTable SpecFlow;
            // BillCoding starts as an empty description, so a rule name with no stored row leaves
            // the caller with an empty code.
            BillCoding = new t_Desc("");
            // Looks up the special rule by name. Only the first returned row is used, so several
            // rows with the same name resolve to whichever the query returns first.
            SpecFlow = this.mBDBillCodingRule.GetSpecBillCoding(args, SpecRuleName);
            try
            {
                if (SpecFlow.Rows.Count > 0)
                {
                    // SpecRuleSQL is the text the data layer runs against OBJBillInfo to produce
                    // the code. A DBNull value becomes an empty string through ToString.
                    string SpecRuleSQL = SpecFlow.Rows[0]["SpecRuleSQL"].ToString();
                    try
                    {
                        this.mBDBillCodingRule.BuildSpecBillCoding(args, OBJBillInfo, new t_nText(SpecRuleSQL), out BillCoding);
                    }
                    catch (Exception ex)
                    {
                        // Any failure is rethrown as a plain Exception whose message is the fixed
                        // prefix plus the original message. The original exception object is not
                        // attached, so its type and stack trace are not carried over to callers.
                        throw new Exception("生成特殊编码时报错:" + ex.Message);
                    }
                }
            }
            finally
            {
                if (SpecFlow != null)
                {
                    // The table is disposed whether or not code generation succeeded.
                    SpecFlow.Dispose();
                }
            }
        }

        /// <summary>
        /// 生成编码
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="BDBillClassID">业务单据分类ID</param>
        /// <param name="BDBillNo">业务单据号</param>
        /// <param name="PKeyValue">单据主键值</param>
        /// <param name="BillCoding">单据编码</param>
        /// <param name="IsManual">是否手工</param>
        /// <param name="UseBillCodingRule">是否使用编码规则</param>
        /// <returns></returns>
        public void CreateBillCoding(DALExecuteArgs args, t_BigID BDBillClassID,t_BigID BDBillNo,t_BigID PKeyValue
           ,ref t_nDesc BillCoding,t_Bool IsManual,out t_Bool UseBillCodingRule)
        {
            DataTable rs;
            DataRow row;
            bool bUseBillCodingRule;
            int iBillCodingCreateType;
            bool bAllowRepeat;
            int iBillNoAddType;
            // IsManual is normalized first because the creation-type gates below compare
            // IsManual.Value with 0.
            IsManual.IsNullToZero();
            // UseBillCodingRule stays 0 on every early return. It becomes 1 only after the rule is
            // known to be on and the caller supplied no code.
            UseBillCodingRule = new t_Bool((byte)0);
            bUseBillCodingRule = false;
            // These defaults apply when the class has no rule header row or a column is DBNull.
            // Creation type 1 takes the coding date from the bill date, repeats are not allowed,
            // and serial type 1 draws numbers through GetMaxIndex keyed by date.
            iBillCodingCreateType = 1;
            bAllowRepeat = false;
            iBillNoAddType = 1;
            //首先获取编码规则表里是否预留了编码创建类型
            rs = this.mBDBillCodingRule.GetBDBillCodingRuleHeaderFew(args,BDBillClassID);
            try
            {
                // Only the first header row is read. Each of the four settings falls back to its
                // own default when its column is DBNull, so a partly filled header still works.
                if (rs.Rows.Count > 0)
                {
                    row = rs.Rows[0];
                    if (row["UseBillCodingRule"] == DBNull.Value)
                    {
                        bUseBillCodingRule = false;
                    }
                    else
                    {
                        bUseBillCodingRule = Convert.ToBoolean(row["UseBillCodingRule"]);
                    }
                    if(row["CodingCreateType"] == DBNull.Value)
                    {
                        iBillCodingCreateType=1;
                    }
                    else
                    {
                        // Convert.ToInt16 throws on non-numeric text or values outside the Int16
                        // range. Nothing here catches it, so such a header stops generation before
                        // anything is written.
                        iBillCodingCreateType = Convert.ToInt16(row["CodingCreateType"]);
                    }
                    if (row["AllowRepeat"] == DBNull.Value)
                    {
                        bAllowRepeat = false;
                    }
                    else
                    {
                        bAllowRepeat = Convert.ToBoolean(row["AllowRepeat"]);
                    }
                    if (row["BillNoAddType"] == DBNull.Value)
                    {
                        iBillNoAddType = 1;
                    }
                    else
                    {
                        iBillNoAddType = Convert.ToInt16(row["BillNoAddType"]);
                    }
                }
            }
            finally
            {
                if (rs != null)
                {
                    // Disposed before the rest runs, because rs is reused for the class lookup
                    // below.
                    rs.Dispose();
                }
            }
            // The rule switch is checked before the supplied code. When rules are off the method
            // returns even if BillCoding is empty, leaving it untouched.
            if (!bUseBillCodingRule)
            {
                return;
            }
            // A non-blank code from the caller wins: nothing is generated or written back. A value
            // of trailing spaces alone counts as blank.
            if (BillCoding.Value != null && BillCoding.Value.TrimEnd() != "")
            {
                return;
            }
            // bUseBillCodingRule is known to be true at this point, so this always stores 1.
            UseBillCodingRule.Value = (byte)(bUseBillCodingRule ? 1 : 0);

            //业务单据分类信息
            t_Desc BillHeaderPKeyFieldName = new t_Desc();
            t_Desc SelectTarget = new t_Desc();
            // BillHeaderPKeyFieldName and SelectTarget tell GetBillFieldValue where to fetch
            // header fields later. If the class row is missing, both keep their initial values.
            rs = this.mBDBillCodingRule.GetBDBillClassIDFew(args, BDBillClassID);
            try
            {
                if (rs.Rows.Count > 0)
                {
                    row = rs.Rows[0];
                    BillHeaderPKeyFieldName.Value = row["BillHeaderPKeyFieldName"].ToString().TrimEnd();
                    SelectTarget.Value = row["SelectTarget"].ToString().TrimEnd();
                }
            }
            finally
            {
                if (rs != null)
                {
                    rs.Dispose();
                }
            }

            // These defaults apply when the bill or invoice row is not found. ApproveStatus,
            // BillVersionDone and IsAllowProduce then all count as 0, which makes creation types
            // 2, 4, 5 and 6 return without generating.
            string BillNo = "";
            t_DTSmall t_BillDate = new t_DTSmall();
            t_DTSmall t_ApproveTime = new t_DTSmall();
            t_DTSmall t_VersionDoneTime = new t_DTSmall();
            t_DTSmall t_AllowProduceTime = new t_DTSmall();
            int iApproveStatus = 0;
            int iAllowProduce = 0;
            int iVersionDone = 0;
            t_Desc InvoiceName = new t_Desc();
            //业务单据信息
            DataTable rsBDBill = this.mBDBill.GetBDBill(args, BDBillNo);
            try
            {
                if (rsBDBill.Rows.Count > 0)
                {
                    row = rsBDBill.Rows[0];
                    // BillNo keeps the bill's current BillCoding column value, which FieldNameType
                    // 10 segments copy into the new code.
                    BillNo = row["BillCoding"].ToString().TrimEnd();
                    t_BillDate.SetValueWithObject(row["BillDate"]);
                    if (row["ApproveStatus"] == DBNull.Value)
                    {
                        iApproveStatus = 0;
                    }
                    else
                    {
                        iApproveStatus = Convert.ToInt16(row["ApproveStatus"]);
                    }
                    t_ApproveTime.SetValueWithObject(row["ApproveTime"]);
                    if (row["BillVersionDone"] == DBNull.Value)
                    {
                        iVersionDone = 0;
                    }
                    else
                    {
                        iVersionDone = Convert.ToInt16(row["BillVersionDone"]);
                    }
                    t_VersionDoneTime.SetValueWithObject(row["VersionDoneTime"]);
                    // InvoiceName is optional in the bill row and is read only when the column
                    // exists; a DBNull becomes 0.
                    if (rsBDBill.Columns.Contains("InvoiceName"))
                    {
                        InvoiceName.SetValueWithObject(row["InvoiceName"] != DBNull.Value ? Convert.ToInt16(row["InvoiceName"]) : 0);
                    }
                }
            }
            finally
            {
                if (rsBDBill != null)
                {
                    rsBDBill.Dispose();
                }
            }
            //发票信息
            DataTable rsInvoice = this.mBDBill.GetInvoiceHeader(args, BDBillNo);
            try
            {
                if (rsInvoice.Rows.Count > 0)
                {
                    row = rsInvoice.Rows[0];
                    if (row["IsAllowProduce"] == DBNull.Value)
                    {
                        iAllowProduce = 0;
                    }
                    else
                    {
                        iAllowProduce = Convert.ToInt16(row["IsAllowProduce"]);
                    }
                    t_AllowProduceTime.SetValueWithObject(row["AllowProduceTime"]);
                    if (rsInvoice.Columns.Contains("InvoiceName"))
                    {
                        // This lookup runs second, so an InvoiceName column here overrides the
                        // value read from the bill row.
                        InvoiceName.SetValueWithObject(row["InvoiceName"] != DBNull.Value ? Convert.ToInt16(row["InvoiceName"]) : 0);
                    }
                }
            }
            finally
            {
                if (rsInvoice != null)
                {
                    rsInvoice.Dispose();
                }
            }

            //根据编码创建类型判断是否需要生成编码
            if (iBillCodingCreateType == 6)
            {
                // The creation-type gates run in order. Type 6 needs a nonzero ApproveStatus and a
                // manual call; type 5 needs IsAllowProduce and a manual call; type 4 needs
                // BillVersionDone; type 2 needs ApproveStatus; type 3 needs IsAllowProduce only
                // for class 220. Any other type, including the default 1, always proceeds.
                // Example: type 2 on a bill with ApproveStatus 0 returns with BillCoding still
                // blank but UseBillCodingRule already 1.
                if (iApproveStatus == 0) return;
                if (IsManual.Value == 0) return;
            }
            if (iBillCodingCreateType == 5)
            {
                if (iAllowProduce == 0) return;
                if (IsManual.Value == 0) return;
            }
            if (iBillCodingCreateType == 4 && iVersionDone == 0)
            {
                return;
            }
            if (iBillCodingCreateType == 2 && iApproveStatus == 0)
            {
                return;
            }
            if (BDBillClassID.Value == 220 && iBillCodingCreateType == 3 && iAllowProduce == 0)
            {
                return;
            }
            // A missing bill date is replaced with the current time. It matters only for creation
            // types that fall through to the bill date below.
            if (t_BillDate.Value == null || t_BillDate.Value.ToString() == "")
            {
                t_BillDate.Value = DateTime.Now;
            }

            t_BigID iPKeyValue = new t_BigID();
            t_ID lPKeyID = new t_ID();
            t_DTSmall t_CodingDate = new t_DTSmall();
            // The coding date follows the creation type: VersionDoneTime for 4, ApproveTime for 2,
            // AllowProduceTime for 5, the current time for 3 and 6, and the bill date for any
            // other type. It is passed to GetMaxIndex below.
            if (iBillCodingCreateType == 4)
            {
                t_CodingDate.Value = t_VersionDoneTime.Value;
            }
            else if (iBillCodingCreateType == 3)
            {
                t_CodingDate.Value = DateTime.Now;
            }
            else if (iBillCodingCreateType == 2)
            {
                t_CodingDate.Value = t_ApproveTime.Value;
            }
            else if (iBillCodingCreateType == 5)
            {
                t_CodingDate.Value = t_AllowProduceTime.Value;
            }
            else if (iBillCodingCreateType == 6)
            {
                t_CodingDate.Value = DateTime.Now;
            }
            else
            {
                t_CodingDate.Value = t_BillDate.Value;
            }
            // A status time that was never set leaves the coding date null, so the current time is
            // used instead. GetMaxIndex therefore always receives a date.
            if (t_CodingDate.Value == null)
            {
                t_CodingDate.Value = DateTime.Now;
            }
            //取流水号
            if (iBillNoAddType == 4)
            {
                // Serial type 4 draws the next number through GetMaxIndex_New keyed by InvoiceName
                // instead of a date. Every other serial type uses GetMaxIndex with the coding
                // date. Either way lPKeyID receives the serial used by FieldNameType 3 segments.
                mBDBillCoding.GetMaxIndex_New(args, BDBillClassID, out iPKeyValue, out lPKeyID, InvoiceName);
            }
            else
            {
                mBDBillCoding.GetMaxIndex(args, BDBillClassID, out iPKeyValue, new t_Bool((byte)1), out lPKeyID, t_CodingDate);
            }

            t_Desc CodingValue = new t_Desc();
            // Rule items are applied in the order the data layer returns them. Each appends at
            // most one segment to BillCoding, which is blank at this point.
            DataTable FLOW = this.mBDBillCodingRule.GetBDCodingItemSource(args, BDBillClassID);
            try
            {
                // IndexMask is a run of # characters standing in for the serial number. IndexText
                // is the padded serial that replaces it once all segments are joined. The
                // placeholder lets the duplicate check swap in a newer serial without rebuilding
                // the other segments.
                string IndexMask = "";
                string IndexText = "";
                foreach (DataRow flow in FLOW.Rows)
                {
                    int iCodingLength;
                    if (flow["CodingLength"] == DBNull.Value)
                    {
                        iCodingLength = 0;
                    }
                    else
                    {
                        // CodingLength may be stored as a decimal; the cast drops any fraction, so
                        // 4.0 gives 4. A DBNull length becomes 0, which makes DealBillCoding
                        // return an empty segment for any non-empty value.
                        iCodingLength = (int)Convert.ToDecimal(flow["CodingLength"]);
                    }
                    t_ID iLength = new t_ID(iCodingLength);
                    t_Desc FillInSymbol = new t_Desc(flow["FillInSymbol"]);
                    t_Desc ReplaceSymbol = new t_Desc(flow["ReplaceSymbol"]);
                    t_Desc FieldName = new t_Desc(flow["FieldName"]);
                    t_Desc CodingFormat = new t_Desc(flow["CodingFormat"]);
                    // FieldNameType decides how the segment is produced. Convert.ToInt32 throws on
                    // DBNull, so every rule item needs this column filled.
                    t_ID FieldNameType = new t_ID(Convert.ToInt32(flow["FieldNameType"]));
                    t_Desc ConstText = new t_Desc(flow["ConstText"]);
                    if (FieldNameType.Value == 0)
                    {
                        //常量
                        this.DealBillCoding(args, CodingFormat, iLength, FillInSymbol, ReplaceSymbol, out CodingValue);
                        // Trailing spaces are trimmed from constant segments only; other segment
                        // types are appended as DealBillCoding returns them.
                        BillCoding.Value += CodingValue.Value.TrimEnd();
                    }
                    else if (FieldNameType.Value == 1)
                    {
                        //根据业务单据取值
                        if (CodingFormat.Value.Equals("1") || CodingFormat.Value.Equals("2")
                            || CodingFormat.Value.Equals("3") || CodingFormat.Value.Equals("4"))
                        {
                            // For CodingFormat 1 to 4 the value comes from the bill header through
                            // GetBillFieldValue. Format 1 gives the related ID, 2 the code, 3 the
                            // code without dots and 4 the name.
                            this.GetBillFieldValue(args, FieldNameType, CodingFormat, SelectTarget, BillHeaderPKeyFieldName, PKeyValue, FieldName, out CodingValue);
                            this.DealBillCoding(args, CodingValue, iLength, FillInSymbol, ReplaceSymbol, out CodingValue);
                        }
                        else
                        {
                            // With any other format no lookup happens. CodingValue still holds
                            // whatever the previous rule item left in it, or its initial value for
                            // the first item, and ReplaceSymbol is appended to that.
                            CodingValue.Value = CodingValue.Value + ReplaceSymbol.Value;
                        }
                        BillCoding.Value += CodingValue.Value;
                    }
                    else if (FieldNameType.Value == 2)
                    {
                        //日期
                        if (FieldName.Value == "SystemDate")
                        {
                            // SystemDate takes today's date as text in yyyy-MM-dd form, which
                            // Convert.ToDateTime parses back below.
                            CodingValue.Value = DateTime.Today.ToString("yyyy-MM-dd");
                        }
                        else
                        {
                            this.GetBillFieldValue(args, FieldNameType, CodingFormat, SelectTarget, BillHeaderPKeyFieldName, PKeyValue, FieldName, out CodingValue);
                        }
                        // A missing field value leaves CodingValue empty and the template is
                        // skipped. DealBillCoding then fills the segment with FillInSymbol or
                        // ReplaceSymbol.
                        CodingValue.IsNullToEmpty();
                        if (CodingValue.Value != "")
                        {
                            // Convert.ToDateTime throws when the field text is not a date. That
                            // ends generation before anything is written.
                            t_DTSmall t_FieldDate = new t_DTSmall(Convert.ToDateTime(CodingValue.Value));
                            DateTime dFieldDate = t_FieldDate.Value.Value;
                            string sYear = dFieldDate.ToString("yyyy");
                            string sShortYear = dFieldDate.ToString("yy");
                            int iMonth = Convert.ToInt32(dFieldDate.ToString("MM"));
                            int iDay = Convert.ToInt32(dFieldDate.ToString("dd"));
                            string sMonth;
                            string sDay;
                            // Month and day are zero-padded by hand to two digits: month 3 becomes
                            // "03" and day 12 stays "12".
                            if (iMonth >= 10)
                            {
                                sMonth = iMonth.ToString();
                            }
                            else
                            {
                                sMonth = "0" + iMonth.ToString();
                            }
                            if (iDay >= 10)
                            {
                                sDay = iDay.ToString();
                            }
                            else
                            {
                                sDay = "0" + iDay.ToString();
                            }
                            //年
                            if (ConstText.Value.Contains("yyyy"))
                            {
                                // ConstText is a template. "yyyy" is replaced by the four-digit
                                // year, or, only if that token is absent, "yy" by the two-digit
                                // year; then "MM" and "dd" are replaced. Example: "yyMM" with a
                                // field date in month 3 gives the year's last two digits followed
                                // by "03". The tokens are case-sensitive, so lower-case "mm" stays
                                // as written.
                                ConstText.Value = ConstText.Value.Replace("yyyy", sYear);
                            }
                            else if (ConstText.Value.Contains("yy"))
                            {
                                ConstText.Value = ConstText.Value.Replace("yy", sShortYear);
                            }
                            //月
                            if (ConstText.Value.Contains("MM"))
                            {
                                ConstText.Value = ConstText.Value.Replace("MM", sMonth);
                            }
                            //日
                            if (ConstText.Value.Contains("dd"))
                            {
                                ConstText.Value = ConstText.Value.Replace("dd", sDay);
                            }
                            // The filled template, not the raw date, becomes the segment value. A
                            // template with no tokens is used verbatim.
                            CodingValue.Value = ConstText.Value;
                        }
                        // The date segment still goes through DealBillCoding, so the filled
                        // template is cut or padded to CodingLength.
                        this.DealBillCoding(args, CodingValue, iLength, FillInSymbol, ReplaceSymbol, out CodingValue);
                        BillCoding.Value += CodingValue.Value;
                    }
                    else if (FieldNameType.Value == 3)
                    {
                        //流水号,先以#占位
                        this.DealBillCoding(args, new t_Desc(lPKeyID.Value.ToString()), iLength, FillInSymbol, ReplaceSymbol, out CodingValue);
                        // Type 3 pads the current serial to CodingLength and puts an equal-length
                        // run of # in its place. Example: serial 7, length 4 and fill "0" give
                        // IndexText "0007" and append "####".
                        for (int iNum = CodingValue.Value.Length; iNum > 0; iNum--)
                        {
                            // IndexMask grows across rule items and is not reset. The whole
                            // accumulated mask is what gets appended to BillCoding.
                            IndexMask = IndexMask + "#";
                        }
                        IndexText = CodingValue.Value;
                        BillCoding.Value += IndexMask;
                    }
                    else if (FieldNameType.Value == 10)
                    {
                        //原单据编号
                        BillCoding.Value += BillNo;
                    }
                    else if (FieldNameType.Value == 5)
                    {
                        // Type 5 returns the field's plain value through the name slot of
                        // GetBillFieldValue when CodingFormat is not 1 to 4, then pads it like any
                        // other segment. Rule items of any FieldNameType not handled above add
                        // nothing.
                        this.GetBillFieldValue(args, FieldNameType, CodingFormat, SelectTarget, BillHeaderPKeyFieldName, PKeyValue, FieldName, out CodingValue);
                        this.DealBillCoding(args, CodingValue, iLength, FillInSymbol, ReplaceSymbol, out CodingValue);
                        BillCoding.Value += CodingValue.Value;
                    }
                }
                //编码已经存在则取下一个流水号
                if (BillCoding.Value.TrimEnd() != "")
                {
                    // A blank result means no rule item produced text, and then nothing is checked
                    // or written. Class 220 checks uniqueness and writes at detail level through
                    // PKeyValue; every other class checks and writes the bill identified by
                    // BDBillNo.
                    if (BDBillClassID.Value == 220)
                    {
                        // The first candidate replaces the # mask with the serial fetched before
                        // the loop.
                        t_Desc BillCodingDesc = new t_Desc(BillCoding.Value.Replace(IndexMask, IndexText));
                        // Only this branch consults bAllowRepeat; when it is true the loop body
                        // never runs and the first candidate is kept. Each pass fetches a fresh
                        // serial, left-pads it with "0" to the mask length and rebuilds the
                        // candidate from the masked code. Example: mask "####" and new serial 8
                        // give "0008". A serial longer than the mask is used unpadded, so the code
                        // grows.
                        while (this.mBDBillCodingRule.VerifyDetailCodingExists(args, PKeyValue, new t_Desc(BillCodingDesc.Value)) && !bAllowRepeat)
                        {
                            if (iBillNoAddType != 4)
                            {
                                mBDBillCoding.GetMaxIndex(args, BDBillClassID, out iPKeyValue, new t_Bool((byte)1), out lPKeyID, t_CodingDate);
                            }
                            else
                            {
                                mBDBillCoding.GetMaxIndex_New(args, BDBillClassID, out iPKeyValue, out lPKeyID, InvoiceName);
                            }
                            string MaxIndex = lPKeyID.Value.ToString();
                            while (IndexMask.Length > MaxIndex.Length)
                            {
                                MaxIndex = "0" + MaxIndex;
                            }
                            BillCodingDesc = new t_Desc(BillCoding.Value.Replace(IndexMask, MaxIndex));
                        }
                        // The accepted code is returned through the ref parameter and also saved
                        // with UpdateDetailCoding.
                        BillCoding.Value = BillCodingDesc.Value;
                        this.mBDBillCodingRule.UpdateDetailCoding(args, PKeyValue, new t_Desc(BillCoding.Value));
                    }
                    else
                    {
                        t_Desc BillCodingDesc = new t_Desc(BillCoding.Value.Replace(IndexMask, IndexText));
                        // The existence check is always made here, whatever AllowRepeat says. The
                        // loop runs until VerifyBillCodingExists reports the candidate free for
                        // this bill and class.
                        while (this.mBDBillCodingRule.VerifyBillCodingExists(args, BDBillNo, new t_Desc(BillCodingDesc.Value), BDBillClassID))
                        {
                            if (iBillNoAddType != 4)
                            {
                                mBDBillCoding.GetMaxIndex(args, BDBillClassID, out iPKeyValue, new t_Bool((byte)1), out lPKeyID, t_CodingDate);
                            }
                            else
                            {
                                mBDBillCoding.GetMaxIndex_New(args, BDBillClassID, out iPKeyValue, out lPKeyID, InvoiceName);
                            }
                            string MaxIndex = lPKeyID.Value.ToString();
                            while (IndexMask.Length > MaxIndex.Length)
                            {
                                MaxIndex = "0" + MaxIndex;
                            }
                            BillCodingDesc = new t_Desc(BillCoding.Value.Replace(IndexMask, MaxIndex));
                        }
                        BillCoding.Value = BillCodingDesc.Value;
                        // The accepted code is written to the bill by BDBillNo as well as returned
                        // to the caller.
                        this.mBDBillCodingRule.UpdateBillCoding(args, BDBillNo, new t_Desc(BillCoding.Value));
                    }
                }
            }
            finally
            {
                // FLOW is disposed even when a lookup, a date parse or a data layer call above
                // throws.
                if (FLOW != null)
                {
                    FLOW.Dispose();
                }
            }
        }

        /// <summary>
        /// 按编码位数用填补字符补齐编码
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="CodingFormat">编码内容</param>
        /// <param name="CodingLength">编码位数</param>
        /// <param name="FillInSymbol">填补字符</param>
        /// <param name="ReplaceSymbol">替换字符</param>
        /// <param name="FieldNameValue">处理后的编码</param>
        public void DealBillCoding(DALExecuteArgs args, t_Desc CodingFormat, t_ID CodingLength, t_Desc FillInSymbol, t_Desc ReplaceSymbol, out t_Desc FieldNameValue)
        {
            FieldNameValue = new t_Desc();
            t_ID FormatLength = new t_ID();
            t_ID FillLength = new t_ID();
            t_ID FillCount = new t_ID(0);
            t_Desc FillText = new t_Desc("");
            // The trimmed length of the content is compared with CodingLength. Shorter non-empty
            // text is left-padded with FillInSymbol, and empty text with a non-blank FillInSymbol
            // becomes all fill. Text at least as long as CodingLength is cut to its first
            // CodingLength characters. Empty text with a blank fill symbol becomes ReplaceSymbol.
            FormatLength.Value = CodingFormat.Value.TrimEnd().Length;
            FillLength.Value = FillInSymbol.Value.TrimEnd().Length;
            if ((FormatLength.Value < CodingLength.Value && FormatLength.Value != 0)
                || (FormatLength.Value == 0 && FillInSymbol.Value.TrimEnd() != ""))
            {
                //需要补齐的位数
                FillCount.Value = CodingLength.Value - FormatLength.Value;
                // Example: text "7", length 4 and fill "0" give FillCount 3, which exceeds
                // FillLength 1. The loop runs for iCount 0 to 2 and builds "000", the length check
                // keeps its first 3 characters, and the segment is "0007".
                if (FillCount.Value > FillLength.Value)
                {
                    // The loop bound is inclusive, so it appends FillCount - FillLength + 1 copies
                    // of the fill text. A multi-character fill can overshoot, and the Substring
                    // below cuts it back to FillCount characters. Example: fill "ab" with
                    // FillCount 3 gives "abab", cut to "aba".
                    for (int iCount = 0; iCount <= FillCount.Value - FillLength.Value; iCount++)
                    {
                        FillText.Value = FillText.Value + FillInSymbol.Value.ToString().TrimEnd();
                    }
                    if (FillText.Value.Length > FillCount.Value - FillLength.Value)
                    {
                        FillText.Value = FillText.Value.Substring(0, FillCount.Value.Value);
                    }
                }
                else if (FillCount.Value == FillLength.Value)
                {
                    // When the gap equals the fill length, the fill text is used once and
                    // untrimmed.
                    FillText.Value = FillInSymbol.Value;
                }
                else if (FillCount.Value < FillLength.Value)
                {
                    // A fill longer than the gap contributes only its first FillCount characters;
                    // fill "000" with a gap of 2 gives "00".
                    FillText.Value = FillInSymbol.Value.Substring(0, FillCount.Value.Value);
                }
                // Padding always goes on the left, and the content loses its trailing spaces.
                FieldNameValue.Value = FillText.Value + CodingFormat.Value.TrimEnd();
            }
            else if (FormatLength.Value >= CodingLength.Value)
            {
                // Cutting uses the untrimmed text and keeps the leftmost characters, so "ABCDE"
                // with length 3 gives "ABC". When both lengths are 0 this yields an empty segment.
                FieldNameValue.Value = CodingFormat.Value.Substring(0, CodingLength.Value.Value);
            }
            else
            {
                // Reached only when the content and FillInSymbol are both blank and CodingLength
                // is above zero. The whole segment becomes ReplaceSymbol, whatever its length.
                FieldNameValue.Value = ReplaceSymbol.Value;
            }
        }

        /// <summary>
        /// 根据单据类型判断,从业务单据取规则对应的来源值
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="FieldNameType">字段类型</param>
        /// <param name="CodingFormat">编码格式</param>
        /// <param name="SelectTarget">查询目标</param>
        /// <param name="BillHeaderPKeyFieldName">单据主键字段名</param>
        /// <param name="PKeyValue">单据主键值</param>
        /// <param name="FieldName">字段名</param>
        /// <param name="FieldNameValue">字段值</param>
        private void GetBillFieldValue(DALExecuteArgs args, t_ID FieldNameType, t_Desc CodingFormat, t_Desc SelectTarget, t_Desc BillHeaderPKeyFieldName, t_BigID PKeyValue, t_Desc FieldName, out t_Desc FieldNameValue)
        {
            FieldNameValue = new t_Desc();
            // rsValue is an in-memory staging table with one typed slot per kind of value: ID,
            // code, name and date. One row is filled from the header, and then CodingFormat picks
            // which slot to return.
            DataTable rsValue = new DataTable();
            rsValue.Columns.Add("PKeyID", typeof(long));
            rsValue.Columns.Add("PKeyCode", typeof(string));
            rsValue.Columns.Add("PKeyCodeName", typeof(string));
            rsValue.Columns.Add("DateValue", typeof(DateTime));
            DataRow hrow;
            DataRow newRow;
            // Asks the data layer for rows from SelectTarget matched on BillHeaderPKeyFieldName
            // and PKeyValue. Only the first row is used, and no row leaves FieldNameValue empty.
            DataTable rsTarget = this.mBDBillCodingRule.GetValueFromSelectTarget(args, BillHeaderPKeyFieldName, PKeyValue, SelectTarget);
            try
            {
                if (rsTarget.Rows.Count > 0)
                {
                    hrow = rsTarget.Rows[0];
                    if (FieldNameType.Value == 1)
                    {
                        newRow = rsValue.NewRow();
                        // For type 1, FieldName is a stem: for a FieldName X, columns XID, X and
                        // XName fill the ID, code and name slots. Each slot is filled only when
                        // its column exists.
                        if (rsTarget.Columns.Contains(FieldName.Value.ToString() + "ID"))
                        {
                            newRow["PKeyID"] = hrow[FieldName.Value.ToString() + "ID"];
                        }
                        if (rsTarget.Columns.Contains(FieldName.Value.ToString()))
                        {
                            newRow["PKeyCode"] = hrow[FieldName.Value.ToString()];
                        }
                        if (rsTarget.Columns.Contains(FieldName.Value.ToString() + "Name"))
                        {
                            newRow["PKeyCodeName"] = hrow[FieldName.Value.ToString() + "Name"];
                        }
                        rsValue.Rows.Add(newRow);
                    }
                    else if (FieldNameType.Value == 2 || FieldNameType.Value == 4)
                    {
                        newRow = rsValue.NewRow();
                        if (rsTarget.Columns.Contains(FieldName.Value.ToString()))
                        {
                            // DateValue is typed DateTime, so the source value is converted on
                            // assignment; a value the column cannot take as a DateTime throws
                            // here.
                            newRow["DateValue"] = hrow[FieldName.Value.ToString()];
                        }
                        rsValue.Rows.Add(newRow);
                    }
                    else if (FieldNameType.Value == 5)
                    {
                        newRow = rsValue.NewRow();
                        if (rsTarget.Columns.Contains(FieldName.Value.ToString()))
                        {
                            // Type 5 puts the plain column value into the string-typed name slot,
                            // so it comes back as text.
                            newRow["PKeyCodeName"] = hrow[FieldName.Value.ToString()];
                        }
                        rsValue.Rows.Add(newRow);
                    }
                }
            }
            finally
            {
                if (rsTarget != null)
                {
                    // The fetched header is disposed before a slot is chosen; only rsValue is read
                    // after this point.
                    rsTarget.Dispose();
                }
            }
            if (rsValue.Rows.Count > 0)
            {
                hrow = rsValue.Rows[0];
                // CodingFormat is tested before FieldNameType, so a type 2 or 5 item reaches its
                // own branch only when its format is not 1 to 4. Slots read through ToString give
                // an empty string when they were never filled.
                if (CodingFormat.Value.Equals("1"))
                {
                    FieldNameValue.SetValueWithObject(hrow["PKeyID"].ToString());
                }
                else if (CodingFormat.Value.Equals("2"))
                {
                    FieldNameValue.SetValueWithObject(hrow["PKeyCode"]);
                }
                else if (CodingFormat.Value.Equals("3"))
                {
                    FieldNameValue.SetValueWithObject(hrow["PKeyCode"]);
                    // Format 3 strips every dot from the code, so "01.02" becomes "0102".
                    FieldNameValue.Value = FieldNameValue.Value.Replace(".", "");
                }
                else if (CodingFormat.Value.Equals("4"))
                {
                    FieldNameValue.SetValueWithObject(hrow["PKeyCodeName"].ToString());
                }
                else if (FieldNameType.Value == 2)
                {
                    // The date returns as DateTime.ToString text in the current culture.
                    // CreateBillCoding parses it back with Convert.ToDateTime.
                    FieldNameValue.SetValueWithObject(hrow["DateValue"].ToString());
                }
                else if (FieldNameType.Value == 5)
                {
                    FieldNameValue.SetValueWithObject(hrow["PKeyCodeName"].ToString());
                }
            }
        }
        /// <summary>
        /// 获取编码规则头表信息
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="BDBillClassID">业务单据分类ID</param>
        public DataTable GetBDBillCodingRuleHeader(DALExecuteArgs args, t_BigID BDBillClassID)
        {
            DataTable rs;
            // Returns the data layer's table as is. This class does not dispose it, so disposal is
            // up to the caller.
            rs = this.mBDBillCodingRule.GetBDBillCodingRuleHeader(args,BDBillClassID);
            return rs;
        }
        /// <summary>
        /// 根据单据类型，规则来源，用传入的单据信息来生成单据编号
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="BDBillClassID">业务单据分类ID</param>
        /// <param name="PKeyValue">单据主键值</param>
        /// <param name="DTBDBillClass">业务单据分类信息</param>
        /// <param name="DTHeader">单据表头信息</param>
        /// <param name="ExtBillCodingName"></param>
        /// <param name="BillCoding">单据编码</param>
        /// <param name="IsManual">是否手工</param>
        /// <param name="UseBillCodingRule">是否使用编码规则</param>  
        public void CreateBillCoding_New(DALExecuteArgs args, t_BigID BDBillClassID, t_BigID PKeyValue, t_Table DTBDBillClass, t_Table DTHeader
            , t_Desc ExtBillCodingName, ref t_nDesc BillCoding
            , t_Bool IsManual, out t_Bool UseBillCodingRule)
        {
            System.Data.DataTable rs;
            System.Data.DataRow row;
            bool bUseBillCodingRule;
            int iBillCodingCreateType;
            bool bAllowRepeat;
            int iBillNoAddType;
            IsManual.IsNullToZero();
            UseBillCodingRule = new t_Bool((byte)0);
            bUseBillCodingRule = false;
            iBillCodingCreateType = 1;
            bAllowRepeat = false;
            iBillNoAddType = 1;
            // Unlike CreateBillCoding, the supplied code is checked before the rule header is
            // read. A non-blank BillCoding returns at once, with UseBillCodingRule 0 and no
            // database access.
            if (BillCoding.Value != null && BillCoding.Value.TrimEnd() != "")
            {
                return;
            }
            //从编码规则获得是否预留了编码创建类型
            rs = this.mBDBillCodingRule.GetBDBillCodingRuleHeaderFew(args, BDBillClassID);
            try
            {
                // The header settings and their defaults match those read in CreateBillCoding.
                if (rs.Rows.Count > 0)
                {
                    row = rs.Rows[0];
                    if (row["UseBillCodingRule"] == DBNull.Value)
                    {
                        bUseBillCodingRule = false;
                    }
                    else
                    {
                        bUseBillCodingRule = Convert.ToBoolean(row["UseBillCodingRule"]);
                    }
                    if (row["CodingCreateType"] == DBNull.Value)
                    {
                        iBillCodingCreateType = 1;
                    }
                    else
                    {
                        iBillCodingCreateType = Convert.ToInt16(row["CodingCreateType"]);
                    }
                    if (row["AllowRepeat"] == DBNull.Value)
                    {
                        bAllowRepeat = false;
                    }
                    else
                    {
                        bAllowRepeat = Convert.ToBoolean(row["AllowRepeat"]);
                    }
                    if (row["BillNoAddType"] == DBNull.Value)
                    {
                        iBillNoAddType = 1;
                    }
                    else
                    {
                        iBillNoAddType = Convert.ToInt16(row["BillNoAddType"]);
                    }
                }
            }
            finally
            {
                if (rs != null)
                {
                    rs.Dispose();
                }
            }
            if (!bUseBillCodingRule)
            {
                return;
            }
            // Always 1 here, since the method has already returned when rules are off.
            UseBillCodingRule.Value = (byte)(bUseBillCodingRule ? 1 : 0);

            //业务单据分类信息
            t_Desc BillHeaderPKeyFieldName = new t_Desc();
            t_nDesc BillHeaderTable = new t_nDesc();
            DataTable DTClass = DTBDBillClass.Value;
            DataTable rsBDBillClass = DTClass;
            try
            {
                // The class table from the caller is used when given; otherwise it is fetched with
                // GetBDBillClassIDFew. BillHeaderTable is read besides the primary key field name,
                // so the header can be fetched and its code verified by table name.
                if (rsBDBillClass == null)
                {
                    rsBDBillClass = this.mBDBillCodingRule.GetBDBillClassIDFew(args, BDBillClassID);
                }
                if (rsBDBillClass.Rows.Count > 0)
                {
                    row = rsBDBillClass.Rows[0];
                    BillHeaderPKeyFieldName.Value = row["BillHeaderPKeyFieldName"].ToString().TrimEnd();
                    BillHeaderTable.SetValueWithObject(row["BillHeaderTable"]);
                }
            }
            finally
            {
                // Only DTClass, the table passed in DTBDBillClass, is disposed here, so callers
                // must not use that table after this call.
                if (DTClass != null)
                {
                    DTClass.Dispose();
                }
            }

            string BillNo = "";
            t_DTSmall t_BillDate = new t_DTSmall();
            t_DTSmall t_ApproveTime = new t_DTSmall();
            t_DTSmall t_VersionDoneTime = new t_DTSmall();
            t_DTSmall t_AllowProduceTime = new t_DTSmall();
            int iApproveStatus = 0;
            int iAllowProduce = 0;
            int iVersionDone = 0;
            //单据表头信息
            System.Data.DataTable rsBDBill = DTHeader.Value;
            // The caller's DTHeader is used when present; otherwise GetBDBill_New reads the header
            // by PKeyValue from BillHeaderTable using BillHeaderPKeyFieldName. The table is
            // wrapped in HeaderTable, so GetHeaderFieldValue reads fields from memory rather than
            // querying for each rule item.
            if (rsBDBill == null)
            {
                rsBDBill = this.mBDBill.GetBDBill_New(args, PKeyValue, BillHeaderTable, BillHeaderPKeyFieldName);
            }
            t_Table HeaderTable = new t_Table();
            HeaderTable.Value = rsBDBill;
            // The header can come from any bill table, so each optional column is read only when
            // present. A missing ApproveStatus, BillVersionDone or IsAllowProduce counts as 0.
            // BillDate is read unconditionally, so that column must exist whenever a row is
            // present.
            if (rsBDBill.Rows.Count > 0)
            {
                row = rsBDBill.Rows[0];
                if (rsBDBill.Columns.Contains("BillCoding"))
                {
                    BillNo = row["BillCoding"].ToString().TrimEnd();
                }
                else
                {
                    BillNo = string.Empty;
                }
                t_BillDate.SetValueWithObject(row["BillDate"]);
                if (rsBDBill.Columns.Contains("ApproveStatus") && row["ApproveStatus"] != DBNull.Value)
                {
                    iApproveStatus = Convert.ToInt16(row["ApproveStatus"]);
                }
                else
                {
                    iApproveStatus = 0;
                }
                if (rsBDBill.Columns.Contains("ApproveTime"))
                {
                    t_ApproveTime.SetValueWithObject(row["ApproveTime"]);
                }
                if (rsBDBill.Columns.Contains("BillVersionDone") && row["BillVersionDone"] != DBNull.Value)
                {
                    iVersionDone = Convert.ToInt16(row["BillVersionDone"]);
                }
                else
                {
                    iVersionDone = 0;
                }
                if (rsBDBill.Columns.Contains("VersionDoneTime"))
                {
                    t_VersionDoneTime.SetValueWithObject(row["VersionDoneTime"]);
                }
                // IsAllowProduce and AllowProduceTime are read only for classes 11 and 220. For
                // other classes iAllowProduce stays 0, which makes creation type 5 return.
                if (BDBillClassID.Value == 11 || BDBillClassID.Value == 220)
                {
                    if (rsBDBill.Columns.Contains("IsAllowProduce") && row["IsAllowProduce"] != DBNull.Value)
                    {
                        iAllowProduce = Convert.ToInt16(row["IsAllowProduce"]);
                    }
                    else
                    {
                        iAllowProduce = 0;
                    }
                    if (rsBDBill.Columns.Contains("AllowProduceTime"))
                    {
                        t_AllowProduceTime.SetValueWithObject(row["AllowProduceTime"]);
                    }
                }
            }
            // t_BillNo, the bill's existing code, is the key passed to GetMaxIndex_New for serial
            // type 4 here, where CreateBillCoding passes InvoiceName.
            t_Desc t_BillNo = new t_Desc(BillNo);

            //根据编码创建类型判断是否需要生成编码
            if (iBillCodingCreateType == 6)
            {
                // The gates and the coding-date choice below follow the same rules as in
                // CreateBillCoding.
                if (iApproveStatus == 0) return;
                if (IsManual.Value == 0) return;
            }
            if (iBillCodingCreateType == 5)
            {
                if (iAllowProduce == 0) return;
                if (IsManual.Value == 0) return;
            }
            if (iBillCodingCreateType == 4 && iVersionDone == 0)
            {
                return;
            }
            if (iBillCodingCreateType == 2 && iApproveStatus == 0)
            {
                return;
            }
            if (BDBillClassID.Value == 220 && iBillCodingCreateType == 3 && iAllowProduce == 0)
            {
                return;
            }
            if (t_BillDate.Value == null || t_BillDate.Value.ToString() == "")
            {
                t_BillDate.Value = DateTime.Now;
            }

            t_BigID t_PKeyValue = new t_BigID();
            t_ID t_PKeyID = new t_ID();
            t_DTSmall t_CodingDate = new t_DTSmall();
            if (iBillCodingCreateType == 4)
            {
                t_CodingDate.Value = t_VersionDoneTime.Value;
            }
            else if (iBillCodingCreateType == 3)
            {
                t_CodingDate.Value = DateTime.Now;
            }
            else if (iBillCodingCreateType == 2)
            {
                t_CodingDate.Value = t_ApproveTime.Value;
            }
            else if (iBillCodingCreateType == 5)
            {
                t_CodingDate.Value = t_AllowProduceTime.Value;
            }
            else if (iBillCodingCreateType == 6)
            {
                t_CodingDate.Value = DateTime.Now;
            }
            else
            {
                t_CodingDate.Value = t_BillDate.Value;
            }
            if (t_CodingDate.Value == null)
            {
                t_CodingDate.Value = DateTime.Now;
            }
            //取流水号
            if (iBillNoAddType == 4)
            {
                mBDBillCoding.GetMaxIndex_New(args, BDBillClassID, out t_PKeyValue, out t_PKeyID, t_BillNo);
            }
            else
            {
                mBDBillCoding.GetMaxIndex(args, BDBillClassID, out t_PKeyValue, new t_Bool((byte)1), out t_PKeyID, t_CodingDate);
            }

            t_Desc CodingValue = new t_Desc();
            DataTable FLOW = this.mBDBillCodingRule.GetBDCodingItemSource(args, BDBillClassID);
            try
            {
                string IndexMask = "";
                string IndexText = "";
                // The segment loop matches CreateBillCoding, except that field values come from
                // HeaderTable through GetHeaderFieldValue instead of a query per item.
                foreach (DataRow row1 in FLOW.Rows)
                {
                    int iCodingLength;
                    if (row1["CodingLength"] == DBNull.Value)
                    {
                        iCodingLength = 0;
                    }
                    else
                    {
                        iCodingLength = (int)Convert.ToDecimal(row1["CodingLength"]);
                    }
                    t_ID iLength = new t_ID(iCodingLength);
                    t_Desc FillInSymbol = new t_Desc(row1["FillInSymbol"]);
                    t_Desc ReplaceSymbol = new t_Desc(row1["ReplaceSymbol"]);
                    t_Desc FieldName = new t_Desc(row1["FieldName"]);
                    t_Desc CodingFormat = new t_Desc(row1["CodingFormat"]);
                    t_ID FieldNameType = new t_ID(Convert.ToInt32(row1["FieldNameType"]));
                    t_Desc ConstText = new t_Desc(row1["ConstText"]);
                    if (FieldNameType.Value == 0)
                    {
                        //常量
                        this.DealBillCoding(args, CodingFormat, iLength, FillInSymbol, ReplaceSymbol, out CodingValue);
                        BillCoding.Value += CodingValue.Value.TrimEnd();
                    }
                    else if (FieldNameType.Value == 1)
                    {
                        //根据单据表头取值
                        if (CodingFormat.Value.Equals("1") || CodingFormat.Value.Equals("2")
                            || CodingFormat.Value.Equals("3") || CodingFormat.Value.Equals("4"))
                        {
                            // Values come from the caller's header table, or from the header
                            // fetched above when none was passed.
                            this.GetHeaderFieldValue(args, FieldNameType, CodingFormat, HeaderTable, FieldName, out CodingValue);
                            this.DealBillCoding(args, CodingValue, iLength, FillInSymbol, ReplaceSymbol, out CodingValue);
                        }
                        else
                        {
                            CodingValue.Value = CodingValue.Value + ReplaceSymbol.Value;
                        }
                        BillCoding.Value += CodingValue.Value;
                    }
                    else if (FieldNameType.Value == 2)
                    {
                        //日期
                        if (FieldName.Value == "SystemDate")
                        {
                            CodingValue.Value = DateTime.Today.ToString("yyyy-MM-dd");
                        }
                        else
                        {
                            this.GetHeaderFieldValue(args, FieldNameType, CodingFormat, HeaderTable, FieldName, out CodingValue);
                        }
                        CodingValue.IsNullToEmpty();
                        if (CodingValue.Value != "")
                        {
                            t_DTSmall t_FieldDate = new t_DTSmall(Convert.ToDateTime(CodingValue.Value));
                            DateTime dFieldDate = t_FieldDate.Value.Value;
                            string sYear = dFieldDate.ToString("yyyy");
                            string sShortYear = dFieldDate.ToString("yy");
                            int iMonth = Convert.ToInt32(dFieldDate.ToString("MM"));
                            int iDay = Convert.ToInt32(dFieldDate.ToString("dd"));
                            string sMonth;
                            string sDay;
                            if (iMonth >= 10)
                            {
                                sMonth = iMonth.ToString();
                            }
                            else
                            {
                                sMonth = "0" + iMonth.ToString();
                            }
                            if (iDay >= 10)
                            {
                                sDay = iDay.ToString();
                            }
                            else
                            {
                                sDay = "0" + iDay.ToString();
                            }
                            //年
                            if (ConstText.Value.Contains("yyyy"))
                            {
                                ConstText.Value = ConstText.Value.Replace("yyyy", sYear);
                            }
                            else if (ConstText.Value.Contains("yy"))
                            {
                                ConstText.Value = ConstText.Value.Replace("yy", sShortYear);
                            }
                            //月
                            if (ConstText.Value.Contains("MM"))
                            {
                                ConstText.Value = ConstText.Value.Replace("MM", sMonth);
                            }
                            //日
                            if (ConstText.Value.Contains("dd"))
                            {
                                ConstText.Value = ConstText.Value.Replace("dd", sDay);
                            }
                            CodingValue.Value = ConstText.Value;
                        }
                        this.DealBillCoding(args, CodingValue, iLength, FillInSymbol, ReplaceSymbol, out CodingValue);
                        BillCoding.Value += CodingValue.Value;
                    }
                    else if (FieldNameType.Value == 3)
                    {
                        //流水号,先以#占位
                        this.DealBillCoding(args, new t_Desc(t_PKeyID.Value.ToString()), iLength, FillInSymbol, ReplaceSymbol, out CodingValue);
                        for (int iNum = CodingValue.Value.Length; iNum > 0; iNum--)
                        {
                            IndexMask = IndexMask + "#";
                        }
                        IndexText = CodingValue.Value;
                        // As in CreateBillCoding, the # mask holds the serial's place until the
                        // duplicate check below substitutes the padded number.
                        BillCoding.Value += IndexMask;
                    }
                    else if (FieldNameType.Value == 10)
                    {
                        //原单据编号
                        BillCoding.Value += BillNo;
                    }
                    else if (FieldNameType.Value == 5)
                    {
                        this.GetHeaderFieldValue(args, FieldNameType, CodingFormat, HeaderTable, FieldName, out CodingValue);
                        this.DealBillCoding(args, CodingValue, iLength, FillInSymbol, ReplaceSymbol, out CodingValue);
                        BillCoding.Value += CodingValue.Value;
                    }
                }
                //编码已经存在则取下一个流水号
                if (BillCoding.Value.TrimEnd() != "")
                {
                    // Class 220 still verifies and saves at detail level through
                    // UpdateDetailCoding. For other classes the code is verified but only returned
                    // through BillCoding.
                    if (BDBillClassID.Value == 220)
                    {
                        t_Desc BillCodingDesc = new t_Desc(BillCoding.Value.Replace(IndexMask, IndexText));
                        while (this.mBDBillCodingRule.VerifyDetailCodingExists(args, PKeyValue, new t_Desc(BillCodingDesc.Value)) && !bAllowRepeat)
                        {
                            if (iBillNoAddType != 4)
                            {
                                mBDBillCoding.GetMaxIndex(args, BDBillClassID, out t_PKeyValue, new t_Bool((byte)1), out t_PKeyID, t_CodingDate);
                            }
                            else
                            {
                                mBDBillCoding.GetMaxIndex_New(args, BDBillClassID, out t_PKeyValue, out t_PKeyID, t_BillNo);
                            }
                            string MaxIndex = t_PKeyID.Value.ToString();
                            while (IndexMask.Length > MaxIndex.Length)
                            {
                                MaxIndex = "0" + MaxIndex;
                            }
                            BillCodingDesc = new t_Desc(BillCoding.Value.Replace(IndexMask, MaxIndex));
                        }
                        BillCoding.Value = BillCodingDesc.Value;
                        this.mBDBillCodingRule.UpdateDetailCoding(args, PKeyValue, new t_Desc(BillCoding.Value));
                    }
                    else
                    {
                        t_Desc BillCodingDesc = new t_Desc(BillCoding.Value.Replace(IndexMask, IndexText));
                        // VerifyBillCodingExists_New checks the candidate against BillHeaderTable
                        // using the primary key field and value, an empty description and the
                        // class ID. AllowRepeat is not consulted, so the loop runs until the
                        // candidate is free.
                        while (this.mBDBillCodingRule.VerifyBillCodingExists_New(args, PKeyValue, new t_nDesc(BillCodingDesc.Value), BillHeaderTable, BillHeaderPKeyFieldName, new t_Desc(string.Empty), new t_ID((object)BDBillClassID.Value)))
                        {
                            if (iBillNoAddType != 4)
                            {
                                mBDBillCoding.GetMaxIndex(args, BDBillClassID, out t_PKeyValue, new t_Bool((byte)1), out t_PKeyID, t_CodingDate);
                            }
                            else
                            {
                                mBDBillCoding.GetMaxIndex_New(args, BDBillClassID, out t_PKeyValue, out t_PKeyID, t_BillNo);
                            }
                            string MaxIndex = t_PKeyID.Value.ToString();
                            while (IndexMask.Length > MaxIndex.Length)
                            {
                                MaxIndex = "0" + MaxIndex;
                            }
                            BillCodingDesc = new t_Desc(BillCoding.Value.Replace(IndexMask, MaxIndex));
                        }
                        // No update call follows, so the caller receives the code through the ref
                        // parameter and must store it.
                        BillCoding.Value = BillCodingDesc.Value;
                    }
                }
            }
            finally
            {
                if (FLOW != null)
                {
                    FLOW.Dispose();
                }
            }
        }

        /// <summary>
        /// 根据单据类型判断,从单据表头取规则对应的来源值
        /// </summary>
        /// <param name="args">执行参数</param>
        /// <param name="FieldNameType">字段类型</param>
        /// <param name="CodingFormat">编码格式</param>
        /// <param name="DTHeader">单据表头信息</param>
        /// <param name="FieldName">字段名</param>
        /// <param name="FieldNameValue">字段值</param>
        private void GetHeaderFieldValue(DALExecuteArgs args, t_ID FieldNameType, t_Desc CodingFormat, t_Table DTHeader, t_Desc FieldName, out t_Desc FieldNameValue)
        {
            FieldNameValue = new t_Desc();
            DataTable rsValue = new DataTable();
            rsValue.Columns.Add("PKeyID", typeof(long));
            rsValue.Columns.Add("PKeyCode", typeof(string));
            rsValue.Columns.Add("PKeyCodeName", typeof(string));
            rsValue.Columns.Add("DateValue", typeof(DateTime));
            DataRow hrow;
            DataRow newRow;
            DataTable rsHeader = DTHeader.Value;
            // Reads the same slots as GetBillFieldValue but from the first row of the supplied
            // header table, with no database call. A null table or an empty one leaves
            // FieldNameValue empty.
            if (rsHeader == null)
            {
                return;
            }
            if (rsHeader.Rows.Count > 0)
            {
                hrow = rsHeader.Rows[0];
                if (FieldNameType.Value == 1)
                {
                    newRow = rsValue.NewRow();
                    // FieldName is again a stem for the ID, code and name columns. Any column the
                    // header lacks leaves its slot DBNull.
                    if (rsHeader.Columns.Contains(FieldName.Value.ToString() + "ID"))
                    {
                        newRow["PKeyID"] = hrow[FieldName.Value.ToString() + "ID"];
                    }
                    if (rsHeader.Columns.Contains(FieldName.Value.ToString()))
                    {
                        newRow["PKeyCode"] = hrow[FieldName.Value.ToString()];
                    }
                    if (rsHeader.Columns.Contains(FieldName.Value.ToString() + "Name"))
                    {
                        newRow["PKeyCodeName"] = hrow[FieldName.Value.ToString() + "Name"];
                    }
                    rsValue.Rows.Add(newRow);
                }
                else if (FieldNameType.Value == 2 || FieldNameType.Value == 4)
                {
                    newRow = rsValue.NewRow();
                    if (rsHeader.Columns.Contains(FieldName.Value.ToString()))
                    {
                        newRow["DateValue"] = hrow[FieldName.Value.ToString()];
                    }
                    rsValue.Rows.Add(newRow);
                }
                else if (FieldNameType.Value == 5)
                {
                    newRow = rsValue.NewRow();
                    if (rsHeader.Columns.Contains(FieldName.Value.ToString()))
                    {
                        newRow["PKeyCodeName"] = hrow[FieldName.Value.ToString()];
                    }
                    rsValue.Rows.Add(newRow);
                }
            }
            if (rsValue.Rows.Count > 0)
            {
                hrow = rsValue.Rows[0];
                // Slot selection repeats GetBillFieldValue: CodingFormat 1 to 4 first, then the
                // date text for type 2 or the name for type 5.
                if (CodingFormat.Value.Equals("1"))
                {
                    FieldNameValue.SetValueWithObject(hrow["PKeyID"].ToString());
                }
                else if (CodingFormat.Value.Equals("2"))
                {
                    FieldNameValue.SetValueWithObject(hrow["PKeyCode"]);
                }
                else if (CodingFormat.Value.Equals("3"))
                {
                    FieldNameValue.SetValueWithObject(hrow["PKeyCode"]);
                    // Every dot is removed from the code, so "A.B.C" becomes "ABC".
                    FieldNameValue.Value = FieldNameValue.Value.Replace(".", "");
                }
                else if (CodingFormat.Value.Equals("4"))
                {
                    FieldNameValue.SetValueWithObject(hrow["PKeyCodeName"].ToString());
                }
                else if (FieldNameType.Value == 2)
                {
                    FieldNameValue.SetValueWithObject(hrow["DateValue"].ToString());
                }
                else if (FieldNameType.Value == 5)
                {
                    FieldNameValue.SetValueWithObject(hrow["PKeyCodeName"].ToString());
                }
            }
        }
        #endregion
    }
}

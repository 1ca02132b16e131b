/*
 * Builds the search criteria for a stock-in or stock-out bill list page, on top of the
 * ItemAttribQueryPage_Criteria base. OnEditorCreated looks up the page's editors by name and picks
 * the bill-class editor by StockInOutMode. It also attaches lookup handlers that push
 * NCodeClassID, ItemType or CustomerCriteria values into popups, driven by the page's ItemType
 * parameter. PrepareCriteria lets the base build its strings, resolves the fiscal year/period
 * range to dates through a synchronous service call, and appends a BillDate range plus any date
 * and item-attribute filters passed in PageParms. The editor fields set in OnEditorCreated are the
 * shared state the handlers and PrepareCriteria read later.
 */
namespace ZalveZa.IM.Adapter
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;
    using ZalveZa.UIControl;
    using ZalveZa.PageCommon.Adapter;


    public partial class StockBillHeader_Criteria : ItemAttribQueryPage_Criteria
    {
        /// <summary>
        /// Only forwards the creator arguments to the base page; all editor lookup and event wiring
        /// happens later in OnEditorCreated.
        /// </summary>
        public StockBillHeader_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        /// <summary>
        /// 条件值格子弹出框穿参
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemBatchPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                // Only the value cell of the criteria grid gets popup parameters, and the
                // FieldName cell of the same row decides which lookup is being opened.
                if (grdCriteria.Columns[e.ColumnIndex].Name == "FieldValue")        //条件值格子开窗
                {
                    string rCell;
                    // ToString on a null FieldName cell value throws; the catch at the end of the
                    // method hands that to DealWithError.
                    rCell = grdCriteria["FieldName", e.RowIndex].Value.ToString();
                    if (rCell == "SupplyTypeID")
                    {
                        // Each key is overwritten when present and added otherwise, so the popup
                        // ends up with exactly one value per key, however many times it opens.
                        if (e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms["NCodeClassID"] = "2083";
                        }
                        else
                        {
                            e.PageParms.Add("NCodeClassID", "2083");
                        }
                        // TreeType is set the same way, and only for the SupplyTypeID row; other
                        // rows never receive it.
                        if (e.PageParms.ContainsKey("TreeType"))
                        {
                            e.PageParms["TreeType"] = "5";
                        }
                        else
                        {
                            e.PageParms.Add("TreeType", "5");
                        }
                    }
                    else if (rCell == "MeterialSeriesNCodeID")                  //物品分类编码开窗
                    {
                        // The page's own ItemType is read here without a ContainsKey check, so a
                        // missing key throws into the catch. The values "1", "2" and "3" each map
                        // to their own NCodeClassID, and any other value leaves e.PageParms
                        // unchanged.
                        string sItemType = PageParms["ItemType"].ToString();
                        if (sItemType == "1")
                        {
                            if (e.PageParms.ContainsKey("NCodeClassID"))
                            {
                                e.PageParms["NCodeClassID"] = "2061";
                            }
                            else
                            {
                               e.PageParms.Add("NCodeClassID", "2061");
                            }
                        }
                        else if (sItemType == "2")
                        {
                            if (e.PageParms.ContainsKey("NCodeClassID"))
                            {
                                e.PageParms["NCodeClassID"] = "2068";
                            }
                            else
                            {
                                e.PageParms.Add("NCodeClassID", "2068");
                            }
                        }
                        else if (sItemType == "3")
                        {
                            if (e.PageParms.ContainsKey("NCodeClassID"))
                            {
                                e.PageParms["NCodeClassID"] = "2067";
                            }
                            else
                            {
                                e.PageParms.Add("NCodeClassID", "2067");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors in the handler are reported through DealWithError and not passed back to
                // the grid event.
                WinFunction.DealWithError(ex);
            }
        }

        # region - Initialize Widgets -

        /// <summary>
        /// Reads the checkbox editor fetched in OnEditorCreated, so it only returns a value after
        /// that method has run.
        /// </summary>
        internal Boolean STDivideDepartment { get { return ctlSTDivideDepartment.Checked; } }


        /// <summary>
        /// The base call comes first so that the editors exist before GetEditor looks them up by
        /// name below.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            //出入库方式标志
            if (PageParms.ContainsKey("StockInOutMode"))
            {
                // A StockInOutMode passed in PageParms replaces the current value; without that
                // key the value already held is kept.
                StockInOutMode = PageParms["StockInOutMode"];
            }
            // Mode "1" uses the stock-in bill class editor and "2" the stock-out one; any other
            // mode leaves ctlBDBillClassID as it was, possibly null, so the title handler below is
            // not attached.
            if (StockInOutMode == "1")//入库
            {
                //入库类型
                ctlBDBillClassID = (ITSEditor)this.GetEditor("BDBillClassID_StockIn");
            }
            else if (StockInOutMode == "2")//出库
            {
                //出库类型
                ctlBDBillClassID = (ITSEditor)this.GetEditor("BDBillClassID_StockOut");
            }

            //时间条件
            ctlZ_TimeCriteria = (ITSEditor)this.GetEditor("Z_TimeCriteria");

            //货位
            ctlWarehouseNCodeID = (ITSEditor)this.GetEditor("WarehouseNCodeID");

            //审批状态
            ctlApproveStatus = (ITSEditor)this.GetEditor("ApproveStatus");

            //最终版标志
            ctlBillVersionDone = (ITSEditor)this.GetEditor("BillVersionDone");

            //是否作废
            ctlIsCanceled = (ITSEditor)this.GetEditor("IsCanceled");

            //分部门
            ctlSTDivideDepartment = (ITSEditor)this.GetEditor("STDivideDepartment");

            // 时间条件--会计年
            ctlFiscalYear = (ITSEditor)this.GetEditor("FiscalYear");
            // 时间条件--会计年时段结尾
            ctlFiscalYearTo = (ITSEditor)this.GetEditor("FiscalYearTo");
            // 时间条件--会计期间
            ctlFiscalPeriod = (ITSEditor)this.GetEditor("FiscalPeriod");
            // 时间条件--会计期间时段结尾
            ctlFiscalPeriodTo = (ITSEditor)this.GetEditor("FiscalPeriodTo");

            // These editors may be absent from the page, which is why each one is null-checked
            // before its handlers are wired.
            ctlItemNCode = (ITSEditor)this.GetEditor("ItemNCode");
            ctlItemNCodeTo = (ITSEditor)this.GetEditor("ItemNCodeTo");
            ctrlMeterialSeriesNCodeID = (ITSEditor)this.GetEditor("MeterialSeriesNCodeID");

            if (ctlItemNCode != null)
            {
                ((TSEditor)ctlItemNCode).PromptBizObjCreated += ItemNCode_PromptBizObjCreated;//物品添加自定义穿参
                ((TSEditor)ctlItemNCode).PromptParmsNeed += ItemNCode_PromptParmsNeed;//物品自定义穿参
                // With no ItemType parameter, the lookup's code column is set explicitly to
                // ItemNCode.
                if (!PageParms.ContainsKey("ItemType"))
                {
                    ((TSTextBox)ctlItemNCode).CodeColumnName = "ItemNCode";
                }
            }
            // The range-end editor gets the same handlers as the start editor, so both ends of the
            // item range are filtered by the same item types.
            if (ctlItemNCodeTo != null)
            {
                ((TSEditor)ctlItemNCodeTo).PromptBizObjCreated += ItemNCode_PromptBizObjCreated;//物品范围添加自定义穿参
                ((TSEditor)ctlItemNCodeTo).PromptParmsNeed += ItemNCode_PromptParmsNeed;//物品范围自定义穿参
                if (!PageParms.ContainsKey("ItemType"))
                {
                    ((TSTextBox)ctlItemNCodeTo).CodeColumnName = "ItemNCode";
                }
            }

            // Selecting a bill class retitles the page through SelectedIndexChanged_BDBillClassID.
            if (ctlBDBillClassID != null)
            {
                ctlBDBillClassID.SelectedIndexChanged += SelectedIndexChanged_BDBillClassID;
            }

            if (ctlWarehouseNCodeID != null)
            {
                ((TSEditor)ctlWarehouseNCodeID).PromptBizObjCreated += Warehouse_PromptBizObjCreated;
            }

            // When opened with FromAggregatePage "1", the four fiscal editors are locked
            // read-only. They are not null-checked here, so in that case the page must contain all
            // four.
            if (PageParms.ContainsKey("FromAggregatePage") && PageParms["FromAggregatePage"] == "1")//从活动清单
            {
                ctlFiscalYear.ReadOnly = true;
                ctlFiscalYearTo.ReadOnly = true;
                ctlFiscalPeriod.ReadOnly = true;
                ctlFiscalPeriodTo.ReadOnly = true;
            }

            // The material-series lookup gets both a parameter handler and a criteria handler,
            // each keyed on the page's ItemType.
            if (ctrlMeterialSeriesNCodeID != null)
            {
                ((TSEditor)ctrlMeterialSeriesNCodeID).PromptBizObjCreated += MeterialSeriesNCodeID_PromptBizObjCreated;//物品分类编码添加穿参
                ((TSEditor)ctrlMeterialSeriesNCodeID).PromptParmsNeed += MeterialSeriesNCodeID_PromptParmsNeed;//物品分类编码自定义穿参
            }
        }

        #endregion

        #region 物品分类编码

        /// <summary>
        /// 物品分类编码自定义穿参
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeterialSeriesNCodeID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            // No NCodeClassID is passed unless ItemType exists and is non-empty. The mapping is
            // the same as in ItemBatchPromptParmsNeed: "1", "2" and "3" each give their own class
            // id, and other values add nothing.
            try
            {
                if (PageParms.ContainsKey("ItemType"))
                {
                    if (PageParms["ItemType"] != "")
                    {
                        string sItemType = PageParms["ItemType"].ToString();
                        if (sItemType == "1")
                        {
                            if (e.PageParms.ContainsKey("NCodeClassID"))
                            {
                                e.PageParms["NCodeClassID"] = "2061";
                            }
                            else
                            {
                                e.PageParms.Add("NCodeClassID", "2061");
                            }
                        }
                        else if (sItemType == "2")
                        {
                            if (e.PageParms.ContainsKey("NCodeClassID"))
                            {
                                e.PageParms["NCodeClassID"] = "2068";
                            }
                            else
                            {
                                e.PageParms.Add("NCodeClassID", "2068");
                            }
                        }
                        else if (sItemType == "3")
                        {
                            if (e.PageParms.ContainsKey("NCodeClassID"))
                            {
                                e.PageParms["NCodeClassID"] = "2067";
                            }
                            else
                            {
                                e.PageParms.Add("NCodeClassID", "2067");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 物品分类编码添加弹出框穿参
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeterialSeriesNCodeID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Unlike the parameter handler above, this one replaces e.CriteriaCustomer
                // outright. For example, ItemType "2" yields "NCodeClassID= 2068"; an empty or
                // unlisted ItemType leaves the criteria as it was.
                if (PageParms.ContainsKey("ItemType"))
                {
                    if (PageParms["ItemType"] != "")                            //从非物资进入（合同，项目，组织）
                    {
                        string ItemTypeName = PageParms["ItemType"].ToString();
                        if (ItemTypeName == "1")
                        {
                            e.CriteriaCustomer = "NCodeClassID= 2061";
                        }
                        else if (ItemTypeName == "2")
                        {
                            e.CriteriaCustomer = "NCodeClassID= 2068";
                        }
                        else if (ItemTypeName == "3")
                        {
                            e.CriteriaCustomer = "NCodeClassID= 2067";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion 物品分类编码

        #region 检索条件

        /// <summary>
        /// 物品自定义穿参
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemNCode_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                string CustomerCriteria = "";
                // A non-empty ItemType is copied into the popup's parameters. A missing or empty
                // ItemType instead sends CustomerCriteria, which restricts the popup to item types
                // 1, 2 and 3.
                if (PageParms.ContainsKey("ItemType") && PageParms["ItemType"] != "")
                {
                    if (e.PageParms.ContainsKey("ItemType"))
                    {
                        e.PageParms["ItemType"] = PageParms["ItemType"];
                    }
                    else
                    {
                        e.PageParms.Add("ItemType", PageParms["ItemType"]);
                    }
                }
                else
                {
                    CustomerCriteria = "ItemType in (1,2,3)";
                    if (e.PageParms.ContainsKey("CustomerCriteria"))
                    {
                        e.PageParms["CustomerCriteria"] = CustomerCriteria;
                    }
                    else
                    {
                        e.PageParms.Add("CustomerCriteria", CustomerCriteria);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 物品添加自定义穿参
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemNCode_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // There are three cases. A non-empty ItemType replaces the criteria with
                // "ItemType=<value>". A missing key appends "ItemType in (1,2,3)" to any existing
                // criteria. A key that is present but empty leaves the criteria unchanged.
                if (PageParms.ContainsKey("ItemType") && PageParms["ItemType"] != "")     //如果有物品类型，且不为空
                {
                    e.CriteriaCustomer = "ItemType=" + PageParms["ItemType"];
                }
                else if (!PageParms.ContainsKey("ItemType"))                              //没有物品类型穿参
                {
                    // " and " is added only when criteria already exist; for example, "A=1"
                    // becomes "A=1 and ItemType in (1,2,3)", while an empty string becomes just
                    // the type list.
                    if (e.CriteriaCustomer != "")
                    {
                        e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                    }
                    e.CriteriaCustomer = e.CriteriaCustomer + "ItemType in (1,2,3)";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion 检索条件

        /// <summary>
        /// 显示列编辑器完成后调用该方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDisplaySelectedProjectCriteria(DisplaySelectedProjectCriteriaEventArgs e)
        {
            // Nothing is added beyond the base behaviour.
            base.OnDisplaySelectedProjectCriteria(e);
        }

        #region 货位

        /// <summary>
        /// 货位添加弹出框穿参
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Warehouse_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
        }
        #endregion 货位

        /// <summary>
        /// 准备查询条件
        /// </summary>
        /// <param name="strFieldsCriteria"></param>
        /// <param name="strGridCriteria"></param>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            // The base fills both out strings first; everything below only appends to
            // strGridCriteria and leaves strFieldsCriteria as the base produced it.
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);//调用基类的方法解析列

            // The fiscal period filter runs only when all four fiscal editors exist.
            // Convert.ToInt32 throws on text that is not an integer, and nothing in this method
            // catches that exception.
            if (ctlFiscalYear != null && ctlFiscalPeriod != null && ctlFiscalYearTo != null && ctlFiscalPeriodTo != null)
            {
                Int32 FiscalYearFrom = Convert.ToInt32(ctlFiscalYear.Text);
                Int32 FiscalPeriodFrom = Convert.ToInt32(ctlFiscalPeriod.Text);
                Int32 FiscalYearTo = Convert.ToInt32(ctlFiscalYearTo.Text);
                Int32 FiscalPeriodTo = Convert.ToInt32(ctlFiscalPeriodTo.Text);
                string cDateFrom = "";
                string cLessThanDate = "";

                #region Prepare Criteria Parms For WS PageInfo for View Query
                // The one-row table "IN" carries the service parameters. SessionID, LoginName and
                // the three date columns are declared but stay DBNull; only the four fiscal values
                // are filled.
                DataTable dtSQLCMDParmsIN = new DataTable("IN");

                dtSQLCMDParmsIN.Columns.Add("SessionID", typeof(Int64));
                dtSQLCMDParmsIN.Columns.Add("LoginName", typeof(String));
                dtSQLCMDParmsIN.Columns.Add("FiscalYearFrom", typeof(Int32));
                dtSQLCMDParmsIN.Columns.Add("FiscalPeriodFrom", typeof(Int32));
                dtSQLCMDParmsIN.Columns.Add("FiscalYearTo", typeof(Int32));
                dtSQLCMDParmsIN.Columns.Add("FiscalPeriodTo", typeof(Int32));
                dtSQLCMDParmsIN.Columns.Add("DateFrom", typeof(DateTime));
                dtSQLCMDParmsIN.Columns.Add("DateTo", typeof(DateTime));
                dtSQLCMDParmsIN.Columns.Add("LessThanDate", typeof(DateTime));

                DataRow drSQLCMDIN = dtSQLCMDParmsIN.NewRow();

                #region 往DataTable中增加值
                drSQLCMDIN["FiscalYearFrom"] = FiscalYearFrom;
                drSQLCMDIN["FiscalPeriodFrom"] = FiscalPeriodFrom;
                drSQLCMDIN["FiscalYearTo"] = FiscalYearTo;
                drSQLCMDIN["FiscalPeriodTo"] = FiscalPeriodTo;
                #endregion 往DataTable中增加值

                dtSQLCMDParmsIN.Rows.Add(drSQLCMDIN);
                dtSQLCMDParmsIN.AcceptChanges();
                #endregion Prepare Criteria Parms For WS PageInfo for View Query

                #region - select View结果集 -
                Int32 iReturn = 0;
                enDataProxyError enError = enDataProxyError.None;
                string sMessage = "";
                Int32 iSQLRows = 0;
                DataView dvResult = null;
                DataSet dsResults = null;

                // Synchronous call to service 32110 with the parameter table; the result view,
                // data set, return code, error kind, message and row count all come back through
                // the ref arguments.
                WSSynCaller.Execute(32110,
                                    dtSQLCMDParmsIN,
                                    "",
                                    ref dvResult,
                                    ref dsResults,
                                    ref iReturn,
                                    ref enError,
                                    ref sMessage,
                                    ref iSQLRows);

                // After ParseDBReturn, a nonzero return code, any error kind or any non-empty
                // message counts as failure. In that case the message is shown and both dates stay
                // empty, so no period filter is added.
                WinFunction.ParseDBReturn(iReturn, enError, sMessage);

                if (iReturn != 0 || enError != enDataProxyError.None || sMessage != "")
                {
                    WinFunction.ShowErrorMessage(sMessage);
                }
                else if (dvResult != null && dvResult.Count > 0)
                {
                    //只有一行
                    cDateFrom = dvResult[0]["@DateFrom"].ToString().TrimEnd();
                    // Only the first row is read, from the columns with the "@" prefix. Trailing
                    // spaces are trimmed so the values can be placed directly inside the quoted
                    // comparisons below.
                    cLessThanDate = dvResult[0]["@LessThanDate"].ToString().TrimEnd();
                }
                #endregion select View 结果集

                //本时间段内所有的物品的出入库
                if (cDateFrom != "" && cLessThanDate != "")
                {
                    // The connector is added only when text already exists, so the combined
                    // criteria never begins with "and".
                    if (strGridCriteria != "")
                    {
                        strGridCriteria = strGridCriteria + " and ";
                    }
                    // The period filter is added only when the service returned both dates. It
                    // compares BillDate against them as a half-open range, so a bill matches
                    // only when its date lies inside the resolved period.
                    strGridCriteria = strGridCriteria + " ( BillDate >= '" + cDateFrom + "' and BillDate < '" + cLessThanDate + "' )";
                }
            }

            #region - Add Speical Criteria Parms For BS PageInfo -
            // This bound applies in addition to any fiscal-period range above, so both can narrow
            // the result together. A null value skips it, but an empty string still adds the
            // comparison. Quotes in the value are doubled by EscapeSqlText.
            if (PageParms.ContainsKey("DateFrom") && PageParms["DateFrom"] != null)
            {
                if (strGridCriteria != "")
                {
                    strGridCriteria = strGridCriteria + " And ";
                }
                strGridCriteria = strGridCriteria + "BillDate>='" + EscapeSqlText(PageParms["DateFrom"].ToString()) + "'";
            }

            // LessThanDate is an exclusive upper bound, the same shape as the fiscal range's end.
            if (PageParms.ContainsKey("LessThanDate") && PageParms["LessThanDate"] != null)
            {
                if (strGridCriteria != "")
                {
                    strGridCriteria = strGridCriteria + " And ";
                }
                strGridCriteria = strGridCriteria + "BillDate<'" + EscapeSqlText(PageParms["LessThanDate"].ToString()) + "'";
            }

            // The block runs only when ItemNCodeID, ItemBatch and at least one ItemAttrib key are
            // all present. Once inside, every attribute and the batch are written: values that are
            // missing or blank become null tests. For example, with ItemNCodeID 5 and only
            // ItemAttrib1 "A", the output is "ItemNCodeID = 5 And ItemAttrib1 = 'A' And
            // ItemAttrib2 is null And ItemAttrib3 is null", followed by null-or-empty tests for
            // attributes 4–6 and the batch.
            if (PageParms.ContainsKey("ItemNCodeID")
                && (PageParms.ContainsKey("ItemAttrib1")
                    || PageParms.ContainsKey("ItemAttrib2")
                    || PageParms.ContainsKey("ItemAttrib3")
                    || PageParms.ContainsKey("ItemAttrib4")
                    || PageParms.ContainsKey("ItemAttrib5")
                    || PageParms.ContainsKey("ItemAttrib6"))
                && PageParms.ContainsKey("ItemBatch"))
            {
                // Parsed as Int64, which throws on non-numeric input, so the id can be appended
                // unquoted.
                Int64 ItemNCodeID = Convert.ToInt64(PageParms["ItemNCodeID"]);
                if (strGridCriteria != "")
                {
                    strGridCriteria = strGridCriteria + " And ";
                }
                strGridCriteria = strGridCriteria + "ItemNCodeID = " + ItemNCodeID;

                // Each value is trimmed at the end before the blank check, so a value of only
                // spaces counts as absent and gets the null test.
                if (PageParms.ContainsKey("ItemAttrib1") && Convert.ToString(PageParms["ItemAttrib1"]).TrimEnd() != "")
                {
                    strGridCriteria = strGridCriteria + " And ItemAttrib1 = '" + EscapeSqlText(Convert.ToString(PageParms["ItemAttrib1"]).TrimEnd()) + "'";
                }
                else
                {
                    // Attributes 1 to 3 fall back to an "is null" test only, so a stored empty
                    // string does not match here.
                    strGridCriteria = strGridCriteria + " And ItemAttrib1 is null";
                }

                if (PageParms.ContainsKey("ItemAttrib2") && Convert.ToString(PageParms["ItemAttrib2"]).TrimEnd() != "")
                {
                    strGridCriteria = strGridCriteria + " And ItemAttrib2 = '" + EscapeSqlText(Convert.ToString(PageParms["ItemAttrib2"]).TrimEnd()) + "'";
                }
                else
                {
                    strGridCriteria = strGridCriteria + " And ItemAttrib2 is null";
                }

                if (PageParms.ContainsKey("ItemAttrib3") && Convert.ToString(PageParms["ItemAttrib3"]).TrimEnd() != "")
                {
                    strGridCriteria = strGridCriteria + " And ItemAttrib3 = '" + EscapeSqlText(Convert.ToString(PageParms["ItemAttrib3"]).TrimEnd()) + "'";
                }
                else
                {
                    strGridCriteria = strGridCriteria + " And ItemAttrib3 is null";
                }

                if (PageParms.ContainsKey("ItemAttrib4") && Convert.ToString(PageParms["ItemAttrib4"]).TrimEnd() != "")
                {
                    strGridCriteria = strGridCriteria + " And ItemAttrib4 = '" + EscapeSqlText(Convert.ToString(PageParms["ItemAttrib4"]).TrimEnd()) + "'";
                }
                else
                {
                    // Attributes 4 to 6 and the batch fall back to "null or empty string", unlike
                    // attributes 1 to 3.
                    strGridCriteria = strGridCriteria + " And (ItemAttrib4 is null or ItemAttrib4 = '')";
                }

                if (PageParms.ContainsKey("ItemAttrib5") && Convert.ToString(PageParms["ItemAttrib5"]).TrimEnd() != "")
                {
                    strGridCriteria = strGridCriteria + " And ItemAttrib5 = '" + EscapeSqlText(Convert.ToString(PageParms["ItemAttrib5"]).TrimEnd()) + "'";
                }
                else
                {
                    strGridCriteria = strGridCriteria + " And  (ItemAttrib5 is null or ItemAttrib5 = '')";
                }

                if (PageParms.ContainsKey("ItemAttrib6") && Convert.ToString(PageParms["ItemAttrib6"]).TrimEnd() != "")
                {
                    strGridCriteria = strGridCriteria + " And ItemAttrib6 = '" + EscapeSqlText(Convert.ToString(PageParms["ItemAttrib6"]).TrimEnd()) + "'";
                }
                else
                {
                    strGridCriteria = strGridCriteria + " And (ItemAttrib6 is null or ItemAttrib6 = '')";
                }

                // The outer condition already guarantees the ItemBatch key exists, so only the
                // blank check can change which branch runs.
                if (PageParms.ContainsKey("ItemBatch") && Convert.ToString(PageParms["ItemBatch"]).TrimEnd() != "")
                {
                    strGridCriteria = strGridCriteria + " And ItemBatch = '" + EscapeSqlText(Convert.ToString(PageParms["ItemBatch"]).TrimEnd()) + "'";
                }
                else
                {
                    strGridCriteria = strGridCriteria + " And (ItemBatch is null or ItemBatch = '')";
                }
            }
            #endregion Add Speical Criteria Parms For BS PageInfo End
        }

        /// <summary>
        /// 转义条件字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote so the value stays inside a SQL string literal; for
            // example, a'b becomes a''b. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 出入库类型改变时设置画面标题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedIndexChanged_BDBillClassID(object sender, EventArgs e)
        {
            try
            {
                // The title changes only when FromViewDown exists and is blank or whitespace; a
                // missing key or any non-blank value leaves the title unchanged.
                if (this.PageParms.ContainsKey("FromViewDown"))
                {
                    if (string.IsNullOrWhiteSpace(this.PageParms["FromViewDown"]))
                    {
                        // If the selected bill class text is, for example, "X", the title becomes
                        // "X清单". Empty text falls back on StockInOutMode, and any mode other than
                        // "1" gets the 出库 title.
                        String BillClassName = ctlBDBillClassID.Text.ToString().Trim();

                        if (!string.IsNullOrWhiteSpace(BillClassName))
                        {
                            ((PresentationQuery)Presentation).PageTitle = BillClassName + "清单";
                        }
                        else if (StockInOutMode == "1")//入库
                        {
                            ((PresentationQuery)Presentation).PageTitle = "入库清单";
                        }
                        else//出库
                        {
                            ((PresentationQuery)Presentation).PageTitle = "出库清单";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while retitling go to DealWithError instead of escaping the selection
                // event.
                WinFunction.DealWithError(ex);
            }
        }
    }
}

/*
 * Drives the edit page for a bill coding rule, whose grid holds the rule's segments. CustomAction
 * reorders grid rows and, on add or edit save, joins the segments into the CodingDescription
 * editor. When the base save reports "C2", CustomActionMore first refreshes the shared RAPIHelper
 * coding cache for the bill class and then syncs BillMaxID and BillCodingID with the server.
 * RefreshBillClassCache reads mAdapterResult, which CustomAction fills from the first child
 * presentation when it is still null.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZalveZa.AppShop;
using ZalveZa.BD.Adapter;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;
using ZalveZa.Plugin;
using ZalveZa.Presentation;

namespace ZalveZa.BD.Presentation
{
    public partial class BDBillCodingRule_Bill : PresentationEdit
    {
        public BDBillCodingRule_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Hides the close button on the UI this handler is raised for.
        /// </summary>
        void pluginEdit_UIOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            e.ShowCloseButton = false;
        }

        /// <summary>
        /// Hides the close button on the UI this handler is raised for.
        /// </summary>
        void advance_UIOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            e.ShowCloseButton = false;
        }

        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            base.OnChangeBillStatus(e);
        }

        /// <summary>
        /// Reloads the coding rows for the current bill class from server call 39402 and overwrites
        /// that class's entries in RAPIHelper's two shared dictionaries. It returns unchanged on
        /// any error, on an empty result, or when either dictionary lacks the class, so it only
        /// updates classes already cached and never adds new ones.
        /// </summary>
        private void RefreshBillClassCache()
        {
            #region 读取配置单据参数
            int intBDBillClassID = this.mAdapterResult.lngBDBillClassID;
            // The request is a one-row table named IN that holds only the class ID.
            DataTable dtBillClassInfo = new DataTable("IN");
            dtBillClassInfo.Columns.Add("BDBillClassID", typeof(long));
            DataRow drBillClassInfo = dtBillClassInfo.NewRow();
            drBillClassInfo["BDBillClassID"] = intBDBillClassID;
            dtBillClassInfo.Rows.Add(drBillClassInfo);
            dtBillClassInfo.AcceptChanges();

            DataView dvResult = null;
            DataSet dsResult = null;
            int intCountResult = 0;
            CYSAREX.Data.Contants.enDataProxyError enErrCode = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrInfo = "";
            int intServerTime = 0;
            DataView dvBillCoding = WSSynCaller.Execute(39402, dtBillClassInfo, "", ref dvResult, ref dsResult, ref intCountResult, ref enErrCode, ref strErrInfo, ref intServerTime);
            // Sorting by CodingLevel ascending puts the lowest level at row 0, and that row's
            // flags feed strParms below.
            if (dvBillCoding != null)
            {
                dvBillCoding.Sort = "CodingLevel asc";
            }

            // A non-default error code, any error text, or no rows ends the refresh and leaves the
            // cache as it was.
            if (enErrCode != default(CYSAREX.Data.Contants.enDataProxyError))
            {
                return;
            }
            if (strErrInfo != "")
            {
                return;
            }
            if (dvBillCoding == null || dvBillCoding.Count <= 0)
            {
                return;
            }
            #endregion

            #region 更新缓存
            Dictionary<int, DataTable> dictBillCodingConfig = RAPIHelper.dictBillCodingConfig;
            Dictionary<int, string[]> dictBillClassConfig = RAPIHelper.dictBillClassConfig;
            // Both flags come from the first row after sorting; the array is built before the key
            // checks but stored only if both checks pass.
            string[] strParms = new string[2] { dvBillCoding[0]["UseBillCodingRule"].ToString().TrimEnd(), dvBillCoding[0]["AllowUserEditBillCoding"].ToString().TrimEnd() };
            if (!dictBillCodingConfig.ContainsKey(intBDBillClassID))
            {
                return;
            }
            if (!dictBillClassConfig.ContainsKey(intBDBillClassID))
            {
                return;
            }
            // ToTable copies the view in its sorted order, replacing the cached table for this
            // class.
            dictBillCodingConfig[intBDBillClassID] = dvBillCoding.ToTable();
            dictBillClassConfig[intBDBillClassID] = strParms;
            #endregion
        }
        /// <summary>
        /// Runs the base action first, then handles row moves and the step that builds
        /// CodingDescription before a save.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            // The grid's result adapter is taken from the first child presentation the first time
            // it is needed and kept for later actions and for RefreshBillClassCache.
            if (this.mAdapterResult == null)
            {
                this.mAdapterResult = ((PresentationQuery)base.PresentationChildren[0]).AdapterResult as BDBillCodingRule_Result;
            }

            switch (strAction)
            {
                case "btnUp":
                    this.mAdapterResult.UserDefinedSort(0);
                    break;
                case "btnDown":
                    this.mAdapterResult.UserDefinedSort(1);
                    break;
                // Each grid row with a FieldNameType adds one segment, and segments are joined by
                // "+". Type "0" adds its CodingFormat, and any other type adds its ItemSourceName.
                // For example, rows (0, "AB"), (empty), (2, "Date") give "AB+Date".
                case "btnEditSave":
                    {
                        this.ValidateMultiInput();
                        object objResult = ((DataView)this.mAdapterResult.ReadDataSource()).ToTable();
                        string strCode = "";
                        foreach (DataRow mdr in ((DataTable)objResult).Rows)
                        {
                            // the grid's empty rows (no item chosen) are no segments
                            if (mdr["FieldNameType"] == DBNull.Value)
                            {
                                continue;
                            }
                            // The separator is added only once a segment exists, so no leading "+"
                            // appears and a grid with no chosen items gives an empty description.
                            if (strCode != "")
                            {
                                strCode += "+";
                            }
                            if (mdr["FieldNameType"].ToString().TrimEnd() == "0")
                            {
                                strCode += mdr["CodingFormat"].ToString().TrimEnd();
                            }
                            else
                            {
                                strCode += mdr["ItemSourceName"].ToString().TrimEnd();
                            }
                        }
                        this.AdapterField.SetEditorValue("CodingDescription", strCode);
                        // Resets the grid's input-changed flag once the description reflects the
                        // current rows.
                        this.mAdapterResult.mbolIsInputChange = false;
                    }
                    break;
                // Builds the description exactly as btnEditSave does.
                case "btnAddSave":
                    {
                        this.ValidateMultiInput();
                        object objResult = ((DataView)this.mAdapterResult.ReadDataSource()).ToTable();
                        string strCode = "";
                        foreach (DataRow mdr in ((DataTable)objResult).Rows)
                        {
                            // the grid's empty rows (no item chosen) are no segments
                            if (mdr["FieldNameType"] == DBNull.Value)
                            {
                                continue;
                            }
                            if (strCode != "")
                            {
                                strCode += "+";
                            }
                            if (mdr["FieldNameType"].ToString().TrimEnd() == "0")
                            {
                                strCode += mdr["CodingFormat"].ToString().TrimEnd();
                            }
                            else
                            {
                                strCode += mdr["ItemSourceName"].ToString().TrimEnd();
                            }
                        }
                        this.AdapterField.SetEditorValue("CodingDescription", strCode);
                        this.mAdapterResult.mbolIsInputChange = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs its steps only when an add or edit save reports "C2". The cache refresh comes
        /// first, then the max ID sync, which is given the editor's current BillCodingID.
        /// </summary>
        protected override void CustomActionMore(string strAction, string action)
        {
            base.CustomActionMore(strAction, action);

            if (strAction == "btnAddSave" || strAction == "btnEditSave")
            {
                if (action == "C2")
                {
                    RefreshBillClassCache();

                    // The ID is passed as text; UpdateBillMaxID sends an empty value as "0".
                    var BillCodingIDValue = this.AdapterField.GetEditorValue("BillCodingID").ToString();

                    UpdateBillMaxID(BillCodingIDValue);
                }
            }
        }

        /// <summary>
        /// 更新BillMaxID
        /// </summary>
        /// <param name="strBillCodingID"></param> 
        public void UpdateBillMaxID(string strBillCodingID)
        {
            // Sends the class ID, coding ID and max ID to server call 38402, then writes the
            // returned @BillMaxID and @BillCodingID into the editors. When no row comes back, the
            // editors get back the text that was read, so empty values stay empty.
            string strBillMaxID = this.AdapterField.GetEditorValue("BillMaxID").ToString();
            #region 调用数据库作业
            int intFunctionID = 38402;

            #region 该方法需要传人参数为当前对象
            //传参 
            DataTable dtIN;
            dtIN = new DataTable("IN");
            dtIN.Columns.Add("BDBillClassID", typeof(long));
            dtIN.Columns.Add("BillCodingID", typeof(long)); 
            dtIN.Columns.Add("BillMaxID", typeof(int)); 
            DataRow drForSend;
            drForSend = dtIN.NewRow();

            // The class ID comes from the page parameters here, not from mAdapterResult as in
            // RefreshBillClassCache.
            drForSend["BDBillClassID"] = this.PageParms["BDBillClassID"];
            // Empty editor text is sent as "0", so a new rule with no ID yet sends BillCodingID 0;
            // the text is converted to the column's long type when stored.
            drForSend["BillCodingID"] = strBillCodingID == "" ? "0" : strBillCodingID;
            drForSend["BillMaxID"] = strBillMaxID == "" ? "0" : strBillMaxID;

            dtIN.Rows.Add(drForSend);
            dtIN.AcceptChanges();

            DataSet dsResult = null;
            DataView dvResult = null;
            int intCountResult = 0;
            CYSAREX.Data.Contants.enDataProxyError enErrCode = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErrInfo = "";
            int intServerTime = 0;
            WSSynCaller.Execute(intFunctionID, dtIN, "", ref dvResult, ref dsResult, ref intCountResult, ref enErrCode, ref strErrInfo, ref intServerTime);
            #endregion

            #endregion
            //显示错误信息
            WinFunction.ParseDBReturn(intCountResult, enErrCode, strErrInfo);

            #region 返回值判断
            // The @-prefixed output columns are read only when the first result table has a row.
            if (dsResult.Tables.Count > 0)
            {
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    //保存成功
                    strBillMaxID = dsResult.Tables[0].Rows[0]["@BillMaxID"].ToString();
                    strBillCodingID = dsResult.Tables[0].Rows[0]["@BillCodingID"].ToString();
                }
            }
            #endregion
            // The editors show the server-returned values, or the original text when nothing was
            // returned.
            this.AdapterField.SetEditorValue("BillMaxID", strBillMaxID);
            this.AdapterField.SetEditorValue("BillCodingID", strBillCodingID);
        }

        /// <summary>
        /// Only delegates to the base close handling.
        /// </summary>
        protected override void OnUIClose()
        {
            base.OnUIClose();
        }
    }
}

/*
 * Drives a door-item editing page: its handlers move between items, save, clone, delete and pick
 * parameter groups, and each one keeps the same few fields in step. The current header ID atf and
 * the current item ID mlItemNCodeID always change together. They are then copied into the string
 * dictionary ath. RefreshDialog then builds or reloads the TSTabFormula control atg from atf and
 * hosts it in the att container. Every handler catches its own exceptions and passes them to
 * OnExceptionOccured, so a failure leaves the page open instead of crashing it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using ZalveZa.UIBase;

using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.SM.Controls;

namespace ZalveZa.SM
{
    public partial class frmEditBorderItem : UIPageBase
    {
        /// <summary>
        /// Sets up the atz prompt control. Its list shows only fTVItemName, and it starts from the
        /// item property code saved in ath when that entry exists and is not empty. It also wires
        /// the handlers that fix atz's prompt parameters and leaf-only filter.
        /// </summary>
        private void BindDropDownList()
        {
            GetFieldNameView("DoorComputePriceMethod");
            atz.ListColumns.Clear();
            atz.ListColumns.Add("fTVItemName");
            // Checking ContainsKey first keeps the indexer from throwing KeyNotFoundException when
            // ath has no such entry.
            if (((Dictionary<string, string>)ath).ContainsKey("ItemPropertyNCodeID01") && ((Dictionary<string, string>)ath)["ItemPropertyNCodeID01"] != "")
            {
                atz.Text = ((Dictionary<string, string>)ath)["ItemPropertyNCodeID01"];
            }
            atz.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(tseMaterialCode_PromptParmsNeed);
            atz.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(ed_PromptBizObjCreated);
        }

        /// <summary>
        /// Returns the client-side view 18700, filtered to the rows whose FieldName equals the
        /// given name. For example, "DoorComputePriceMethod" gives the filter
        /// FieldName='DoorComputePriceMethod'.
        /// </summary>
        private DataView GetFieldNameView(string FieldName)
        {
            return ZalveZa.PageCommon.PageCommonHelper.ClientLQDataHelper.GetView(18700, "FieldName='" + FieldName + "'");
        }

        public override void PreShowPage()
        {
            // InitPage runs before OnPageReady, so anything listening for the ready event sees a
            // page that has already loaded.
            UIReadyEventArgs e = new UIReadyEventArgs();
            InitPage();
            OnPageReady(this, e);
        }

        /// <summary>
        /// Builds the formula control the first time from header atf; after that it only reloads
        /// the control's parameters for the current atf. Callers must update atf before calling
        /// this, or the control keeps showing the old header.
        /// </summary>
        private void RefreshDialog()
        {
            if (atg == null)
            {
                atg = new TSTabFormula(atf, 0, false, FormulaPageMode.FormulaMode, null, 1);
                atg.Dock = DockStyle.Fill;
                // When atk is zero, the formula control's page header is hidden.
                atg.ShowPageHead(atk == 0 ? false : true);
            }
            else
            {
                atg.RefreshFormulaParameterByHeaderID(atf);
                atg.Dock = DockStyle.Fill;
                atg.Refresh();
            }
            // Removing the control and adding it again means att holds exactly one copy, and
            // BringToFront then places it above the other children.
            if (att.Controls.Contains(atg))
            {
                att.Controls.Remove(atg);
            }
            att.Controls.Add(atg);
            atg.BringToFront();

            att.Visible = true;
        }

        /// <summary>
        /// Forces NCodeClassID to "1008" and TreeType to "5", whatever the caller set. The value is
        /// added when the key is missing and overwritten when it is present.
        /// </summary>
        private void tseItemNCodeName_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                if (!((Dictionary<string, string>)e.Parms).ContainsKey("NCodeClassID"))
                {
                    ((Dictionary<string, string>)e.Parms).Add("NCodeClassID", "1008");
                }
                else
                {
                    ((Dictionary<string, string>)e.Parms)["NCodeClassID"] = "1008";
                }
                if (!((Dictionary<string, string>)e.Parms).ContainsKey("TreeType"))
                {
                    ((Dictionary<string, string>)e.Parms).Add("TreeType", "5");
                }
                else
                {
                    ((Dictionary<string, string>)e.Parms)["TreeType"] = "5";
                }
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Limits the prompt's rows to those where fTVNCodeIsLeaf equals 1.
        /// </summary>
        private void ed_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                e.Filter = "fTVNCodeIsLeaf=1";
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }

        /// <summary>
        /// Works like the item-name handler, but forces NCodeClassID to "2071" and TreeType to "0".
        /// BindDropDownList attaches this handler to atz.
        /// </summary>
        private void tseMaterialCode_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                if (!((Dictionary<string, string>)e.Parms).ContainsKey("NCodeClassID"))
                {
                    ((Dictionary<string, string>)e.Parms).Add("NCodeClassID", "2071");
                }
                else
                {
                    ((Dictionary<string, string>)e.Parms)["NCodeClassID"] = "2071";
                }
                if (!((Dictionary<string, string>)e.Parms).ContainsKey("TreeType"))
                {
                    ((Dictionary<string, string>)e.Parms).Add("TreeType", "0");
                }
                else
                {
                    ((Dictionary<string, string>)e.Parms)["TreeType"] = "0";
                }
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }        
        //文本框内容改变事件
        private void tseItemNCodeName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // atg stays null until RefreshDialog first runs, so the drawing is redrawn only
                // when the formula control exists. The title is updated in both cases.
                if (atg != null)
                    atg.ShowItemDrawing();
                SetFormTitle();
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }

        /// <summary>
        /// Saves the item. When ath's BOMDoorHeaderID parses to 0, the user is first asked to
        /// confirm saving without imported parameters. Answering No stops before anything is saved.
        /// </summary>
        private void erpbtnSaveClose_Click(object sender, EventArgs e)
        {
            try
            {
                bool bIsErr=false;
                // If ath has no BOMDoorHeaderID key, the indexer throws, and the catch below
                // reports it without saving.
                if (GetHeaderValueInt64(((Dictionary<string, string>)ath)["BOMDoorHeaderID"]) == 0)
                {
                    if (DialogResult.No == ShowPrompt("该物料未引入参数，是否继续执行保存？"))
                    {
                        return;
                    }
                    bIsErr = true;
                }
                SaveItemInfo();
                // When the header was 0, clicking aun in code right after the save reopens the att
                // area, so the parameters can be entered at once.
                if (bIsErr)
                {
                    aun.PerformClick();
                    att.Visible = true;
                }
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }

        /// <summary>
        /// Turns on editing: auo and atv become enabled, aun is disabled, and the formula area is
        /// shown and reloaded. erpbtnCancel_Click undoes exactly these switches.
        /// </summary>
        private void erpbtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                this.auo.Enabled = true;
                this.atv.Enabled = true;
                this.aun.Enabled = false;
                this.att.Visible = true;
                RefreshDialog();
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }

        private void erpbtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                aun.Enabled = true;
                atv.Enabled = false;
                auo.Enabled = false;
                this.att.Visible = false;
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }

        /// <summary>
        /// After the user confirms, sends a single row carrying header atf to stored procedure
        /// 1001803 and then reloads the page. Answering anything other than Yes does nothing.
        /// </summary>
        private void erpbtnDelete_Click(object sender, EventArgs e)
        {
            DataTable dtOp = new DataTable();
            DataRow drOp;
            DataView dvOp = null;
            DataSet dsRet = null;
            try
            {
                if (ShowPrompt("是否确定删除该包套？") == DialogResult.Yes)
                {
                    dtOp = new DataTable();
                    dtOp.Columns.Add("BOMDoorHeaderID", typeof(long));
                    dtOp.Columns.Add("SessionID", typeof(long));
                    dtOp.Columns.Add("LockerID", typeof(long));
                    dtOp.Columns.Add("LoginName", typeof(string));
                    drOp = dtOp.NewRow();
                    
                    drOp["BOMDoorHeaderID"] = atf;
                    dtOp.Rows.Add(drOp);
                    // AcceptChanges marks the new row as Unchanged before the table is passed to
                    // ExecuteSP.
                    dtOp.AcceptChanges();

                    PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001803, dtOp, ref dvOp, ref dsRet);
                    InitPage();
                }
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
            
        }

        private void erpbtnDimSet_Click(object sender, EventArgs e)
        {
            try
            {
                atg.ShowFormulaAttributePage();
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }           
        }

        /// <summary>
        /// Saves first, so the stored procedure reads the current data. Then it asks through
        /// GetUserFormulaConfig and stops if the user does not confirm. Even then, the save has
        /// already happened.
        /// </summary>
        private void erpbtnCloneItem_Click(object sender, EventArgs e)
        {
            
            DataTable dtOp = new DataTable();
            DataRow drOp;
            DataView dvOp = null;
            DataSet dsRet = null;
            try
            {
                SaveItemInfo();
                bool isConfirm;
                FormulaEditHelper.GetUserFormulaConfig(atf, out isConfirm);
                if (!isConfirm)
                    return;
                dtOp.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtOp.Columns.Add("SessionID", typeof(long));
                dtOp.Columns.Add("LoginName", typeof(string));
                drOp = dtOp.NewRow();
                drOp["BOMDoorHeaderID"] = atf;
                dtOp.Rows.Add(drOp);
                dtOp.AcceptChanges();
                // After procedure 1001600 runs on header atf, the formula control, if it exists,
                // reloads its parameters.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001600, dtOp, ref dvOp, ref dsRet);
                if (atg != null)
                    atg.RefreshFormulaParameterByHeaderID();
                
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }

        /// <summary>
        /// Opens the new-item dialog, primed with the current item's ID and the text in aua. An
        /// item ID of 0 on the dialog afterwards is taken as a cancel, and nothing changes.
        /// </summary>
        private void erpbtnAddNewItem_Click(object sender, EventArgs e)
        {
            long llngItem = 0;
            long llngBomDoorheaderID = 0;
            try
            {
                StringDict dicNoticeData = new StringDict();
                dicNoticeData.Add("ItemNCodeID", mlItemNCodeID.ToString());
                dicNoticeData.Add("ItemNCodeName", aua.Text);
                frmAddNewItemNCodeName o = new frmAddNewItemNCodeName(dicNoticeData);

                ShowView(o);
                if (o.mlItemNCodeID == 0)
                    return;
                
                llngItem = o.mlItemNCodeID;
                llngBomDoorheaderID = o.BOMDoorHeaderID;
                mlItemNCodeID = llngItem;
                // The dialog's item ID and header ID are adopted as a pair, before AfterItemChange
                // and RefreshDialog read them.
                atf = llngBomDoorheaderID;
                AfterItemChange();

                ((Dictionary<string, string>)ath)[C_SessionID] = m_ERPWorkContext.SessionID.ToString();
                ((Dictionary<string, string>)ath)["ItemNCodeID"] = llngItem.ToString();
                ((Dictionary<string, string>)ath)["BOMDoorHeaderID"] = llngBomDoorheaderID.ToString();
                
                SetBillToView();
                SetPageCaption();
                RefreshDialog();
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }

        /// <summary>
        /// Each entry in atn has the form "header+item". For example, atf 12 with item 34 gives
        /// "12+34". The previous entry is split on '+' to get the new header and item IDs.
        /// </summary>
        private void btnItemPrev_Click(object sender, EventArgs e)
        {
            Int64 llngBOMDoorHeaderID = 0;
            Int64 llngItemNCodeID = 0;
            try
            {
                string lstrKey = atf.ToString() + "+" + mlItemNCodeID.ToString();
                int index = atn.IndexOf(lstrKey);
                // When the key is not in atn, the handler does nothing. This guard also keeps the
                // -1 from IndexOf from being used.
                if (atn.Contains(lstrKey))
                {
                    // At index 0, the user is told this is already the first document, and the
                    // current state stays as it is.
                    if (index - 1 < 0)
                    {
                        ShowPrompt("已经是第一张单了！");
                        return;
                    }
                    string lstrTemp = atn[index - 1];
                    llngBOMDoorHeaderID = GetHeaderValueInt64(lstrTemp.Split(new char[] { '+' })[0]);
                    llngItemNCodeID = GetHeaderValueInt64(lstrTemp.Split(new char[] { '+' })[1]);
                    mlItemNCodeID = llngItemNCodeID;
                    atf = llngBOMDoorHeaderID;
                    AfterItemChange();

                    ((Dictionary<string, string>)ath)[C_SessionID] = m_ERPWorkContext.SessionID.ToString();
                    ((Dictionary<string, string>)ath)["ItemNCodeID"] = llngItemNCodeID.ToString();
                    ((Dictionary<string, string>)ath)["BOMDoorHeaderID"] = llngBOMDoorHeaderID.ToString();

                    SetBillToView();
                    SetPageCaption();

                    RefreshDialog();
                }
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }

        private void erpbtnItemNext_Click(object sender, EventArgs e)
        {
            Int64 llngBOMDoorHeaderID = 0;
            Int64 llngItemNCodeID = 0;
            try
            {
                string lstrKey = atf.ToString() + "+" + mlItemNCodeID.ToString();
                if (atn.Contains(lstrKey))
                {
                    int index = atn.IndexOf(lstrKey);
                    // The bound check: with 3 entries and the key at index 2, 3 - 1 < 2 + 1 holds,
                    // so the user is told this is already the last document.
                    if (atn.Count - 1 < index + 1)
                    {
                        ShowPrompt("已经是最后一张单了！");
                        return;
                    }
                    string lstrTemp = atn[index + 1];
                    llngBOMDoorHeaderID = GetHeaderValueInt64(lstrTemp.Split(new char[] { '+' })[0]);
                    llngItemNCodeID = GetHeaderValueInt64(lstrTemp.Split(new char[] { '+' })[1]);
                    mlItemNCodeID = llngItemNCodeID;
                    // As in btnItemPrev_Click, both IDs are set before AfterItemChange, then
                    // copied into ath, and only then are the view, caption and formula control
                    // refreshed.
                    atf = llngBOMDoorHeaderID;
                    AfterItemChange();

                    ((Dictionary<string, string>)ath)[C_SessionID] = m_ERPWorkContext.SessionID.ToString();
                    ((Dictionary<string, string>)ath)["ItemNCodeID"] = llngItemNCodeID.ToString();
                    ((Dictionary<string, string>)ath)["BOMDoorHeaderID"] = llngBOMDoorHeaderID.ToString();

                    SetBillToView();
                    SetPageCaption();

                    RefreshDialog();
                }
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }

        private void tsLinkLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string lstrGroup;
                // GetDoorParmGroupView acts as a gate: when it returns false, no prompt opens.
                if (!GetDoorParmGroupView(out lstrGroup))
                {
                    return;
                }

                // The selection handler is attached before ShowView, so the group the user picks
                // goes through BDParmGroup_BeforePresentationDataToSelect. If the prompt is not a
                // BDParmGroup, the cast throws and the catch reports it.
                object o = PromptView("30011?_BizObjID=10031&_MultiPromptMode=0&_PromptMode=1");
                ((BDParmGroup)o).mPresentationtvQuery.BeforePresentationDataToSelect += new ZalveZa.UIControl.PromptReturnEventHandler(BDParmGroup_BeforePresentationDataToSelect);
                DialogResult dr = ShowView(o);
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
           
        }

        /// <summary>
        /// Re-applies the current item's parameter group. It reads the first row of view 30800 for
        /// mlItemNCodeID, wraps that row as a prompt result and passes it to the same selection
        /// handler, then reloads the page. An item ID of 0, or no matching row, leaves everything
        /// unchanged.
        /// </summary>
        private void btnRefreshCurrent_Click(object sender, EventArgs e)
        {
            DataView dv = null;
            ZalveZa.UIControl.PromptReturnArgs dr = null;

            try
            {
                if (mlItemNCodeID != 0)
                {
                    dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientLQDataHelper.GetView(30800, "NCodeItemID=" + mlItemNCodeID);

                    if (dv.Count > 0)
                    {
                        dr = new ZalveZa.UIControl.PromptReturnArgs((DataRow)(dv[0].Row), (DataTable)null);
                        BDParmGroup_BeforePresentationDataToSelect(this, dr);

                        InitPage();
                    }
                }
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }

        /// <summary>
        /// Shared by the parameter-group prompt and the refresh button. It stores the row's
        /// DoorParmGroupHeaderID in ati, saves the item, and clicks aun in code to reopen the att
        /// area. A null row does nothing.
        /// </summary>
        private void BDParmGroup_BeforePresentationDataToSelect(object sender, ZalveZa.UIControl.PromptReturnArgs e)
        {
            DataRow dr;

            try
            {
                dr = e.ReturnDataRow;

                if (dr != null)
                {
                    // ati must be set before SaveItemInfo runs, so the save picks up the newly
                    // chosen group.
                    ati = GetHeaderValueInt64(dr["DoorParmGroupHeaderID"]);
                    
                    SaveItemInfo();
                    aun.PerformClick();
                    this.att.Visible = true;
                }
            }
            catch (Exception ee)
            {
                OnExceptionOccured(ee);
            }
        }
    }
}

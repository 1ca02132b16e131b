using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.SLDBAction;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.BLSteel;
using ZalveZa.PageCommon;


namespace ZalveZa.SM.Controls
{
    partial class TSPanelParm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 值范围参数编辑控件 值改变事件。
        /// </summary>
        public delegate void ParamValueChangeEventHandler(object sender, ParamValueChangeEventArgs e);
        /// <summary>
        /// 值改变事件。
        /// </summary>
        public delegate void ParmValueChangedEventHandler(object sender, ParamValueEventArgs e);
        /// <summary>
        /// 参数面板高度改变事件。
        /// </summary>
        public delegate void TSPanelParmHeightChangedEventHandler(object sender, TSPanelParmHeightArgs e);

        private void editModeEditParamClick(object sender, ParamEventArgs e)
        {
            try
            {
                SMItemParam_d page = new SMItemParam_d(e.BOMDoorParmID, e.BOMDoorHeaderID);
                RequestPage.ShowDialogPage(page);
                if (!page.IsChangeParm)
                    return;

                if (page.DRParam != null)
                {
                    ITSEditor editor = GenerateEditorControl((DataRow)page.DRParam);
                    if (editor != null && this.eiParm.ContainsKey(editor.Name))
                    {
                        if (editor is ITSEditorNew && ((ITSEditorNew)editor).CaculateCanEdit)
                            editor.CaptionForeColor = Color.Blue;
                        this.eiParm[editor.Name] = editor;
                    }
                }
                SetEditorLocation();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void editModeDeleteParamClick(object sender, ParamEventArgs e)
        {
            DataView dv = null;
            DataSet ds = null;
            try
            {
                if (WinFunction.ShowConfirmMessage("是否确定删除该参数？") != DialogResult.Yes)
                    return;

                TSParamEditMode editMode = (TSParamEditMode)sender;
                Control editor = (Control)e.ParamEditor;
                if (!this.eiParm.ContainsKey(editor.Name))
                    return;

                DataRow row = editor.Tag as DataRow;
                DataTable dtCheck = new DataTable();
                dtCheck.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtCheck.Columns.Add("BOMDoorParmID", typeof(long));
                DataRow rowCheck = dtCheck.NewRow();
                rowCheck["BOMDoorHeaderID"] = row["BOMDoorHeaderID"];
                rowCheck["BOMDoorParmID"] = row["BOMDoorParmID"];
                dtCheck.Rows.Add(rowCheck);
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001206, dtCheck, ref dv, ref ds);

                bool fBlnContinue = true;
                if (dv.Count > 0)
                {
                    string strOrders = "";
                    foreach (DataRowView r in dv)
                    {
                        if (strOrders != "")
                            strOrders += "\r";
                        strOrders = strOrders + r["InvoiceDetailID"].ToString() + "[" + r["CustomBrand"].ToString().TrimEnd() + "]";
                    }
                    if (strOrders != "" && WinFunction.ShowConfirmMessage("以下订单将删除该参数，是否继续？\n" + strOrders) != DialogResult.Yes)
                        fBlnContinue = false;
                }
                if (!fBlnContinue)
                    return;

                DataTable dtDelete = new DataTable();
                dtDelete.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtDelete.Columns.Add("BOMDoorParmID", typeof(long));
                DataRow rowDelete = dtDelete.NewRow();
                rowDelete["BOMDoorHeaderID"] = row["BOMDoorHeaderID"];
                rowDelete["BOMDoorParmID"] = row["BOMDoorParmID"];
                dtDelete.Rows.Add(rowDelete);
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001202, dtDelete, ref dv, ref ds);

                this.eiParm.Remove(editor.Name);
                if (this.Controls.Contains(editMode))
                    this.Controls.Remove(editMode);
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    editor.Dispose();
                    editMode.Dispose();
                }));
                DataRow[] rows = this.dvParmEditor.Table.Select("BOMDoorParmID=" + row["BOMDoorParmID"].ToString());
                if (rows.Length != 0)
                    this.dvParmEditor.Table.Rows.Remove(rows[0]);
                SetEditorLocation();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void autoParamAddExistsParamClick(object sender, EventArgs e)
        {
        }

        private void autoParamReturnNewParamHeader(object sender, ReturnNewParamHeaderArgs e)
        {
            try
            {
                DataRowView row = GetParamRow(e.BOMDoorParmID);
                if (row == null)
                    return;

                ITSEditor editor = GenerateEditorControl(row.Row);
                this.eiParm.Add(editor.Name, editor);
                this.dvParmEditor.Table.ImportRow(row.Row);
                SetEditorLocation();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsPanelParmDragOver(object sender, DragEventArgs e)
        {
        }

        private void tsPanelParmDragDrop(object sender, DragEventArgs e)
        {
        }

        private void tsPanelParmDragEnter(object sender, DragEventArgs e)
        {
        }

        private void dropPanelDragEnter(object sender, DragEventArgs e)
        {
            try
            {
                e.Effect = DragDropEffects.Move;
                ((Panel)sender).BackColor = Color.LightGray;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void dropPanelDragLeave(object sender, EventArgs e)
        {
            try
            {
                ((Panel)sender).BackColor = this.BackColor;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void dropPanelDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                e.Effect = DragDropEffects.None;
                ((Panel)sender).BackColor = this.BackColor;
                Panel ctrlResult = (Panel)sender;

                // 获取放置位置后面的参数控件
                ITSEditor tsEditor = GetTextBoxFromPanel(ctrlResult);
                //获取正在拖拉的参数ID
                string strSourceRow = e.Data.GetData(DataFormats.Text).ToString();
                string strTargetRow = "0";
                if (tsEditor != null)
                    strTargetRow = (((Control)tsEditor).Tag as DataRow)["BOMDoorParmID"].ToString();

                MoveEditor(Convert.ToInt64(strSourceRow), Convert.ToInt64(strTargetRow));
                this.dvParmEditor = GetParmEditorData(Convert.ToInt64(this.mPageParam["BOMDoorHeaderID"]));
                SetEditorLocation();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void editorMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.mPageParam[UIConst.AddOrEdit] != UIConst.Add && e.Button == MouseButtons.Left)
                {
                    ITSEditor editor = (ITSEditor)sender;
                    string strParmID = (((Control)editor).Tag as DataRow)["BOMDoorParmID"].ToString();
                    this.mDragEditor = editor;
                    ((Control)editor).DoDragDrop(strParmID, DragDropEffects.Move);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void editorMouseHover(object sender, EventArgs e)
        {
            try
            {
                if (this.mPageParam[UIConst.AddOrEdit] == UIConst.Add)
                    this.Cursor = Cursors.Default;
                else
                    this.Cursor = Cursors.SizeAll;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void editorMouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void editorMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.mDragEditor != null && ((Control)this.mDragEditor).Parent is TSParamEditMode)
                    ((TSParamEditMode)((Control)this.mDragEditor).Parent).BorderStyle = BorderStyle.None;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void editModeMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    ITSEditor editor = (ITSEditor)((TSParamEditMode)sender).tsEditor;
                    this.mDragEditor = editor;
                    string strParmID = (((Control)editor).Tag as DataRow)["BOMDoorParmID"].ToString();
                    ((Control)editor).DoDragDrop(strParmID, DragDropEffects.Move);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void editModeMouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void editModeMouseHover(object sender, EventArgs e)
        {
            try
            {
                if (this.mPageParam[UIConst.AddOrEdit] == UIConst.Add)
                    this.Cursor = Cursors.Default;
                else
                    this.Cursor = Cursors.SizeAll;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private ZalveZa.UIControl.ITSEditor GetTextBoxFromPanel(Control ctrlResult)
        {
            ZalveZa.UIControl.ITSEditor ret = null;
            Control myControl = this.GetNextControl(ctrlResult, true);

            while (myControl is Panel)
                myControl = this.GetNextControl(myControl, true);

            if (myControl is TSParamEditMode)
                ret = (ZalveZa.UIControl.ITSEditor)((TSParamEditMode)myControl).tsEditor;
            return ret;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 添加空行
        /// </summary>
        /// <param name="iCount">行数</param>
        private void AddEmptyRow(int iCount, bool wReset)
        {
            if (wReset)
            {
                this.RowStyles.Clear();
            }
            for (int i = 0; i < iCount; i++)
            {
                this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            }
        }

        private void editorValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                string strFirstValue = "";
                string strSecondValue = "";
                foreach (ITSEditor editor in this.eiParm.Values)
                {
                    TSEditor ctrl = editor as TSEditor;
                    if (ctrl == null)
                        continue;

                    DataRow row = ctrl.Tag as DataRow;
                    int iContent;
                    if (row["ParmCodeContent"] != DBNull.Value)
                        iContent = Convert.ToInt16(row["ParmCodeContent"].ToString().TrimEnd());
                    else
                        iContent = 0;

                    if (iContent == 1)
                        strFirstValue = ctrl.Value4DB.ToString();
                    else if (iContent == 2)
                        strSecondValue = ctrl.Value4DB.ToString();
                }
                OnParmValueChangedEvent(sender, new ParamValueEventArgs(strFirstValue, strSecondValue));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region 处理生成，拖拉
        private void tempTxt_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // 得到该TSTextBox
                ITSEditorNew tempEditor = (ITSEditorNew)sender;
                //获取参数的设值
                long intBOMDoorParmID = Convert.ToInt64((((TSEditor)sender).Tag as DataRow)["BOMDoorParmID"]);
                //获取产品的ID
                long intBOMDoorHeaderID = Convert.ToInt64(this.mPageParam["BOMDoorHeaderID"]);
                DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1002500,
                    "BOMDoorParmID=" + intBOMDoorParmID + " and BOMDoorHeaderID=" + intBOMDoorHeaderID);
                if (dv.Count > 0)
                {
                    string strResult = "";
                    foreach (DataRowView r in dv)
                    {
                        if (strResult != "")
                            strResult = strResult + ",";
                        //循环生成
                        strResult = strResult + r["NCodeItemID"].ToString();
                    }
                    //Sql条件语句组成的
                    strResult = "NCodeItemID in (" + strResult + ")";
                    //生成搜索条件
                    if (!e.PageParms.ContainsKey("CustomerCriteria"))
                        e.PageParms.Add("CustomerCriteria", strResult);
                    else
                        e.PageParms["CustomerCriteria"] = strResult;
                }

                if (!e.PageParms.ContainsKey("NCodeClassID"))
                    e.PageParms.Add("NCodeClassID", tempEditor.fTVNCodeClassID.ToString());
                else
                    e.PageParms["NCodeClassID"] = tempEditor.fTVNCodeClassID.ToString();

                if (!e.PageParms.ContainsKey("TreeType"))
                    e.PageParms.Add("TreeType", "5");
                else
                    e.PageParms["TreeType"] = "5";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tempTxt_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // 得到该TSTextBox
                ITSEditorNew tempEditor = (ITSEditorNew)sender;
                //获取参数的设值
                long intBOMDoorParmID = Convert.ToInt64((((TSEditor)sender).Tag as DataRow)["BOMDoorParmID"]);
                //获取产品的ID
                long intBOMDoorHeaderID = Convert.ToInt64(this.mPageParam["BOMDoorHeaderID"]);
                DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1002500,
                    "BOMDoorParmID=" + intBOMDoorParmID + " and BOMDoorHeaderID=" + intBOMDoorHeaderID);
                if (dv.Count > 0)
                {
                    string strResult = "";
                    foreach (DataRowView r in dv)
                    {
                        if (strResult != "")
                            strResult = strResult + ",";
                        //循环生成
                        strResult = strResult + r["NCodeItemID"].ToString();
                    }
                    //Sql条件语句组成的
                    e.CriteriaCustomer = "NCodeItemID in (" + strResult + ")";
                }
                else
                {
                    DataView dvClass = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300,
                        "NCodeClassID=" + tempEditor.fTVNCodeClassID.ToString());
                    //生成搜索条件
                    string classid = "";
                    foreach (DataRowView r in dvClass)
                    {
                        if (classid != "")
                            classid = classid + ",";
                        classid = classid + r["NCodeItemID"].ToString();
                    }

                    if (classid != "")
                        e.CriteriaCustomer = "NCodeItemID in (" + classid + ")";
                    else
                        e.CriteriaCustomer = "0<>0";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Adds prompt and add forms to the grid's popup-button columns. When a column is added, its popup
 * button is made unsortable and centred, and editable text-box columns also get a bold button font
 * plus handlers that reapply it later. A popup-add click and a prompt click both look up a
 * TSDataGridViewColumnInfoExt, first in the per-cell map and then in the per-column map. They then
 * build a string array of a page id followed by key/value pairs and pass it to
 * Comm.findEnvir().CreateDynamicPageApp. Add-type prompt clicks first fill the cell's list from
 * event subscribers, a dynamic query or a named constant, and manage clicks open a prompt form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIControl;
using ZalveZa.BizObj;
using ZalveZa.IUI;
using ZalveZa.BaseType;

namespace ZalveZa.Controls
{
    public partial class TSDataGridViewExt:TSDataGridView
    {
        /// <summary>
        /// Runs after the base handler, so the column is already in the grid. Every column's popup
        /// button is made unsortable and centred, and text-box columns also get the bold font and
        /// two change handlers. Any exception is logged and not rethrown, so adding the column is
        /// not aborted by this setup.
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            try
            {
                object ColTemp=e.Column;
                //不排序
                (ColTemp as TSDataGridViewColumnExt).PopupButton.SortMode = DataGridViewTriState.False;
                (ColTemp as TSDataGridViewColumnExt).PopupButton.DefaultCellStyle.SortMode= System.Windows.Forms.DataGridViewTriState.False;
                (ColTemp as TSDataGridViewColumnExt).PopupButton.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                
                // Only text-box columns get the bold font and the handlers; for any other column
                // type this cast yields null and the block is skipped.
                TSDataGridViewTextBoxColumn tempCol = ColTemp as TSDataGridViewTextBoxColumn;

                if (tempCol != null)
                {
                    // Bold marks a popup button that can be used for adding: the column must not
                    // be in PopupAdd mode, and neither the column nor the grid may be read-only.
                    if (tempCol.PopupAdd == false && tempCol.ReadOnly == false && this.ReadOnly == false)
                    {
                        // With no font of its own, the button takes a bold copy of the grid's
                        // default cell font; otherwise its own font is kept and only made bold.
                        if (tempCol.PopupButton.DefaultCellStyle.Font == null)
                        {
                            tempCol.PopupButton.DefaultCellStyle.Font = new Font(this.DefaultCellStyle.Font, FontStyle.Bold);
                        }
                        else
                        {
                            tempCol.PopupButton.DefaultCellStyle.Font = new Font(tempCol.PopupButton.DefaultCellStyle.Font, FontStyle.Bold);
                        }
                    }
                    // These handlers reapply the bold font when the button is pushed or the
                    // column's read-only state changes; neither one removes bold when the
                    // conditions stop holding.
                    tempCol.PopupButtonPush += new EventHandler(popupCol1_ButtonPush);
                    tempCol.ReadOnlyChanged += new EventHandler(popupCol_ButtonPush);
                }
                      
            }
            catch (Exception ex)
            {
                Log.Log(ex);
            }
        }
        /// <summary>
        /// Applies a bold copy of the grid's default cell font, not the button's own font, when the
        /// same three conditions as in OnColumnAdded hold.
        /// </summary>
        void popupCol1_ButtonPush(object sender, EventArgs e)
        {
            TSDataGridViewTextBoxColumn col = (TSDataGridViewTextBoxColumn)sender;
            if (col != null && col.PopupAdd == false && col.ReadOnly == false && this.ReadOnly == false)
            {
                col.PopupButton.DefaultCellStyle.Font = new Font(this.DefaultCellStyle.Font, FontStyle.Bold);
            }
        }
        /// <summary>
        /// Same check and same bold font as popupCol1_ButtonPush; this handler is attached to
        /// ReadOnlyChanged.
        /// </summary>
        void popupCol_ButtonPush(object sender, EventArgs e)
        {
            TSDataGridViewTextBoxColumn col = (TSDataGridViewTextBoxColumn)sender;
            if (col != null && col.PopupAdd == false && col.ReadOnly == false && this.ReadOnly == false)
            {
                col.PopupButton.DefaultCellStyle.Font = new Font(this.DefaultCellStyle.Font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Opens the add form for the clicked cell unless the base handler or a subscriber already
        /// set Handled.
        /// </summary>
        protected override void OnCellPopupAddClicked(DataGridViewCellHandledEventArgs e)
        {
            base.OnCellPopupAddClicked(e);
            if (e.Handled)
            {
                return;
            }
            //new Prompt Form
            TSDataGridViewTextBoxCell cellInfo = (TSDataGridViewTextBoxCell)(this[e.ColumnIndex, e.RowIndex]);
            TSDataGridViewTextBoxColumn popupCol = (TSDataGridViewTextBoxColumn)(this.Columns[e.ColumnIndex]);
            int BizObjID = 0;
            int NCodeClassID = 0;
            TSDataGridViewColumnInfoExt viewColInfo = null;
            string inputedText ="";

            // A per-cell entry takes precedence over the per-column one; with neither, both ids
            // stay 0 and the form is built from those zeros.
            if (_promptButtonCellList.ContainsKey(cellInfo))
            {
                viewColInfo = _promptButtonCellList[cellInfo];
            }
            else if (this._promptButtonColList.ContainsKey(popupCol))//if key existed
            {
                viewColInfo = _promptButtonColList[popupCol];
            }

            if (viewColInfo != null)
            {
                BizObjID = viewColInfo.BizObjID;
                NCodeClassID = viewColInfo.NCodeClassID;
            }

            // Text typed in the cell's editor is passed to the form as its filter and cleared from
            // the editor.
            if (this.EditingControl != null)
            {
                TextBox text = this.EditingControl as TextBox;
                if (text != null)
                {
                    inputedText = text.Text;
                    text.Text = "";
                }
            }

            IPageApp fptInfo = GetPromptParmsNew(BizObjID, NCodeClassID, inputedText);
            // The point carries the column index as X and the row index as Y, so column 3, row 5
            // gives (3,5); PromptForm_PromptReturnEvent later reads a cell address back from the
            // form.
            fptInfo.SetPoint(new System.Drawing.Point(e.ColumnIndex, e.RowIndex));
            fptInfo.Show();
            // Clearing an Add-type cell's data source makes the next Add prompt click reload its
            // list, because OnCellPromptClick loads only when DataSource is null.
            if (cellInfo.PromptButtonType == enPromptButtonType.Add)
            {
                cellInfo.DataSource = null;
            }
        }
        /// <summary>
        /// A manage click that the base does not handle becomes a Manage prompt click, which
        /// OnCellPromptClick answers by opening the manage form when a BizObjID is known.
        /// </summary>
        protected override void OnCellPopupManageClicked(DataGridViewCellHandledEventArgs e)
        {
            ZalveZa.UIControl.CellPromptClickEventArgs eArgs = null;
            base.OnCellPopupManageClicked(e);
            if (e.Handled)
            {
                return;
            }
            eArgs = new CellPromptClickEventArgs(e.ColumnIndex, e.RowIndex, enPromptButtonClickType.Manage, false, this);
            OnCellPromptClick(eArgs);
        }
        /// <summary>
        /// 新增提示窗口
        /// </summary>
        /// <param name="desinateBizObjID"></param>
        /// <param name="vNCodeClassID"></param>
        /// <param name="vfilter"></param>
        /// <returns></returns>
        private IPageApp GetPromptParmsNew(int desinateBizObjID, int vNCodeClassID, string vfilter)
        {
            int fBizObjID = 0;

            StringDict Parm = new StringDict();
            string caption;
            // With a class id, BizObjHelper.fcs replaces the passed BizObjID and supplies the page
            // caption, and both the class id and the caption go to the form; without one, the
            // passed id is used as is.
            if (vNCodeClassID > 0)
            {
                BizObjHelper.fcs(vNCodeClassID, out desinateBizObjID, out caption);
                fBizObjID = plsFValidateOperationLevel(new ERPBizObjBase(desinateBizObjID));
                Parm.Add("NCodeClassID", vNCodeClassID.ToString());
                Parm.Add("_PageTitle", caption);
            }
            else
            {
                fBizObjID = plsFValidateOperationLevel(new ERPBizObjBase(desinateBizObjID));
            }
            // A validation result of 0 or below falls back to page id 101.
            if (fBizObjID <= 0)
            {
                fBizObjID = 101;
            }

            // The object id is sent as _BizObjID, while fBizObjID, the result of
            // plsFValidateOperationLevel, becomes the page id in pp[0].
            Parm.Add("_BizObjID", desinateBizObjID.ToString());
            Parm.Add("_PageStatus", "_Add");
            Parm.Add("_OpenFromEditorPopupAdd", "1");

            // An empty filter adds no _InputedText entry.
            if (vfilter != "")
            {
                Parm.Add("_InputedText", vfilter);
            }
            // pp holds the page id at index 0, then each key at an odd index with its value at the
            // next index; three parameters give length 7: id, k1, v1, k2, v2, k3, v3.
            int index = 0;
            string[] pp = new string[Parm.Count * 2 + 1];
            pp[0] = fBizObjID.ToString();
            foreach (KeyValuePair<string, string> pair in Parm)
            {
                index++;
                pp[index] = pair.Key;
                index++;
                pp[index] = pair.Value;
            }

            // The PromptReturn subscription routes the form's result back into this grid through
            // PromptForm_PromptReturnEvent.
            IPageApp APPTemp=Comm.findEnvir().CreateDynamicPageApp(pp);
            (APPTemp as ITSPromptForm).PromptReturn += new PromptReturnEventHandler(PromptForm_PromptReturnEvent);

            return APPTemp;
        }

        /// <summary>
        /// Uses the cell address stored on the form to tell OnCellPromptReturn which cell the
        /// returned data belongs to.
        /// </summary>
        void PromptForm_PromptReturnEvent(object sender, PromptReturnArgs e)
        {
            ITSPromptForm fptInfo = (ITSPromptForm)sender;
            System.Drawing.Point locationSonPoint = fptInfo.PromptCellAddress;
            this.OnCellPromptReturn(e, locationSonPoint);
        }

        /// <summary>
        /// Gives subscribers a chance to fill the cell's DataSource before OnCellPromptClick falls
        /// back to its own loading.
        /// </summary>
        protected virtual void OnCellPopupGetDataSource(DataGridViewCellEventArgs e)
        {
            if (_cellPopupGetDataSourceEventHandler != null)
            {
                _cellPopupGetDataSourceEventHandler(this, e);
            }
        }
        /// <summary>
        /// List data for Add clicks is loaded before the base call, so the base and its subscribers
        /// see the filled data source; manage handling runs only if nothing has set Handled.
        /// </summary>
        protected override void OnCellPromptClick(CellPromptClickEventArgs e)
        {
            TSDataGridViewTextBoxCell cellInfo = (TSDataGridViewTextBoxCell)(this[e.ColumnIndex, e.RowIndex]);
            TSDataGridViewTextBoxColumn popupCol = (TSDataGridViewTextBoxColumn)this.Columns[e.ColumnIndex];
            int NCodeClassID = 0, BizObjID = 0;
            // The header text is the default constant name, replaced by the mapped ConstName when
            // one is set.
            string desiText = popupCol.HeaderText;
            TSDataGridViewColumnInfoExt viewColInfo = null;
            DataView rtnDV = null;
            IPageApp fptInfo = null;

            if (_promptButtonCellList.ContainsKey(cellInfo))
            {
                viewColInfo = _promptButtonCellList[cellInfo];
            }
            else if (this._promptButtonColList.ContainsKey(popupCol))//if key existed
            {
                viewColInfo = _promptButtonColList[popupCol];
            }

            if (viewColInfo != null)
            {
                BizObjID = viewColInfo.BizObjID;
                NCodeClassID = viewColInfo.NCodeClassID;
                if (!string.IsNullOrEmpty(viewColInfo.ConstName))
                {
                    desiText = viewColInfo.ConstName;
                }
            }

            if (e.PromptButtonClickType == enPromptButtonClickType.Add)
            {
                OnCellPopupGetDataSource(new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
                // Default loading runs only when no subscriber supplied a data source: a positive
                // BizObjID reads through a dynamic query, otherwise the list comes from the named
                // constant.
                if (cellInfo.DataSource == null)
                {
                    rtnDV = null;
                    if (BizObjID > 0)
                    {
                        rtnDV = GetConstDataByDynamicSQL(e.ColumnIndex, e.RowIndex, BizObjID, NCodeClassID);
                    }
                    else
                    {
                        rtnDV = GetConstDataByConstant(e.ColumnIndex, e.RowIndex, desiText);
                    }

                    // A DataSourceUuniform column stores one shared list on the column, unless
                    // this cell is marked IsAdded, in which case the list is kept on the cell
                    // alone.
                    if (cellInfo.IsAdded == false && popupCol.DataSourceUuniform)
                    {
                        popupCol.DataSource = rtnDV;
                    }
                    else
                    {
                        cellInfo.DataSource = rtnDV;
                    }
                }
            }

            base.OnCellPromptClick(e);
            if (e.Handled)
            {
                return;
            }

            // Opens the manage prompt only for a known BizObjID; the form is stored on the args
            // and Handled is set, so callers can tell a form was shown.
            if (BizObjID > 0 && e.PromptButtonClickType == enPromptButtonClickType.Manage)
            {
                fptInfo = UnCommon_ExpandMRightForm(e.ColumnIndex, e.RowIndex, BizObjID, NCodeClassID, true);
                e.PromptForm = fptInfo;
                e.Handled = true;
                fptInfo.Show();
            }
        }
        /// <summary>
        /// Builds the prompt form for a cell and returns it without showing it. With a class id and
        /// no designated prompt object, the object id becomes 301. A validation result of exactly 0
        /// becomes page id 100, while negative results pass through unchanged.
        /// </summary>
        private IPageApp UnCommon_ExpandMRightForm(int ColumnIndex, int RowIndex, int desinateBizObjID, int vNCodeClassID, bool pIsReturnDataWhenPrompt=true)
        {
            int tBizObjID = 0;
            StringDict Parm = new StringDict();

            CellPromptParmsNeedArgs e = null;

            if (vNCodeClassID > 0 && !UseDesignatedPromptBizObj())
            {
                desinateBizObjID = 301;
            }
            tBizObjID = plsFValidateOperationLevel(new ERPBizObjBase(desinateBizObjID));
            if (tBizObjID == 0)
            {
                tBizObjID = 100;
            }
            Parm.Add("_BizObjID", desinateBizObjID.ToString());
            Parm.Add("_PromptMode", "1");
            // Convert.ToInt32 turns the flag into 1 for true and 0 for false.
            Parm.Add("_MultiPromptMode", Convert.ToInt32(pIsReturnDataWhenPrompt).ToString());
            if (vNCodeClassID > 0)
            {
                Parm.Add("fTVNCodeClassID", vNCodeClassID.ToString());
            }

            #region cellPromptParmsNeed Event

            // Subscribers receive the cell, the page id, 301 and the parameter dictionary before
            // the array is built, so entries they add or change reach the form.
            // PerfromCellPromptParmsNeed is called directly, so an override of
            // OnCellPromptParmsNeed is not reached from here.
            e = new CellPromptParmsNeedArgs(ColumnIndex, RowIndex, tBizObjID, 301, Parm);
            PerfromCellPromptParmsNeed(e);

            #endregion

            // Uses the same layout as in GetPromptParmsNew: the page id first, then key and value
            // pairs.
            int index = 0;
            string[] pp = new string[Parm.Count * 2 + 1];
            pp[0] = tBizObjID.ToString();
            foreach (KeyValuePair<string, string> pair in Parm)
            {
                index++;
                pp[index] = pair.Key;
                index++;
                pp[index] = pair.Value;
            }
            
            IPageApp APPTemp = Comm.findEnvir().CreateDynamicPageApp(pp);
            return APPTemp;
        }

        #region 对应插入的BizObj隶属于单据部分，回填时部分自定义数据也要回填，增加此实现
        /// <summary>
        /// A public way to raise the BizObj-created event from outside the grid; it invokes the
        /// handler directly rather than through OnCellPromptBizObjCreated, so overrides of that
        /// method are not reached.
        /// </summary>
        public void PerfromCellPromptBizObjCreated(CellPromptBizObjCreatedArgs e)
        {
            if (_cellPromptBizObjCreatedEventHandler != null)
            {
                _cellPromptBizObjCreatedEventHandler(this, e);
            }
        }
        protected virtual void OnCellPromptBizObjCreated(CellPromptBizObjCreatedArgs e)
        {
            if (_cellPromptBizObjCreatedEventHandler != null)
            {
                _cellPromptBizObjCreatedEventHandler(this, e);
            }
        }
        #endregion


        #region CellPromptReturn Event
        /// <summary>
        /// Lets outside code hand a prompt result to the grid through the one-argument
        /// OnCellPromptReturn.
        /// </summary>
        public void PerfromCellPromptReturn(CellPromptReturnArgs e)
        {
            OnCellPromptReturn(e);
        }
        #endregion
        #region CellPromptParmsNeed Event
        protected virtual void OnCellPromptParmsNeed(CellPromptParmsNeedArgs e)
        {
            if (_cellPromptParmsNeedHandler != null)
            {
                _cellPromptParmsNeedHandler(this, e);
            }
        }

        /// <summary>
        /// Invokes the same handler as OnCellPromptParmsNeed, but is public and does not go through
        /// that virtual method.
        /// </summary>
        public void PerfromCellPromptParmsNeed(CellPromptParmsNeedArgs e)
        {
            if (_cellPromptParmsNeedHandler != null)
            {
                _cellPromptParmsNeedHandler(this, e);
            }
        }   
        #endregion
        #region CellGetListDataByConstant Event
        /// <summary>
        /// Subscribers receive the args carrying the constant name and can set its Dataset for the
        /// requested list.
        /// </summary>
        protected virtual void OnCellGetListDataByConstant(CellPromptConstDataArgs e)
        {
            if (_cellPromptConstDataEventHandler != null)
            {
                _cellPromptConstDataEventHandler(this, e);
            }
        }

        /// <summary>
        /// 获取固定数据源
        /// </summary>
        /// <param name="vColumnIndex"></param>
        /// <param name="vRowIndex"></param>
        /// <param name="vConstName"></param>
        /// <returns></returns>
        private DataView GetConstDataByConstant(int vColumnIndex, int vRowIndex, string vConstName)
        {
            // The constant name is passed as given, with an empty second string; after the event,
            // GetDataTable picks the table for that name from whatever Dataset the subscribers
            // set.
            CellPromptConstDataArgs args = new CellPromptConstDataArgs(vColumnIndex, vRowIndex, vConstName, "");
            OnCellGetListDataByConstant(args);
            DataTable tableTemp = (DataTable)CellPromptConstDataArgs.GetDataTable(vConstName, args.Dataset);
            // When no table is found, null is returned, and OnCellPromptClick stores that null as
            // the cell or column data source.
            if (tableTemp == null)
            {
                return null;
            }
            return tableTemp.DefaultView;
        }
        #endregion
    }

}

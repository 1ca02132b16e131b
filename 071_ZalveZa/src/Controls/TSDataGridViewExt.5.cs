/*
 * Resolves a value typed into an auto-prompt text box cell to one data row by querying the
 * business object set up for that cell or column. It also redeclares several inherited grid style
 * properties, only to change their designer attributes. It also intercepts Ctrl+V to open a paste
 * dialog for clipboard tables, and Ctrl+G to open grid find. The prompt lookup reads the
 * cellInfoExt and columnInfoExt maps. Key handling updates promptKeys and reads canPaste, and
 * other members read these fields back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZalveZa.UIControl;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Constants;
using ZalveZa.Util.MsgBox;
using ZalveZa.Util;
using System.Drawing;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using System.ComponentModel;

namespace ZalveZa.Controls
{
    /// <summary>
    /// 增强型UIDataGridView
    /// </summary>
    public partial class TSDataGridViewExt:TSDataGridView
    {
        #region 文本框类型补丁

        /// <summary>
        /// 输入方式为自动弹出列表框的单元格值改变时，处理逻辑
        /// </summary>
        /// <param name="e"></param>
        protected internal override void OnInputPromptSetValue(TSEditorSetValueEventArgs e)
        {
            // The base logic runs first. A null or whitespace-only value then ends the method
            // without setting ValueDataRow.
            base.OnInputPromptSetValue(e);
            if (e.ToSetValue == null || string.Empty == e.ToSetValue.ToString().Trim())
            {
                return;
            }
            // Only text box cells are handled. For any other current cell the method returns.
            TSDataGridViewTextBoxCell cell = this.CurrentCell as TSDataGridViewTextBoxCell;
            if (null == cell)
            {
                return;
            }
            TSDataGridViewColumnInfoExt info = null;
            // Per-cell settings in cellInfoExt take precedence over per-column settings in columnInfoExt.
            TSDataGridViewTextBoxColumn tsDataGridColumn = (TSDataGridViewTextBoxColumn)cell.OwningColumn;
            // The cast just above throws InvalidCastException if the owning column is not a
            // TSDataGridViewTextBoxColumn. A cell entry wins even when its column also has one.
            if (cellInfoExt.ContainsKey(cell))
            {
                info = cellInfoExt[cell];
            }
            else
            {
                if (columnInfoExt.ContainsKey(tsDataGridColumn))
                {
                    info = columnInfoExt[tsDataGridColumn];
                }
            }

            // Both stay 0 when neither map has an entry. The class ID check below then returns
            // before any query is made.
            int iClassID = 0;
            int nodeID = 0;
            if (info != null)
            {
                iClassID = info.PromptBizObjID;
                nodeID = info.NCodeClassID;
            }
            if (iClassID <= 0)
            {
                return;
            }

            // The object is created before the try, so the finally disposes it on every path after
            // this line, including the early return for a single match.
            ERPBizObjBase bo = new ERPBizObjBase(iClassID);
            try
            {
                string strFilter = "";
                StringBuilder sbMemory = new StringBuilder();
                // A positive node ID adds two criteria: one restricting to that class and one
                // keeping only leaf entries.
                if (nodeID > 0)
                {
                    //加上分类权限控制
                    BizObjHelper.AddServerCriteria(ref sbMemory, "NCodeClassID=", nodeID.ToString(), false, false);

                    //不需要附属树节点的实体
                    BizObjHelper.AddServerCriteria(ref sbMemory, "", "NCodeIsLeaf<>0", false, false);
                }

                enTSTextBoxMemberType TSType = e.SetByMember;
                switch (TSType)
                {
                    case enTSTextBoxMemberType.ID:
                        {
                            long lID;
                            // A non-numeric ID becomes "-1", so the query still runs with an ID
                            // condition instead of throwing.
                            string strID = long.TryParse(e.ToSetValue.ToString(), out lID) ? lID.ToString() : "-1";
                            BizObjHelper.AddServerCriteria(ref sbMemory, tsDataGridColumn.IDColumnName + "=", strID, false, false);
                            break;
                        }
                    case enTSTextBoxMemberType.Code:
                        {
                            BizObjHelper.AddServerCriteria(ref sbMemory, tsDataGridColumn.CodeColumnName + "=", e.ToSetValue.ToString(), true, false);
                            break;
                        }
                    case enTSTextBoxMemberType.Text:
                        {
                            BizObjHelper.AddServerCriteria(ref sbMemory, tsDataGridColumn.TextColumnName + "=", e.ToSetValue.ToString(), true, false);
                            break;
                        }
                }
                // If SetByMember matches none of the three cases, the filter holds only the node
                // criteria, or is empty.
                strFilter = sbMemory.ToString();

                // 服务器参照部分
                bool bHandled = false;
                string strServerFilter = "";
                // Subscribers receive the filter with the InputPromptValidating action. They may
                // rewrite Filter, supply CriteriaCustomer, and set UseCriteriaCustomerOnly. With
                // no subscriber, the custom criteria stay empty.
                if (CellPromptBizObjCreated != null)
                {
                    CellPromptBizObjCreatedArgs args = new CellPromptBizObjCreatedArgs(cell.ColumnIndex, cell.RowIndex, bo, enPromptBizObjCreatedAction.InputPromptValidating, strFilter);
                    this.OnCellPromptBizObjCreated(args);
                    strServerFilter = args.CriteriaCustomer;
                    bHandled = args.UseCriteriaCustomerOnly;
                    strFilter = args.Filter;
                }
                // When UseCriteriaCustomerOnly is set, strServerFilter keeps only the custom
                // criteria and strFilter is dropped. Otherwise both parts are wrapped and joined,
                // so custom "A=1" and filter "Code='X'" give "(A=1) AND (Code='X')".
                if (!bHandled)
                {
                    if (!string.IsNullOrEmpty(strServerFilter))
                    {
                        strServerFilter = "(" + strServerFilter + ")";
                    }
                    if (!string.IsNullOrEmpty(strFilter))
                    {
                        strFilter = "(" + strFilter + ")";
                    }
                    if (!string.IsNullOrEmpty(strServerFilter) && !string.IsNullOrEmpty(strFilter))
                    {
                        strServerFilter = strServerFilter + " AND ";
                    }
                    strServerFilter = strServerFilter + strFilter;
                }

                int dbError;
                string dbErrorMsg;
                List<DataColumn> addtionalCols;
                int proxyErrorCode = 0;
                enDataProxyError proxyErrorType = enDataProxyError.None;
                string dataProxyError = "";
                // The node ID is passed both to the query and inside the filter. Only the proxy
                // error values are checked, through ParseDBReturn. The dbError outputs are not
                // inspected here.
                DataView dv = bo.GetPage(nodeID, false, false, -1, -1, 0, true, false, "", "", strServerFilter, false, "", null, out dbError, out dbErrorMsg, out addtionalCols, ref proxyErrorCode, ref proxyErrorType, ref dataProxyError);
                ParseDBReturn(proxyErrorCode, proxyErrorType, dataProxyError);

                // 唯一
                if (dv.Count == 1)
                {
                    // Exactly one server match is taken as the value row, whatever the selected
                    // index.
                    e.ValueDataRow = dv[0].Row;
                    return;
                }
                // With several matches, the index selected in the prompt list picks among them.
                // With no match, or no selection, ValueDataRow is left unset.
                if (dv.Count > 1 && e.SelectedIndex >= 0)
                {
                    int nEqualRowIndex = -1;
                    // The cell's own list is used to work out which duplicate the user picked.
                    DataView dvLocal = (DataView)cell.DataSource;
                    if (dvLocal != null && dvLocal.Count > e.SelectedIndex)
                    {
                        string key = string.Empty;
                        switch (e.SetByMember)
                        {
                            case enTSTextBoxMemberType.ID:
                                key = tsDataGridColumn.IDColumnName;
                                break;
                            case enTSTextBoxMemberType.Code:
                                key = tsDataGridColumn.CodeColumnName;
                                break;
                            case enTSTextBoxMemberType.Text:
                                key = tsDataGridColumn.TextColumnName;
                                break;
                        }

                        //查找当前单元格精确匹配项
                        for (int k = 0; k <= e.SelectedIndex; k++)
                        {
                            // This counts local rows 0..SelectedIndex whose key column equals the
                            // typed value, starting from -1. That gives the ordinal of the picked
                            // duplicate. Example: SelectedIndex 3 with matches at rows 1 and 3
                            // gives -1→0→1, so dv[1], the second server match, is used.
                            if (dvLocal[k][key].ToString().Trim().Equals(e.ToSetValue))
                            {
                                nEqualRowIndex++;
                            }
                        }
                    }
                    // If no local row matched, the selected index itself is used as the server row
                    // index.
                    if (nEqualRowIndex == -1)
                    {
                        nEqualRowIndex = e.SelectedIndex;
                    }
                    // An index outside the server result leaves ValueDataRow unset.
                    if (nEqualRowIndex >= 0 && dv.Count > nEqualRowIndex)
                    {
                        e.ValueDataRow = dv[nEqualRowIndex].Row;
                    }
                }
            }
            finally
            {
                if (bo != null)
                {
                    bo.Dispose();
                }
            }
        }
        #endregion

		#region 解决修改斑马纹颜色后的绘制问题
		/// <summary>
		/// 奇偶数行颜色
		/// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DataGridViewCellStyle AlternatingRowsDefaultCellStyle
		{
			// This getter and setter only forward to base. The new declaration adds
			// DesignerSerializationVisibility.Hidden, so the form designer does not write this
			// style into generated code. The other Hidden properties below follow the same
			// pattern.
			get
			{
				return base.AlternatingRowsDefaultCellStyle;
			}
			set
			{
				base.AlternatingRowsDefaultCellStyle = value;
			}
		}

		/// <summary>
		/// 列标题样式
		/// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DataGridViewCellStyle ColumnHeadersDefaultCellStyle
		{
			get
			{
				return base.ColumnHeadersDefaultCellStyle;
			}
			set
			{
				base.ColumnHeadersDefaultCellStyle = value;
			}
		}

		/// <summary>
		/// 行标题样式
		/// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DataGridViewCellStyle RowHeadersDefaultCellStyle
		{
			get
			{
				return base.RowHeadersDefaultCellStyle;
			}
			set
			{
				base.RowHeadersDefaultCellStyle = value;
			}
		}

		/// <summary>
		/// 列标题行高
		/// </summary>
        [System.ComponentModel.DefaultValue(30)]
		public new int ColumnHeadersHeight
		{
			// DefaultValue(30) only tells the designer that 30 needs no serialization. It does not
			// set the starting height.
			get
			{
				return base.ColumnHeadersHeight;
			}
			set
			{
				base.ColumnHeadersHeight = value;
			}
		}

		/// <summary>
		/// 行标题列宽
		/// </summary>
        [System.ComponentModel.DefaultValue(40)]
		public new int RowHeadersWidth
		{
			// Same as the header height. 40 is treated as the designer default but is not assigned
			// here.
			get
			{
				return base.RowHeadersWidth;
			}
			set
			{
				base.RowHeadersWidth = value;
			}
		}

		/// <summary>
		/// 背景颜色
		/// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Color BackgroundColor
		{
			get
			{
				return base.BackgroundColor;
			}
			set
			{
				base.BackgroundColor = value;
			}
		}

		/// <summary>
		/// 只读单元格背景颜色
		/// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Color BackColorReadOnlyColumn
		{
			get
			{
				return base.BackColorReadOnlyColumn;
			}
			set
			{
				base.BackColorReadOnlyColumn = value;
			}
		}

		/// <summary>
		///  列标题大小模式
		/// </summary>
        [System.ComponentModel.DefaultValue(DataGridViewColumnHeadersHeightSizeMode.DisableResizing)]
		public new DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode
		{
			// The DefaultValue attributes on this and the two border properties only mark their
			// designer defaults. The values themselves still come from base.
			get
			{
				return base.ColumnHeadersHeightSizeMode;
			}
			set
			{
				base.ColumnHeadersHeightSizeMode = value;
			}
		}

		/// <summary>
		/// 行标题边框
		/// </summary>
        [System.ComponentModel.DefaultValue(DataGridViewHeaderBorderStyle.Single)]
		public new DataGridViewHeaderBorderStyle RowHeadersBorderStyle
		{
			get
			{
				return base.RowHeadersBorderStyle;
			}
			set
			{
				base.RowHeadersBorderStyle = value;
			}
		}

		/// <summary>
		/// 列标题边框
		/// </summary>
        [System.ComponentModel.DefaultValue(DataGridViewHeaderBorderStyle.Single)]
		public new DataGridViewHeaderBorderStyle ColumnHeadersBorderStyle
		{
			get
			{
				return base.ColumnHeadersBorderStyle;
			}
			set
			{
				base.ColumnHeadersBorderStyle = value;
			}
		}
		#endregion
			#region 编辑事件
			/// <summary>
			/// Copy已处理事件
			/// </summary>
        public event DataGridViewCellEventHandler ProcessDialogKeyForCopy
        {
            // Handlers are stored in the cellPromptHandler delegate field, so whatever invokes
            // that field also calls subscribers of this event.
            add
            {
                cellPromptHandler += value;
            }
            remove
            {
                cellPromptHandler -= value;
            }
        }

			/// <summary>
			/// 按键事件，用于Copy
			/// </summary>
        public Keys KeyData
        {
            // Holds the key code of the last key seen by ProcessDialogKey, with modifier bits
            // masked off.
            get { return promptKeys; }
        }

			/// <summary>
			/// 处理是否完成
			/// </summary>
        public bool ProcessIsComplete
        {
            // Write-only. It sets isPasting, which other members read.
            set { isPasting = value; }
        }

        /// <summary>
        /// 粘贴Excel时忽略使用中属性（该属性为TRUE时请小心 ^_^ ）
        /// </summary>
        public bool PasteExcelIgnoreUseAttrib
        {
            // Write-only. It sets isImporting, which other members read.
            set { isImporting = value; }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // The base runs first. If it handled the key (true), the paste branch is skipped and
            // that result is returned.
            bool ret1 = base.ProcessDialogKey(keyData);
            try
            {
                // promptKeys is refreshed on every dialog key, before any branch, so KeyData
                // reflects the latest key even when nothing else happens.
                this.promptKeys = (keyData & Keys.KeyCode);
                // The modifier test is equality, so Ctrl+Shift+V or Ctrl+Alt+V does not enter this
                // branch.
                if (!ret1 && this.CurrentCell != null && ModifierKeys == Keys.Control && this.promptKeys == Keys.V)
                {
                    // Inside an editing cell Ctrl+V stays a normal text paste. The grid-level
                    // paste also needs the canPaste flag to be set.
                    if (this.IsCurrentCellInEditMode || !this.canPaste)
                    {
                        return ret1;
                    }

                    DataTable dtClipboard = this.GetClipBoardData();
                    int rowIndex = this.CurrentCell.RowIndex;
                    int colIndex = this.CurrentCell.ColumnIndex;

                    string pasteString = this.Columns[colIndex].Name.Trim();

                    // No clipboard table, or a single cell (1 row × 1 column), returns false
                    // without opening the dialog.
                    if (dtClipboard == null || (dtClipboard.Columns.Count == 1 && dtClipboard.Rows.Count == 1))
                    {
                        ret1 = false;
                    }
                    else
                    {
                        // The dialog is modal. BatchImportWithRowParse is called back to write the rows
                        // starting at the current cell, and the current column name is handed over
                        // as the paste target.
                        frmGridParse frmGridParse1 = new frmGridParse(this, dtClipboard, colIndex, rowIndex, pasteString, new frmGridParse.PasteCallback(this.BatchImportWithRowParse));
                        frmGridParse1.ShowDialog();
                        // Reporting true tells WinForms the key was consumed after the dialog
                        // closes.
                        ret1 = true;
                    }
                }
                else if (ModifierKeys == Keys.Control && this.promptKeys == Keys.G)
                {
                    // This branch is tested even when the base already handled the key. The return
                    // value stays as the base left it.
                    this.ShowGridFind();
                }
            }
            catch (Exception exception)
            {
                // Exceptions are passed to OnUIException instead of propagating. The method then
                // returns ret1 as it stood.
                this.OnUIException(exception);
            }
            return ret1;
        }
        #endregion
    }
}

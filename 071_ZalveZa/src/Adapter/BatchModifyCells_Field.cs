/*
 * Builds the editor panel for batch-editing grid cells. It copies each requested column's row from
 * the result config into a new field config and lays the editors out three to a row. It then sizes
 * the host form to fit and passes the sorted config to the base panel. Once editors exist, each
 * TSEditor's prompt events are sent to GrdMain as if raised by row 0 of the grid column with the
 * same name. Prompt returns are raised again through EditorPromptReturn. lstFieldName, filled in
 * Init, decides which editors OnEditorCreated wires and records.
 */
namespace ZalveZa.Adapter
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data;
    using ZalveZa.UIBase;
    using ZalveZa.Controls;
    using ZalveZa.UIControl;
    using ZalveZa.BizObj;

    #endregion

    public class BatchModifyCells_Field : AdapterFieldPanel
    {
        #region Fields

        private List<string> lstColumnName;
        private DataTable dtResultConfig;
        /// <summary>
        /// The form whose size Init and the size properties set. It is assigned through an as-cast,
        /// so it is null for any other object type.
        /// </summary>
        private UIBatchModifyCells objBatchModifyCells;
        /// <summary>
        /// Keyed by field name and filled in OnEditorCreated; each editor is added whether or not
        /// it is a TSEditor.
        /// </summary>
        private Dictionary<string, ITSEditor> dictEditors;
        /// <summary>
        /// Field names in the order their config rows were kept, so columns with no match in the
        /// result config are absent.
        /// </summary>
        private List<string> lstFieldName;
        /// <summary>
        /// Grid that receives the prompt events; the caller assigns it, and the handlers read it
        /// without a null check.
        /// </summary>
        public TSDataGridViewExt GrdMain;
        private PromptReturnEventHandler _PromptReturn;
        /// <summary>
        /// 表头下拉框列名称集合
        /// </summary>
        private List<string> lstComboColumnName;

        #endregion Fields
        #region Events

        public event PromptReturnEventHandler EditorPromptReturn
        {
            // Lock-free subscribe: the CompareExchange loop retries whenever another thread
            // changed the delegate between the read and the write, so no handler is lost.
            add
            {
                PromptReturnEventHandler localDelegate = _PromptReturn;
                PromptReturnEventHandler newDelegateInAddAccessor, newDelegate;
                do
                {
                    newDelegateInAddAccessor = localDelegate;
                    newDelegate = (PromptReturnEventHandler)System.Delegate.Combine(newDelegateInAddAccessor, value);
                    localDelegate = (PromptReturnEventHandler)System.Threading.
                        Interlocked.CompareExchange(ref _PromptReturn, newDelegate, newDelegateInAddAccessor);
                }
                while ((object)localDelegate != (object)newDelegateInAddAccessor);
            }
            // Same retry loop as add, but removes the handler.
            remove
            {
                PromptReturnEventHandler localDelegate = _PromptReturn;
                PromptReturnEventHandler newDelegateInRemoveAccessor, newDelegate;
                do
                {
                    newDelegateInRemoveAccessor = localDelegate;
                    newDelegate = (PromptReturnEventHandler)System.Delegate.Remove(newDelegateInRemoveAccessor, value);
                    localDelegate = (PromptReturnEventHandler)System.Threading.
                        Interlocked.CompareExchange(ref _PromptReturn, newDelegate, newDelegateInRemoveAccessor);
                }
                while ((object)localDelegate != (object)newDelegateInRemoveAccessor);
            }
        }

        #endregion Events
        #region Constructors

        /// <summary>
        /// lstComboColumnName may be null; OnEditorCreated checks for that.
        /// </summary>
        public BatchModifyCells_Field(Panel panel, List<string> lstColumnName, DataTable dtResultConfig, 
            object objBatchModifyCells, List<string> lstComboColumnName)
            : base(panel)
        {
            this.lstColumnName = lstColumnName;
            this.dtResultConfig = dtResultConfig;
            this.objBatchModifyCells = objBatchModifyCells as UIBatchModifyCells;
            this.dictEditors = new Dictionary<string, ITSEditor>();
            this.lstFieldName = new List<string>();
            this.lstComboColumnName = lstComboColumnName;
        }

        #endregion Constructors
        public DataTable ResultConfig
        {
            get { return dtResultConfig; }
        }

        public List<string> ListFieldName
        {
            get { return lstFieldName; }
        }

        public Dictionary<string, ITSEditor> DictEditor
        {
            get { return dictEditors; }
        }

        public int FormWidth
        {
            get { return objBatchModifyCells.Width; }
            set { objBatchModifyCells.Width = value; }
        }

        public int FormHeight
        {
            get { return objBatchModifyCells.Height; }
            set { objBatchModifyCells.Height = value; }
        }

        public override void Init(ZalveZa.IAdapter.IAdapterFieldInitArgs args)
        {
            DataTable dtArgs = args.FieldConfig;
            // Clone copies only the schema, so the new table has the field config's columns and no
            // rows.
            DataTable dtComboColumn = dtArgs.Clone();
            foreach (string strFieldName in this.lstColumnName)
            {
                // Only the first matching row is used; a requested column with no row in the
                // result config gets no editor.
                DataRow[] dr = dtResultConfig.Select("FieldName='" + strFieldName + "'");
                if (dr.Length > 0)
                {
                    DataRow drNew = dtComboColumn.NewRow();
                    foreach (DataColumn dtColumn in dtArgs.Columns)
                    {
                        // Values are copied only for columns present in both tables; then Visible_
                        // columns are forced to 1 and ReadOnly_ columns to 0.
                        if (dtResultConfig.Columns.Contains(dtColumn.ColumnName))
                        {
                            drNew[dtColumn.ColumnName] = dr[0][dtColumn.ColumnName];
                        }
                        if (dtColumn.ColumnName.StartsWith("Visible_"))
                        {
                            drNew[dtColumn.ColumnName] = 1;
                        }
                        if (dtColumn.ColumnName.StartsWith("ReadOnly_"))
                        {
                            drNew[dtColumn.ColumnName] = 0;
                        }
                        // These fixed values are set again on every column pass with the same
                        // result. The field config must contain each of these columns, or the
                        // indexer throws.
                        drNew["NeedClear"] = 0;
                        drNew["ShowEditorTo"] = 0;
                        drNew["GroupSeq"] = 0;//设置組代码
                        // This row index is only provisional; the layout loop below overwrites
                        // EditorRow and EditorColumn.
                        drNew["EditorRow"] = lstColumnName.IndexOf(strFieldName);//此字段的行
                        drNew["EditorColumn"] = 0;//显示在第几列上
                        drNew["CanBeEmpty"] = 1;
                    }
                    dtComboColumn.Rows.Add(drNew);
                }
            }
            int iWidth = 200;
            //默认高度
            int iHeight = 50;
            int iRow = 0;
            int iColumn = 0;
            int iMaxRow = 0;
            int iMaxColumn = 0;
            // Three fields per row at EditorColumn 0, 2, 4; iMaxColumn keeps the value after the
            // step of 2. Example: 5 fields give rows 0,0,0,1,1 and columns 0,2,4,0,2, so iMaxRow
            // is 1 and iMaxColumn is 6. Width is then 200 * (6/2 + 1) = 800 and height is 50 +
            // 2*30 = 110.
            for (int i = 0; i < dtComboColumn.Rows.Count; i++)
            {
                DataRow dr = dtComboColumn.Rows[i];
                lstFieldName.Add(dr["FieldName"].ToString());
                //每行显示三个字段
                if (i != 0 && i % 3 == 0)
                {
                    iRow++;
                    iColumn = 0;
                }
                dr["EditorRow"] = iRow;
                dr["EditorColumn"] = iColumn;
                iColumn += 2;
                if (iMaxRow < iRow)
                    iMaxRow = iRow;
                if (iMaxColumn < iColumn)
                    iMaxColumn = iColumn;
            }
            // Integer division; with no fields the width stays 200 and the height becomes 80.
            iWidth *= iMaxColumn / 2 + 1;
            //每行高度加30
            iHeight += (iMaxRow + 1) * 30;
            objBatchModifyCells.Height = iHeight;
            this.objBatchModifyCells.Width = iWidth;
            // Sorting row-major then ToTable gives a new table in layout order, which replaces
            // args.FieldConfig before base.Init runs.
            dtComboColumn.DefaultView.Sort = "EditorRow asc,EditorColumn asc";
            args.FieldConfig = (DataTable)dtComboColumn.DefaultView.ToTable();
            base.Init(args);
        }

        protected override void OnPlaceControl(ZalveZa.Presentation.PlaceControlEventArgs e)
        {
            base.OnPlaceControl(e);
        }

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            foreach (string strColumnName in lstFieldName)
            {
                ITSEditor itsEditor = GetEditor(strColumnName);
                // Only TSEditors get prompt wiring; combo columns also get the EmptyComp button,
                // whose click sets the editor's DataSource to null.
                if (itsEditor is TSEditor)
                {
                    (itsEditor as TSEditor).PromptParmsNeed += new PromptParmsNeedEventHandler(OnPromptParamsNeedParams);
                    (itsEditor as TSEditor).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(OnPromptBizObjCreated);
                    (itsEditor as TSEditor).PromptReturn += new PromptReturnEventHandler(OnEditorPromptReturn);
                    if (lstComboColumnName != null && lstComboColumnName.Contains(strColumnName))
                    {
                        (itsEditor as TSEditor).PromptButtonType = ZalveZa.UIControl.enPromptButtonType.EmptyComp;
                        (itsEditor as TSEditor).PromptClick += new PromptClickEventHandler(OnPromptButtonClick);
                    }
                }
                // Add throws if a field name repeats.
                DictEditor.Add(strColumnName, itsEditor);
            }
        }

        /// <summary>
        /// 数据源重置为空
        /// </summary>
        private void OnPromptButtonClick(object sender, PromptClickEventArgs e)
        {
            ((TSEditor)sender).DataSource = null;
        }
        //自动带出信息
        private void OnEditorPromptReturn(object sender, PromptReturnArgs e)
        {
            ((TSEditor)sender).Tag = e.SelectedDataRow;

            // Tag already holds the selected row, so EditorPromptReturn subscribers can read it
            // from the sender.
            if (_PromptReturn != null)
                _PromptReturn(sender, e);
        }

        /// <summary>
        /// Lets the grid's cell handlers set prompt criteria. The editor name must match a grid
        /// column, and the row index is always 0. CriteriaCustomer is copied back to e after the
        /// grid handlers run.
        /// </summary>
        private void OnPromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            string strName = (string)((TSEditor)sender).Name;
            if (!GrdMain.ColumnsContains(strName))
            {
                return;
            }
            CellPromptBizObjCreatedArgs cellArgs = new CellPromptBizObjCreatedArgs(GrdMain.Columns[strName].Index, 0, (ERPBizObjBase)e.PromptBizObj, e.ActionType, "");
            GrdMain.PerfromCellPromptBizObjCreated(cellArgs);

            e.CriteriaCustomer = cellArgs.CriteriaCustomer;
        }

        /// <summary>
        /// Sends the editor's prompt parameter request to the grid as a cell request for row 0 of
        /// the same-named column. Editors with no matching column are ignored, and nothing is
        /// copied back into e afterwards.
        /// </summary>
        private void OnPromptParamsNeedParams(object sender,PromptParmsNeedArgs e)
        {
            string strName = ((TSEditor)sender).Name;
            if (!GrdMain.ColumnsContains(strName))
            {
                return;
            }
            CellPromptParmsNeedArgs cellArgs = new CellPromptParmsNeedArgs(GrdMain.Columns[strName].Index, 0, e.PromptPageType, e.BizObjID, e.PageParms);
            GrdMain.PerfromCellPromptParmsNeed(cellArgs);
        }
    }
}

/*
 * Builds a batch-edit field panel from a list of column names. Init keeps each name that has a row
 * in the result config table. It copies that row into a new row with the incoming field config's
 * columns, and marks the field visible, editable and optional. The fields are then placed three to
 * a grid row, the parent BatchModifyCells window is sized from that grid, and the sorted table
 * goes to the base Init. After the base creates the editors, OnEditorCreated stores each field's
 * editor in DictEditor by name, so Init must run first to fill ListFieldName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.PERef;
using ZalveZa.Adapter;
using ZalveZa.Constants;
using ZalveZa.IAdapter;

namespace ZalveZa.PageCommon.Adapter
{
    /// <summary>
    /// 维护表格数据适配器
    /// </summary>
    public class BatchModifyCells_Field : AdapterFieldPanel
    {
        /// <summary>
        /// Names in the caller's order; this order sets field order on the panel, and names missing
        /// from dtResultConfig are dropped in Init.
        /// </summary>
        private List<string> arrayColumnName;
        System.Data.DataTable dtResultConfig;
        BatchModifyCells objBatchModifyCells;
        Dictionary<string, ITSEditor> _DictEditor;
        /// <summary>
        /// Filled by Init in grid order and read by OnEditorCreated to collect the editors.
        /// </summary>
        List<string> listFieldName;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="panel">Panel控件</param>
        /// <param name="lstColumnName">列表</param>
        /// <param name="dtResultConfig">配置表</param>
        /// <param name="objBatchModifyCells">适配器的父窗体</param>
        public BatchModifyCells_Field(Panel panel, List<string> lstColumnName, System.Data.DataTable dtResultConfig,
            object objBatchModifyCells)
            : base(panel)
        {
            this.arrayColumnName = lstColumnName;
            this.dtResultConfig = dtResultConfig;
            // The object must be a BatchModifyCells, because FormWidth and FormHeight read and
            // write its size.
            this.objBatchModifyCells = objBatchModifyCells as BatchModifyCells;
            _DictEditor = new Dictionary<string, ITSEditor>();
            listFieldName = new List<string>();
        }
        #endregion 构造函数

        #region 属性
        /// <summary>
        /// 配置表
        /// </summary>
        public System.Data.DataTable ResultConfig
        {
            get { return this.dtResultConfig; }
        }
        /// <summary>
        /// FieldName列表
        /// </summary>
        public List<string> ListFieldName
        {
            get { return this.listFieldName; }
        }
        /// <summary>
        /// 编辑器集合
        /// </summary>
        public Dictionary<string, ITSEditor> DictEditor
        {
            get { return this._DictEditor; }
        }
        /// <summary>
        /// 设置适配器子窗体宽度
        /// </summary>
        public int FormWidth
        {
            get { return this.objBatchModifyCells.Width; }
            set { this.objBatchModifyCells.Width = value; }
        }
        /// <summary>
        /// 设置适配器子窗体高度
        /// </summary>
        public int FormHeight
        {
            get { return this.objBatchModifyCells.Height; }
            set { this.objBatchModifyCells.Height = value; }
        }
        #endregion 属性

        #region 适配器Init接口
        /// <summary>
        /// 适配器字段区接口
        /// </summary>
        /// <param name="args">适配器所需的参数</param>
        public override void Init(IAdapterFieldInitArgs args)
        {
            //DataTable为"FieldConfig"
            System.Data.DataTable tableFieldItem = args.FieldConfig;
            //复制"FieldConfig"的结构
            System.Data.DataTable tableADField = tableFieldItem.Clone();
            foreach (string tempFieldName in this.arrayColumnName)
            {
                DataRow[] drRow = tableFieldItem.Select("FieldName='" + tempFieldName + "'");

                // The field's properties come from dtResultConfig, so a name without a row there
                // gets no editor.
                drRow = this.dtResultConfig.Select("FieldName='" + tempFieldName + "'");
                if (drRow.Length > 0)
                {
                    DataRow drEditor = tableADField.NewRow();
                    // Values are copied only for columns both tables share; the Visible_ and
                    // ReadOnly_ overrides come after the copy, so every field shows and is
                    // editable whatever the config holds.
                    foreach (System.Data.DataColumn dc in tableFieldItem.Columns)
                    {
                        //处理属性
                        if (this.dtResultConfig.Columns.Contains(dc.ColumnName))
                            drEditor[dc.ColumnName] = drRow[0][dc.ColumnName];
                        if (dc.ColumnName.StartsWith("Visible_"))
                            drEditor[dc.ColumnName] = 1;
                        if (dc.ColumnName.StartsWith("ReadOnly_"))
                            drEditor[dc.ColumnName] = 0;
                        //编辑器参数
                        drEditor["NeedClear"] = 0;
                        drEditor["ShowEditorTo"] = 0;
                        drEditor["GroupSeq"] = 0;
                        drEditor["EditorRow"] = this.arrayColumnName.IndexOf(tempFieldName);
                        drEditor["EditorColumn"] = 0;
                        // Lets each field be left empty.
                        drEditor["CanBeEmpty"] = 1;
                    }
                    tableADField.Rows.Add(drEditor);
                }
            }
            //迁移参数
            int formWidth = 200;
            int formHeight = 50;
            int editorRow = 0;
            int editorColumn = 0;
            int maxRow = 0;
            int maxColumn = 0;
            int rowCount = tableADField.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                DataRow drv = tableADField.Rows[i];
                this.listFieldName.Add(drv["FieldName"].ToString());
                //每行放置3个编辑器
                if (i != 0 && i % 3 == 0)
                {
                    // Every third field starts a new grid row, so fields 0–2 go in row 0, 3–5 in
                    // row 1, and so on.
                    editorRow++;
                    editorColumn = 0;
                }
                drv["EditorRow"] = editorRow;
                drv["EditorColumn"] = editorColumn;
                // Each field takes two column slots, so a row's columns are 0, 2 and 4, and
                // maxColumn ends at 6 once any row is full.
                editorColumn += 2;
                if (maxRow < editorRow)
                    maxRow = editorRow;
                if (maxColumn < editorColumn)
                    maxColumn = editorColumn;
            }
            // Integer division turns column slots back into field counts: for 7 fields, maxColumn
            // is 6, so the width is 200 * 4 = 800; for one field it is 200 * 2 = 400; with none it
            // stays 200.
            formWidth *= maxColumn / 2 + 1;
            // With 30 per grid row, 7 fields in rows 0–2 give 50 + 3 * 30 = 140; even an empty
            // table gives 80, because maxRow + 1 is at least 1.
            formHeight += (maxRow + 1) * 30;

            //设置窗体高度
            this.FormHeight = formHeight;
            //设置窗体宽度
            this.FormWidth = formWidth;

            //迁移DataTable
            tableADField.DefaultView.Sort = "EditorRow asc,EditorColumn asc";
            // ToTable copies the view's sort, so the base receives the rows in row-then-column
            // order.
            args.FieldConfig = tableADField.DefaultView.ToTable();
            base.Init(args);
        }
        #endregion 适配器Init接口

        #region 在编辑器上放置 "!"
        /// <summary>
        /// 在编辑器上放置 会"！"字
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnPlaceControl(PlaceControlEventArgs e)
        {
            base.OnPlaceControl(e);
        }
        #endregion

        #region 创建控件完成
        /// <summary>
        /// 创建控件完成
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            foreach (string FieldName in listFieldName)
            {
                ITSEditor editor;
                editor = this.GetEditor(FieldName);
                // Dictionary.Add throws on a repeated key, so the column names must be distinct.
                this.DictEditor.Add(FieldName, editor);
            }
        }

        #endregion 创建控件完成
    }
}

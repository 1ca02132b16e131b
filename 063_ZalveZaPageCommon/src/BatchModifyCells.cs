/*
 * A dialog page that lets the user set one value across the selected cells of a grid. The
 * constructor filters the grid's selected columns against a configuration table, keeping a reduced
 * table and a list of field names. It then creates a PresentationEdit whose UIOpenField event
 * builds a BatchModifyCells_Field adapter from the fields panel, that list and that table. On
 * submit, the adapter's editor dictionary is applied to each selected cell: code-class editors
 * fill companion columns named in the configuration row, and other editors write their Value4DB
 * into the cell itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using CYSAREX.RMT.Base;

namespace ZalveZa.PageCommon
{
    public class BatchModifyCells : UIPageBase
    {
        private PresentationEdit myPresentationEdit;
        /// <summary>
        /// Rows of the configuration table kept for the selected columns, with the same schema as
        /// the input table; read by the adapter and by OnPerformSubmitData.
        /// </summary>
        private DataTable myResultConfig = null;
        /// <summary>
        /// FieldNames kept, in the order their column first appears among the selected cells.
        /// </summary>
        private List<string> myColumnName = null;
        /// <summary>
        /// True makes the passed column list an include list; false makes it an exclude list.
        /// </summary>
        private bool myBoolColummIN = false;
        private TSDataGridView myGrdMain = null;

        public TSDataGridView GrdMain
        {
            get { return myGrdMain; }
        }

        private BatchModifyCells_Field myField = null;
        private IContainer components;

        private ToolStrip toolStrip1;
        private ERPToolButton btnClose;
        private ERPToolButton btnSubmit;
        private Panel pnlFields;

        public BatchModifyCells(int iBizObjID, DataTable dtResultConfig, List<string> lstColumnName, TSDataGridView grdMain, bool bolColummIN)
        {
            if (lstColumnName.Count == 0)
            {
                WinFunction.ShowNormalMessage("请选择单元格！");
                Close();
            }
            InitializeComponent();
            this.myGrdMain = grdMain;
            this.myBoolColummIN = bolColummIN;
            this.DialogSizeAuto = true;
            #region 加载图形
            // These replace the resource images set in InitializeComponent with images from the
            // shared sheet.
            btnClose.Image = Sheet.GetButtonImage("btnClose");
            btnSubmit.Image = Sheet.GetButtonImage("btnSave");
            #endregion
            TSStyleChanged();
            // Must run before OpenByParms, because the UIOpenField handler reads myResultConfig
            // and myColumnName; it throws when no selected column has a configuration row.
            InitModifyColumns(dtResultConfig, lstColumnName, grdMain);
            StringDict sd = new StringDict();
            sd.Add("_BizObjID", iBizObjID.ToString());
            this.myPresentationEdit = new PresentationEdit(sd, this.Controls);
            this.myPresentationEdit.UIOpenField += new UIOpenFieldEventHandler(myPresentationEdit_UIOpenField);
            this.myPresentationEdit.OpenByParms();
        }

        /// <summary>
        /// A subclass may return a derived adapter type; it is created through Activator with four
        /// arguments (panel, field list, configuration table, page), so it needs a matching public
        /// constructor.
        /// </summary>
        protected virtual Type AdapterFieldType
        {
            get { return typeof(BatchModifyCells_Field); }
        }

        /// <summary>
        /// Example: selected cells lie in columns A, B and A again, and the list is ["A"]. With the
        /// include flag true, only A is kept, once. With it false, only B is kept, and only if the
        /// configuration has a row for it. With a null or empty list, every distinct selected
        /// column that has a configuration row is kept.
        /// </summary>
        protected virtual void InitModifyColumns(DataTable dtResultConfig, List<string> lstColumnName, TSDataGridView grdMain)
        {
            // Clone copies only the schema, so rows are added solely by ImportRow below.
            DataTable dtModifyColumn = dtResultConfig.Clone();
            bool bolHasInFields = true;
            if (lstColumnName == null || lstColumnName.Count == 0)
            {
                bolHasInFields = false;
                lstColumnName = new List<string>();
            }
            List<string> lstFieldName = new List<string>();
            List<string> lstSetColumnName = new List<string>();
            string dataPropertyName = "";
            foreach (DataGridViewCell dgrCell in grdMain.SelectedCells)
            {
                dataPropertyName = grdMain.Columns[dgrCell.ColumnIndex].DataPropertyName;
                // Many cells share one column, so each DataPropertyName is handled only on its
                // first occurrence.
                if (!lstSetColumnName.Contains(dataPropertyName))
                {
                    lstSetColumnName.Add(dataPropertyName);
                    if (bolHasInFields)
                    {
                        if ((this.myBoolColummIN && lstColumnName.Contains(dataPropertyName)) || (!this.myBoolColummIN && !lstColumnName.Contains(dataPropertyName)))
                        {
                            DataRow[] rows = dtResultConfig.Select("FieldName='" + dataPropertyName + "'");
                            if (rows.Length > 0)
                            {
                                // Only the first matching configuration row is imported, even if
                                // FieldName repeats.
                                dtModifyColumn.ImportRow(rows[0]);
                                lstFieldName.Add(dataPropertyName);
                            }
                        }
                    }
                    else
                    {
                        lstColumnName.Add(dataPropertyName);
                        DataRow[] rows = dtResultConfig.Select("FieldName='" + dataPropertyName + "'");
                        if (rows.Length > 0)
                        {
                            dtModifyColumn.ImportRow(rows[0]);
                            lstFieldName.Add(dataPropertyName);
                        }
                    }
                }
            }
            if (dtModifyColumn.Rows.Count == 0)
            {
                throw new Exception("请选择单元格！");
            }
            this.myResultConfig = dtModifyColumn;
            this.myColumnName = lstFieldName;
        }

        private void myPresentationEdit_UIOpenField(object sender, UIOpenFieldEventArgs e)
        {
            // The adapter receives pnlFields to host its editors and this page as its owner.
            myField = Activator.CreateInstance(this.AdapterFieldType, new object[] { pnlFields, this.myColumnName, myResultConfig, this }) as BatchModifyCells_Field;
            e.FieldAdapter = (IAdapterField)myField;
        }

        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            Color backColor = CustomStyle.ColorAppBack;
            // toolStrip1 is null until InitializeComponent has run, so this guard covers style
            // calls made before that.
            if (toolStrip1 == null)
            {
                return;
            }
            toolStrip1.BackColor = backColor;
            this.BackColor = backColor;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs uiEvt = new UIReadyEventArgs();
            // Raises page-ready with fresh, empty event arguments after the base preparation.
            OnPageReady(uiEvt);
        }

        #region btnClose_Click btnSubmit_Click
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// When no adapter was created, the dialog closes without changes. An exception while
        /// applying values skips Close, so the dialog stays open after the error is reported.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                if (myField != null)
                {
                    OnPerformSubmitData(myField.DictEditor);
                }
                Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Each selected cell is matched to an editor by its column's DataPropertyName, and cells
        /// whose column has no editor are left untouched.
        /// </summary>
        protected virtual void OnPerformSubmitData(Dictionary<string, ITSEditor> dictEditor)
        {
            if (dictEditor.Count > 0)
            {
                //处理内容
                foreach (DataGridViewCell dgrCell in myGrdMain.SelectedCells)
                {
                    string strDataPropertyName = myGrdMain.Columns[dgrCell.ColumnIndex].DataPropertyName;
                    if (dictEditor.ContainsKey(strDataPropertyName))
                    {
                        TSEditor editor = dictEditor[strDataPropertyName] as TSEditor;
                        // For a code-class editor, the configuration row names up to three
                        // companion columns. Each is written on the cell's row only if the grid
                        // has that column. For example, a cell in "Dept" whose row gives
                        // TSInitCodeColumn "DeptCode" sets DeptCode on the same row to
                        // SelectedCode.
                        if (editor.NCodeClassID > 0)    //分类编码
                        {
                            DataRow[] drs = myResultConfig.Select("FieldName='" + strDataPropertyName + "'");
                            if (drs.Length > 0)
                            {
                                string strInitIDColumn = drs[0]["TSInitIDColumn"].ToString();
                                string strInitCodeColumn = drs[0]["TSInitCodeColumn"].ToString();
                                string strInitTextColumn = drs[0]["TSInitTextColumn"].ToString();
                                if (myGrdMain.Columns.Contains(strInitCodeColumn))
                                {
                                    myGrdMain[strInitCodeColumn, dgrCell.RowIndex].Value = editor.SelectedCode;
                                }
                                if (myGrdMain.Columns.Contains(strInitIDColumn))
                                {
                                    myGrdMain[strInitIDColumn, dgrCell.RowIndex].Value = editor.SelectedID;
                                }
                                if (myGrdMain.Columns.Contains(strInitTextColumn))
                                {
                                    myGrdMain[strInitTextColumn, dgrCell.RowIndex].Value = editor.SelectedText;
                                }
                            }
                        }
                        else
                        {
                            // Any other editor writes its database-form value straight into the
                            // selected cell.
                            dgrCell.Value = dictEditor[strDataPropertyName].Value4DB;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Releases designer components before the base page disposes its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 代码中设置值
        /// <summary>
        /// pnlFields is added before toolStrip1, so the strip takes the top edge and the
        /// Fill-docked panel takes the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchModifyCells));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ERPToolButton();
            this.btnSubmit = new ERPToolButton();
            this.pnlFields = new System.Windows.Forms.Panel();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSubmit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(400, 35);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("btnSubmit.Image")));
            this.btnSubmit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Text = "";
            this.btnSubmit.Size = new System.Drawing.Size(33, 32);
            this.btnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // pnlFields
            // 
            this.pnlFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFields.Location = new System.Drawing.Point(0, 35);
            this.pnlFields.Margin = new System.Windows.Forms.Padding(10);
            this.pnlFields.Name = "pnlFields";
            this.pnlFields.Padding = new System.Windows.Forms.Padding(10);
            this.pnlFields.Size = new System.Drawing.Size(400, 330);
            this.pnlFields.TabIndex = 1;
            // 
            // BatchModifyCells
            // 
            this.Size = new System.Drawing.Size(400, 365);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BatchModifyCells";
            this.PageTitle = "";
            
            this.Controls.Add(this.pnlFields);
            this.Controls.Add(this.toolStrip1);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

/*
 * Builds and drives the edit page for a report template's print settings: template fields go into
 * one panel at fixed positions, and printer and paper options go into a group box. PlaceControl
 * has to run for each field before any load or save, because it stores the editors and creates the
 * radio-button pairs that loading, the change handlers and saving all use. OnEditorCreated fills
 * the printer-name and template-type lists. OnSetFieldsValue reads the stored printer row,
 * rebuilds the paper size and paper source lists from the installed printer, and sets the
 * controls. The change handlers keep enabled states and sizes in step, and OnReadFieldsValue
 * writes the control states back into the record as columns.
 */
using System;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Data;

namespace ZalveZa.BD.Adapter
{
    /// <summary>
    /// Field adapter for one report template record. It keeps references to the editors and radio
    /// buttons it places, plus two DataTables rebuilt from the current printer that back the paper
    /// size and paper source drop-downs.
    /// </summary>
    public class ReportTemplateRefNew_Field : AdapterFieldBase
    {
        #region "控件定义"
        /// <summary>
        /// Editor for ReportTemplateID. OnEditorCreated also fetches it by name and wires its
        /// prompt events, and the ReportTemplateID property reads its value.
        /// </summary>
        private ITSEditor m_ReportTemplateID;// 打印模板
        /// <summary>
        /// Holds the editor placed for the TemplateFileTime field.
        /// </summary>
        private ITSEditor m_ReportTemplateName;// 模板文件时间
        private ITSEditor m_ReportTemplateNameExt;// 模板名称扩展
        /// <summary>
        /// Its text decides whether the printer group box is enabled, and user edits to it trigger
        /// a reload of the paper lists.
        /// </summary>
        private ITSEditor m_PrinterName;// 打印机名称
        private ITSEditor m_Description;// 描述
        /// <summary>
        /// Made read-only whenever the page parameters contain ReportInfoID. It is also locked or
        /// unlocked after a template is picked in the prompt.
        /// </summary>
        private ITSEditor m_ReportTemplateTypeID;// 数据类型
        private ITSEditor m_TemplateSeq;// 顺序
        private ITSEditor m_TemplateTypeName;// 模板类型名称
        /// <summary>
        /// Drop-down of paper sizes bound to m_PaperSizeDataTable; its Value4DB is the integer
        /// paper kind and its Text is the paper name.
        /// </summary>
        private ITSEditor m_PaperType;// 纸张格式
        private ITSEditor m_PaperSizeHeight;// 纸张高度
        private ITSEditor m_PaperSizeWidth;// 纸张宽度
        /// <summary>
        /// Its Value4DB is compared with "0" to decide whether the duplex layout radio pair can be
        /// used.
        /// </summary>
        private ITSEditor m_IsPrintDuplex;// 双面打印
        /// <summary>
        /// Drop-down bound to m_PaperSourceDataTable whose value is the raw source kind.
        /// </summary>
        private ITSEditor m_PaperSourceKind;// 纸张来源
        /// <summary>
        /// PlaceControlBase creates each NO/YES pair below inside its own Panel, so the two buttons
        /// of a pair exclude each other but do not affect the other pairs.
        /// </summary>
        private RadioButton m_rbnIsManualPaperTypeNO;// 获取纸张格式
        private RadioButton m_rbnIsManualPaperTypeYES;// 自定义格式
        private RadioButton m_rbnIsManualPaperSizeNO;// 默认纸张大小
        private RadioButton m_rbnIsManualPaperSizeYES;// 自定义大小
        private RadioButton m_rbnIsPaperTransverseYES;// 横向
        private RadioButton m_rbnIsPaperTransverseNO;// 竖向
        private RadioButton m_rbnIsPrintDuplexNO;// 整页打印
        private RadioButton m_rbnIsPrintDuplexYES;// 上下双面打印			
        /// <summary>
        /// Created once and then reused; setting PrinterName on it switches which printer's paper
        /// sizes and sources are read.
        /// </summary>
        private PrinterSettings m_machinePrinter = null; // 当前指定打印机
        /// <summary>
        /// One row per paper size of the current printer: the name, the integer kind, and the
        /// height and width in millimetres. It is rebuilt on each printer load and searched by name
        /// in the change handlers.
        /// </summary>
        private DataTable m_PaperSizeDataTable;
        /// <summary>
        /// Holds one fixed automatic-selection row with raw kind 0, followed by one row for each
        /// other paper source of the current printer.
        /// </summary>
        private DataTable m_PaperSourceDataTable;
        private Panel m_panelInfo; // 模板信息TAB上的控件
        private GroupBox m_gbPrinter;//打印机信息容器
        /// <summary>
        /// Paper kind of the last listed paper chosen. It stays 0 until one is set, and the printer
        /// change handler treats 0 as nothing to keep.
        /// </summary>
        private int m_intPaperKind;//保存纸张大小枚举值
        #endregion 


        #region "构造函数"

        /// <summary>
        /// Only stores the two containers. PlaceControlBase adds editors to them, and the layout
        /// overrides suspend and resume both.
        /// </summary>
        public ReportTemplateRefNew_Field(Panel pnlRef, GroupBox gbPrinter)
        {
            this.m_panelInfo = pnlRef;
            // 打印机信息容器			
            this.m_gbPrinter = gbPrinter;
        }
        #endregion

        #region "业务方法"

        /// <summary>
        /// Packs the placement arguments into one event-args object and hands it to
        /// PlaceControlBase, which reads only the control and the field name and ignores the grid
        /// position.
        /// </summary>
        public override void PlaceControl(Control ctrl, string fieldName, bool isToEditor, int groupIndex, int column, int row, int columnSpan, int rowSpan)
        {
            PlaceControlEventArgs e = new PlaceControlEventArgs(ctrl, fieldName, isToEditor, groupIndex, column, row, columnSpan, rowSpan);
            this.PlaceControlBase(e);
        }

        /// <summary>
        /// 改变字段状态
        /// </summary>
        /// <param name="e"></param>
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            // The group box state and the read-only flag below are set after the base handling, so
            // these are the values that remain for these controls.
            base.OnChangeFieldsStatus(e);

            // 未指定打印机时打印机信息不可用
            if (m_PrinterName.Text != "")
            {
                m_gbPrinter.Enabled = true;
            }
            else
            {
                m_gbPrinter.Enabled = false;
            }

            // Re-applies the read-only lock from placement on every status change.
            if (this.PageParms.ContainsKey("ReportInfoID"))
            {
                m_ReportTemplateTypeID.ReadOnly = true;
            }
        }

        /// <summary>
        /// Loads the stored print settings for the template being shown. The record's template ID
        /// is passed to PrinterManager.GetPrinter, and only the first returned row is used. If that
        /// row names a valid printer, the paper lists are rebuilt from it before the stored values
        /// are applied, so the paper type editor can resolve the stored kind. Any exception in this
        /// part is caught and ignored, and base.OnSetFieldsValue runs either way.
        /// </summary>
        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            DataRow dr = (DataRow)e.DataRecord;
            // Throws when the record's ReportTemplateID is not a whole number. This parse sits
            // outside the try block, so that exception is not swallowed.
            int reportTemplateID = int.Parse(dr["ReportTemplateID"].ToString());

            // Adds the PrinterName column when the record lacks it, so the printer name found
            // below can be written into the record.
            if (!dr.Table.Columns.Contains("PrinterName"))
            {
                dr.Table.Columns.Add("PrinterName", typeof(string));
            }

            try
            {
                DataTable dt;
                // GetPrinter must return true with at least one row; otherwise no print settings
                // are loaded and the controls keep their current state.
                if (global::BD.PrinterManager.GetPrinter(reportTemplateID, out dt) && dt != null && dt.Rows.Count > 0)
                {
                    DataRow tempDataRow = (DataRow)dt.Rows[0];
                    string printerName = tempDataRow["PrinterName"].ToString();
                    dr["PrinterName"] = printerName;
                    // With an empty printer name no lists are rebuilt, but the stored paper and
                    // duplex values below are still applied.
                    if (printerName != "")
                    {
                        // 取得当前打印机，以及纸张大小
                        if (m_machinePrinter == null)
                        {
                            m_machinePrinter = new PrinterSettings();
                        }
                        m_machinePrinter.PrinterName = printerName;
                        // IsValid is false when the named printer cannot be used. In that case the
                        // offline message is shown, the lists keep their previous contents, and
                        // the stored values are still applied.
                        if (m_machinePrinter.IsValid)
                        {
                            //################### 纸张大小编辑器 DataSource 初始化 #####################
                            if (m_PaperSizeDataTable == null)
                            {
                                m_PaperSizeDataTable = new DataTable();
                                m_PaperSizeDataTable.Columns.Add("PaperType", typeof(string));
                                m_PaperSizeDataTable.Columns.Add("PaperKind", typeof(int));
                                m_PaperSizeDataTable.Columns.Add("PaperSizeHeight", typeof(int));
                                m_PaperSizeDataTable.Columns.Add("PaperSizeWidth", typeof(int));
                            }
                            // 先清除掉以前的数据
                            m_PaperSizeDataTable.Rows.Clear();

                            // 绑定纸张大小
                            foreach (PaperSize pagerSize in m_machinePrinter.PaperSizes)
                            {
                                // PaperSizes reports height and width in hundredths of an inch.
                                // TransformCoordinate turns them into whole millimetres, the unit
                                // later copied into the size editors.
                                DataRow newRow = m_PaperSizeDataTable.NewRow();
                                newRow["PaperType"] = pagerSize.PaperName;
                                newRow["PaperKind"] = (int)pagerSize.Kind;
                                newRow["PaperSizeHeight"] = TransformCoordinate(pagerSize.Height);
                                newRow["PaperSizeWidth"] = TransformCoordinate(pagerSize.Width);
                                m_PaperSizeDataTable.Rows.Add(newRow);
                            }

                            //################### 纸张来源编辑器 DataSource 初始化 #####################
                            if (m_PaperSourceDataTable == null)
                            {
                                m_PaperSourceDataTable = new DataTable();
                                m_PaperSourceDataTable.Columns.Add("PaperSourceName", typeof(string));
                                m_PaperSourceDataTable.Columns.Add("PaperSourceKind", typeof(string));
                                m_PaperSourceDataTable.Columns.Add("PaperSourceRawKind", typeof(int));
                            }
                            // 先清除掉以前的数据
                            m_PaperSourceDataTable.Rows.Clear();
                            // The fixed first row stands for automatic selection with raw kind 0.
                            // The printer change handler selects this row by setting the source
                            // value to "0".
                            DataRow dataRow1 = m_PaperSourceDataTable.NewRow();
                            dataRow1["PaperSourceName"] = "自动选择";
                            dataRow1["PaperSourceKind"] = "FormSource";
                            dataRow1["PaperSourceRawKind"] = 0;
                            m_PaperSourceDataTable.Rows.Add(dataRow1);

                            // 绑定纸张来源
                            foreach (PaperSource pagerSource in m_machinePrinter.PaperSources)
                            {
                                DataRow newRow = m_PaperSourceDataTable.NewRow();
                                PaperSourceKind paperSourceKind = pagerSource.Kind;

                                // 自动选择 纸盒ID是单独处理的
                                if (paperSourceKind.ToString() == "FormSource")
                                {
                                    continue;
                                }

                                newRow["PaperSourceName"] = pagerSource.SourceName.ToString();
                                newRow["PaperSourceKind"] = paperSourceKind.ToString();
                                newRow["PaperSourceRawKind"] = pagerSource.RawKind.ToString();
                                m_PaperSourceDataTable.Rows.Add(newRow);
                            }


                            //把数据源和设置绑定起来 纸张类型
                            TSTextBox tsTextBox = (TSTextBox)(m_PaperType);
                            // The editor shows the paper name. With ValueMember set to Code, it
                            // returns the integer PaperKind as Value4DB.
                            tsTextBox.TextColumnName = "PaperType";
                            tsTextBox.CodeColumnName = "PaperKind";
                            tsTextBox.GetFocusMember = enTSTextBoxMemberType.Text;
                            tsTextBox.LostFocusMember = enTSTextBoxMemberType.Text;
                            // 下拉选择时候，下拉框的选择值 类型是整数的 不是字符串
                            tsTextBox.ValueMember = enTSTextBoxMemberType.Code;
                            tsTextBox.ListColumns.Clear();
                            tsTextBox.ListColumns.Add("PaperType");
                            // This bound view is the drop-down's list, which is why the lookups
                            // elsewhere filter a copy of the table instead.
                            tsTextBox.DataSource = m_PaperSizeDataTable.DefaultView;

                            // 把数据源和设置绑定起来 纸张来源
                            TSTextBox tsTextBox1 = (TSTextBox)(m_PaperSourceKind);
                            tsTextBox1.TextColumnName = "PaperSourceName";
                            tsTextBox1.CodeColumnName = "PaperSourceKind";
                            // With ValueMember set to ID, the value is the PaperSourceRawKind
                            // column, so a stored integer source maps back to its row.
                            tsTextBox1.IDColumnName = "PaperSourceRawKind"; // 强制设置
                            tsTextBox1.GetFocusMember = enTSTextBoxMemberType.Text;
                            tsTextBox1.LostFocusMember = enTSTextBoxMemberType.Text;
                            tsTextBox1.ValueMember = enTSTextBoxMemberType.ID;
                            tsTextBox1.ListColumns.Clear();
                            tsTextBox1.ListColumns.Add("PaperSourceName");
                            tsTextBox1.DataSource = m_PaperSourceDataTable.DefaultView;
                        }
                        else
                        {
                            WinFunction.ShowNormalMessage("所选打印机正处于脱机状态中");
                        }
                    }

                    // A DBNull flag makes Convert.ToInt32 throw; the surrounding catch then skips
                    // all remaining settings.
                    int paperTypeInt = Convert.ToInt32(tempDataRow["IsManualPaperType"]);
                    string paperType = tempDataRow["PaperType"].ToString().TrimEnd();
                    string paperKind = tempDataRow["PaperKind"].ToString().TrimEnd();
                    int paperSizeInt = Convert.ToInt32(tempDataRow["IsManualPaperSize"]);
                    int isPaperTransverseInt = Convert.ToInt32(tempDataRow["IsPaperTransverse"]);
                    int isPrintDuplexInt = Convert.ToInt32(tempDataRow["IsPrintDuplex"]);
                    int isPrintDuplexVerticalInt = Convert.ToInt32(tempDataRow["IsPrintDuplexVertical"]);

                    // Only a non-blank stored source is applied; otherwise the source editor keeps
                    // its current value.
                    if (tempDataRow["PaperSourceKind"] != null && tempDataRow["PaperSourceKind"].ToString().TrimEnd() != "")
                    {
                        int paperSourceKind = Convert.ToInt32(tempDataRow["PaperSourceKind"]);
                        m_PaperSourceKind.Value4DB = paperSourceKind;
                    }

                    // 纸张格式值为空或者为"0"的话 采用自定义格式
                    if (paperKind == "" || paperKind == "0")
                    {
                        ((TSEditor)m_PaperType).SelectedText = paperType;
                    }
                    else
                    {
                        // A listed paper is selected by kind, and the kind is remembered so a
                        // later printer change can try to keep it. A stored kind of "" or "0"
                        // instead selects by the stored paper name.
                        m_PaperType.Value4DB = Convert.ToInt32(paperKind);
                        m_intPaperKind = Convert.ToInt32(paperKind);
                    }

                    m_IsPrintDuplex.Value4DB = isPrintDuplexInt;

                    // Setting Checked below fires m_rbnIsManualPaperTypeYES_CheckedChanged when
                    // the state actually changes. That handler may enable controls and fill the
                    // sizes from the paper list; the stored sizes set at the end overwrite those
                    // values.
                    bool paperTypeChanged = false;
                    if (paperTypeInt == 0)
                    {
                        paperTypeChanged = false;
                    }
                    else
                    {
                        paperTypeChanged = true;
                    }

                    this.m_rbnIsManualPaperTypeNO.Checked = !paperTypeChanged;
                    this.m_rbnIsManualPaperTypeYES.Checked = paperTypeChanged;
                    // These enabled states follow the manual paper type flag. The height and width
                    // states are set again a few lines down from the manual size flag.
                    this.m_PaperType.Enabled = paperTypeChanged;
                    this.m_rbnIsManualPaperSizeNO.Enabled = paperTypeChanged;
                    this.m_rbnIsManualPaperSizeYES.Enabled = paperTypeChanged;
                    this.m_rbnIsPaperTransverseNO.Enabled = paperTypeChanged;
                    this.m_rbnIsPaperTransverseYES.Enabled = paperTypeChanged;
                    this.m_PaperSizeHeight.Enabled = paperTypeChanged;
                    this.m_PaperSizeWidth.Enabled = paperTypeChanged;

                    // 纸张大小
                    bool sizeChanged = false;
                    if (paperSizeInt == 0)
                    {
                        sizeChanged = false;
                    }
                    else
                    {
                        sizeChanged = true;

                    }
                    // Checking one button of the pair unchecks its partner, so the YES handler
                    // fires whichever way the state moves.
                    this.m_rbnIsManualPaperSizeNO.Checked = !sizeChanged;
                    this.m_rbnIsManualPaperSizeYES.Checked = sizeChanged;
                    // The final enabled state of the size editors depends only on the manual size
                    // flag.
                    this.m_PaperSizeHeight.Enabled = sizeChanged;
                    this.m_PaperSizeWidth.Enabled = sizeChanged;



                    // 纸张方向
                    bool isPaperTransverseChanged = false;
                    if (isPaperTransverseInt == 0)
                    {
                        isPaperTransverseChanged = false;
                    }
                    else
                    {
                        isPaperTransverseChanged = true;
                    }
                    m_rbnIsPaperTransverseNO.Checked = !isPaperTransverseChanged;
                    m_rbnIsPaperTransverseYES.Checked = isPaperTransverseChanged;

                    // The duplex layout pair can be used only when a duplex mode other than 0 is
                    // stored.
                    if (isPrintDuplexInt == 0)
                    {
                        this.m_rbnIsPrintDuplexNO.Enabled = false;
                        this.m_rbnIsPrintDuplexYES.Enabled = false;
                    }
                    else
                    {
                        this.m_rbnIsPrintDuplexNO.Enabled = true;
                        this.m_rbnIsPrintDuplexYES.Enabled = true;
                    }

                    // 打印形式 true: 上下双面 
                    bool isPrintDuplexChanged = false;
                    if (isPrintDuplexVerticalInt == 0)
                    {
                        isPrintDuplexChanged = false;
                    }
                    else
                    {
                        isPrintDuplexChanged = true;
                    }
                    m_rbnIsPrintDuplexNO.Checked = !isPrintDuplexChanged;
                    m_rbnIsPrintDuplexYES.Checked = isPrintDuplexChanged;

                    // Stored millimetre sizes are applied last, after any size the radio handlers
                    // copied from the paper list.
                    if (tempDataRow["PaperSizeHeight"] != null && tempDataRow["PaperSizeHeight"].ToString().TrimEnd() != "")
                    {
                        int paperSizeHeight = Convert.ToInt32(tempDataRow["PaperSizeHeight"]);
                        this.m_PaperSizeHeight.Text = paperSizeHeight.ToString();
                    }
                    if (tempDataRow["PaperSizeWidth"] != null && tempDataRow["PaperSizeWidth"].ToString().TrimEnd() != "")
                    {
                        int paperSizeWidth = Convert.ToInt32(tempDataRow["PaperSizeWidth"]);
                        this.m_PaperSizeWidth.Text = paperSizeWidth.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
            base.OnSetFieldsValue(e);
        }

        /// <summary>
        /// Places each known field at a fixed point. Template fields go into the info panel, and
        /// printer fields go into the group box in rows at y 20, 45, 70 and 95. For
        /// IsManualPaperType, IsManualPaperSize, IsPaperTransverse and IsPrintDuplexVertical, the
        /// passed control is not added; instead a blank label (except for IsPrintDuplexVertical)
        /// and a Panel holding a NO/YES radio pair are created. Unknown field names are ignored.
        /// The radio buttons exist only after their field has been placed.
        /// </summary>
        private void PlaceControlBase(PlaceControlEventArgs e)
        {
            Control ctrl = (Control)e.Control;
            string fieldName = (string)e.FieldName;
            Label label;
            Panel panel;

            switch (fieldName)
            {
                case "ReportTemplateID":
                    // The as cast leaves the field null when the control is not an ITSEditor,
                    // though the control is still positioned and added.
                    this.m_ReportTemplateID = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 15);
                    ctrl.Size = new Size(225, 20);
                    this.m_panelInfo.Controls.Add(ctrl);
                    break;
                case "TemplateFileTime":
                    this.m_ReportTemplateName = ctrl as ITSEditor;
                    ctrl.Location = new Point(260, 15);
                    ctrl.Size = new Size(225, 20);
                    this.m_panelInfo.Controls.Add(ctrl);
                    break;
                case "ReportTemplateNameExt":
                    this.m_ReportTemplateNameExt = ctrl as ITSEditor;
                    ctrl.Location = new Point(260, 40);
                    ctrl.Size = new Size(225, 20);
                    this.m_panelInfo.Controls.Add(ctrl);
                    break;
                case "PrinterName":
                    this.m_PrinterName = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 115);
                    ctrl.Size = new Size(470, 20);
                    this.m_panelInfo.Controls.Add(ctrl);
                    // User edits to the printer name rebuild the paper lists through
                    // m_PrinterName_ValueChangedByEdit.
                    this.m_PrinterName.ValueChangedByEdit += new EventHandler(m_PrinterName_ValueChangedByEdit);
                    break;
                case "Description":
                    this.m_Description = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 65);
                    ctrl.Size = new Size(225, 20);
                    this.m_panelInfo.Controls.Add(ctrl);
                    break;
                case "ReportTemplateTypeID":
                    this.m_ReportTemplateTypeID = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 40);
                    ctrl.Size = new Size(225, 20);
                    // Applies the same ReportInfoID lock as OnChangeFieldsStatus, here at
                    // placement time.
                    if (this.PageParms.ContainsKey("ReportInfoID"))
                    {
                        this.m_ReportTemplateTypeID.ReadOnly = true;
                    }
                    this.m_panelInfo.Controls.Add(ctrl);
                    break;
                case "TemplateTypeName":
                    this.m_TemplateTypeName = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 90);
                    ctrl.Size = new Size(470, 20);
                    this.m_panelInfo.Controls.Add(ctrl);
                    break;
                case "TemplateSeq":
                    this.m_TemplateSeq = ctrl as ITSEditor;
                    ctrl.Location = new Point(260, 65);
                    ctrl.Size = new Size(225, 20);
                    this.m_panelInfo.Controls.Add(ctrl);
                    break;
                case "IsManualPaperType":
                    label = new Label();
                    label.Text = "";
                    label.Size = new Size(70, 20);
                    label.Location = new Point(15, 20);
                    this.m_gbPrinter.Controls.Add(label);
                    panel = new Panel();
                    panel.Size = new Size(155, 20);
                    panel.Location = new Point(100, 20);
                    // The two buttons share one Panel so checking one unchecks the other. NO sits
                    // at x 0 and YES at x 90 inside it.
                    this.m_rbnIsManualPaperTypeNO = new RadioButton();
                    this.m_rbnIsManualPaperTypeNO.Text = "";
                    this.m_rbnIsManualPaperTypeNO.Size = new Size(75, 20);
                    this.m_rbnIsManualPaperTypeNO.Location = new Point(0, 0);
                    panel.Controls.Add(this.m_rbnIsManualPaperTypeNO);
                    this.m_rbnIsManualPaperTypeYES = new RadioButton();
                    this.m_rbnIsManualPaperTypeYES.Text = "";
                    this.m_rbnIsManualPaperTypeYES.Size = new Size(75, 20);
                    this.m_rbnIsManualPaperTypeYES.Location = new Point(90, 0);
                    panel.Controls.Add(this.m_rbnIsManualPaperTypeYES);
                    this.m_gbPrinter.Controls.Add(panel);
                    // Only the YES button is hooked; because the pair is exclusive, any change to
                    // the pair also changes YES.
                    this.m_rbnIsManualPaperTypeYES.CheckedChanged += new EventHandler(m_rbnIsManualPaperTypeYES_CheckedChanged);
                    break;
                case "IsManualPaperSize":
                    label = new Label();
                    label.Text = "";
                    label.Size = new Size(70, 20);
                    label.Location = new Point(15, 45);
                    this.m_gbPrinter.Controls.Add(label);
                    panel = new Panel();
                    panel.Size = new Size(155, 20);
                    panel.Location = new Point(100, 45);
                    this.m_rbnIsManualPaperSizeNO = new RadioButton();
                    this.m_rbnIsManualPaperSizeNO.Text = "";
                    this.m_rbnIsManualPaperSizeNO.Size = new Size(75, 20);
                    this.m_rbnIsManualPaperSizeNO.Location = new Point(0, 0);
                    panel.Controls.Add(this.m_rbnIsManualPaperSizeNO);
                    this.m_rbnIsManualPaperSizeYES = new RadioButton();
                    this.m_rbnIsManualPaperSizeYES.Text = "";
                    this.m_rbnIsManualPaperSizeYES.Size = new Size(75, 20);
                    this.m_rbnIsManualPaperSizeYES.Location = new Point(90, 0);
                    panel.Controls.Add(this.m_rbnIsManualPaperSizeYES);
                    this.m_gbPrinter.Controls.Add(panel);
                    this.m_rbnIsManualPaperSizeYES.CheckedChanged += new EventHandler(m_rbnIsManualPaperSizeYES_CheckedChanged);
                    break;
                // The orientation pair has no handler; its state is only set when loading and read
                // when saving.
                case "IsPaperTransverse":
                    label = new Label();
                    label.Text = "";
                    label.Size = new Size(70, 20);
                    label.Location = new Point(15, 70);
                    this.m_gbPrinter.Controls.Add(label);
                    panel = new Panel();
                    panel.Size = new Size(155, 20);
                    panel.Location = new Point(100, 70);
                    this.m_rbnIsPaperTransverseNO = new RadioButton();
                    this.m_rbnIsPaperTransverseNO.Text = "";
                    this.m_rbnIsPaperTransverseNO.Size = new Size(75, 20);
                    this.m_rbnIsPaperTransverseNO.Location = new Point(0, 0);
                    panel.Controls.Add(this.m_rbnIsPaperTransverseNO);
                    this.m_rbnIsPaperTransverseYES = new RadioButton();
                    this.m_rbnIsPaperTransverseYES.Text = "";
                    this.m_rbnIsPaperTransverseYES.Size = new Size(75, 20);
                    this.m_rbnIsPaperTransverseYES.Location = new Point(90, 0);
                    panel.Controls.Add(this.m_rbnIsPaperTransverseYES);
                    this.m_gbPrinter.Controls.Add(panel);
                    break;
                // This editor fills the left column of the last row, where the other flag rows
                // have a blank label.
                case "IsPrintDuplex":
                    this.m_IsPrintDuplex = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 95);
                    ctrl.Size = new Size(70, 20);
                    this.m_gbPrinter.Controls.Add(ctrl);
                    this.m_IsPrintDuplex.ValueChangedByEdit += new EventHandler(m_IsPrintDuplex_ValueChangedByEdit);
                    break;
                // The Panel sits beside the IsPrintDuplex editor at y 95, and its buttons are
                // enabled only while duplex is on.
                case "IsPrintDuplexVertical":
                    panel = new Panel();
                    panel.Size = new Size(155, 20);
                    panel.Location = new Point(100, 95);
                    this.m_rbnIsPrintDuplexNO = new RadioButton();
                    this.m_rbnIsPrintDuplexNO.Text = "";
                    this.m_rbnIsPrintDuplexNO.Size = new Size(75, 20);
                    this.m_rbnIsPrintDuplexNO.Location = new Point(0, 0);
                    panel.Controls.Add(this.m_rbnIsPrintDuplexNO);
                    this.m_rbnIsPrintDuplexYES = new RadioButton();
                    this.m_rbnIsPrintDuplexYES.Text = "";
                    this.m_rbnIsPrintDuplexYES.Size = new Size(75, 20);
                    this.m_rbnIsPrintDuplexYES.Location = new Point(90, 0);
                    panel.Controls.Add(this.m_rbnIsPrintDuplexYES);
                    this.m_gbPrinter.Controls.Add(panel);
                    break;
                case "PaperType":
                    this.m_PaperType = ctrl as ITSEditor;
                    ctrl.Location = new Point(275, 20);
                    ctrl.Size = new Size(210, 20);
                    this.m_gbPrinter.Controls.Add(ctrl);
                    // 选择了之后 值变了 需要做些调整
                    this.m_PaperType.ValueChangedByEdit += new EventHandler(m_PaperType_ValueChangedByEdit);
                    break;
                // Shares row y 95 with the duplex controls, in the right column.
                case "PaperSourceKind":
                    this.m_PaperSourceKind = ctrl as ITSEditor;
                    ctrl.Location = new Point(275, 95);
                    ctrl.Size = new Size(210, 20);
                    this.m_gbPrinter.Controls.Add(ctrl);
                    break;
                // Height and width sit side by side in the paper size row at y 45.
                case "PaperSizeHeight":
                    this.m_PaperSizeHeight = ctrl as ITSEditor;
                    ctrl.Location = new Point(275, 45);
                    ctrl.Size = new Size(100, 20);
                    this.m_gbPrinter.Controls.Add(ctrl);
                    break;
                case "PaperSizeWidth":
                    this.m_PaperSizeWidth = ctrl as ITSEditor;
                    ctrl.Location = new Point(385, 45);
                    ctrl.Size = new Size(100, 20);
                    this.m_gbPrinter.Controls.Add(ctrl);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Runs after the user picks a paper in the paper type editor. A non-empty name records the
        /// paper's kind, enables the size and orientation choices, and copies that paper's
        /// millimetre size from m_PaperSizeDataTable into the size editors. A cleared name disables
        /// those choices and blanks the sizes. Errors are passed to WinFunction.DealWithError.
        /// </summary>
        void m_PaperType_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                // 纸张选择的类型不同,高度也应该不相同
                string paperType = (string)m_PaperType.Text;
                if (paperType != "")
                {
                    m_intPaperKind = Convert.ToInt32(m_PaperType.Value4DB);

                    m_rbnIsManualPaperSizeNO.Enabled = true;
                    m_rbnIsManualPaperSizeYES.Enabled = true;
                    m_rbnIsPaperTransverseYES.Enabled = true;
                    m_rbnIsPaperTransverseNO.Enabled = true;
                    // The size editors stay editable only while manual size is chosen.
                    m_PaperSizeHeight.Enabled = m_rbnIsManualPaperSizeYES.Checked;
                    m_PaperSizeWidth.Enabled = m_rbnIsManualPaperSizeYES.Checked;

                    // Filtering a copy leaves the bound DefaultView, and so the drop-down list,
                    // unfiltered.
                    DataView dv = m_PaperSizeDataTable.Copy().DefaultView;
                    // Single quotes in the name are doubled so the filter expression stays valid;
                    // for example, a name A'B becomes 'A''B'.
                    dv.RowFilter = "PaperType = '" + (paperType ?? "").Replace("'", "''") + "'";
                    DataTable dt = dv.ToTable();

                    // When several sizes share a name, only the first is used; with no match, the
                    // size editors keep their text.
                    if (dt.Rows.Count > 0)
                    {
                        DataRow dr = (DataRow)dt.Rows[0];

                        if (dr["PaperSizeHeight"] != null && dr["PaperSizeHeight"].ToString().TrimEnd() != "")
                        {
                            int paperSizeHight = Convert.ToInt32(dr["PaperSizeHeight"]);
                            m_PaperSizeHeight.Text = paperSizeHight.ToString();
                        }
                        if (dr["PaperSizeWidth"] != null && dr["PaperSizeWidth"].ToString().TrimEnd() != "")
                        {
                            int paperSizeWidth = Convert.ToInt32(dr["PaperSizeWidth"]);
                            m_PaperSizeWidth.Text = paperSizeWidth.ToString();
                        }
                    }
                }
                else
                {
                    m_rbnIsManualPaperSizeNO.Enabled = false;
                    m_rbnIsManualPaperSizeYES.Enabled = false;
                    m_rbnIsPaperTransverseYES.Enabled = false;
                    m_rbnIsPaperTransverseNO.Enabled = false;

                    m_PaperSizeHeight.Enabled = false;
                    m_PaperSizeHeight.Text = "";
                    m_PaperSizeWidth.Enabled = false;
                    m_PaperSizeWidth.Text = "";
                }

            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// Enables the duplex layout pair only when the duplex value is something other than "0". A
        /// null value makes ToString throw, and the error is reported through DealWithError.
        /// </summary>
        void m_IsPrintDuplex_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                if (m_IsPrintDuplex.Value4DB.ToString() == "0")
                {
                    this.m_rbnIsPrintDuplexNO.Enabled = false;
                    this.m_rbnIsPrintDuplexYES.Enabled = false;
                }
                else
                {
                    this.m_rbnIsPrintDuplexNO.Enabled = true;
                    this.m_rbnIsPrintDuplexYES.Enabled = true;
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 将打印机纸张尺寸（百分之一英寸）换算为毫米，四舍五入取整
        /// </summary>
        /// <param name="sourceValue"></param>
        /// <returns></returns>
        private int TransformCoordinate(int sourceValue)
        {
            // Multiplies by 254/1000 in decimal and rounds halves away from zero. For example, 850
            // gives 215.9 and so 216, and 1100 gives 279.4 and so 279.
            decimal sourceValueDec = (decimal)sourceValue;

            decimal tmpValue = sourceValueDec * 254 / 1000;
            int value = (int)(Math.Round(tmpValue, 0, MidpointRounding.AwayFromZero));

            return value;
        }


        /// <summary>
        /// Runs when the manual size YES button changes state, and the size editors follow it.
        /// Switching to manual size prefills them with the selected paper's size from the paper
        /// list; switching back leaves their text as it is.
        /// </summary>
        void m_rbnIsManualPaperSizeYES_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool isManualSize = m_rbnIsManualPaperSizeYES.Checked;
                this.m_PaperSizeHeight.Enabled = isManualSize;
                this.m_PaperSizeWidth.Enabled = isManualSize;

                if (isManualSize)
                {
                    string tempStr = (string)m_PaperType.Text;

                    // Looks up the paper by name the same way as m_PaperType_ValueChangedByEdit
                    // and uses the first match.
                    DataView dv = m_PaperSizeDataTable.Copy().DefaultView;
                    dv.RowFilter = "PaperType = '" + (tempStr ?? "").Replace("'", "''") + "'";
                    DataTable dt = dv.ToTable();

                    if (dt.Rows.Count > 0)
                    {
                        DataRow dr = (DataRow)dt.Rows[0];

                        // 纸张高
                        if (dr["PaperSizeHeight"] != null && dr["PaperSizeHeight"].ToString().TrimEnd() != "")
                        {
                            int paperSizeHight = Convert.ToInt32(dr["PaperSizeHeight"]);
                            m_PaperSizeHeight.Text = paperSizeHight.ToString();
                        }
                        // 纸张宽
                        if (dr["PaperSizeWidth"] != null && dr["PaperSizeWidth"].ToString().TrimEnd() != "")
                        {
                            int paperSizeWidth = Convert.ToInt32(dr["PaperSizeWidth"]);
                            this.m_PaperSizeWidth.Text = paperSizeWidth.ToString();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// Runs when the manual paper type YES button changes state, and the paper type editor is
        /// enabled along with it. The size and orientation choices are enabled, and the sizes
        /// refilled from the paper list, only when manual type is on and a paper is named.
        /// Otherwise those choices are disabled and the sizes cleared.
        /// </summary>
        void m_rbnIsManualPaperTypeYES_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool isManualType = this.m_rbnIsManualPaperTypeYES.Checked;
                this.m_PaperType.Enabled = isManualType;
                string paperType = (string)m_PaperType.Text;

                // Either a switch to automatic type or an empty paper name leads to the else
                // branch, which blanks both size editors.
                if (isManualType && paperType != "")
                {
                    this.m_rbnIsManualPaperSizeNO.Enabled = true;
                    this.m_rbnIsManualPaperSizeYES.Enabled = true;
                    this.m_PaperSizeHeight.Enabled = this.m_rbnIsManualPaperSizeYES.Checked;
                    this.m_PaperSizeWidth.Enabled = this.m_rbnIsManualPaperSizeYES.Checked;
                    this.m_rbnIsPaperTransverseYES.Enabled = true;
                    this.m_rbnIsPaperTransverseNO.Enabled = true;

                    DataView dv = m_PaperSizeDataTable.Copy().DefaultView;
                    dv.RowFilter = "PaperType = '" + (paperType ?? "").Replace("'", "''") + "'";
                    DataTable dt = dv.ToTable();

                    if (dt.Rows.Count > 0)
                    {
                        DataRow dr = (DataRow)dt.Rows[0];

                        if (dr["PaperSizeHeight"] != null && dr["PaperSizeHeight"].ToString().TrimEnd() != "")
                        {
                            int paperSizeHight = Convert.ToInt32(dr["PaperSizeHeight"]);
                            m_PaperSizeHeight.Text = paperSizeHight.ToString();
                        }
                        if (dr["PaperSizeWidth"] != null && dr["PaperSizeWidth"].ToString().TrimEnd() != "")
                        {
                            int paperSizeWidth = Convert.ToInt32(dr["PaperSizeWidth"]);
                            this.m_PaperSizeWidth.Text = paperSizeWidth.ToString();
                        }
                    }
                }
                else
                {
                    this.m_rbnIsManualPaperSizeNO.Enabled = false;
                    this.m_rbnIsManualPaperSizeYES.Enabled = false;
                    this.m_rbnIsPaperTransverseYES.Enabled = false;
                    this.m_rbnIsPaperTransverseNO.Enabled = false;

                    this.m_PaperSizeHeight.Enabled = false;
                    this.m_PaperSizeHeight.Text = "";
                    this.m_PaperSizeWidth.Enabled = false;
                    this.m_PaperSizeWidth.Text = "";
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        /// <summary>
        /// 打印机改变时重新加载纸张大小和纸张来源
        /// </summary> 
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void m_PrinterName_ValueChangedByEdit(object e, EventArgs o)
        {
            // Rebuilds both paper lists for the newly named printer, then tries to keep the
            // remembered paper kind and resets duplex and paper source. An empty name only
            // disables the group box. For an offline printer, a message is shown and the method
            // returns with the old lists, paper choice and duplex settings left in place.
            try
            {
                String printerName = (string)m_PrinterName.Text;

                if (printerName != "")
                {
                    this.m_gbPrinter.Enabled = true;

                    // 取得当前打印机，以及纸张大小
                    if (m_machinePrinter == null)
                    {
                        m_machinePrinter = new PrinterSettings();
                    }
                    // 取得打印机
                    m_machinePrinter.PrinterName = printerName;

                    if (m_machinePrinter.IsValid)
                    {
                        //################### 纸张大小编辑器 DataSource 初始化 #####################
                        if (m_PaperSizeDataTable == null)
                        {
                            m_PaperSizeDataTable = new DataTable();
                            m_PaperSizeDataTable.Columns.Add("PaperType", typeof(string));
                            m_PaperSizeDataTable.Columns.Add("PaperKind", typeof(int));
                            m_PaperSizeDataTable.Columns.Add("PaperSizeHeight", typeof(int));
                            m_PaperSizeDataTable.Columns.Add("PaperSizeWidth", typeof(int));
                        }
                        // 先清除掉以前的数据
                        m_PaperSizeDataTable.Rows.Clear();

                        // 绑定纸张大小
                        foreach (PaperSize pagerSize in m_machinePrinter.PaperSizes)
                        {
                            DataRow newRow = m_PaperSizeDataTable.NewRow();
                            newRow["PaperType"] = pagerSize.PaperName;
                            newRow["PaperKind"] = (int)pagerSize.Kind;
                            newRow["PaperSizeHeight"] = TransformCoordinate(pagerSize.Height);
                            newRow["PaperSizeWidth"] = TransformCoordinate(pagerSize.Width);
                            m_PaperSizeDataTable.Rows.Add(newRow);
                        }

                        //################### 纸张来源编辑器 DataSource 初始化 #####################
                        if (m_PaperSourceDataTable == null)
                        {
                            m_PaperSourceDataTable = new DataTable();
                            m_PaperSourceDataTable.Columns.Add("PaperSourceName", typeof(string));
                            m_PaperSourceDataTable.Columns.Add("PaperSourceKind", typeof(string));
                            m_PaperSourceDataTable.Columns.Add("PaperSourceRawKind", typeof(int));
                        }
                        // 先清除掉以前的数据
                        m_PaperSourceDataTable.Rows.Clear();
                        DataRow dataRow1 = m_PaperSourceDataTable.NewRow();
                        dataRow1["PaperSourceName"] = "自动选择";
                        dataRow1["PaperSourceKind"] = "FormSource";
                        dataRow1["PaperSourceRawKind"] = 0;
                        m_PaperSourceDataTable.Rows.Add(dataRow1);

                        // 绑定纸张来源
                        foreach (PaperSource pagerSource in m_machinePrinter.PaperSources)
                        {
                            DataRow newRow = m_PaperSourceDataTable.NewRow();
                            PaperSourceKind paperSourceKind = pagerSource.Kind;

                            // 自动选择 纸盒ID是单独处理的
                            if (paperSourceKind.ToString() == "FormSource")
                            {
                                continue;
                            }

                            newRow["PaperSourceName"] = pagerSource.SourceName.ToString();
                            newRow["PaperSourceKind"] = paperSourceKind.ToString();
                            newRow["PaperSourceRawKind"] = pagerSource.RawKind.ToString();
                            m_PaperSourceDataTable.Rows.Add(newRow);
                        }


                        //把数据源和设置绑定起来 纸张类型
                        TSTextBox tsTextBox = (TSTextBox)(m_PaperType);
                        tsTextBox.TextColumnName = "PaperType";
                        tsTextBox.CodeColumnName = "PaperKind";
                        tsTextBox.GetFocusMember = enTSTextBoxMemberType.Text;
                        tsTextBox.LostFocusMember = enTSTextBoxMemberType.Text;
                        // 下拉选择时候，下拉框的选择值 类型是整数的 不是字符串
                        tsTextBox.ValueMember = enTSTextBoxMemberType.Code;
                        tsTextBox.ListColumns.Clear();
                        tsTextBox.ListColumns.Add("PaperType");
                        tsTextBox.DataSource = m_PaperSizeDataTable.DefaultView;

                        // 把数据源和设置绑定起来 纸张来源
                        TSTextBox tsTextBox1 = (TSTextBox)(m_PaperSourceKind);
                        tsTextBox1.TextColumnName = "PaperSourceName";
                        tsTextBox1.CodeColumnName = "PaperSourceKind";
                        tsTextBox1.IDColumnName = "PaperSourceRawKind"; // 强制设置
                        tsTextBox1.GetFocusMember = enTSTextBoxMemberType.Text;
                        tsTextBox1.LostFocusMember = enTSTextBoxMemberType.Text;
                        tsTextBox1.ValueMember = enTSTextBoxMemberType.ID;
                        tsTextBox1.ListColumns.Clear();
                        tsTextBox1.ListColumns.Add("PaperSourceName");
                        tsTextBox1.DataSource = m_PaperSourceDataTable.DefaultView;

                        // 新打印机支持原纸张格式时保留，否则恢复默认值
                        bool paperKindFound = false;
                        if (m_intPaperKind != 0)
                        {
                            DataView dv = m_PaperSizeDataTable.Copy().DefaultView;
                            dv.RowFilter = "PaperKind = " + m_intPaperKind.ToString();
                            if (dv.Count > 0)
                            {
                                tsTextBox.Value4DB = m_intPaperKind;
                                paperKindFound = true;
                            }
                        }

                        // Without a match, every paper option returns to its default: automatic
                        // type, default size, not transverse, and all of these choices disabled.
                        if (!paperKindFound)
                        {
                            this.m_PaperType.Value4DB = "";
                            this.m_rbnIsManualPaperTypeNO.Checked = true;
                            this.m_rbnIsManualPaperTypeYES.Checked = false;
                            this.m_PaperType.Enabled = false;
                            this.m_rbnIsManualPaperSizeNO.Checked = true;
                            this.m_rbnIsManualPaperSizeYES.Checked = false;
                            this.m_rbnIsManualPaperSizeNO.Enabled = false;
                            this.m_rbnIsManualPaperSizeYES.Enabled = false;
                            this.m_rbnIsPaperTransverseYES.Checked = false;
                            this.m_rbnIsPaperTransverseNO.Checked = true;
                            this.m_rbnIsPaperTransverseYES.Enabled = false;
                            this.m_rbnIsPaperTransverseNO.Enabled = false;
                        }

                        // 打印机发生变化 双面打印恢复为默认单面
                        m_IsPrintDuplex.Value4DB = 0;
                        // Duplex goes back to 0 and the source to "0", which matches the raw kind
                        // of the fixed automatic-selection row. The layout pair is then reset to
                        // NO and disabled.
                        m_PaperSourceKind.Value4DB = "0";
                        this.m_rbnIsPrintDuplexNO.Checked = true;
                        this.m_rbnIsPrintDuplexYES.Checked = false;
                        this.m_rbnIsPrintDuplexNO.Enabled = false;
                        this.m_rbnIsPrintDuplexYES.Enabled = false;
                    }
                    else
                    {
                        WinFunction.ShowNormalMessage("所选打印机正处于脱机状态中");
                        // Returns before the duplex and source reset, so the settings for the
                        // previous printer stay in the controls.
                        return;
                    }
                }
                else
                {
                    this.m_gbPrinter.Enabled = false;
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        #endregion

        #region 在配置环境下要继续使用的方法
        /// <summary>
        /// Group operations have no effect here, since PlaceControlBase fixes all placement.
        /// </summary>
        public override void CollapseGroup(int iGroupSeq)
        {
        }
        public override void CreateGroupControl(string groupName, int groupIndex, int column, int row, int columnSpan, int rowSpan)
        {
        }
        public override void ExpandGroup(int iGroupSeq)
        {
        }
        protected override void ResetEditorVisibleByGroup()
        {
        }
        /// <summary>
        /// Resumes layout on both containers that PlaceControlBase fills, pairing with
        /// PageSuspendLayout below.
        /// </summary>
        protected internal override void PageResumeLayout(bool performLayout)
        {
            this.m_panelInfo.ResumeLayout(performLayout);
            this.m_gbPrinter.ResumeLayout(performLayout);
        }

        /// <summary>
        /// Suspends layout on both containers so that adding many controls does not trigger a
        /// layout pass for each one.
        /// </summary>
        protected internal override void PageSuspendLayout()
        {
            this.m_panelInfo.SuspendLayout();
            this.m_gbPrinter.SuspendLayout();
        }
        #endregion

        #region ---- 报表模板类型参照处理

        /// <summary>
        /// 初始化模板类型编辑器的下拉数据
        /// </summary>
        private void InitReportTemplateTypeEditor()
        {
            // Builds the template type list with a fixed first entry of value 0 named 默认
            // (default), then adds the types returned by
            // RequestReport.RaiseReportTemplateTypeEvent. The editor shows the name and stores the
            // integer ID. m_ReportTemplateTypeID must be set beforehand, which OnEditorCreated
            // does right before calling this method.
            DataTable reportTemplateTypeTable = new DataTable();
            reportTemplateTypeTable.Columns.Add("ConstValue", typeof(int));
            reportTemplateTypeTable.Columns.Add("ConstText", typeof(string));

            DataRow dr = reportTemplateTypeTable.NewRow();
            dr["ConstValue"] = 0;
            dr["ConstText"] = "默认";
            reportTemplateTypeTable.Rows.Add(dr);

            // When ReportInfoID is in the page parameters, the fixed value 99999 is sent instead
            // of the BizObjID parameter. Otherwise BizObjID must be present and numeric, or
            // int.Parse throws.
            int bizObjID = 0;
            if (this.PageParms.ContainsKey("ReportInfoID"))
            {
                bizObjID = 99999;
            }
            else
            {
                bizObjID = int.Parse(this.PageParms["BizObjID"]);
            }

            // The flag passed here is the inverse of IsQueryPage.
            RequestReportTemplateTypeArgs eArg = new RequestReportTemplateTypeArgs(ReportExt.Helper.SysReportFlag, bizObjID, !IsQueryPage);
            RequestReport.RaiseReportTemplateTypeEvent(eArg);
            foreach (ReportTemplateType dtr in eArg.ReportTemplateTypes)
            {
                DataRow dr1 = reportTemplateTypeTable.NewRow();
                dr1["ConstValue"] = dtr.ReportTemplateTypeID;
                dr1["ConstText"] = dtr.ReportTemplateTypeName;
                reportTemplateTypeTable.Rows.Add(dr1);
            }

            TSEditor editor = m_ReportTemplateTypeID as TSEditor;
            editor.GetFocusMember = enTSTextBoxMemberType.Text;
            editor.LostFocusMember = enTSTextBoxMemberType.Text;
            editor.ValueMember = enTSTextBoxMemberType.ID;
            editor.IDColumnName = "ConstValue";
            editor.TextColumnName = "ConstText";
            editor.ListColumns.Clear();
            editor.ListColumns.Add("ConstText");
            editor.DataSource = new DataView(reportTemplateTypeTable);
        }

        /// <summary>
        /// Runs once the editors exist. It looks up the template ID and printer editors by name,
        /// binds the printer editor to the installed printer names, binds the template type editor,
        /// and wires the prompt events of the template ID editor. The type editor must be fetched
        /// before InitReportTemplateTypeEditor runs, since that method uses it directly.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            m_ReportTemplateID = (ITSEditor)this.GetEditor("ReportTemplateID");
            m_PrinterName = (ITSEditor)this.GetEditor("PrinterName");

            //构造打印机集合
            if (m_PrinterName != null)
            {
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("PrinterName", typeof(string));

                PrinterSettings.StringCollection listPrinterName = null;
                // A failure reading the installed printers is ignored and leaves the list empty,
                // so the editor still gets an empty data source.
                try
                {
                    listPrinterName = PrinterSettings.InstalledPrinters;
                }
                catch
                {
                }
                // 判断数据不为空（比如未安装打印机的时候）
                if (listPrinterName != null)
                {
                    foreach (string item in listPrinterName)
                    {
                        DataRow dr = dataTable.NewRow();
                        dr["PrinterName"] = item;
                        dataTable.Rows.Add(dr);
                    }
                }

                //构建打印机名称
                TSEditor textBox = (TSEditor)m_PrinterName;
                textBox.TextColumnName = "PrinterName";
                textBox.GetFocusMember = enTSTextBoxMemberType.Text;
                textBox.LostFocusMember = enTSTextBoxMemberType.Text;
                // Text is used as the value, so the printer name itself is what PrinterName
                // returns and gets stored.
                textBox.ValueMember = enTSTextBoxMemberType.Text;
                textBox.ListColumns.Clear();
                textBox.ListColumns.Add("PrinterName");
                textBox.DataSource = dataTable.DefaultView;
            }

            m_ReportTemplateTypeID = (ITSEditor)this.GetEditor("ReportTemplateTypeID");
            InitReportTemplateTypeEditor();

            if (this.m_ReportTemplateID != null)
            {
                // 模板选择
                TSEditor button = m_ReportTemplateID as TSEditor;
                if (button != null)
                {
                    button.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tsPromptButton3_PromptBizObjCreated);
                    button.PromptParmsNeed += new PromptParmsNeedEventHandler(tsPromptButton3_PromptParmsNeed);
                    button.PromptButtonType = enPromptButtonType.Selected;
                    button.PromptReturn += new PromptReturnEventHandler(tsPromptButton2_PromptReturn);
                }
            }
        }

        /// <summary>
        /// Passes IsPrompt=1 plus the BizObjID, IsQueryPage and ReportTemplateIDs page parameters
        /// on to the prompt page.
        /// </summary>
        private void tsPromptButton3_PromptParmsNeed(object e, PromptParmsNeedArgs o)
        {
            o.PageParms.Add("IsPrompt", "1");
            o.PageParms.Add("BizObjID", PageParms["BizObjID"]);
            o.PageParms.Add("IsQueryPage", PageParms["IsQueryPage"]);
            o.PageParms.Add("ReportTemplateIDs", PageParms["ReportTemplateIDs"]);
        }

        /// <summary>
        /// Builds the prompt's filter text: same BizObjID and IsQueryPage, no ReportInfoID, and,
        /// when ReportTemplateIDs is not empty, none of those IDs. For BizObjID 12, IsQueryPage 0
        /// and IDs "3,7", the text is " BizObjID=12 and IsQueryPage=0 and ReportInfoID is NULL and
        /// ReportTemplateID not in(3,7)".
        /// </summary>
        private void tsPromptButton3_PromptBizObjCreated(object e, PromptBizObjCreatedArgs o)
        {
            string strConstCustomer;

            strConstCustomer = string.Format(" BizObjID={0} and IsQueryPage={1} and ReportInfoID is NULL", PageParms["BizObjID"], PageParms["IsQueryPage"]);

            string reportTemplateIDs = PageParms["ReportTemplateIDs"];
            if (reportTemplateIDs != "")
            {
                strConstCustomer = strConstCustomer + string.Format(" and ReportTemplateID not in({0})", reportTemplateIDs);

            }
            o.CriteriaCustomer = strConstCustomer;

        }

        #endregion

        #region  ---- 确定模板类型
        /// <summary>
        /// After a template is chosen, a trimmed extension exactly equal to .tsrpt copies the
        /// template's type ID into the type editor and locks it. Any other extension unlocks the
        /// editor.
        /// </summary>
        private void tsPromptButton2_PromptReturn(object e, PromptReturnArgs o)
        {
            // 扩展名为.tsrpt的模板，类型固定，不允许修改
            if (o.SelectedDataRow["ReportTemplateNameExt"].ToString().Trim() == ".tsrpt")
            {
                int typeId = int.Parse(o.SelectedDataRow["ReportTemplateTypeID"].ToString());
                m_ReportTemplateTypeID.ReadOnly = true;
                this.m_ReportTemplateTypeID.Value4DB = typeId;
            }
            else
            {
                m_ReportTemplateTypeID.ReadOnly = false;
            }
        }

        #endregion

        #region

        /// <summary>
        /// Returns the trimmed printer name from the editor's value, or null when the printer
        /// editor was never set. OnReadFieldsValue writes this value into the record.
        /// </summary>
        public string PrinterName
        {
            get
            {
                if (m_PrinterName != null)
                {
                    return m_PrinterName.Value4DB.ToString().Trim();
                }
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Returns 0 when the editor's value is DBNull; otherwise parses its text as an integer.
        /// </summary>
        public int ReportTemplateID
        {
            get
            {
                if (m_ReportTemplateID.Value4DB != DBNull.Value)
                {
                    return int.Parse(m_ReportTemplateID.Value4DB.ToString());
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Fails validation with a message when manual paper type is chosen but no paper is named,
        /// and returns early so nothing after it runs.
        /// </summary>
        protected override void OnValidateFields(ValidateFieldsEventArgs e)
        {
            base.OnValidateFields(e);
            if (this.m_rbnIsManualPaperTypeYES.Checked == true)
            {
                if (((string)m_PaperType.Text.ToString()).TrimEnd() == "")
                {
                    WinFunction.ShowErrorMessage("请选择纸张格式！");
                    e.PassValidation = false;
                    return;
                }
            }
        }

        /// <summary>
        /// 读取字段值
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            // Base values are read first. The print settings are then written into the record,
            // with any missing column added with its type beforehand, so a record without these
            // columns can still take them.
            base.OnReadFieldsValue(e);

            DataRow dr = (DataRow)e.DataRecord;

            // 新增时记录业务对象和查询界面标志
            if (this.PageStatus == "_Add")
            {
                // Only new records get BizObjID and IsQueryPage copied from the page parameters.
                if (!dr.Table.Columns.Contains("BizObjID"))
                {
                    dr.Table.Columns.Add("BizObjID", typeof(int));
                }
                if (!dr.Table.Columns.Contains("IsQueryPage"))
                {
                    dr.Table.Columns.Add("IsQueryPage", typeof(int));
                }
                dr["BizObjID"] = this.PageParms["BizObjID"];
                dr["IsQueryPage"] = this.PageParms["IsQueryPage"];
            }

            //常规
            if (!dr.Table.Columns.Contains("PrinterName"))
            {
                dr.Table.Columns.Add("PrinterName", typeof(string));
            }
            if (!dr.Table.Columns.Contains("MachineName"))
            {
                dr.Table.Columns.Add("MachineName", typeof(string));
            }
            if (!dr.Table.Columns.Contains("IsManualPaperType"))
            {
                dr.Table.Columns.Add("IsManualPaperType", typeof(int));
            }
            if (!dr.Table.Columns.Contains("PaperType"))
            {
                dr.Table.Columns.Add("PaperType", typeof(string));
            }
            if (!dr.Table.Columns.Contains("PaperKind"))
            {
                dr.Table.Columns.Add("PaperKind", typeof(int));
            }
            if (!dr.Table.Columns.Contains("IsManualPaperSize"))
            {
                dr.Table.Columns.Add("IsManualPaperSize", typeof(int));
            }
            if (!dr.Table.Columns.Contains("PaperSizeHeight"))
            {
                dr.Table.Columns.Add("PaperSizeHeight", typeof(int));
            }
            if (!dr.Table.Columns.Contains("PaperSizeWidth"))
            {
                dr.Table.Columns.Add("PaperSizeWidth", typeof(int));
            }
            if (!dr.Table.Columns.Contains("IsPaperTransverse"))
            {
                dr.Table.Columns.Add("IsPaperTransverse", typeof(int));
            }
            if (!dr.Table.Columns.Contains("IsPrintDuplex"))
            {
                dr.Table.Columns.Add("IsPrintDuplex", typeof(int));
            }
            if (!dr.Table.Columns.Contains("IsPrintDuplexVertical"))
            {
                dr.Table.Columns.Add("IsPrintDuplexVertical", typeof(int));
            }
            if (!dr.Table.Columns.Contains("PaperSourceKind"))
            {
                dr.Table.Columns.Add("PaperSourceKind", typeof(int));
            }

            dr["PrinterName"] = this.PrinterName;
            // The local computer name is stored along with the printer name.
            dr["MachineName"] = Environment.MachineName;
            dr["IsManualPaperType"] = this.m_rbnIsManualPaperTypeYES.Checked ? 1 : 0;

            //自定义纸张格式
            if (this.m_rbnIsManualPaperTypeYES.Checked == true)
            {
                // Paper name and kind are written only for a manual type, and the size flag and
                // orientation only when a paper is also named. Fields not written keep the
                // record's existing value, which is DBNull for a column just added.
                dr["PaperType"] = m_PaperType.Text;
                dr["PaperKind"] = Convert.ToInt32(m_PaperType.Value4DB);

                if (m_PaperType.Text.TrimEnd() != "")
                {
                    dr["IsManualPaperSize"] = this.m_rbnIsManualPaperSizeYES.Checked ? 1 : 0;

                    //自定义大小
                    if (this.m_rbnIsManualPaperSizeYES.Checked == true)
                    {
                        // Height and width are written only for a manual size with non-blank text,
                        // converted to whole numbers.
                        if (m_PaperSizeHeight.Text.TrimEnd() != "")
                        {
                            dr["PaperSizeHeight"] = Convert.ToInt32(m_PaperSizeHeight.Text);
                        }
                        if (m_PaperSizeWidth.Text.TrimEnd() != "")
                        {
                            dr["PaperSizeWidth"] = Convert.ToInt32(m_PaperSizeWidth.Text);
                        }
                    }

                    //获取打印方向
                    dr["IsPaperTransverse"] = this.m_rbnIsPaperTransverseYES.Checked ? 1 : 0;
                }
            }

            //打印服务
            dr["IsPrintDuplex"] = m_IsPrintDuplex.Value4DB;
            // The duplex layout is written only when duplex is not "0"; otherwise the record keeps
            // its previous value.
            if (m_IsPrintDuplex.Value4DB.ToString() != "0")
            {
                dr["IsPrintDuplexVertical"] = this.m_rbnIsPrintDuplexYES.Checked ? 1 : 0;
            }

            //获取纸盒
            dr["PaperSourceKind"] = m_PaperSourceKind.Value4DB;
        }

        /// <summary>
        /// 查询界面
        /// </summary>
        protected bool IsQueryPage
        {
            // True only when IsQueryPage is present and equals "1"; any other value, such as "0"
            // or "true", gives false.
            get
            {
                if (this.PageParms.ContainsKey("IsQueryPage") && PageParms["IsQueryPage"] == "1")
                {
                    return true;

                }
                return false;
            }
        }


    }
}

/*
 * A WinForms user control for editing the formula parameter rows of one record, identified by an
 * id and a numeric type, in a grid beside a formula-type group, with Save, Add and Delete buttons.
 * A FormulaParm object holds the id, the type and a change flag. The grid loads its rows through
 * that object's LoadData method. SetParm retargets the same object, so the delegate picks up the
 * new id and type without being rebound. Saving sends the grid's latest data through the
 * FormulaParm object and then either commits or reverts the grid's edit state, depending on the
 * result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.WP.Controls.QualityModule;
using ZalveZa.WP.IArgs;

namespace ZalveZa.WP.Controls.NewFormulaModule
{
    public class NewFormulaModuleMain : UserControl
    {
        /// <summary>
        /// Grid holding the parameter rows; its own bIsChange flag counts as unsaved work alongside
        /// FormulaParmObj.bIsChange.
        /// </summary>
        private TSMovePanel tSHeaderGrid1;
        /// <summary>
        /// Copy of the type kept in step with FormulaParmObj by SetParm; saving casts it to
        /// FormulaParmType, and printing treats the value 7 separately.
        /// </summary>
        private int iFormulaparmType;
        private FormulaParm FormulaParmObj;
        private IContainer components;
        private ToolStrip toolStsFormulaModule;
        private ToolStripButton toolStripButtonSave;
        private GroupBox gboxFormulaDetail;
        private GroupBox gbFormulaType;
        private Panel pnlContainer;
        private Panel pnlFormulaList;
        private Splitter splitter1;
        private ToolStripButton toolStripButtonAdd;
        private ToolStripButton toolStripButtonDelete;
        public NewFormulaModuleMain(long lngAutoID, int iFormulaparmType)
        {
            base.AutoScroll = true;
            this.InitializeComponent();
            // Must exist before the next lines, since the grid's delegate is bound to this
            // instance.
            this.FormulaParmObj = new FormulaParm(lngAutoID, iFormulaparmType);
            this.iFormulaparmType = iFormulaparmType;
            this.tSHeaderGrid1.DMethod = new DelegateMethod(this.FormulaParmObj.LoadData);
        }

        [DefaultValue(true)]
        public bool SetToolStripVisible
        {
            set
            {
                this.toolStsFormulaModule.Visible = value;
            }
        }

        [DefaultValue(true)]
        public bool SetCommonFormulaVisible
        {
            set
            {
            }
        }

        public void PerfromSaveAction()
        {
            this.UCSaveEvent(null, null);
        }

        public void SetReadOnly(bool bReadOnly)
        {
            if (bReadOnly)
            {
                this.toolStripButtonSave.Visible = false;
                this.toolStripButtonAdd.Visible = false;
                this.toolStripButtonDelete.Visible = false;
                return;
            }
            this.toolStripButtonSave.Visible = true;
            this.toolStripButtonAdd.Visible = true;
            this.toolStripButtonDelete.Visible = true;
        }

        private void UCChanged(object sender, EventArgs e)
        {
            this.FormulaParmObj.bIsChange = true;
        }

        public void SetParm(long ID, int FormulaParmType)
        {
            // A pending edit of the previous record is cancelled first so it is not carried over
            // to the new id.
            if (this.tSHeaderGrid1.IsIVListEditMode)
            {
                this.tSHeaderGrid1.CancelEdit();
            }
            this.FormulaParmObj.FormulaParmAutoID = ID;
            this.FormulaParmObj.FormulaParmType = FormulaParmType;
            this.iFormulaparmType = FormulaParmType;
        }

        public void SetbIsChange(bool bIsChange)
        {
            this.FormulaParmObj.bIsChange = bIsChange;
        }

        public void RefreshData()
        {
            this.tSHeaderGrid1.RefreshData();
            this.tSHeaderGrid1.ClearSelection();
        }

        public bool VerifyFormIsChange()
        {
            // Either flag means unsaved work. Short-circuiting shows no prompt when both are
            // false, and the method then returns false.
            bool flag = this.FormulaParmObj.bIsChange || this.tSHeaderGrid1.bIsChange;
            // Returns true only when the user answers OK and the save then succeeds; declining the
            // prompt returns false.
            return flag && TSMessage.Show("The data has been changed, do you save the data?", TSConsts.CN_MESSAGE_QUESTION) == DialogResult.OK && this.UCSaveEvent(null, null);
        }

        public void SetSelectRow(int iRowIndex)
        {
        }

        private void UCChangeToRow(object sender, FormulaCommonFunctionCloseArgs e)
        {
            this.SetSelectRow(e.IRowIndex);
        }

        private void UCPrintEvent(object sender, EventArgs e)
        {
            // Type 7 goes straight to the print view; every other type asks for page settings and
            // prints only on the Print action.
            if (this.iFormulaparmType == 7)
            {
                this.tSHeaderGrid1.vPrintViewClick();
                return;
            }
            if (TSMessage.ShowPrintPageSetDialog() == TSMessage.PrintPageSetAction.Print)
            {
                this.tSHeaderGrid1.vPrintClick();
            }
        }

        private void UCRefreshEvent(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        private void UCCopyEvent(object sender, EventArgs e)
        {
            DataTable selectDataTable = this.tSHeaderGrid1.GetSelectDataTable();
            if (selectDataTable == null || selectDataTable.Rows.Count <= 0)
            {
                TSMessage.Show("Please Copy Row");
                return;
            }
            // With more than one bound project, the selection goes to the grid's project copy
            // instead of the clipboard.
            if (TSConsts.gLogonUser.ProjBindList.Count > 1)
            {
                this.tSHeaderGrid1.vCopyProject(selectDataTable);
                return;
            }
            DataSet dataSet = new DataSet();
            // Clone copies only the schema, so this table serves just to name the columns to
            // export. With the three id columns removed, the clipboard text omits them, while the
            // rows still come from the full selection.
            DataTable dataTable = selectDataTable.Clone();
            dataTable.Columns.Remove(CN.BOM_DOOR_HEADER_ID);
            dataTable.Columns.Remove(CN.AUTO_ID);
            dataTable.Columns.Remove(CN.ID);
            dataSet.Tables.Add(dataTable);
            string strCopyString = DataTableHelper.ConvertDataToCopyClipboardFormat(selectDataTable, dataTable.Columns, null);
            this.tSHeaderGrid1.ClipboardCopy(strCopyString);
        }

        private bool UCSaveEvent(object sender, EventArgs e)
        {
            // An unset id (0 or less) counts as a successful save, and nothing is sent.
            if (this.FormulaParmObj.FormulaParmAutoID <= 0L)
            {
                return true;
            }
            bool flag = false;
            // When the grid has no changes, flag stays false, so the method returns false and the
            // module's change flag is left as it was.
            if (this.tSHeaderGrid1.bIsChange)
            {
                // Commits the cell being edited so GetLatestData includes it.
                this.tSHeaderGrid1.EndEdit();
                int dataRowState = this.tSHeaderGrid1.GetDataRowState(VersionName.ORIGINAL);
                // The value read into dataRowState above is replaced, because the save call
                // assigns it as an out parameter; on success the grid takes that returned state.
                flag = (this.FormulaParmObj.UTSSaveData(Data.CancelEdit(this.tSHeaderGrid1.GetLatestData()), (FormulaParmType)this.iFormulaparmType, out dataRowState) == DialogResult.OK);
                if (flag)
                {
                    this.tSHeaderGrid1.SaveEdit();
                    this.tSHeaderGrid1.SetDataRowState(dataRowState);
                }
                else
                {
                    // On failure the grid is reverted to its last saved edit state.
                    this.tSHeaderGrid1.CancelEdit();
                }
            }
            if (flag)
            {
                this.FormulaParmObj.bIsChange = false;
                return true;
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void UCAddEvent(object sender, EventArgs e)
        {
            DataRow dataRow = this.tSHeaderGrid1.vAddNewRow();
            if (dataRow != null)
            {
                this.tSHeaderGrid1.DisplayData(TSHeaderGrid.DisplayAction.Add, null);
            }
        }
        /// <summary>
        /// Designer layout. The tool strip sits at the top and the detail group fills the rest.
        /// Inside the group, the list panel holding the grid fills the left, while a 2-pixel
        /// splitter and the 152-pixel formula-type group dock to the right.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(NewFormulaModuleMain));
            this.toolStsFormulaModule = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.gboxFormulaDetail = new System.Windows.Forms.GroupBox();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlFormulaList = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.gbFormulaType = new System.Windows.Forms.GroupBox();
            this.tSHeaderGrid1 = new ZalveZa.UIControl.TSMovePanel();
            this.toolStsFormulaModule.SuspendLayout();
            this.gboxFormulaDetail.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.gbFormulaType.SuspendLayout();
            base.SuspendLayout();
            this.toolStsFormulaModule.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
	        {
		        this.toolStripButtonSave,
		        this.toolStripButtonAdd,
		        this.toolStripButtonDelete
	        });
            this.toolStsFormulaModule.Location = new System.Drawing.Point(0, 0);
            this.toolStsFormulaModule.Name = "toolStsFormulaModule";
            this.toolStsFormulaModule.Size = new System.Drawing.Size(992, 25);
            this.toolStsFormulaModule.TabIndex = 0;
            this.toolStsFormulaModule.Text = "toolStrip1";
            this.toolStripButtonSave.Image = (System.Drawing.Image)componentResourceManager.GetObject("toolStripButtonSave.Image");
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(49, 22);
            this.toolStripButtonSave.Text = "Save";
            this.toolStripButtonAdd.Image = (System.Drawing.Image)componentResourceManager.GetObject("toolStripButtonAdd.Image");
            this.toolStripButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAdd.Name = "toolStripButtonAdd";
            this.toolStripButtonAdd.Size = new System.Drawing.Size(46, 22);
            this.toolStripButtonAdd.Text = "Add";
            this.toolStripButtonDelete.Image = (System.Drawing.Image)componentResourceManager.GetObject("toolStripButtonDelete.Image");
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(54, 22);
            this.toolStripButtonDelete.Text = "Delete";
            this.gboxFormulaDetail.Controls.Add(this.pnlContainer);
            this.gboxFormulaDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gboxFormulaDetail.Location = new System.Drawing.Point(0, 25);
            this.gboxFormulaDetail.Name = "gboxFormulaDetail";
            this.gboxFormulaDetail.Size = new System.Drawing.Size(992, 598);
            this.gboxFormulaDetail.TabIndex = 1;
            this.gboxFormulaDetail.TabStop = false;
            this.pnlContainer.AutoScroll = true;
            this.pnlContainer.Controls.Add(this.pnlFormulaList);
            this.pnlContainer.Controls.Add(this.splitter1);
            this.pnlContainer.Controls.Add(this.gbFormulaType);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(3, 17);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(986, 578);
            this.pnlContainer.TabIndex = 0;
            this.pnlFormulaList.AutoScroll = true;
            this.pnlFormulaList.Controls.Add(this.tSHeaderGrid1);
            this.pnlFormulaList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFormulaList.Location = new System.Drawing.Point(0, 0);
            this.pnlFormulaList.Name = "pnlFormulaList";
            this.pnlFormulaList.Size = new System.Drawing.Size(832, 578);
            this.pnlFormulaList.TabIndex = 21;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(832, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(2, 578);
            this.splitter1.TabIndex = 22;
            this.splitter1.TabStop = false;
            this.gbFormulaType.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbFormulaType.Location = new System.Drawing.Point(834, 0);
            this.gbFormulaType.Name = "gbFormulaType";
            this.gbFormulaType.Size = new System.Drawing.Size(152, 578);
            this.gbFormulaType.TabIndex = 2;
            this.gbFormulaType.TabStop = false;
            this.gbFormulaType.Text = " Formula Type";
            this.tSHeaderGrid1.IsAddDeleteByHotKey = false;
            this.tSHeaderGrid1.Location = new System.Drawing.Point(0, 25);
            this.tSHeaderGrid1.Size = new System.Drawing.Size(841, 422);
            this.tSHeaderGrid1.SourceDataTable = null;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.gboxFormulaDetail);
            base.Controls.Add(this.toolStsFormulaModule);
            base.Name = "NewFormulaModuleMain";
            base.Size = new System.Drawing.Size(992, 623);
            this.toolStsFormulaModule.ResumeLayout(false);
            this.toolStsFormulaModule.PerformLayout();
            this.gboxFormulaDetail.ResumeLayout(false);
            this.pnlContainer.ResumeLayout(false);
            this.gbFormulaType.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

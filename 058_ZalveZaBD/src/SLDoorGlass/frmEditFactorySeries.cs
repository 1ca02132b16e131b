/*
 * A form page for creating or renaming one factory series record. A constructor id above zero
 * makes OnLoad read that record and fill the name box. Either save button first runs CheckIsExist,
 * which rejects an empty name or one already used by another record. It then runs
 * SaveFactorySeries, which inserts or updates through PageCommonHelper.ClientExcuteSQL. The field
 * _fsId carries the state between these steps: zero means insert, and after an insert it holds the
 * returned id, so the next save updates that row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.SLDoorGlass
{
    public class frmEditFactorySeries : UIPageBase
    {
        /// <summary>
        /// Zero means no record is being edited yet, so a save inserts. Insert writes the new id
        /// here through its out parameter.
        /// </summary>
        private long _fsId = 0;
        /// <summary>
        /// Sent as ParentFactorySeriesID on insert. Both constructors set it to zero.
        /// </summary>
        private long _dssId = 0;

        /// <summary>
        /// Runs the base preparation first, then raises the page-ready event with fresh arguments.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            OnPageReady(e);
        }

        public frmEditFactorySeries()
        {
            InitializeComponent();
            _dssId = 0;
            this.DialogSizeAuto = true;
        }

        public frmEditFactorySeries(long FactorySeriesID)
        {
            InitializeComponent();
            _dssId = 0;
            _fsId = FactorySeriesID;
            this.DialogSizeAuto = true;
        }

        /// <summary>
        /// Loading only happens for a positive id. The parameterless constructor leaves _fsId at
        /// zero, so the box starts empty.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_fsId > 0)
            {
                EditFactorySeries(_fsId);
            }
        }

        private void EditFactorySeries(long factorySeriesId)
        {
            DataView dv = SLFactorySeries_Get(factorySeriesId);
            try
            {
                if (dv.Count > 0)
                {
                    // TrimEnd with an empty char array strips trailing white space. Only the first
                    // returned row is used.
                    this.txtDoorStructSeriesName.Text = dv[0]["FactorySeriesName"].ToString().TrimEnd(new char[] { });
                }
            }
            finally
            {
                // The view is disposed even when reading the row throws.
                if (dv != null)
                {
                    dv.Dispose();
                }
            }
        }

        /// <summary>
        /// Validation or save failures land in the catch, so the box and _fsId are reset only after
        /// a successful save. Resetting _fsId to zero makes the next save insert rather than
        /// overwrite the record just saved.
        /// </summary>
        private void btnSaveAndNew_Click(object sender, EventArgs e)
        {
            try
            {
                CheckIsExist();
                SaveFactorySeries();
                this.txtDoorStructSeriesName.Text = "";
                _fsId = 0;
            }
            catch (Exception es)
            {
                WinFunction.DealWithError(es);
            }
        }

        /// <summary>
        /// The page closes only when both validation and save succeed. Otherwise the error is
        /// handed to WinFunction.DealWithError and the page stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                CheckIsExist();
                SaveFactorySeries();
                this.Close();
            }
            catch (Exception es)
            {
                WinFunction.DealWithError(es);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception s)
            {
                WinFunction.DealWithError(s);
            }
        }

        /// <summary>
        /// The name is trimmed of trailing white space here, the same way CheckIsExist trims it, so
        /// the checked name and the saved name match.
        /// </summary>
        private void SaveFactorySeries()
        {
            if (_fsId == 0)
            {
                SLFactorySeries_Insert(out _fsId, this.txtDoorStructSeriesName.Text.TrimEnd(new char[] { }), _dssId, 0);
            }
            else
            {
                SLFactorySeries_Update(_fsId, this.txtDoorStructSeriesName.Text.TrimEnd(new char[] { }), 0);
            }
        }

        /// <summary>
        /// Signals failure by throwing rather than by its return value, so callers must call it
        /// before saving.
        /// </summary>
        private bool CheckIsExist()
        {
            if (this.txtDoorStructSeriesName.Text.TrimEnd(new char[] { }) == "")
            {
                throw new Exception("[型材厂家名称]不能为空！");
            }

            DataView dv = SLFactorySeries_Get(this.txtDoorStructSeriesName.Text.TrimEnd(new char[] { }));
            try
            {
                if (_fsId > 0)
                {
                    // When editing, the record's own row is filtered out before counting. For
                    // example, editing id 5 and keeping its name finds only row 5, the filter
                    // FactorySeriesID<>5 leaves no rows, and the check passes. Any other row with
                    // that name still throws.
                    dv.RowFilter = "FactorySeriesID<>" + _fsId;
                    if (dv.Count > 0)
                    {
                        throw new Exception("该名称已存在，请重新命名！");
                    }
                }
                else if (dv.Count > 0)
                {
                    throw new Exception("该名称已存在，请重新命名！");
                }
            }
            finally
            {
                if (dv != null)
                {
                    dv.Dispose();
                }
            }
            return true;
        }

        public DataView SLBOMDoorStructSeries_GetAll()
        {
            return (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1101300/*SLBOMDoorStructSeries_GetAll*/, "");
        }

        public DataView SLFactorySeries_Get(long FactorySeriesID)
        {
            return (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1102100, "FactorySeriesID=" + FactorySeriesID);
        }

        public void SLFactorySeries_Insert(out long FactorySeriesID, string FactorySeriesName, long ParentFactorySeriesID, long DoorStructSeriesID)
        {
            DataTable tbl;
            DataRow row;
            DataView dvRet = null;
            DataSet dsRet = null;

            // The out value starts at zero, so it stays zero if the procedure returns no id.
            FactorySeriesID = 0;
            tbl = new DataTable();
            tbl.Columns.Add("FactorySeriesID", typeof(long));
            tbl.Columns.Add("FactorySeriesName", typeof(string));
            tbl.Columns.Add("ParentFactorySeriesID", typeof(long));
            tbl.Columns.Add("DoorStructSeriesID", typeof(long));
            row = tbl.NewRow();
            // FactorySeriesID is left unset, so it stays DBNull and the database supplies the new
            // id. AcceptChanges then marks the row as unchanged before it is sent.
            row["FactorySeriesName"] = FactorySeriesName;
            row["ParentFactorySeriesID"] = ParentFactorySeriesID;
            row["DoorStructSeriesID"] = DoorStructSeriesID;
            tbl.Rows.Add(row);
            tbl.AcceptChanges();
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1102100/*SLFactorySeries_Insert*/, tbl, ref dvRet, ref dsRet);
            // The new id is read only when the first returned table has a row whose
            // @FactorySeriesID value is not DBNull.
            if (dsRet.Tables.Count > 0 && dsRet.Tables[0].Rows.Count > 0 && dsRet.Tables[0].Rows[0]["@FactorySeriesID"] != DBNull.Value)
            {
                FactorySeriesID = Convert.ToInt64(dsRet.Tables[0].Rows[0]["@FactorySeriesID"]);
            }
        }

        public void SLFactorySeries_Update(long FactorySeriesID, string FactorySeriesName, long DoorStructSeriesID)
        {
            DataTable tbl;
            DataRow row;
            DataView dvRet = null;
            DataSet dsRet = null;

            tbl = new DataTable();
            tbl.Columns.Add("FactorySeriesID", typeof(long));
            tbl.Columns.Add("FactorySeriesName", typeof(string));
            tbl.Columns.Add("DoorStructSeriesID", typeof(long));
            row = tbl.NewRow();
            row["FactorySeriesID"] = FactorySeriesID;
            row["FactorySeriesName"] = FactorySeriesName;
            row["DoorStructSeriesID"] = DoorStructSeriesID;
            tbl.Rows.Add(row);
            tbl.AcceptChanges();
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1102101/*SLFactorySeries_Update*/, tbl, ref dvRet, ref dsRet);
        }

        public DataView SLFactorySeries_Get(string FactorySeriesName)
        {
            // Single quotes are doubled so the name stays one literal. For example, O'Neil becomes
            // 'O''Neil'. A null name becomes an empty string.
            return (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1102100, "FactorySeriesName='" + (FactorySeriesName ?? string.Empty).Replace("'", "''") + "'");
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, not from a finalizer, and only
            // when the container exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtDoorStructSeriesName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnCancel.Location = new System.Drawing.Point(232, 51);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(52, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnSave.Location = new System.Drawing.Point(141, 51);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(77, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.txtDoorStructSeriesName.Location = new System.Drawing.Point(103, 15);
            this.txtDoorStructSeriesName.Name = "txtDoorStructSeriesName";
            this.txtDoorStructSeriesName.Size = new System.Drawing.Size(173, 21);
            this.txtDoorStructSeriesName.TabIndex = 8;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtDoorStructSeriesName);
            this.Controls.Add(this.label1);
            this.Name = "frmEditFactorySeries";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(300, 87);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtDoorStructSeriesName;
        private Label label1;
    }
}

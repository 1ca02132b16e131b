/*
 * A user control that lists the rows of a DataTable in a details-mode ListView and lets the user
 * narrow the list to one customer code. The caller sets DtList and LstListColumns before the
 * control loads. OnLoad fills the list from the whole table. The query button filters the table's
 * default view on CustomerNCode, copies the matching rows into a new table and refills the list.
 * Errors raised while filtering are passed to the shared error handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;

namespace ZalveZa.BD
{
    public class CustomerListView : UserControl
    {
        /// <summary>
        /// Source rows; while null, loading leaves the list empty.
        /// </summary>
        System.Data.DataTable _dtList;
        /// <summary>
        /// Column definitions; their order sets the column order, and each DataFieldName picks the
        /// row field shown in that column.
        /// </summary>
        List<ListViewColumns> _listColumns;

        internal DataTable DtList
        {
            get { return _dtList; }
            set { _dtList = value; }
        }

        public List<ListViewColumns> LstListColumns
        {
            get { return _listColumns; }
            set { _listColumns = value; }
        }

        //界面初始化
        public CustomerListView()
        {
            InitializeComponent();

            this.apnlCriteria.sn(this.txtCustomer, 0, 0, 1, 1);
            this.apnlCriteria.sn(this.btnSelect, 0, 1, 1, 1);
            this._lvList = lvList;
            this.btnSelect.Click += new EventHandler(btnSelect_Click); //声明这个方法，当这个事件发生的时候执行

        }

        void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                //查询列表
                DataView dv = _dtList.DefaultView;
                // Single quotes are doubled so the value stays inside the quoted filter literal,
                // e.g. O'Neil becomes 'O''Neil'. Setting RowFilter here changes the table's shared
                // DefaultView.
                dv.RowFilter = "CustomerNCode = '" + Convert.ToString(this.txtCustomer.Value4DB).Replace("'", "''") + "'";
                // ToTable copies only the rows that pass the filter, so the list shows just the
                // matches.
                this.LoadedDetailData(dv.ToTable());
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex); 
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Needs DtList to be set before the control loads.
            this.LoadedDetailData(_dtList);
        }

        //读取列表数据
        private void LoadedDetailData(DataTable dtDetail)
        {
            if (dtDetail == null)
            {
                return;
            }

            this.lvList.View = View.Details;
            // Headers are built only on the first load, so later reloads keep them instead of
            // adding them again.
            if (this.lvList.Columns.Count == 0)
            {
                foreach (ListViewColumns obj in this._listColumns)
                {
                    this.lvList.Columns.Add(obj.ColumnName, obj.Width, obj.TextAlign);
                }
            }

            this.lvList.GridLines = true;
            this.lvList.FullRowSelect = true;
            this.lvList.AllowColumnReorder = true;
            this.lvList.Height = 10;
            // Each load replaces the items rather than appending to them.
            this.lvList.Items.Clear();

            ListViewItem item = new ListViewItem();
            foreach (DataRow dr in dtDetail.Rows)
            {
                item = new ListViewItem();
                item.SubItems.Clear();
                int usClmNum = _listColumns.Count;
                for (int j = 0; j < usClmNum; j++)
                {
                    //每一行数据赋值给listview
                    string text = dr[_listColumns[j].DataFieldName].ToString().TrimEnd();
                    // A new ListViewItem already holds one subitem for its main text, so column 0
                    // fills it and later columns are appended; three columns give subitems 0, 1
                    // and 2.
                    if (j == 0)
                    {
                        item.SubItems[0].Text = text;
                    }
                    else
                    {
                        item.SubItems.Add(text);
                    }
                }
                this.lvList.Items.Add(item);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing); 
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlCriteria = new System.Windows.Forms.Panel();
            this.txtCustomer = new ZalveZa.Controls.TSEditor();
            this.btnSelect = new System.Windows.Forms.Button();
            this.apnlCriteria = new h.ab();
            this.pnlList = new System.Windows.Forms.Panel();
            this.lvList = new System.Windows.Forms.ListView();
            this.pnlCriteria.SuspendLayout();
            this.apnlCriteria.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCriteria
            // 
            this.pnlCriteria.Controls.Add(this.apnlCriteria);
            this.pnlCriteria.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCriteria.Location = new System.Drawing.Point(0, 0);
            this.pnlCriteria.Name = "pnlCriteria";
            this.pnlCriteria.Size = new System.Drawing.Size(259, 57);
            this.pnlCriteria.TabIndex = 1;
            // 
            // txtCustomer
            // 
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.Caption = "";
            this.txtCustomer.CodeColumnName = "NCode";
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.txtCustomer.Location = new System.Drawing.Point(4, 15);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.PromptBizObjID = 311;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Both;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.Size = new System.Drawing.Size(125, 23);
            this.txtCustomer.TabIndex = 0;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.KeyValue;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(148, 14);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "查询";
            this.btnSelect.UseVisualStyleBackColor = true;
            // 
            // apnlCriteria
            // 
            this.apnlCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.apnlCriteria.Location = new System.Drawing.Point(0, 0);
            this.apnlCriteria.Name = "apnlCriteria";
            this.apnlCriteria.Size = new System.Drawing.Size(259, 57);
            this.apnlCriteria.TabIndex = 0;
            this.apnlCriteria.Controls.Add(this.btnSelect);
            this.apnlCriteria.Controls.Add(this.txtCustomer);
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.lvList);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 57);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(259, 440);
            this.pnlList.TabIndex = 2;
            // 
            // lvList
            // 
            this.lvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvList.Location = new System.Drawing.Point(0, 0);
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(259, 440);
            this.lvList.TabIndex = 0;
            this.lvList.UseCompatibleStateImageBehavior = false;
            // 
            // CustomerListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlCriteria);
            this.Name = "CustomerListView";
            this.Size = new System.Drawing.Size(259, 497);
            this.pnlCriteria.ResumeLayout(false);
            this.apnlCriteria.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlCriteria;
        private System.Windows.Forms.Panel pnlList;
        public System.Windows.Forms.ListView _lvList;
        private System.Windows.Forms.ListView lvList;
        private ZalveZa.Controls.TSEditor txtCustomer;
        private System.Windows.Forms.Button btnSelect;
        private h.ab apnlCriteria;
    }
}

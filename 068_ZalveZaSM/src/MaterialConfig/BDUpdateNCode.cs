/*
 * A dialog page that either adds a code item, looks up a code class by name, or renames an
 * existing code item, depending on the IDs it is given. The constructor picks edit mode when the
 * item ID is positive and new mode otherwise, and shows the matching buttons. In new mode, saving
 * checks the name and then goes one of two ways: a class ID of zero sends a class lookup (command
 * 1001708), and any other class ID sends an insert (1000301). In edit mode the modify button sends
 * an update (1001701). Each service result passes through WinFunction.ParseDBReturn, and the click
 * handlers hand exceptions to WinFunction.DealWithError.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.UIBase;
using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;

namespace ZalveZa.SM.MaterialConfig
{
    public partial class BDUpdateNCode : UIPageBase
    {
        #region Members

        /// <summary>
        /// Set only by CheckNCodeClass, and only when its lookup returns at least one row;
        /// otherwise it keeps its earlier value, starting at 0.
        /// </summary>
        public int iNCodeClassIDout = 0;
        int iNCodeClassID;
        long lngParentNCodeItemID;
        /// <summary>
        /// Only InsertNCodeItem reads this, to fill NCodeIsLeaf; the button layout depends on
        /// lngNCodeItemID instead.
        /// </summary>
        int iType;//0-新檤1-编辑
        long lngNCodeItemID;//要编辑的编码子项ID
        string NCodeItemName;//要编辑的编码子项名称
        long newNCodeItemID;//新增后返回的编码子项ID

        /// <summary>
        /// Result text read through __strCode. After an insert it is the returned code plus the
        /// name in brackets, e.g. code "A01" and name "Bolt" give "A01(Bolt)"; after a class lookup
        /// it is the trimmed name alone.
        /// </summary>
        string strCode = "";
        internal string __strCode
        {
            get
            {
                return strCode;
            }
        }

        /// <summary>
        /// ID returned by the most recent successful insert, or 0 if no insert has returned a table
        /// yet.
        /// </summary>
        internal long NCodeItemID
        {
            get
            {
                return newNCodeItemID;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="iNCodeClassID">当前编码分类代号</param>
        /// <param name="lngParentNCodeItemID">父级编码子项代号</param>
        /// <param name="iType">类型0-新檤1-编辑</param>
        /// <param name="NCodeItemID">要编辑的编码子项ID</param>
        /// <param name="NCodeItemName">要编辑的编码子项名称</param>
        public BDUpdateNCode(int iNCodeClassID, long lngParentNCodeItemID, int iType, long NCodeItemID, string NCodeItemName)
        {
            strCode = "";

            // Must run before the visibility and text settings below, because the buttons and the
            // text box are created here.
            InitializeComponent();			

            this.iNCodeClassID = iNCodeClassID;
            this.NCodeItemName = NCodeItemName;
            this.lngParentNCodeItemID = lngParentNCodeItemID;
            this.iType = iType;
            this.lngNCodeItemID = NCodeItemID;
            this.DialogSizeAuto = true;
            // btnModify and btnOK sit at the same location (155,51), so only one of them is shown
            // at a time. A positive item ID hides both save buttons and pre-fills the current
            // name.
            if (lngNCodeItemID > 0)
            {
                this.btnOK.Visible = false;
                this.btnSaveAndAdd.Visible = false;
                this.btnModify.Visible = true;
                this.txtName.Text = this.NCodeItemName;
                this.PageTitle = "编辑";
            }
            else
            {
                this.btnModify.Visible = false;
                this.PageTitle = "新建";
            }
        }

        /// <summary>
        /// 保存并继续添
        /// </summary>
        private void btnSaveAndAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // If saving throws, the catch below skips clearing the box, so the user can
                // correct the entry and retry.
                btnModify_Save();
                this.txtName.Text = "";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 保存并关闭
        /// </summary> 
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                btnModify_Save();
                // btnModify_Save returns no status, so the empty-name test is repeated here. A
                // blank name shows the error and keeps the dialog open.
                if (this.txtName.Text.Trim() != "")
                    this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Shared save path for both new-mode buttons. iNCodeClassID == 0 leads to the class
        /// lookup, and any other value inserts an item under that class.
        /// </summary>
        private void btnModify_Save()
        {
            //检测非空
            if (this.txtName.Text.Trim() == "")
            {
                WinFunction.ShowErrorMessage("<名称>不能为空！");
                return;
            }

            if (iNCodeClassID == 0)
            {
                CheckNCodeClass(this.txtName.Text.Trim());
            }
            else
            {
                InsertNCodeItem(this.txtName.Text.Trim());
            }
        }

        /// <summary>
        ///提交插入数据
        /// </summary>
        private void InsertNCodeItem(string strCodeNow)
        {
            // One-row input table. NCodeItemID, NCodeReturn, NCode and Description are left
            // DBNull.
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("NCodeItemID", typeof(long));
            dt.Columns.Add("NCodeReturn", typeof(string));
            dt.Columns.Add("NCodeClassID", typeof(int));
            dt.Columns.Add("NCode", typeof(string));
            dt.Columns.Add("NCodeName", typeof(string));
            dt.Columns.Add("NCodeIsLeaf", typeof(int));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("ParentNCodeItemID", typeof(long));

            DataRow drNew = dt.NewRow();
            drNew["SessionID"] = Settings.SessionID;
            drNew["LoginName"] = Settings.LoginName;
            drNew["NCodeClassID"] = iNCodeClassID;
            drNew["NCodeName"] = strCodeNow;

            // A parent ID of 0 leaves the column DBNull rather than sending 0.
            if (lngParentNCodeItemID != 0)
            {
                drNew["ParentNCodeItemID"] = lngParentNCodeItemID;
            }

            // iType 0 sends NCodeIsLeaf = 1 and iType 1 sends 0. Any other value leaves the column
            // DBNull.
            switch (iType)
            {
                case 0://新檤
                    drNew["NCodeIsLeaf"] = 1;
                    break;
                case 1://编辑
                    drNew["NCodeIsLeaf"] = 0;
                    break;
            }

            dt.Rows.Add(drNew);
            // AcceptChanges sets the row's RowState to Unchanged before the table is sent.
            dt.AcceptChanges();

            int iError = 0;
            enDataProxyError dwpError = enDataProxyError.None;
            string strError = "";
            int iReturnError = 0;
            DataView dvReturn = null;
            System.Data.DataSet dsReturn = null;
            // Results come back only through the ref arguments; ParseDBReturn then acts on the
            // error code, proxy error and message.
            WSSynCaller.Execute_ByUIBase(0, 0, "", false, 1000301, dt, 0, "", ref dvReturn, ref dsReturn, ref iError, ref dwpError, ref strError, ref iReturnError);
            WinFunction.ParseDBReturn(iError, dwpError, strError);

            // With no returned table, strCode and newNCodeItemID keep their previous values.
            if (dsReturn.Tables.Count <= 0) return;

            DataTable dtReturn = dsReturn.Tables[0];
            // Output values are read from the first returned row, in columns prefixed with "@".
            // TrimEnd strips trailing padding from the returned code.
            strCode = dtReturn.Rows[0]["@NCodeReturn"].ToString().TrimEnd() + "(" + strCodeNow + ")";
            newNCodeItemID = Convert.ToInt64(dtReturn.Rows[0]["@NCodeItemID"]);
        }

        /// <summary>
        ///检测重复
        /// </summary>
        private void CheckNCodeClass(string strCodeNow)
        {
            int iError = 0;
            enDataProxyError dwpError = enDataProxyError.None;
            string strError = "";

            // Sends the class name with ShowType 90. The NCodeClassID column is left DBNull.
            DataTable dt = new DataTable("IN");
            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("NCodeClassID", typeof(long));
            dt.Columns.Add("NCodeClassName", typeof(string));
            dt.Columns.Add("ShowType", typeof(int));

            DataRow drNew = dt.NewRow();
            drNew["SessionID"] = Settings.SessionID;
            drNew["LoginName"] = Settings.LoginName;
            drNew["NCodeClassName"] = strCodeNow;
            drNew["ShowType"] = 90;
            dt.Rows.Add(drNew);
            dt.AcceptChanges();

            DataView dv = null;
            System.Data.DataSet ds = null;
            int iReturnError = 0;
            WSSynCaller.Execute(1001708, dt, "", ref dv, ref ds, ref iError, ref dwpError, ref strError, ref iReturnError);
            WinFunction.ParseDBReturn(iError, dwpError, strError);

            // Set to the name whether or not the lookup finds a class.
            this.strCode = strCodeNow;

            if (dv != null)
            {
                if (dv.ToTable().Rows.Count > 0)
                {
                    // The first row's "@NCodeClassID" is trimmed and converted. A non-numeric
                    // value makes Convert.ToInt32 throw, and the clicking button's catch handles
                    // it.
                    this.iNCodeClassIDout = (Convert.ToInt32(dv.ToTable().Rows[0]["@NCodeClassID"].ToString().TrimEnd()));
                    return;
                }
            }
        }

        /// <summary>
        ///提交更新数据
        /// </summary>
        private void UpdateNCodeItem()
        {
            int iError = 0;
            enDataProxyError dwpError = enDataProxyError.None;
            string strError = "";
            int iReturnError = 0;

            // Only the item ID, class ID and name come from the dialog. Description, parent, leaf
            // flag and IsFromDirect are sent as fixed values, and NCode stays DBNull.
            DataTable dt = new DataTable();
            dt.Columns.Add("NCodeItemID", typeof(long));
            dt.Columns.Add("NCodeClassID", typeof(int));
            dt.Columns.Add("NCode", typeof(string));
            dt.Columns.Add("NCodeName", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("ParentNCodeItemID", typeof(long));
            dt.Columns.Add("NCodeIsLeaf", typeof(bool));
            dt.Columns.Add("IsFromDirect", typeof(bool));

            DataRow drNew = dt.NewRow();
            drNew["NCodeItemID"] = this.lngNCodeItemID;
            drNew["NCodeClassID"] = iNCodeClassID;
            // Only trailing spaces are trimmed here, unlike the full Trim used on the insert path.
            // The empty-name check for the edit path is done in btnModify_Click.
            drNew["NCodeName"] = this.txtName.Text.TrimEnd();
            drNew["Description"] = "";
            drNew["ParentNCodeItemID"] = 0;
            drNew["NCodeIsLeaf"] = true;
            drNew["IsFromDirect"] = false;

            dt.Rows.Add(drNew);
            dt.AcceptChanges();

            DataView dv = null;
            System.Data.DataSet ds = null;
            // The returned view and data set are not read; only the error outputs are checked.
            WSSynCaller.Execute(1001701, dt, "", ref dv, ref ds, ref iError, ref dwpError, ref strError, ref iReturnError);
            WinFunction.ParseDBReturn(iError, dwpError, strError);
        }

        /// <summary>
        /// 修改
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            try
            {
                // Because validation comes first, a blank name never reaches UpdateNCodeItem and
                // the dialog stays open.
                if (this.txtName.Text.Trim() == "")
                {
                    WinFunction.ShowErrorMessage("<名称>不能为空！");
                    return;
                }

                UpdateNCodeItem();

                // Reached only when UpdateNCodeItem does not throw, so a failed update leaves the
                // dialog open.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// After the base preparation, raises the page-ready event with new, empty event arguments.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs evt = new UIReadyEventArgs();
            OnPageReady(evt);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the base Dispose runs in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion
    }
}

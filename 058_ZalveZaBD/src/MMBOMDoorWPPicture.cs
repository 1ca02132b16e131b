/*
 * Lists door-picture schemes in a tree and, for the selected scheme, edits a grid of parameter
 * conditions where each row carries a window picture. On load the tree is filled from query
 * 2000400, pnlControl and a picture viewer are docked into dockContainer, and the event handlers
 * are wired. Selecting a child node stores its ID in lngMMBOMDoorWPPictureID, which every later
 * detail query, column build and save reads. Grid button cells fetch a picture from the window
 * library or open a drawing editor and write the bytes into the bound DataRow. Save sends the
 * added, modified and deleted rows together in one server call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.WP;
using ZalveZa.WP.Controls.DrawWindow;

namespace ZalveZa.BD
{
    public partial class MMBOMDoorWPPicture : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// ID of the selected scheme; 0 means none is selected. It is concatenated into the detail
        /// and parameter queries, so while it is 0 those queries ask for scheme ID 0.
        /// </summary>
        long lngMMBOMDoorWPPictureID = 0;
        /// <summary>
        /// Last highlighted node, kept so its red colour can be reset to black when another node is
        /// selected.
        /// </summary>
        TreeNode tvSelectNode = null;
        /// <summary>
        /// Second docked form; it hosts tsPicBill and is docked to the right by CreatePicWindow.
        /// </summary>
        Form pnlQueryWin;

        /// <summary>
        /// Form that receives pnlControl so the grid panel can be added to dockContainer as a
        /// dockable form.
        /// </summary>
        System.Windows.Forms.Form frmMainWin;

        /// <summary>
        /// Viewer for the picture of the current grid row, filled by grdMain_CurrentCellChanged and
        /// grdMain_TSGridCellButtonClick.
        /// </summary>
        ZalveZa.UIControl.TSPicture tsPicBill;

        /// <summary>
        /// Grid row index whose picture is currently shown. The value -1 makes the next
        /// current-cell change reload the picture, and it is reset to -1 whenever a new scheme's
        /// rows are bound.
        /// </summary>
        int intCurScanBarCode = -1;

        public MMBOMDoorWPPicture(ZalveZa.BaseType.StringDict pageParams)
        {
            // InitializeComponent must run first so that btnCopy exists before its image is
            // assigned from the style sheet. The designer gives btnCopy no image.
            InitializeComponent();

            //显示标题
            this.PageTitle = "门型照片";
            
            //特殊处理工具条图片
            this.btnCopy.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnCopy");

        }

        /// <summary>
        /// Runs the base preparation first and then raises the page-ready event with fresh, empty
        /// arguments.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            ZalveZa.BaseType.UIReadyEventArgs e = new ZalveZa.BaseType.UIReadyEventArgs();
            this.OnPageReady(e);
        }

        #region 基本

        /// <summary>
        /// The order matters. The tree is built first, then CreatePicWindow moves pnlControl into a
        /// docked form, then the detail rows for ID 0 are bound, and only then are the handlers
        /// attached. Any exception is passed to DealWithError, which can leave the page only partly
        /// set up.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                #region
                //初始化树
                InitializeTreeView();

                CreatePicWindow();  //设置图片显示窗口属性

                // No scheme is selected yet, so this binds the detail rows of ID 0 before
                // CreateGridColumn has built any parameter columns.
                this.grdMain.DataSource = GetMMBOMDoorWPPictureDetail();

                this.btnAdd.Click += new EventHandler(btnAdd_Click);
                this.btnEdit.Click += new EventHandler(btnEdit_Click);
                this.btnDetele.Click += new EventHandler(btnDetele_Click);
                this.btnCopy.Click += new EventHandler(btnCopy_Click);

                tvWPPicture.AfterSelect += new TreeViewEventHandler(tvWPPicture_AfterSelect);
                
                this.btnSelectParm.Click += new EventHandler(btnSelectParm_Click);
                this.btnSave.Click += new EventHandler(btnSave_Click);

                grdMain.TSGridCellButtonClick += new DataGridViewCellEventHandler(grdMain_TSGridCellButtonClick);
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
                grdMain.RowsAdded += new DataGridViewRowsAddedEventHandler(grdMain_RowsAdded);
                grdMain.CurrentCellChanged += new EventHandler(grdMain_CurrentCellChanged);


                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Checks three guards and then opens the parameter-assignment page for the selected
        /// scheme. After that dialog closes, the columns are rebuilt and the rows rebound, because
        /// the operator/value column pairs depend on which parameters are now assigned.
        /// </summary>
        private void btnSelectParm_Click(object sender, EventArgs e)
        {
            #region 选择参数
            try
            {
                TreeNode node = (TreeNode)tvWPPicture.SelectedNode;
                // The null check comes before the root comparison. Casting a null SelectedNode at
                // the previous line does not throw.
                if (tvWPPicture.SelectedNode == null)
                {
                    WinFunction.ShowNormalMessage("请先选择方案.");
                    return;
                }
                if (lngMMBOMDoorWPPictureID == 0)
                {
                    WinFunction.ShowNormalMessage("请先选择方案.");
                    return;
                }
                // The root node, with key "0", is only a label for the scheme list and has no
                // scheme behind it.
                if (node == tvWPPicture.Nodes[0])
                {
                    WinFunction.ShowNormalMessage("该节点无法关联参数");
                    return;
                }

                // Opens the page identified by 31040 with key/value pairs. The scheme ID is passed
                // as node.Name, the tree key that InitializeTreeView set from BOMDoorWPPictureID.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] {
                    31040.ToString(),
                    "_BizObjID", Convert.ToString(20006),
                    "BOMDoorWPPictureID", (String)node.Name }));

                // The columns must be rebuilt before rebinding, since column DataPropertyNames
                // come from the scheme's assigned parameters.
                CreateGridColumn();
                grdMain.DataSource = GetMMBOMDoorWPPictureDetail();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            #endregion
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            #region
            try
            {
                //进行非空和合法性判断
                if (CheckData())
                {
                    // CheckData returns true when at least one cell failed validation. The failing
                    // cells keep their ErrorText, so the user can see which ones to correct.
                    WinFunction.ShowNormalMessage("保存失败,请检查参数条件和参数值");
                    return;
                }

                //按照新增、修改、删除状态来进行保存
                DataTable dtSource = ((DataView)this.grdMain.DataSource).Table;
                // Three views over the same source table split the rows by RowState. Added gives
                // the new rows, ModifiedCurrent gives the current values of changed rows, and
                // Deleted gives the original values of removed rows. ToTable then copies each set
                // into its own table.
                DataView dvRowAdd = new DataView(dtSource);
                dvRowAdd.RowStateFilter = DataViewRowState.Added;
                DataView dvRowUpdate = new DataView(dtSource);
                dvRowUpdate.RowStateFilter = DataViewRowState.ModifiedCurrent;
                DataView dvRowDelete = new DataView(dtSource);
                dvRowDelete.RowStateFilter = DataViewRowState.Deleted;

                int int32RowsAffected = 0;
                CYSAREX.Data.Contants.enDataProxyError en32DataProxyError = 0;
                string str32ErrorMsg = "";
                int intExecuteResult = 0;
                DataView dvOut = null;
                DataSet dsOut = null;

                // The server call takes one row holding the scheme ID and the three row sets as
                // nested DataTables. AcceptChanges marks that row unchanged before the call.
                DataTable dtIN = new DataTable("IN");
                dtIN.Columns.Add("BOMDoorWPPictureID", typeof(long));
                dtIN.Columns.Add("DTInsert", typeof(DataTable));
                dtIN.Columns.Add("DTUpdate", typeof(DataTable));
                dtIN.Columns.Add("DTDelete", typeof(DataTable));
                DataRow NewinRow = dtIN.NewRow();
                NewinRow["BOMDoorWPPictureID"] = lngMMBOMDoorWPPictureID;
                NewinRow["DTInsert"] = dvRowAdd.ToTable();
                NewinRow["DTUpdate"] = dvRowUpdate.ToTable();
                NewinRow["DTDelete"] = dvRowDelete.ToTable();
                dtIN.Rows.Add(NewinRow);
                dtIN.AcceptChanges();

                //执行保存过程
                ZalveZa.Data.WSSynCaller.Execute(2000500, dtIN, "", ref dvOut, ref dsOut,
                    ref int32RowsAffected, ref en32DataProxyError, ref str32ErrorMsg, ref intExecuteResult);

                // Shows any error the call reported. The check below only reloads the grid when no
                // rows-affected count, error code or message came back.
                WinFunction.ParseDBReturn(int32RowsAffected, en32DataProxyError, str32ErrorMsg);

                //对于有返回不正确的情况就不用再执行了
                if (int32RowsAffected == 0 && en32DataProxyError == 0 && str32ErrorMsg == "")
                {
                    // Rebinding reloads the rows from the database, so their RowStates start clean
                    // and a second save does not resend the same changes.
                    WinFunction.ShowNormalMessage("保存成功.");
                    this.grdMain.DataSource = GetMMBOMDoorWPPictureDetail();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            #endregion
        }

        /// <summary>
        /// Refuses the root, asks for confirmation, and deletes the scheme through call 2000402.
        /// Then it rebuilds the tree, clears the grid columns and resets the field ID to 0, so
        /// every scheme action needs a new selection. If no node is selected, node is null and
        /// reading node.Text throws; the catch reports that exception.
        /// </summary>
        private void btnDetele_Click(object sender, EventArgs e)
        {
            #region
            try
            {
                TreeNode node = (TreeNode)tvWPPicture.SelectedNode;
                if (node == tvWPPicture.Nodes[0]) { WinFunction.ShowNormalMessage("该节点不能删除."); return; }
                if (DialogResult.No == WinFunction.ShowConfirmMessage("是否删除[" + (string)node.Text + "]?"))
                {
                    return;
                }

                DataView dvRowIN = null;
                DataSet dsRowOut = null;
                int rowsAffected = 0;
                string str32ErrorMsg = "";
                CYSAREX.Data.Contants.enDataProxyError enDataProxyErr = 0;
                int intExecuteResult = 0;

                // This local has the same name as the field and hides it inside this method. The
                // field itself is only cleared after the tree is rebuilt.
                long lngMMBOMDoorWPPictureID = long.Parse((string)(node.Name));
                DataTable dtIN = new DataTable("IN");
                dtIN.Columns.Add("BOMDoorWPPictureID", typeof(long));
                DataRow NewRowIN = dtIN.NewRow();
                NewRowIN["BOMDoorWPPictureID"] = lngMMBOMDoorWPPictureID;
                dtIN.Rows.Add(NewRowIN);
                dtIN.AcceptChanges();

                ZalveZa.Data.WSSynCaller.Execute(2000402, dtIN, "", ref dvRowIN, ref dsRowOut,
                  ref rowsAffected, ref enDataProxyErr, ref str32ErrorMsg, ref intExecuteResult);

                WinFunction.ParseDBReturn(rowsAffected, enDataProxyErr, str32ErrorMsg);

                // Rebuilding the tree removes the selection, so the grid columns and the field ID
                // are cleared to match.
                InitializeTreeView();
                this.grdMain.Columns.Clear();
                this.lngMMBOMDoorWPPictureID = 0;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            #endregion
        }

        /// <summary>
        /// Opens the add/edit dialog with the node's ID and name, then rebuilds the tree to show a
        /// renamed scheme. After the rebuild the field ID and tvSelectNode still refer to the
        /// previous selection.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            #region
            try
            {
                long unicId = 0;
                string strName = "";

                TreeNode node = (TreeNode)tvWPPicture.SelectedNode;
                if (node != tvWPPicture.Nodes[0])
                {
                    unicId = long.Parse((string)(node.Name));
                    strName = (string)node.Text;
                    RequestPage.ShowDialogPage(new ZalveZa.BD.Controls.MMBomWPPictureAddEdit(unicId, strName));
                    InitializeTreeView();
                }
                else
                {
                    WinFunction.ShowNormalMessage("该节点不能编辑.");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            #endregion
        }

        /// <summary>
        /// Passes ID 0 and an empty name to open the dialog in add mode. No node is read, so no
        /// root check is needed.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                RequestPage.ShowDialogPage(new ZalveZa.BD.Controls.MMBomWPPictureAddEdit(0, ""));
                InitializeTreeView();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Opens the same dialog with ID 0 and the source name, passing the source scheme's ID as a
        /// third argument. The tree is rebuilt afterwards.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            #region
            try
            {
                string strName = "";
                long unicId = 0;
                TreeNode node = (TreeNode)tvWPPicture.SelectedNode;

                if (node != tvWPPicture.Nodes[0])
                {
                    strName = (string)node.Text;
                    unicId = long.Parse((string)(node.Name));
                    RequestPage.ShowDialogPage(new ZalveZa.BD.Controls.MMBomWPPictureAddEdit(0, strName, unicId));
                    InitializeTreeView();
                }
                else
                {
                    WinFunction.ShowNormalMessage("该节点不能复制.");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            #endregion
        }

        /// <summary>
        /// Ignores the root. Otherwise it moves the red highlight, stores the node's ID and
        /// rebuilds the grid for that scheme. The ID must be stored before CreateGridColumn and
        /// GetMMBOMDoorWPPictureDetail run, because both read the field. For example, a node named
        /// "15" makes both queries filter on BOMDoorWPPictureID = 15.
        /// </summary>
        private void tvWPPicture_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode node = (TreeNode)e.Node;

                if (node == tvWPPicture.Nodes[0])
                {
                    return;
                }

                if (null != tvSelectNode)
                {
                    tvSelectNode.ForeColor = Color.Black;
                }
                node.ForeColor = Color.Red;
                tvSelectNode = node;
                this.lngMMBOMDoorWPPictureID = long.Parse((string)(node.Name));
                CreateGridColumn();
                intCurScanBarCode = -1;
                grdMain.DataSource = GetMMBOMDoorWPPictureDetail();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 树

        /// <summary>
        /// Clears the tree and attaches a new ImageList. It adds the root with key "0", then one
        /// child per scheme, keyed by its ID and labelled with its name, using image 1 and selected
        /// image 2. Application.DoEvents runs after each child, so other UI events can be handled
        /// while the tree is still being built.
        /// </summary>
        private void InitializeTreeView()
        {
            DataTable dt;
            int i;
            string strName = "", strId = "";

            // The returned DataView is copied into a standalone table before it is read row by
            // row.
            dt = (DataTable)GetMMBOMDoorWPPictureDataView().ToTable();

            if (dt.Rows.Count >= 0)
            {
                tvWPPicture.Nodes.Clear();
                tvWPPicture.ImageList = new ImageList();

                tvWPPicture.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
                tvWPPicture.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeWarehouse);
                tvWPPicture.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVFiscalPeriodOpen);
                tvWPPicture.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);
                tvWPPicture.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);

                tvWPPicture.Nodes.Add("0", "公式BOM图库方案", 0, 0);

                for (i = 0; i < dt.Rows.Count; ++i)
                {
                    strId = dt.Rows[i]["BOMDoorWPPictureID"].ToString();
                    strName = dt.Rows[i]["BOMDoorWPPictureName"].ToString();
                    tvWPPicture.Nodes[0].Nodes.Add(strId, strName, 1, 2);
                    Application.DoEvents();
                }
                tvWPPicture.ExpandAll();
            }
        }

        #endregion

        #region 数据

        /// <summary>
        /// Fetches the scheme list with query 2000400 and an empty filter. Errors are shown by
        /// ParseDBReturn before the view is returned.
        /// </summary>
        private DataView GetMMBOMDoorWPPictureDataView()
        {
            int intRowCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyErr = 0;
            string str32ErrorMsg = "";

            DataView dvOut = ZalveZa.Data.WSSynCaller.GetOnePage(false, 2000400, "", ref intRowCount, ref enDataProxyErr, ref str32ErrorMsg);

            //显示错误提示/其他有提示不正确的情况根据错误提示退出
            WinFunction.ParseDBReturn(intRowCount, enDataProxyErr, str32ErrorMsg);

            return dvOut;
        }

        /// <summary>
        /// Returns the detail rows of the current scheme plus a computed IsHasPicture column, which
        /// is 1 when WPPictureImage is not null and 0 otherwise. The checkbox column and the
        /// picture viewer both read this flag. The ID is a long, so the text it adds to the query
        /// is always a number.
        /// </summary>
        private DataView GetMMBOMDoorWPPictureDetail()
        {
            int intRowCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyErr = 0;
            string str32ErrorMsg = "";
            int intExecuteResult = 0;

            DataView dvOut = ZalveZa.Data.WSSynCaller.DirectQuery("\r\nselect d.*, (case when d.WPPictureImage is null then 0 else 1 end) as IsHasPicture" +
                "\r\nfrom dbo.MMBOMDoorWPPictureDetail d" +
                "\r\nwhere d.BOMDoorWPPictureID = " + lngMMBOMDoorWPPictureID, "", ref intRowCount, ref enDataProxyErr, ref str32ErrorMsg, ref intExecuteResult);

            //显示错误提示/其他有提示不正确的情况根据错误提示退出
            WinFunction.ParseDBReturn(intRowCount, enDataProxyErr, str32ErrorMsg);

            return dvOut;
        }

        /// <summary>
        /// Loads the dropdown options for an operator column. Single quotes in tableName are
        /// doubled inside the filter, so "ParmOperator" becomes FieldName = 'ParmOperator'. Each
        /// returned row's FieldName is then overwritten in the local table with the grid column
        /// name. For example, a parameter column "DoorParm_A" gives "DoorParm_A_Operator".
        /// </summary>
        private DataView GetMMBOMDoorWPPictureParmList(string tableName, string tFieldName)
        {
            const int PARA_ID = 18700;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyErr = 0;
            string str32ErrorMsg = "";
            int intRowCount = 0;
            string filter;  //筛选条件

            filter = "FieldName = '" + (tableName == null ? tableName : tableName.Replace("'", "''")) + "'";

            DataView dvOut = ZalveZa.Data.WSSynCaller.GetOnePage(false, PARA_ID, filter, ref intRowCount, ref enDataProxyErr, ref str32ErrorMsg);
            WinFunction.ParseDBReturn(intRowCount, enDataProxyErr, str32ErrorMsg);

            for (int i = 0; i < dvOut.Table.Rows.Count; i++)
            {
                dvOut.Table.Rows[i]["FieldName"] = tFieldName;
            }
            return dvOut;
        }

        #endregion

        #region 设置图片显示窗口属性
        /// <summary>
        /// Builds two forms and docks them into dockContainer. The main form holds pnlControl and
        /// fills the space (Inner). The picture form holds tsPicBill and is docked right (Outer).
        /// Each form gets a new Guid when it is added.
        /// </summary>
        private void CreatePicWindow()
        {
            frmMainWin = new System.Windows.Forms.Form();
            // 
            // frmMainWin
            // 
            this.frmMainWin.ControlBox = false;
            // Adding pnlControl here makes it a child of this form. The designer adds pnlControl
            // to no parent, so the grid is shown only through this docked form.
            this.frmMainWin.Controls.Add(this.pnlControl);

            this.tsPicBill = new ZalveZa.UIControl.TSPicture();
            // 
            // tsPicBill
            // 
            this.tsPicBill.Dock = System.Windows.Forms.DockStyle.Fill;
            // Viewer settings: double-click viewing and loading are off, the delete and save
            // buttons are shown, and zoom starts at 100 percent.
            this.tsPicBill.DoubleClickViewPicture = false;
            this.tsPicBill.Image = null;
            this.tsPicBill.ImageName = "";
            this.tsPicBill.DeleteButtonVisible = true;
            this.tsPicBill.LeftButton4Select = false;
            this.tsPicBill.LoadButtonVisible = false;
            this.tsPicBill.LoadFilePromptSize = 0;
            this.tsPicBill.Name = "tsPicBill";
            this.tsPicBill.SaveButtonVisible = true;
            this.tsPicBill.SaveFileDefaultName = "";
            this.tsPicBill.Size = new System.Drawing.Size(174, 335);
            this.tsPicBill.ZoomPercent = 100;

            pnlQueryWin = new System.Windows.Forms.Form();
            // 
            // pnlQueryWin
            // 
            this.pnlQueryWin.Text = "";
            this.pnlQueryWin.Controls.Add(this.tsPicBill);

            ZalveZa.Jalnelia.Public.Docking.Helpers.DockableFormInfo infoMain = (ZalveZa.Jalnelia.Public.Docking.Helpers.DockableFormInfo)
                this.dockContainer.Add(this.frmMainWin, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.All, System.Guid.NewGuid());
            ZalveZa.Jalnelia.Public.Docking.Helpers.DockableFormInfo infoPicture = (ZalveZa.Jalnelia.Public.Docking.Helpers.DockableFormInfo)
                this.dockContainer.Add(this.pnlQueryWin, ZalveZa.Jalnelia.Public.Docking.Enums.zAllowedDock.Right, System.Guid.NewGuid());
            this.dockContainer.DockForm(infoPicture, System.Windows.Forms.DockStyle.Right,
                ZalveZa.Jalnelia.Public.Docking.Enums.zDockMode.Outer);
            this.dockContainer.DockForm(infoMain, System.Windows.Forms.DockStyle.Fill, ZalveZa.Jalnelia.Public.Docking.Enums.zDockMode.Inner);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Fill;
        }
        #endregion

        #region 初始化DataGrid列
        /// <summary>
        /// Makes the grid editable, clears its columns and adds two columns for each parameter
        /// assigned to the current scheme. The operator column is an integer dropdown and the value
        /// column is a string; both share the parameter name as the upper header. Three fixed
        /// columns follow. For example, two assigned parameters give 2 × 2 + 3 = 7 columns.
        /// </summary>
        private void CreateGridColumn()
        {
            DataTable dt;
            ZalveZa.UIControl.TSDataGridViewTextBoxColumn col;
            int i;
            string strColumnName, strParmName;

            this.grdMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.RowHeaderSelect;
            this.grdMain.AllowUserToOrderColumns = false;
            this.grdMain.ReadOnly = false;
            this.grdMain.AllowUserToResizeRows = true;
            this.grdMain.AllowUserToAddRows = true;
            this.grdMain.AllowUserToCopyRows = true;
            this.grdMain.AllowUserToDeleteRows = true;
            this.grdMain.Columns.Clear();

            dt = (DataTable)InitializeData().ToTable();

            for (i = 0; i < dt.Rows.Count; i++)
            {
                strColumnName = dt.Rows[i]["ColumnName"].ToString();
                strParmName = dt.Rows[i]["BOMParmName"].ToString();

                //参数的操作符列
                col = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
                col.CanBeEmpty = false;
                col.ReadOnly = false;
                col.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
                col.NeedSum = false;
                col.HeaderText = "";
                col.UpperHeaderText = strParmName;
                col.Width = 90;
                // The _Operator suffix is the naming rule CheckData relies on to find a value
                // column's operator.
                col.DataPropertyName = strColumnName + "_Operator";
                col.Name = strColumnName + "_Operator";
                col.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDownList;
                col.ListColumns.Clear();
                col.ListColumns.Add("ConstValue");
                col.ListColumns.Add("ConstText");
                col.PromptReturnField = "ConstValue";
                col.IDColumnName = "ConstValue";
                col.CodeColumnName = "ConstText";
                col.TextColumnName = "ConstText";
                col.TSInitIDColumn = "ConstValue";
                col.TSInitCodeColumn = "ConstText";
                col.TSInitTextColumn = "ConstText";
                col.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
                col.LostFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
                col.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
                col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                this.grdMain.Columns.Add(col);
                // The option list is attached after the column has been added to the grid. Its
                // FieldName values are rewritten to this column's name.
                col.DataSource = GetMMBOMDoorWPPictureParmList("ParmOperator", strColumnName + "_Operator");

                //参数值列
                col = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
                col.Visible = true;
                col.CanBeEmpty = false;
                col.ReadOnly = false;
                col.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
                col.NeedSum = false;
                col.UpperHeaderText = strParmName;
                col.HeaderText = "";
                col.Width = 90;
                // Binds to the detail table column whose name matches the parameter's ColumnName.
                // CheckData only validates columns whose names start with "DoorParm_".
                col.DataPropertyName = strColumnName;
                col.Name = strColumnName;
                col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                this.grdMain.Columns.Add(col);
            }

            //从图库中选择
            col = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
            col.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            col.NeedSum = false;
            col.UpperHeaderText = "";
            col.HeaderText = "";
            col.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.CellButton;
            col.Width = 90;
            col.DataPropertyName = "btnSelectPic";
            col.Name = "btnSelectPic";
            col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(col);

            //编辑门型
            col = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
            col.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            col.NeedSum = false;
            col.UpperHeaderText = "";
            col.HeaderText = "";
            col.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.CellButton;
            col.Width = 90;
            col.DataPropertyName = "btnDraw";
            col.Name = "btnDraw";
            col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(col);

            // Read-only checkbox showing the IsHasPicture flag. The button handlers set this flag
            // to 1 after they store a picture.
            col = new ZalveZa.UIControl.TSDataGridViewTextBoxColumn();
            col.Visible = true;
            col.CanBeEmpty = true;
            col.ReadOnly = true;
            col.UseCheckBox = true;
            col.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            col.NeedSum = false;
            col.HeaderText = "";
            col.Width = 60;
            col.DataPropertyName = "IsHasPicture";
            col.Name = "IsHasPicture";
            col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.grdMain.Columns.Add(col);
        }
        #endregion

        #region 设置信息
        /// <summary>
        /// Returns one row for each parameter assigned to the current scheme, joined with the
        /// parameter definitions to get the column name and display name. CreateGridColumn turns
        /// these rows into column pairs.
        /// </summary>
        private DataView InitializeData()
        {
            int intRowCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyErr = 0;
            string str32ErrorMsg = "";
            int intExecuteResult = 0;

            DataView dvOut = ZalveZa.Data.WSSynCaller.DirectQuery("" +
                "\r\nselect dp.ColumnName, pp.BOMDoorParmID, dp.BOMParmName" +
                "\r\nfrom dbo.MMBOMDoorWPPictureParm pp" +
                "\r\ninner join MMBOMDoorParm dp on" +
                "\r\n    dp.BOMDoorParmID=pp.BOMDoorParmID" +
                "\r\nwhere pp.BOMDoorWPPictureID = " + lngMMBOMDoorWPPictureID, "", ref intRowCount, ref enDataProxyErr, ref str32ErrorMsg, ref intExecuteResult);

            //显示错误提示/其他有提示不正确的情况根据错误提示退出
            WinFunction.ParseDBReturn(intRowCount, enDataProxyErr, str32ErrorMsg);

            return dvOut;
        }

        #endregion

        #region 验证数据
        /// <summary>
        /// Returns true when any cell is invalid, so true means the save must stop. The last grid
        /// row is skipped. ErrorText is cleared on every cell of the other rows before checking,
        /// and only columns whose names start with "DoorParm_" are checked.
        /// </summary>
        private bool CheckData()
        {
            bool bolCheck = false;
            int i = 0;
            DataGridViewRow drAdd;
            DataGridViewCell cell;

            for (i = 0; i < grdMain.Rows.Count - 1; i++)
            {
                drAdd = grdMain.Rows[i];
                foreach (DataGridViewColumn col in grdMain.Columns)
                {
                    string strColName = col.Name;
                    cell = drAdd.Cells[strColName];
                    cell.ErrorText = null;

                    if (!strColName.StartsWith("DoorParm_"))
                    {
                        continue;
                    }

                    // 不能有空白单元
                    if (cell.Value == DBNull.Value || cell.Value == null || cell.Value.ToString() == "")
                    {
                        cell.ErrorText = "该单元格的值不能为空.";
                        bolCheck = true;
                    }

                    // An operator cell is only checked for being empty. Value cells go on to
                    // validation that depends on the operator.
                    if (strColName.EndsWith("_Operator"))
                    {
                        continue;
                    }

                    // The operator is read from the paired column, named after the value column
                    // plus "_Operator".
                    int opt = Convert.ToInt16(drAdd.Cells[strColName + "_Operator"].Value);
                    string strValue = cell.Value.ToString().Trim();

                    // Operators 2, 6, 7 and 8 accept free text. For 7 and 8, a value containing
                    // both "&&" and "||" is rejected.
                    if (opt == 2 || opt == 6 || opt == 7 || opt == 8)
                    {
                        if ((opt == 7 || opt == 8) && strValue.Contains("&&") && strValue.Contains("||"))
                        {
                            cell.ErrorText = "系统不支持&&和||同时使用";
                            bolCheck = true;
                        }
                    }
                    else
                    {
                        // With operator 3 and a hyphen, the value is treated as a range. "10-20"
                        // passes, "20-10" fails the order check, and "-5" splits into an empty
                        // part and "5" and so fails parsing. Any other value must parse as a
                        // single decimal.
                        string[] stCheck = strValue.Split(new char[] { '-' });
                        if (opt == 3 && stCheck.Length > 1)
                        {
                            decimal dec1 = 0;
                            decimal dec2 = 0;
                            if (!decimal.TryParse(stCheck[0], out dec1) || !decimal.TryParse(stCheck[1], out dec2))
                            {
                                cell.ErrorText = "该单元格的值不符合格式要求(大于/小于不能用于文字)";
                                bolCheck = true;
                            }
                            if (dec1 > dec2)
                            {
                                cell.ErrorText = "'-'符号前的值不能大于'-'符号后的值.";
                                bolCheck = true;
                            }
                        }
                        else
                        {
                            decimal decValue;
                            if (!decimal.TryParse(strValue, out decValue))
                            {
                                cell.ErrorText = "该单元格的值不符合格式要求(大于/小于不能用于文字)";
                                bolCheck = true;
                            }
                        }
                    }
                }
            }
            return bolCheck;
        }
        #endregion

        #region 处理表格
        /// <summary>
        /// Disposes the designer container when disposing, then lets the base class release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void grdMain_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {

        }

        /// <summary>
        /// When the edited row is the last grid row and any of its cells, except the two picture
        /// byte columns, has a non-empty value, a blank DataRow is added to the source table. The
        /// byte columns are excluded, so storing a picture alone does not add a row.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataTable dt = (DataTable)((DataView)(grdMain.DataSource)).Table;
                DataRow row = ((DataView)(grdMain.DataSource))[e.RowIndex].Row;
                if (e.RowIndex == grdMain.RowCount - 1)
                {
                    //如何单元格其中一个不为空，则新增一行
                    bool isNeedAdd = false;
                    foreach (DataGridViewCell cell in grdMain.Rows[e.RowIndex].Cells)
                    {
                        if (cell.OwningColumn.DataPropertyName != "WPPictureSerialize" &&
                            cell.OwningColumn.DataPropertyName != "WPPictureImage")
                        {
                            if (cell.Value == null)
                            {
                                continue;
                            }
                            if (cell.Value != DBNull.Value && cell.Value.ToString() != "")
                            {
                                isNeedAdd = true;
                                break;
                            }
                        }
                    }
                    if (isNeedAdd)
                    {
                        DataRow newRow = dt.NewRow();
                        dt.Rows.Add(newRow);
                    }
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sets the captions of the two button columns each time one of their cells is formatted.
        /// The bound values of those cells are not used for the caption.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("btnSelectPic"))
                {
                    (grdMain[e.ColumnIndex, e.RowIndex] as ZalveZa.UIControl.TSDataGridViewTextBoxCell).CellButtonText = "从图库中选择";
                }
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("btnDraw"))
                {
                    (grdMain[e.ColumnIndex, e.RowIndex] as ZalveZa.UIControl.TSDataGridViewTextBoxCell).CellButtonText = "编辑门型";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Shows the picture of the newly current row. It returns early when there is no current
        /// row, when that row's picture is already shown, or when the table is empty. When
        /// IsHasPicture is not "1" the viewer is cleared; otherwise the image is decoded from the
        /// WPPictureImage bytes.
        /// </summary>
        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            DataRow drCurSelect;
            byte[] pic;
            try
            {
                if (grdMain.CurrentRow == null)
                {
                    return;
                }
                if (intCurScanBarCode == grdMain.CurrentCell.RowIndex)
                {
                    return;
                }

                DataTable dtSource = ((DataView)grdMain.DataSource).Table;
                if (dtSource.Rows.Count <= 0)
                {
                    return;
                }

                // The index is recorded before loading, so later cell moves within the same row do
                // not reload the picture.
                intCurScanBarCode = grdMain.CurrentCell.RowIndex;
                drCurSelect = ((DataView)grdMain.DataSource)[intCurScanBarCode].Row;

                if (drCurSelect["IsHasPicture"].ToString() != "1")
                {
                    tsPicBill.Image = null;
                }
                else
                {
                    pic = drCurSelect["WPPictureImage"] as byte[];
                    tsPicBill.Image = ZalveZa.WP.WPCommonHelper.GetImageFromBytes(pic);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Handles the two button columns. "btnSelectPic" copies a window picture from the library.
        /// "btnDraw" opens the drawing editor on the row's current serialized picture. In both
        /// cases the serialized bytes, the image bytes and the flag are written into the bound
        /// DataRow, which changes its RowState so that Save includes it.
        /// </summary>
        private void grdMain_TSGridCellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            #region
            DataRow drCurSelect;
            ZalveZa.BaseType.StringDict para;
            byte[] windowSerialize = null;
            byte[] windowImage = null;
            try
            {
                string colName = (string)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                drCurSelect = ((DataView)this.grdMain.DataSource)[e.RowIndex].Row;

                if (colName == "btnSelectPic")
                {
                    //先从图库中选择
                    para = new ZalveZa.BaseType.StringDict();
                    // IsRefSource tells the library page it is being opened for selection. The
                    // page is expected to put the chosen ID into this dictionary under
                    // RefWindowHeaderID.
                    para.Add("IsRefSource", "1");

                    RequestPage.ShowDialogPage(new ZalveZa.WP.WPWindowHeader_q(para));

                    // The key exists only if a window was chosen. If parsing fails the ID stays 0,
                    // and GetWindowInfoByHeaderID then throws when no header with that ID exists.
                    if (para.ContainsKey("RefWindowHeaderID"))
                    {
                        long refWindowHeaderID = 0;
                        long.TryParse(para["RefWindowHeaderID"], out refWindowHeaderID);

                        GetWindowInfoByHeaderID(refWindowHeaderID, out windowSerialize, out windowImage);

                        //修改数据源表中的记录.主要是图片.
                        drCurSelect["WPPictureSerialize"] = windowSerialize;
                        drCurSelect["WPPictureImage"] = windowImage;

                        tsPicBill.Image = ZalveZa.WP.WPCommonHelper.GetImageFromBytes(windowImage);

                        drCurSelect["IsHasPicture"] = 1;
                    }
                }
                else if (colName == "btnDraw")
                {
                    //编辑当前门型
                    windowSerialize = drCurSelect["WPPictureSerialize"] as byte[];
                    // On a new row with no detail ID, the DBNull value becomes an empty string.
                    string strDetailID = drCurSelect["BOMDoorWPPictureDetailID"].ToString().Trim();

                    para = new ZalveZa.BaseType.StringDict();
                    para.Add("BOMDoorWPPictureDetailID", strDetailID);
                    para.Add("DoorStructSeriesID", "3");
                    para.Add("IsFromMTBOM", "1");

                    // The editor receives the existing serialized bytes, which are null for a row
                    // without a picture.
                    frmDrawWindow oWinEdit = new frmDrawWindow(para, windowSerialize);
                    oWinEdit.IsReturnWindow = true;
                    oWinEdit.mdicFrameItemNCodeID.Clear();

                    RequestPage.ShowDialogPage(oWinEdit);

                    // A null WindowSerialize after the dialog closes leaves the row unchanged.
                    if (oWinEdit.WindowSerialize != null)
                    {
                        //修改数据源表中的记录.
                        drCurSelect["WPPictureSerialize"] = oWinEdit.WindowSerialize;
                        drCurSelect["WPPictureImage"] = oWinEdit.WindowImage;

                        tsPicBill.Image = ZalveZa.WP.WPCommonHelper.GetImageFromBytes(oWinEdit.WindowImage);

                        drCurSelect["IsHasPicture"] = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            #endregion
        }

        /// <summary>
        /// Reads the serialized window and its image for one header ID, using the first returned
        /// row. Each "as byte[]" gives null when the column is DBNull. If no row is returned it
        /// throws, the caller's catch reports the error, and the grid row is not modified.
        /// </summary>
        private void GetWindowInfoByHeaderID(long ID, out byte[] outSeriable, out byte[] outImg)
        {
            #region
            outSeriable = null;
            outImg = null;

            int rowsAffected = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyErr = 0;
            string str32ErrorMsg = "";
            int intExecuteResult = 0;

            string sql = "\r\nselect  WindowSerialize, WindowImage" +
                "\r\nfrom    dbo.WPWindowHeader" +
                "\r\nwhere   WindowHeaderID = " + ID;

            DataView dvDetailOut = ZalveZa.Data.WSSynCaller.DirectQuery(sql, "",
                ref rowsAffected, ref enDataProxyErr, ref str32ErrorMsg, ref intExecuteResult);

            WinFunction.ParseDBReturn(rowsAffected, enDataProxyErr, str32ErrorMsg);

            if (dvDetailOut.Count > 0)
            {
                DataRowView drTIn = dvDetailOut[0];
                outSeriable = drTIn["WindowSerialize"] as byte[];
                outImg = drTIn["WindowImage"] as byte[];
            }
            else
            {
                throw new Exception("该窗型已不存在。");
            }
            #endregion
        }
        #endregion
    }
}

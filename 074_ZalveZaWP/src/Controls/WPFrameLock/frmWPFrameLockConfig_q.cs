/*
 * A WinForms page for lock-edge parts, backed by the td_doorfanlock table. Picking a part name
 * rebuilds the part list and refreshes a grid filtered by that part and by the fan lock count.
 * Double-clicking a grid row or clicking the default button copies a record into the inputs.
 * Saving checks the inputs, applies a size rule chosen by the part's shape letter, and then adds a
 * record or updates the one being edited; delete removes records by their code. iEditID and
 * _editFanlockCode carry the edit target from the double-click or delete handlers to the save
 * handler, and most handlers need a part name to be selected first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Xml.Serialization;
using System.IO;

using ZalveZa.BaseType;
using ZalveZa.Page.Common;
using ZalveZa.BaseType.Task;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;
using ZalveZa.StyleResource;

using ZalveZa.DoorDesign;
using ZalveZa.TD;


namespace ZalveZa.WP.Controls.WPFrameLock
{
    public partial class frmWPFrameLockConfig_q : UIPageBase
    {
        #region Define
        /// <summary>
        /// Fan lock count used to filter the grid in UpDataView and written by InsertFanLock. It
        /// starts at 2, and FillTextBox replaces it with the stored model's FANLOCKCOUNT.
        /// </summary>
        private int m_FanlCount=2;
        private ZalveZa.DoorDesign.DoorDesigner m_designer = null;
        private ZalveZa.DoorDesign.DoorFan m_doorFan = null;
        /// <summary>
        /// -1 means no record is being edited. Double-click sets it to the row's DOORFANLOCKGUID,
        /// cancel sets it back to -1, and save uses it to choose between add and update.
        /// </summary>
        private int iEditID = -1;
        /// <summary>
        /// Grid model rebuilt by UpDataView; it is created there the first time it is needed.
        /// </summary>
        private DoorFanLock theEditModleL = null;
        /// <summary>
        /// Query model that OnLockChanged rebuilds each time to find the HD values that fill the
        /// part list.
        /// </summary>
        private DoorFanLock theEditModleL1 = null;

        /// <summary>
        /// Read once, when the page object is built, from LocalMem using the DoorFanLock type name
        /// and a fixed key. FillTextBox uses this copy, but OnLockChanged reads LocalMem again on
        /// each change.
        /// </summary>
        private DoorFanLock tLocal = LocalMem.Read(TDGlobal.GetAssembly(), typeof(DoorFanLock).Name, "badeaaaa-de84-46e8-9b20-be2f9e9a8ea3") as DoorFanLock;

        /// <summary>
        /// Holds the code that decides whether a save goes on. It is empty when a new name matches
        /// an existing row or when no edit code was read.
        /// </summary>
        private string FanlockCode=string.Empty;
        
        #endregion

        #region "属性"
        public bool AllowEdit
        {
            // Enabling or disabling the input panel also shows or hides the new and delete
            // buttons.
            set { pnlInput.Enabled = value;
            btnDelete.Visible = value; btnNew.Visible = value;
            }
            get { return true; }
        }
        #endregion
        #region Init
        /// <summary>
        /// Only this constructor runs FillTextBox, so only pages built from page parameters load
        /// the stored count and hook the part list handler.
        /// </summary>
        public frmWPFrameLockConfig_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
            FillTextBox();
        }
        /// <summary>
        /// Builds the controls only. The stored count is not loaded and no part list handler is
        /// attached.
        /// </summary>
        public frmWPFrameLockConfig_q(bool bAllowEdit)
        {
            InitializeComponent();
        }
        /// <summary>
        /// Turns the detail inputs and the save and default buttons on or off together.
        /// OnLockChanged calls it with true when the part query returns rows and with false when it
        /// returns none.
        /// </summary>
        void SetData(bool e)
        {
            txtPartName.Enabled = e;
            txt_PartId.Enabled = e;
            txtLength.Enabled = e;
            txtWidth.Enabled = e;
            txt_WorkLength.Enabled = e;
            txtHight.Enabled = e;
            cmbDirection.Enabled = e;
            txtExplain.Enabled = e;
            btnSave.Enabled = e;
            btnGetdefaultorPart.Enabled = e;
            btnGetdefaultorPart.Enabled = e;
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #region 初始化锁边数据


        /// <summary>
        /// Must run after InitializeComponent. The handler is attached last, so setting the
        /// direction index and the count here does not rebuild the part list.
        /// </summary>
        void FillTextBox()
        {
            cmbDirection.SelectedIndex = 0;
            // The cast in the next line fails if SelectLocalProp returns null.
            DoorFanLock model = CutLock.SelectLocalProp(tLocal);
            m_FanlCount = (int)model.FANLOCKCOUNT;
            nudCount.Value = m_FanlCount;
            cmbPartName.SelectedIndexChanged += OnLockChanged;

        }

        /// <summary>
        /// Rebuilds the part name list from the database each time the selection changes, while
        /// keeping the user's current choice.
        /// </summary>
        void OnLockChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                // Nothing happens unless the stored model is found.
                DoorFanLock model = CutLock.GetLocalProp(LocalMem.Read(TDGlobal.GetAssembly(), typeof(DoorFanLock).Name, "badeaaaa-de84-46e8-9b20-be2f9e9a8ea3") as DoorFanLock);
                if (model != null)
                {
                    // The handler is detached first because clearing Items and setting
                    // SelectedItem below both raise SelectedIndexChanged, which would run this
                    // method again inside itself.
                    cmbPartName.SelectedIndexChanged -= OnLockChanged;
                    object selectedPart = cmbPartName.SelectedItem;
                    cmbPartName.Items.Clear();
                    ModuleService _msService = new ModuleService(this);
                    theEditModleL1 = new DoorFanLock();
                    // The GUID is cleared before the model is handed to AcceptCondition, so that
                    // value does not narrow the query.
                    model.DOORFANLOCKGUID = null;
                    theEditModleL1.AcceptCondition(model);
                    // Index 0 adds no direction filter. Any other index adds a LOCKDIRECTION
                    // condition built from the enum value of the selected direction.
                    if (cmbDirection.SelectedIndex != 0)
                    {
                        theEditModleL1.AcceptCondition("and LOCKDIRECTION='" + ((enFanLockDirection)Enum.Parse(typeof(enFanLockDirection), (cmbDirection.SelectedValue ?? cmbDirection.SelectedItem).ToString())) + "'");
                    }
                    theEditModleL1.AcceptCondition("and HD <> ''");
                    theEditModleL1.SetLogicChanged();
                    DataTable dtb =
                        _msService.ExecDataTable(
                            "select HD from td_doorfanlock where " + theEditModleL1.Condition.ToString());
                    cmbPartName.DisplayMember = "HD";
                    CutLock cut = CutLock.Instance;
                    if (dtb.Rows.Count != 0)
                    {
                        for (int i = 0; i < dtb.Rows.Count; i++)
                        {
                            // Each HD value becomes a display text from GetLogicText, keyed by
                            // "LH" plus the numeric shape. For example, an HD that str2shape maps
                            // to 12 looks up "LH12".
                            cmbPartName.Items.Add(cut.GetLogicText("LH" + ((int)CutLock.str2shape(dtb.Rows[i]["HD"].ToString()))));

                        }
                        SetData(true);
                    }
                    else
                        SetData(false);
                    // Putting back the earlier selection keeps the user's choice when that text is
                    // still in the new list.
                    if (selectedPart != null) cmbPartName.SelectedItem = selectedPart;
                    cmbPartName.SelectedIndexChanged += OnLockChanged;


                }
            }
        }
        #endregion

        #endregion

        #region 活动
        /// <summary>
        /// Blanks every text box, combo box and numeric box in the input panel and sets the button
        /// and selector enabled states to the given flag.
        /// </summary>
        private void ResetInput(bool enabled)
        {
            foreach (Control v in this.pnlInput.Controls)
            {
                if (v is TextBox)
                {
                    v.Text = "";
                }
                if (v is ComboBox)
                {
                    v.Text = "";
                }
                if (v is NumericUpDown)
                {
                    v.Text = "";
                }
                btnNew.Enabled = enabled;
                btnDelete.Enabled = enabled;
                btnGetdefaultorPart.Enabled = enabled;
                btnSave.Enabled = enabled;
                nudCount.Enabled = enabled;
                cmbPartName.Enabled = enabled;
                cmbDirection.Enabled = enabled;
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// Leaves edit mode. The next save adds a new record instead of updating one.
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            ResetInput(false);
            iEditID = -1;
        }

        /// <summary>
        /// Validates the inputs, checks the size against the part's shape rule, and then adds a
        /// record or updates the one being edited. After that it redraws the preview and refreshes
        /// the grid.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {

            if (txtPartName.Text == "")
            {
                MessageBox.Show("请输入零件名称。");
                return;
            }

            if (txt_PartId.Text == "")
            {
                MessageBox.Show("请输入零件编号。");
                return;
            }

            if (txtLength.Text == "")
            {
                MessageBox.Show("请输入长度。");
                return;
            }

            if (txt_WorkLength.Text == "")
            {
                MessageBox.Show("请输入工艺长度。");
                return;
            }

            if (cmbDirection.SelectedItem == null)
            {
                MessageBox.Show("请输入方向。");
                return;
            }

            // Both boxes must hold whole numbers; the empty checks above only rule out blank
            // input. Example: length 1200 and work length 1185 differ by 15
            // and pass; 1200 and 1175 differ by 25 and stop here.
            int iLength, iWorkLength;
            if (!int.TryParse(txtLength.Text, out iLength) || !int.TryParse(txt_WorkLength.Text, out iWorkLength))
            {
                MessageBox.Show("请输入整数长度。");
                return;
            }
            if (Math.Abs(iLength - iWorkLength) > 20)
            {
                MessageBox.Show("工艺长度不能与长度大于20mm。");
                return;
            }
            #region 规格配型验证
            int length = 0;//锁边配型长度；
            int width = 0;//锁边配型宽度；
            int hight = 0;//锁边配型高度；
            // A length that is not an integer becomes -1, so the length > 0 checks below fail.
            // Width and height that are blank or not integers fall back to 50 and 55, which meet
            // the widest rule. For example, a blank width gives 50 and passes width >= 50.
            length = int.TryParse(txtLength.Text, out length) ? length : -1;
            width = int.TryParse(txtWidth.Text, out width) ? width : 50;
            hight = int.TryParse(txtHight.Text, out hight) ? hight : 55;

            // Only the third character of the part text chooses the rule. An item needs at least
            // three characters, or Substring throws.
            string shapeType = this.cmbPartName.SelectedItem.ToString().Substring(2, 1);
            switch (shapeType)
            {
                case "A"://矩形上边
                case "O"://定位槽
                case "R"://矩形右边
                case "Z"://住宅轱辘锁
                case "S"://超竖料                
                case "L"://矩形左边
                case "o"://平板横料
                case "d1":
                case "c"://单动锁
                case "B"://弯弧锁孔
                case "cc"://老式插锁
                case "I"://锁孔开到
                case "C"://船型锁孔		      
                case "T"://TY锁孔		      
                case "H"://快装互锁 
                case "i"://普通船型锁孔  
                case "P":
                    // Shapes in this group need a positive length, a width of at least 50 and a
                    // height of at least 55. For example, a height of 45 fails here, but the same
                    // height passes for "J" or "z", whose minimum is 40.
                    if (length > 0 && width >= 50 && hight >= 55)
                        break;
                    else
                    {
                        UIManager.ShowError("锁边规格配型错误。", "");
                        return;
                    }
                case "J":
                case "z":
                    if (length > 0 && width >= 50 && hight >= 40)
                        break;
                    else
                    {
                        UIManager.ShowError("锁边规格配型错误。", "");
                        return;
                    }
                // "d" and "D" check only the width, so any length or height passes.
                case "d"://矩形下边
                case "D"://矩形上下边
                    if (width >= 50)
                        break;
                    else
                    {
                        UIManager.ShowError("锁边规格配型错误。", "");
                        return;
                    }
                // A shape letter that matches none of the cases is rejected.
                default:
                    {
                        UIManager.ShowError("锁边规格配型错误。", "");
                        return;
                    }
            }
            #endregion
            // For a new record, the grid's first 10000 rows are searched for the same alias, with
            // apostrophes doubled for the filter expression. A match leaves FanlockCode empty, and
            // the save stops at the empty check below.
            if (iEditID == -1)
            {
                FanlockCode = "";
                DataRow[] drs = ((System.Data.DataTable)listFanLock_q.Model.Select(1, 10000)).Select("LOCKALIAS='" + txtPartName.Text.Replace("'", "''") + "'");
                if (drs.Length <= 0)
                {
                    ModuleService _msService = new ModuleService(this);
                    // A database-generated GUID with 'L' added is used only as the go-ahead for a
                    // new save.
                    FanlockCode = _msService.ExecDataTable("select SYS_GUID()").Rows[0][0].ToString();//锁边料编码
                    FanlockCode += 'L';
                }
            }
            else
            {
                // For an edit, the code read when a list row was chosen for editing or deletion is
                // reused. If no such read happened, it is still the empty initial value and the save returns
                // early.
                FanlockCode = _editFanlockCode;
            }
            if (FanlockCode == "") return;


            // For the six listed parts, when the direction has no SelectedValue, the direction is
            // chosen by position. The part at index 2 selects direction index 3.
            if (((cmbPartName.SelectedItem.ToString() == "LH33") || (cmbPartName.SelectedItem.ToString() == "LH29") || (cmbPartName.SelectedItem.ToString() == "LH30") || (cmbPartName.SelectedItem.ToString() == "LH31") || (cmbPartName.SelectedItem.ToString() == "LH32") || (cmbPartName.SelectedItem.ToString() == "LH34")) && cmbDirection.SelectedValue == null)
            {
                cmbDirection.SelectedIndex = cmbPartName.SelectedIndex + 1;
            }

            // The count is 2 only when the numeric box shows exactly "2". Any other value, such as
            // 3, is saved as 1.
            int count = (nudCount.Value.ToString().Trim() == "2") ? 2 : 1;
            object obj = cmbDirection.SelectedValue != null ? cmbDirection.SelectedValue : cmbDirection.SelectedItem;
            String sLockDirection = "";
            if (obj != null && obj.ToString() != "")
            {
                sLockDirection = CommFun.ChkNullString(((enFanLockDirection)Enum.Parse(typeof
                    (enFanLockDirection), obj.ToString())));
            }

            DoorFanLock modleL = new DoorFanLock();
            SquareFanLock se = new SquareFanLock();
            frmWPFrameLock fwf = new frmWPFrameLock();

            // Each single side, and the top-and-bottom case, builds the preview shape from the
            // part text. Any other direction, such as an empty one, keeps the blank SquareFanLock
            // created above.
            if (sLockDirection == "上边" || sLockDirection == "下边" || sLockDirection == "左边" || sLockDirection == "右边")
            {
                se = new MiddleLockBuilder().Build(cmbPartName.SelectedItem.ToString());
                se.LockDirection = sLockDirection != null ? (enFanLockDirection)Enum.Parse(typeof
                   (enFanLockDirection), sLockDirection) : enFanLockDirection.上边;
            }
            else if (sLockDirection == "上下边")
            {
                se = new MiddleLockBuilder().Build(cmbPartName.SelectedItem.ToString());
                se.LockDirection = enFanLockDirection.上下边;
                fwf.Show();
            }
            se.FanLockCount = (string)se._FaeLock == fwf.ToString() ? 2 : 1;

            DoorFanLock fanL = new DoorFanLock();

            // Both lock offsets start at 0. The switches below overwrite them only for the listed
            // enum values, so any other value stays 0.
            fanL.FIRSTFANLOCK = 0;
            fanL.SECONDFANLOCK = 0;
            String shape = this.cmbPartName.SelectedItem.ToString().Substring(2, 1);
            fanL.LOCKSHAPE = (int)CutLock.str2shape(shape);
            fanL.LOCKTHUMB = cmbPartName.SelectedItem.ToString();
            // int.Parse is safe here because the work length already passed TryParse above. The
            // same holds for the length two lines further down.
            fanL.wpLockWidth = int.Parse(txt_WorkLength.Text);
            fanL.FANLOCKCOUNT = count;
            fanL.LOCKDIRECTION = sLockDirection;
            fanL.ADDITIONPART1 = 0;
            fanL.ADDITIONPART2 = 0;

            fanL.LOCKALIAS = txtPartName.Text;
            fanL.PARTID = txt_PartId.Text;
            fanL.LOCKLENGTH = int.Parse(txtLength.Text);
            fanL.LOCKWIDTH = width;
            fanL.LOCKHEIGHT = hight;
            fanL.EXPLAIN = txtExplain.Text;

            modleL.DOORFANLOCKGUID = iEditID.ToString();


            // Maps the upper lock enum to its numeric offset, for example 锁边33 to 33.
            switch ((fwf).doorFanLock1.FirstFanLock)
            {
                case enUpperLock.锁边0: fanL.FIRSTFANLOCK = 0; break;
                case enUpperLock.锁边25: fanL.FIRSTFANLOCK = 25; break;
                case enUpperLock.锁边30: fanL.FIRSTFANLOCK = 30; break;
                case enUpperLock.锁边33: fanL.FIRSTFANLOCK = 33; break;
                case enUpperLock.锁边36: fanL.FIRSTFANLOCK = 36; break;
                case enUpperLock.锁边54: fanL.FIRSTFANLOCK = 54; break;
            }
            // The bottom lock enum has fewer cases than the upper one. Values not listed leave
            // SECONDFANLOCK at 0.
            switch ((fwf).doorFanLock1.SecondFanLock)
            {
                case enBottomLock.锁边0: fanL.SECONDFANLOCK = 0; break;
                case enBottomLock.锁边25: fanL.SECONDFANLOCK = 25; break;
                case enBottomLock.锁边33: fanL.SECONDFANLOCK = 33; break;
                case enBottomLock.锁边54: fanL.SECONDFANLOCK = 54; break;
            }
            // The creation time comes from UnitUtils.GetSysDatetime, in the 24-hour yyyy-MM-dd
            // HH:mm:ss form.
            fanL.CREATEDATE = UnitUtils.GetSysDatetime().ToString("yyyy-MM-dd HH:mm:ss");

            // iEditID is -1 when nothing is being edited. Any other value is the record id, set
            // on double-click, and that id is used here as the update key.
            if (iEditID == -1)
            {
                ModuleService _msService = new ModuleService(this);
                _msService.AddData(fanL);
            }
            else
            {
                // An update replaces the model's conditions with a single key match on the edited
                // id, so only that record is changed.
                fanL.DOORFANLOCKGUID = iEditID.ToString();
                fanL.CleanCondition();
                fanL.AcceptCondition("DOORFANLOCKGUID=" + iEditID.ToString());
                fanL.bUpdated = true;
                EditDataCenter.SaveChangeDataTable(fanL);
            }

            //刷新图片
            se.LockOneShape = (int)CutLock.str2shape(shape);
            // An empty file name from UpdateLockPartPic ends the save before the grid refresh.
            // Otherwise the preview is loaded from frmLock.png in the temp folder.
            String strFileName = UpdateLockPartPic(se);
            if (strFileName.Length == 0)
            {
                MessageBox.Show("无法找到文件" + strFileName);
                return;
            }
            else
            {
                pictureBox1.Image = Image.FromFile(System.IO.Path.GetTempPath() + "\\frmLock.png");
            }
            //刷新
            isUpDate = true;
            // The grid is reloaded with the current part and count filter, so a new or changed row
            // appears at once.
            UpDataView();
        }

        /// <summary>
        /// Deletes every record whose doorfanlockcode matches the focused grid row, with
        /// apostrophes doubled. Nothing happens when no row is selected.
        /// </summary>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            if (listFanLock_q.SelectCount > 0)
            {
                // This code is also kept in _editFanlockCode, which a later save in edit mode
                // reads.
                _editFanlockCode = listFanLock_q.FocusedRow["DOORFANLOCKCODE"].ToString();

                DoorFanLock modleL = new DoorFanLock();
                modleL.DOORFANLOCKGUID = iEditID.ToString();
                modleL.CleanCondition();
                // The conditions are cleared first, so only the code decides which records are
                // deleted. The GUID set just above does not narrow it.
                modleL.AcceptCondition("and doorfanlockcode='" + _editFanlockCode.Replace("'", "''") + "'");
                EditDataCenter.SaveDeleteDataTable(modleL);
                isUpDate = true;
                UpDataView();
            }
        }

        /// <summary>
        /// Enables the inputs, enters edit mode for the clicked row and copies its fields into the
        /// inputs. Any exception is shown in full and leaves the method.
        /// </summary>
        private void OnListDoubleClick(object sender, EventArgs e)
        {
            if (listFanLock_q.Model.CurrentRow != null)
            {
                try
                {
                    ResetInput(true);
                    // The record id of the row is stored; -1 means no edit.
                    iEditID = Convert.ToInt32(listFanLock_q.Model.CurrentRow["DOORFANLOCKGUID"]);
                    DataRow dr = listFanLock_q.Model.CurrentRow;
                    // The row's code is kept so that OnSaveClick can reuse it as the edit
                    // go-ahead.
                    _editFanlockCode = dr["DOORFANLOCKCODE"].ToString();
                    txtPartName.Text = dr["LOCKALIAS"].ToString();
                    txt_PartId.Text = dr["PARTID"].ToString();
                    txtLength.Text = dr["LOCKLENGTH"].ToString();
                    txtWidth.Text = dr["LOCKWIDTH"].ToString();
                    txt_WorkLength.Text = dr["wplocklength"].ToString();
                    txtHight.Text = dr["LOCKHEIGHT"].ToString();
                    // The direction is matched by its text, so it is selected only if that text is
                    // already among the direction items.
                    cmbDirection.SelectedItem = dr["LOCKDIRECTION"].ToString();
                    txtExplain.Text = dr["EXPLAIN"].ToString();
                    upDataLockImage();//刷新
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    return;
                }
            }
        }

        /// <summary>
        /// The direction list is rebuilt each time it drops down, so it always reflects the
        /// selected part and the current grid rows.
        /// </summary>
        private void OnDirectionDropDown(object sender, EventArgs e)
        {
            setCmbDirection();
        }
        #endregion
        #region 活动
        /// <summary>
        /// Fills the inputs from the first td_doorfanlock row whose HD contains the logic code of
        /// the selected part. When no row matches, the inputs are cleared. Either way the preview
        /// is redrawn.
        /// </summary>
        private void OnGetDefaultClick(object sender, EventArgs e)
        {
            if (cmbPartName.SelectedItem == null) return;
            string strShapeDesc = cmbPartName.SelectedItem.ToString();

            if (strShapeDesc == null || strShapeDesc.Length <= 0) return;

            ModuleService _msService = new ModuleService(this);
            //生产锁型代码
            string strShape =
                _msService.ExecDataTable("select b.logiccode from td_dooraltergroup a,td_dooralterlogic b where a.alterkind=b.alterkind and b.logicdesc='" + strShapeDesc.Replace("'", "''") + "'").Rows[0][0].ToString();

            // The logic code is read from the first row of the lookup that joins td_dooraltergroup
            // to td_dooralterlogic on alterkind, matched on the part's description.
            if (strShape == null || strShape.Length <= 0) return;

            // The direction is cleared before the query is built, so the LockDirection filter
            // below is used only when SelectedValue is still set after this.
            cmbDirection.SelectedItem = "";
            // instr(...)>0 matches any HD that contains the code anywhere in it, not only an exact
            // match.
            string sql = "select * from td_doorfanlock where instr(HD,'" + strShape.Replace("'", "''") + "')>0";
            if (cmbDirection.SelectedValue != null)
            {
                sql = "select * from td_doorfanlock where instr(HD,'" + strShape.Replace("'", "''") + "')>0 and LockDirection='" + Convert.ToString(cmbDirection.SelectedValue).Replace("'", "''") + "'";
            }

            DataTable dt = _msService.ExecDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                txtPartName.Text = dr["LOCKALIAS"].ToString();
                txt_PartId.Text = dr["PARTID"].ToString();
                txtLength.Text = dr["LOCKLENGTH"].ToString();
                txtWidth.Text = dr["LOCKWIDTH"].ToString();
                txt_WorkLength.Text = dr["wplocklength"].ToString();
                txtHight.Text = dr["LOCKHEIGHT"].ToString();
                cmbDirection.SelectedItem = dr["LOCKDIRECTION"].ToString();
                txtExplain.Text = dr["EXPLAIN"].ToString();
                upDataLockImage();//刷新
            }
            else
            {
                txtPartName.Text = "";
                txt_PartId.Text = "";
                txtLength.Text = "";
                txtWidth.Text = "";
                txt_WorkLength.Text = "";
                txtHight.Text = "";
                cmbDirection.SelectedItem = "";
                txtExplain.Text = "";
                upDataLockImage();//刷新
            }

        }
        /// <summary>
        /// Redraws the preview on every input change, so each keystroke in the size boxes updates
        /// the pictures.
        /// </summary>
        private void OnInputChanged(object sender, EventArgs e)
        {
            upDataLockImage();
        }
        #endregion
        #region  方法
        /// <summary>
        /// Inserts a record directly with SQL. Its values come from the inputs, and apostrophes in
        /// text are doubled.
        /// </summary>
        private void InsertFanLock(string code)
        {
            ModuleService _msService = new ModuleService(this);
            // The new key is max(doorfanlockguid)+1, or 1 on an empty table. Two saves running at
            // the same time could read the same value.
            int iID =
               int.Parse(_msService.ExecDataTable("select nvl(max(doorfanlockguid),0)+1 from td_doorfanlock").Rows[0][0].ToString());
            string sql = "insert into td_doorfanlock(doorfanlockguid, " +
                     "fanlockcount, hd, lockalias, partid, LOCKSHAPE, LOCKHEIGHT, LOCKWIDTH, LOCKLENGTH, LOCKDIRECTION, FIRSTFANLOCK, SECONDFANLOCK, ADDITIONPART1, properties, INSERTUSER, CREATEDATE, MODIFYUSER, MODIFYDATE, Explain, isdefault, wpLockWidth, savemode) " +
                     "values(" + iID + ",'" + m_FanlCount + "','" + Convert.ToString(cmbPartName.SelectedItem).Replace("'", "''") + "','" + txtPartName.Text.Replace("'", "''") + "','" + txt_PartId.Text.Replace("'", "''") + "'," + ZalveZa.DoorDesign.CutLock.str2shape(cmbPartName.SelectedItem.ToString().Substring(2, 1)) + "," +
                     int.Parse(txtHight.Text) + "," + int.Parse(txtWidth.Text) + "," + int.Parse(txtLength.Text) + ",'" + Convert.ToString(cmbDirection.SelectedValue ?? cmbDirection.SelectedItem).Replace("'", "''") +
                      "',0,0,0,0,'user01','" + UnitUtils.GetSysDatetime().ToString("yyyy-MM-dd HH:mm:ss") + "','','" + UnitUtils.GetSysDatetime().ToString("yyyy-MM-dd HH:mm:ss") + "','" + txtExplain.Text.Replace("'", "''") + "',0," + int.Parse(txt_WorkLength.Text) + ",0)";
            // When isLogic is set, the SQL is not run here. It is wrapped in a
            // DesignLogDoorFanLock and sent over Messenger with the new id, followed by a close
            // message. Otherwise it runs now and the page status is set to enabled.
            if (isLogic)
            {
                ZalveZa.DoorDesign.DesignLogDoorFanLock log = new ZalveZa.DoorDesign.DesignLogDoorFanLock(sql, iID,
                    int.Parse(txtWidth.Text), txtLength.Text);
                Messenger.Default.Send<ZalveZa.DoorDesign.DesignLogDoorFanLock>
                    (log, "DoorFanlockAdd", SendObject.SendStyle.Widget);
                Messenger.Default.Send<frmWPFrameLockConfig_q_closeForm>(new frmWPFrameLockConfig_q_closeForm(), SendObject.SendStyle.Widget);
            }
            else
            {
                _msService.ExecDataTable(sql);
                UIManager.ShowStatu(this.ProxyGuid, UIStatus.Enabled);
            }
        }
        /// <summary>
        /// Builds a SquareFanLock from the selected part and the size inputs, then draws its front
        /// and side previews into the two picture boxes. It returns early when no logic code is
        /// found.
        /// </summary>
        void upDataLockImage()
        {
            string strShape = "";
            string strShapeDesc = "";
            if (cmbPartName.SelectedItem != null)
            {
                strShapeDesc = cmbPartName.SelectedItem.ToString();
                if (strShapeDesc == null || strShapeDesc.Length <= 0) return;

                ModuleService _msService = new ModuleService(this);
                //生产锁型代码
                strShape =
                    _msService.ExecDataTable("select b.logiccode from td_dooraltergroup a,td_dooralterlogic b where a.alterkind=b.alterkind and b.logicdesc='" + strShapeDesc.Replace("'", "''") + "'").Rows[0][0].ToString();

                if (strShape == null || strShape.Length <= 0) return;


                SquareFanLock sl = new SquareFanLock();
                frmWPFrameLock fwf = new frmWPFrameLock();


                sl = new MiddleLockBuilder().Build(this.cmbPartName.SelectedItem.ToString());

                sl.FanLockCount = (string)sl._FaeLock == fwf.ToString() ? 2 : 1;
                // A blank box gives 0. Any other text is converted with Get<int>.
                sl.LockLength = txtLength.Text == "" ? 0 : this.txtLength.Text.Get<int>();
                sl.LockWidth = txtWidth.Text == "" ? 0 : this.txtWidth.Text.Get<int>();
                sl.LockHeight = txtHight.Text == "" ? 0 : this.txtHight.Text.Get<int>();
                sl.wploclength = this.txt_WorkLength.Text == "" ? 0 : this.txt_WorkLength.Text.Get<int>();

                isLogic = false;
                // Codes that start with "SH", "OH" or "QH" always use shape 23. Other codes use
                // the shape of their third character, so a code must have at least three
                // characters.
                if (strShape.Substring(0, 2) == "SH" || strShape.Substring(0, 2) == "OH" || strShape.Substring(0, 2) == "QH")
                {
                    sl.LockOneShape = 23;
                }
                else
                {
                    sl.LockOneShape = (int)ZalveZa.DoorDesign.CutLock.str2shape(strShape.Substring(2, 1));
                }

                // The direction text sets the enum. Empty text clears strShape, and any unknown
                // text falls back to 上边.
                if ((cmbDirection.SelectedValue ?? cmbDirection.SelectedItem) != null && (cmbDirection.SelectedValue ?? cmbDirection.SelectedItem).ToString() != "")
                {
                    switch ((cmbDirection.SelectedValue ?? cmbDirection.SelectedItem).ToString())
                    {
                        case "上边": sl.LockDirection = enFanLockDirection.上边; break;
                        case "下边": sl.LockDirection = enFanLockDirection.下边; break;
                        case "上下边": sl.LockDirection = enFanLockDirection.上下边; break;
                        case "左边": sl.LockDirection = enFanLockDirection.左边; break;
                        case "右边": sl.LockDirection = enFanLockDirection.右边; break;
                        case "": strShape = ""; break;
                        default: sl.LockDirection = enFanLockDirection.上边; break;

                    }
                }
                if (sl != null)
                {
                    // Each bitmap is saved as PNG to a memory stream, which is rewound to position
                    // 0 before Image.FromStream reads it.
                    Bitmap bitmap = sl.DrawWPLock();
                    if (bitmap != null)
                    {
                        System.IO.Stream getStream = new MemoryStream();
                        bitmap.Save(getStream, System.Drawing.Imaging.ImageFormat.Png);
                        getStream.Position = 0;
                        pichorizontalBar.Image = System.Drawing.Image.FromStream(getStream);
                    }
                }


                if (sl != null)
                {
                    Bitmap bitmap = sl.DrawSideWPLock();
                    if (bitmap != null)
                    {
                        System.IO.Stream getStream = new MemoryStream();
                        bitmap.Save(getStream, System.Drawing.Imaging.ImageFormat.Png);
                        getStream.Position = 0;
                        picverticalBar.Image = System.Drawing.Image.FromStream(getStream);
                    }
                }


                // Also run so that the part picture is updated; the returned file name is not
                // checked here.
                String ss = UpdateLockPartPic(sl);
            }

        }
        /// <summary>
        /// Rebuilds the direction list from the grid rows that have the same shape as the selected
        /// part. A part must be selected first.
        /// </summary>
        void setCmbDirection()
        {
            if (cmbPartName.SelectedItem == null)
            {
                MessageBox.Show("请选择锁边零件名称。");
                cmbPartName.Focus();
                return;
            }

            // First it checks that at least one of the first 10000 grid rows has this shape. If
            // none does, a message is shown and the old list is kept.
            DataRow[] drs = ((System.Data.DataTable)listFanLock_q.Model.Select(1,10000) ).Select("LOCKSHAPE='" +
                CutLock.str2shape(this.cmbPartName.SelectedItem.ToString().Substring(2, 1)) + "'");
            if (drs.Length <= 0)
            {
                MessageBox.Show("无锁边方向，请核实锁边零件编辑。");
                return;
            }
            cmbDirection.Items.Clear();
            // Each matching row adds its direction, so two rows with the same direction add it
            // twice. Rows whose LOCKSHAPE does not parse as an integer are skipped by the catch.
            foreach (DataRow dr in ((System.Data.DataTable)listFanLock_q.Model.Select(1, 10000)).Rows)
            {
                try
                {
                    if ((int.Parse(dr["LOCKSHAPE"].ToString()) == (int)CutLock.str2shape(
                        this.cmbPartName.SelectedItem.ToString().Substring(2, 1))))
                    {
                        cmbDirection.Items.Add(dr["LOCKDIRECTION"]);

                    }
                }
                catch { }
            }
            // The first direction is selected so that a save has a direction to use.
            if (cmbDirection.Items != null && cmbDirection.Items.Count > 0)
                cmbDirection.SelectedIndex = 0;
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        void UpDataView()
        {
            if (theEditModleL == null) theEditModleL = new DoorFanLock();
            // The conditions of the model are cleared and rebuilt at each refresh. SelectedItem
            // must be set, or this throws.
            theEditModleL.CleanCondition();
            theEditModleL.AcceptCondition("1=1 and HD = '" + cmbPartName.SelectedItem.ToString().Replace("'", "''") + "'");
            theEditModleL.SetLogicChanged();
            // With count 1, the grid shows rows where FANLOCKCOUNT is not 2. With count 2, it
            // shows only rows equal to 2. Any other count adds no filter.
            switch (m_FanlCount)
            {
                case 1:
                    theEditModleL.AcceptCondition(" and FANLOCKCOUNT <> 2");
                    break;
                case 2:
                    theEditModleL.AcceptCondition(" and FANLOCKCOUNT = 2");
                    break;
            }
            theEditModleL.SetLogicChanged();
            // Assigning the model and calling Refresh reloads the grid with the new conditions.
            listFanLock_q.Model = theEditModleL;
            listFanLock_q.Refresh();
        }

        /// <summary>
        /// 组装锁配型
        /// </summary>
        public void SetFanLock(DoorDesigner designer, DoorFan doorFan)
        {
            m_designer = designer;
            m_doorFan = doorFan;
        }
        /// <summary>
        /// Opens the assignment dialog as a modal window preloaded with the door fan's first lock.
        /// When it closes, the lock is read back into m_doorFan. This happens however the dialog
        /// was closed, and the dialog is then disposed.
        /// </summary>
        void OnAssignClick(object sender, EventArgs e)
        {
            FanLockAssign fa = new FanLockAssign();
            fa.pLockOneShape = m_LockOneShape;
            fa.doorFanLock1.Show(m_doorFan.FanLock1);
            fa.ShowDialog();
            fa.doorFanLock1.Get(out m_doorFan.FanLock1);
            fa.Dispose();
        }
        #endregion


        #region 释放

        /// <summary>
        /// The grid's model and double-click handler are detached before the grid itself is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.listFanLock_q != null)
                {
                    ReleaseList();
                    this.listFanLock_q.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Clearing Model and ItemDoubleClick drops the grid's links to the model and the handler.
        /// </summary>
        private void ReleaseList()
        {
            if (this.listFanLock_q != null)
            {
                this.listFanLock_q.Model = null;
                this.listFanLock_q.ItemDoubleClick = null;
            }
        }

        #endregion
        #region 局部变量
        //外部传入，变更登记自动跳转出口
        public bool isLogic = false;

        /// <summary>
        /// Set to true after each save and delete.
        /// </summary>
        private bool isUpDate = false;

        //锁边配型编号，用户编辑锁边零件时使用
        private string _editFanlockCode = "";
        /// <summary>
        /// Shape passed to FanLockAssign in OnAssignClick.
        /// </summary>
        private int m_LockOneShape = 0;
        #endregion
    }
}

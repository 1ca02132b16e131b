/*
 * Shows a modal progress form while a background thread runs _Operate, and separately builds a
 * per-item produce table for one production task. OnLoad reads the global barcode value, disables
 * the lkbStock link, shows the status label and starts the thread. A timer cycles the status text
 * and closes the form with OK once the thread has stopped, unless lkbStock is visible, in which
 * case the form stays open until that link is clicked and the barcode value is written back to
 * global data. BuildProduceCodeInfo turns each detail row into a produce row with default action
 * values, then writes hinge-hole and physics-face data for it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Threading;

using ZalveZa.UIControl;
using ZalveZa.TD;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.DoorDesign;
using ZalveZa.DoorDesign.Device;
using ZENROVIO.Base;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.WP.Controls.WPMachining
{
    public partial class frmCalPruduceProcess : TSForm
    {
        /// <summary>
        /// Step counter for the status animation: each _timer_Tick raises it to a value from 1 to
        /// 5, and the tick that reaches 5 resets it to 0.
        /// </summary>
        private int _iClickCount = 0;

        /// <summary>
        /// 备料单信息
        /// </summary>
        private Dictionary<long, DataTable> _dictTask;
        /// <summary>
        /// Filled in OnLoad from the global BarCodeMachine entry, and written back there unchanged
        /// when lkbStock is clicked.
        /// </summary>
        private string _strMaterialSN;
        /// <summary>
        /// 帧项ItemNCodeID及对应的备料SN
        /// </summary>
        public Dictionary<string, long> mdicFrameItemNCodeID;

        /// <summary>
        /// Holds a key only while _BuildPhysicsFaceOutputData runs for a detail row:
        /// BuildProduceCodeInfo adds the key just before that call and removes it right after, so
        /// the key is present only during the call.
        /// </summary>
        private Dictionary<string, long> _dicItemIDToMaterialSN;

        /// <summary>
        /// 操作内部名称线程
        /// </summary>
        private Thread _operateThread;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dictTask">备料单信息</param>
        public frmCalPruduceProcess(Dictionary<long, DataTable> dictTask)
        {
            // The designer controls must exist before OnLoad changes lkbStock and lblShow and
            // before _timer_Tick starts running.
            InitializeComponent();

            // The caller's dictionary is stored as given, keyed by long with one DataTable per
            // key.
            _dictTask = dictTask;
        }
        #endregion

        #region OnLoad
        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Runs the base TSForm load logic before this form changes its own controls or starts
            // its worker.
            base.OnLoad(e);

            // The cast assumes the stored global value is a string or null; any other type makes
            // the cast throw an InvalidCastException here.
            _strMaterialSN = (string)GlobalDataOption.Instance.GetGlobalData(GlobalDataOption.BarCodeMachine);

            #region 设置控件及窗体状态
            // The link starts disabled, so it cannot be clicked while the worker runs.
            lkbStock.Enabled = false;
            // The label shows the cycling status text that _timer_Tick writes.
            lblShow.Visible = true;
            #endregion

            #region 开启操作内部名称实物码关系线程
            // _Operate runs off the UI thread so the form keeps painting and the timer keeps
            // ticking while it works.
            _operateThread = new Thread(new ThreadStart(_Operate));
            // As a background thread it does not keep the process alive if the application exits
            // before _Operate returns.
            _operateThread.IsBackground = true;
            // The name identifies this worker in debugger thread lists.
            _operateThread.Name = "frmCalPruduceProcess._Operate";
            // Start comes last, after every field the worker and the timer may read has been set.
            _operateThread.Start();
            #endregion
        }
        #endregion

        /// <summary>
        /// 计时器事件
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            // Raises the counter by one on every tick; the switch below maps the new value to a
            // status line.
            _iClickCount++;

            // Trace: ticks one to five give the values 1, 2, 3, 4 and 5, showing the texts ending
            // in 1 to 5. Case 5 then sets the counter back to 0, so the sixth tick shows the first
            // text again.
            switch (_iClickCount)
            {
                case 1:
                    lblShow.Text = "正在连接服务器线程1。";
                    break;
                case 2:
                    lblShow.Text = "正在连接服务器线程2。";
                    break;
                case 3:
                    lblShow.Text = "正在连接服务器线程3。";
                    break;
                case 4:
                    lblShow.Text = "正在连接服务器线程4。";
                    break;
                case 5:
                    lblShow.Text = "正在连接服务器线程5。";
                    // Resetting here limits the counter to the range 0 to 5, so no default case is
                    // needed.
                    _iClickCount = 0;
                    break;
            }

            // With no worker thread there is nothing to wait for, so the timer stops and the form
            // is left as it is.
            if (_operateThread == null)
            {
                _timer.Enabled = false;
                return;
            }

            // ThreadState is a flag set, so the bitwise test is true once the worker has finished
            // normally (Stopped) or was aborted. While it is still running or sleeping, the test
            // is false and the timer keeps ticking.
            if ((_operateThread.ThreadState & (ThreadState.Stopped | ThreadState.Aborted)) != 0)
            {
                // The timer is turned off first so this completion branch runs only once.
                _timer.Enabled = false;

                // A visible link means the user still has a choice to make: only the label is
                // hidden and the form stays open for lkbStock_LinkClicked.
                if (lkbStock.Visible == true)
                {
                    lblShow.Visible = false;
                }
                else
                {
                    // Setting DialogResult on a form shown modally closes it and returns OK to the
                    // caller.
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// 点击实物码事件
        /// </summary>
        private void lkbStock_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Stores the barcode value read in OnLoad back under the same global key before the
            // dialog closes.
            GlobalDataOption.Instance.SetGlobalData(GlobalDataOption.BarCodeMachine, _strMaterialSN);
            // Closes the modal form with OK, the same result the timer sets when the link is not
            // visible.
            DialogResult = DialogResult.OK;
        }

        #region 创建生产码
        /// <summary>
        /// 创建生产码
        /// </summary>
        /// <param name="lProductionTaskNo"></param>
        /// <param name="dtDetailProduceSN"></param>
        public DataTable BuildProduceCodeInfo(long lProductionTaskNo, DataTable dtDetailProduceSN)
        {
            #region 变量声明
            // These locals are declared here and set to defaults below so the finally block can
            // test the three DataViews for null even when a call inside try throws.
            string strItemName;
            string strFactorySeriesID;
            long LItemNCodeID;
            long lDoorStructSeriesID;
            byte[] bWindowSerialize;
            long lInvoiceDetailWPDoorInfoID;
            DataView dvDoorStyleGroup;
            DataView dvDoorStyleMaterial;
            DataView dvDoorStructSeriesCDT;
            #endregion

            #region 读取扩展连接组件数据
            // Reads the extra fitting configuration for the task before any other data is loaded.
            DataTable DtGetOtherFittingConfig = DTOtherFittingConfig(lProductionTaskNo);
            #endregion

            #region 初始化
            strItemName = "";
            strFactorySeriesID = "";
            LItemNCodeID = 0;
            lDoorStructSeriesID = 0;
            bWindowSerialize = null;
            lInvoiceDetailWPDoorInfoID = 0;
            dvDoorStyleGroup = null;
            dvDoorStyleMaterial = null;
            dvDoorStructSeriesCDT = null;
            #endregion

            #region 备料单明细信息
            // 产生一个新表
            DataTable dtProduceInfo = new DataTable("ProduceInfo");
            // The try/finally makes sure the three DataViews are released whether the table is
            // returned or an exception is raised.
            try
            {
                // Supplies the factory series ID, door structure ID, serialized window bytes and
                // door info ID through out parameters. The next steps use the series ID and the
                // door data.
                ReadDoorGlassInfo(lProductionTaskNo, out strFactorySeriesID, out LItemNCodeID, out lDoorStructSeriesID, out bWindowSerialize, out lInvoiceDetailWPDoorInfoID);

                // Each of the three views is built from the same factory series ID, and all three
                // are later passed together to both output builders.
                dvDoorStyleGroup = _AddDoorStyleGroup(strFactorySeriesID);
                dvDoorStyleMaterial = _AddDoorStyleMaterial(strFactorySeriesID);
                dvDoorStructSeriesCDT = _AddDoorStructSeriesCDT(strFactorySeriesID);

                // The DoorPage is built from the task number, the serialized bytes and the door
                // info ID, and is disposed when this block ends. That happens before the finally
                // block and before the caller gets the table.
                using (DoorPage objDoorPage = _RequestDoorPage(lProductionTaskNo, bWindowSerialize, lInvoiceDetailWPDoorInfoID))
                {
                    // Columns without a type are stored as strings. Only Angle, ItemLength,
                    // ItemWidth and Compensate are decimal, and FrameConnectType and
                    // FanConnectType are int.
                    dtProduceInfo.Columns.Add("InvoiceMaterialItemID");  //备料单订单项目号
                    dtProduceInfo.Columns.Add("MaterialName");             //物料名称
                    dtProduceInfo.Columns.Add("SpecMode");             //规格型号
                    dtProduceInfo.Columns.Add("MachiningCenterItemID");  //加工中心内部名称
                    dtProduceInfo.Columns.Add("MachiningCenterItemName");  //加工中心内部名称
                    dtProduceInfo.Columns.Add("WorkbenchID");              //工作台ID
                    dtProduceInfo.Columns.Add("WorkbenchName");            //工作台名称
                    dtProduceInfo.Columns.Add("MaterialSN");               //物料SN
                    dtProduceInfo.Columns.Add("Angle", typeof(decimal));   //角度
                    dtProduceInfo.Columns.Add("ItemLength", typeof(decimal));   //长度
                    dtProduceInfo.Columns.Add("ItemWidth", typeof(decimal));   //宽度
                    dtProduceInfo.Columns.Add("DoorFanNameType");            //名称类型
                    dtProduceInfo.Columns.Add("ItemLocationName");           //位置名称
                    dtProduceInfo.Columns.Add("FrameConnectTypeName");       //连接类型
                    dtProduceInfo.Columns.Add("FrameConnectStatus");              //状态
                    dtProduceInfo.Columns.Add("ProduceControl");           //机械的界面显示
                    // ActionID1 to ActionID32 hold numeric action states, and Action1 to Action32
                    // hold the matching display text with the same index. The loops below always
                    // set both together.
                    dtProduceInfo.Columns.Add("ActionID1");                 //动作1 showID
                    dtProduceInfo.Columns.Add("ActionID2");                 //动作2
                    dtProduceInfo.Columns.Add("ActionID3");                 //动作3
                    dtProduceInfo.Columns.Add("ActionID4");                 //动作4
                    dtProduceInfo.Columns.Add("ActionID5");                 //动作5
                    dtProduceInfo.Columns.Add("ActionID6");                 //动作6
                    dtProduceInfo.Columns.Add("ActionID7");                 //动作7
                    dtProduceInfo.Columns.Add("ActionID8");                 //动作8
                    dtProduceInfo.Columns.Add("ActionID9");                 //动作9
                    dtProduceInfo.Columns.Add("ActionID10");                //动作10
                    dtProduceInfo.Columns.Add("ActionID11");                //动作11
                    dtProduceInfo.Columns.Add("ActionID12");                //动作12
                    dtProduceInfo.Columns.Add("ActionID13");                //动作13
                    dtProduceInfo.Columns.Add("ActionID14");                //动作14
                    dtProduceInfo.Columns.Add("ActionID15");                //动作15
                    dtProduceInfo.Columns.Add("ActionID16");                //动作16
                    dtProduceInfo.Columns.Add("ActionID17");                //动作17
                    dtProduceInfo.Columns.Add("ActionID18");                //动作18
                    dtProduceInfo.Columns.Add("ActionID19");                //动作19
                    dtProduceInfo.Columns.Add("ActionID20");                //动作20
                    dtProduceInfo.Columns.Add("ActionID21");                //动作21
                    dtProduceInfo.Columns.Add("ActionID22");                //动作22
                    dtProduceInfo.Columns.Add("ActionID23");                //动作23
                    dtProduceInfo.Columns.Add("ActionID24");                //动作24
                    dtProduceInfo.Columns.Add("ActionID25");                //动作25
                    dtProduceInfo.Columns.Add("ActionID26");                //动作26
                    dtProduceInfo.Columns.Add("ActionID27");                //动作27
                    dtProduceInfo.Columns.Add("ActionID28");                //动作28
                    dtProduceInfo.Columns.Add("ActionID29");                //动作29
                    dtProduceInfo.Columns.Add("ActionID30");                //动作30
                    dtProduceInfo.Columns.Add("ActionID31");                //动作31
                    dtProduceInfo.Columns.Add("ActionID32");                //动作32
                    dtProduceInfo.Columns.Add("Action1");                   //动作1
                    dtProduceInfo.Columns.Add("Action2");                   //动作2
                    dtProduceInfo.Columns.Add("Action3");                   //动作3
                    dtProduceInfo.Columns.Add("Action4");                   //动作4
                    dtProduceInfo.Columns.Add("Action5");                   //动作5
                    dtProduceInfo.Columns.Add("Action6");                   //动作6
                    dtProduceInfo.Columns.Add("Action7");                   //动作7
                    dtProduceInfo.Columns.Add("Action8");                   //动作8
                    dtProduceInfo.Columns.Add("Action9");                   //动作9
                    dtProduceInfo.Columns.Add("Action10");                  //动作10
                    dtProduceInfo.Columns.Add("Action11");                  //动作11
                    dtProduceInfo.Columns.Add("Action12");                  //动作12
                    dtProduceInfo.Columns.Add("Action13");                  //动作13
                    dtProduceInfo.Columns.Add("Action14");                  //动作14
                    dtProduceInfo.Columns.Add("Action15");                  //动作15
                    dtProduceInfo.Columns.Add("Action16");                  //动作16
                    dtProduceInfo.Columns.Add("Action17");                  //动作17
                    dtProduceInfo.Columns.Add("Action18");                  //动作18
                    dtProduceInfo.Columns.Add("Action19");                  //动作19
                    dtProduceInfo.Columns.Add("Action20");                  //动作20
                    dtProduceInfo.Columns.Add("Action21");                  //动作21
                    dtProduceInfo.Columns.Add("Action22");                  //动作22
                    dtProduceInfo.Columns.Add("Action23");                  //动作23
                    dtProduceInfo.Columns.Add("Action24");                  //动作24
                    dtProduceInfo.Columns.Add("Action25");                  //动作25
                    dtProduceInfo.Columns.Add("Action26");                  //动作26
                    dtProduceInfo.Columns.Add("Action27");                  //动作27
                    dtProduceInfo.Columns.Add("Action28");                  //动作28
                    dtProduceInfo.Columns.Add("Action29");                  //动作29
                    dtProduceInfo.Columns.Add("Action30");                  //动作30
                    dtProduceInfo.Columns.Add("Action31");                  //动作31
                    dtProduceInfo.Columns.Add("Action32");                  //动作32

                    dtProduceInfo.Columns.Add("Compensate", typeof(decimal));           //补偿值
                    // FrameItemNCodeID stays DBNull for every row this method adds. The second
                    // loop acts only on rows where this value is greater than zero.
                    dtProduceInfo.Columns.Add("FrameItemNCodeID");           //型材内部名称
                    dtProduceInfo.Columns.Add("FrameItemName");              //型材名称
                    dtProduceInfo.Columns.Add("FrameMaterialName");          //物料名称
                    dtProduceInfo.Columns.Add("FrameAppType");               //型材程序
                    dtProduceInfo.Columns.Add("PackSN");                     //包装SN
                    dtProduceInfo.Columns.Add("FrameConnectType", typeof(int));   //型材连接类型
                    dtProduceInfo.Columns.Add("FanConnectType", typeof(int));     //门扇连接类型
                    dtProduceInfo.Columns.Add("FrameDistrictType");          //型材所在部明
                    dtProduceInfo.Columns.Add("VarietyName");                //品种名称
                    dtProduceInfo.Columns.Add("WPVarietyTypeID");          //品种类型

                    #region  将明细SN加进去
                    // Each detail row produces one produce row, then its hinge-hole compose data,
                    // then its physics-face data, in that order. The later steps use iMaterialSN
                    // from the first step, and the physics-face step can read the produce rows
                    // already added.
                    for (int i = 0; i < dtDetailProduceSN.Rows.Count; i++)
                    {
                        DataRow dr = dtDetailProduceSN.Rows[i];
                        // wbRow and dr refer to the same detail row. Changes made through wbRow
                        // below, such as ItemMaterialSN and the line group fields, are written
                        // into the caller's dtDetailProduceSN.
                        DataRow wbRow = dtDetailProduceSN.Rows[i];
                        // Starts at 0 and is replaced by _BuildItemMaterialSN. That value is then
                        // used for both the hinge-hole compose step and the physics-face key.
                        int iMaterialSN = 0;

                        // The loop runs only when rows exist, so this test is true on every pass.
                        if (dtDetailProduceSN.Rows.Count > 0)
                        {
                            strItemName = dtDetailProduceSN.Rows[i]["ItemName"].ToString();
                            // Convert.ToInt64 and Convert.ToDecimal throw on DBNull or on text
                            // that is not a number, so each of these detail columns must be filled
                            // for the row to be processed.
                            long lInvoiceMaterialItemID = Convert.ToInt64(dr["InvoiceMaterialItemID"]);
                            int wbID = Convert.ToInt32(dr["WorkbenchID"]);
                            decimal decItemLength = Convert.ToDecimal(dr["ItemLength"]);
                            decimal decItemWidth = Convert.ToDecimal(dr["ItemWidth"]);
                            long lItemLocation = Convert.ToInt64(dr["ItemLocation"]);
                            long lDoorFanNameType = Convert.ToInt64(dr["DoorFanNameType"]);
                            long lFrameStileConnectStatusID = Convert.ToInt64(dr["FrameStileConnectStatusID"]);
                            long lFrameConnectTypeID = Convert.ToInt64(dr["FrameConnectTypeID"]);
                            decimal decAngle = Convert.ToDecimal(dr["Angle"]);
                            // Builds a material SN from the item name and the Door sheet ID. It is
                            // kept in iMaterialSN for the compose and physics-face steps of this
                            // same row.
                            iMaterialSN = _BuildItemMaterialSN(strItemName, CYSAREX.DWPUB.Contants.ItemSheetID.Door);
                            DataRow drRow = dtProduceInfo.NewRow();
                            drRow["InvoiceMaterialItemID"] = lInvoiceMaterialItemID;
                            // MachiningCenterItemID and MaterialSN stay empty here and are not
                            // filled later in this method.
                            drRow["MachiningCenterItemID"] = DBNull.Value;
                            drRow["WorkbenchID"] = wbID;
                            // The workbench name combines the workbench ID with numberCharacter of
                            // that ID.
                            drRow["WorkbenchName"] = wbID + numberCharacter(wbID);
                            drRow["DoorFanNameType"] = lDoorFanNameType;
                            drRow["FrameConnectStatus"] = lFrameStileConnectStatusID;
                            drRow["FrameConnectType"] = lFrameConnectTypeID;
                             drRow["MaterialSN"] = DBNull.Value;
                            drRow["Angle"] = decAngle;
                            drRow["ItemLength"] = decItemLength;
                            drRow["ItemWidth"] = decItemWidth;

                            // Every new row starts with placeholder values: program "未确定",
                            // compensation 0, control 0, and all 32 actions marked Processed.
                            drRow["FrameAppType"] = "未确定";
                            // The double literal is stored in the decimal Compensate column, which
                            // converts it to 0.
                            drRow["Compensate"] = 0.00;
                            // The location code is translated to a display name, while the raw
                            // code is kept only in the detail row.
                            drRow["ItemLocationName"] = _GetItemLocationName(lItemLocation);
                            drRow["ProduceControl"] = 0;
                            // Every ActionID starts as Processed, so an action counts as pending
                            // only if other code changes it later.
                            drRow["ActionID1"] = (int)enActionType.Processed;
                            drRow["ActionID2"] = (int)enActionType.Processed;
                            drRow["ActionID3"] = (int)enActionType.Processed;
                            drRow["ActionID4"] = (int)enActionType.Processed;
                            drRow["ActionID5"] = (int)enActionType.Processed;
                            drRow["ActionID6"] = (int)enActionType.Processed;
                            drRow["ActionID7"] = (int)enActionType.Processed;
                            drRow["ActionID8"] = (int)enActionType.Processed;
                            drRow["ActionID9"] = (int)enActionType.Processed;
                            drRow["ActionID10"] = (int)enActionType.Processed;
                            drRow["ActionID11"] = (int)enActionType.Processed;
                            drRow["ActionID12"] = (int)enActionType.Processed;
                            drRow["ActionID13"] = (int)enActionType.Processed;
                            drRow["ActionID14"] = (int)enActionType.Processed;
                            drRow["ActionID15"] = (int)enActionType.Processed;
                            drRow["ActionID16"] = (int)enActionType.Processed;
                            drRow["ActionID17"] = (int)enActionType.Processed;
                            drRow["ActionID18"] = (int)enActionType.Processed;
                            drRow["ActionID19"] = (int)enActionType.Processed;
                            drRow["ActionID20"] = (int)enActionType.Processed;
                            drRow["ActionID21"] = (int)enActionType.Processed;
                            drRow["ActionID22"] = (int)enActionType.Processed;
                            drRow["ActionID23"] = (int)enActionType.Processed;
                            drRow["ActionID24"] = (int)enActionType.Processed;
                            drRow["ActionID25"] = (int)enActionType.Processed;
                            drRow["ActionID26"] = (int)enActionType.Processed;
                            drRow["ActionID27"] = (int)enActionType.Processed;
                            drRow["ActionID28"] = (int)enActionType.Processed;
                            drRow["ActionID29"] = (int)enActionType.Processed;
                            drRow["ActionID30"] = (int)enActionType.Processed;
                            drRow["ActionID31"] = (int)enActionType.Processed;
                            drRow["ActionID32"] = (int)enActionType.Processed;
                            // Action1 to Action9 use three spaces before 00.00, while Action10 to
                            // Action32 below use two.
                            drRow["Action1"] = "已加工   00.00";
                            drRow["Action2"] = "已加工   00.00";
                            drRow["Action3"] = "已加工   00.00";
                            drRow["Action4"] = "已加工   00.00";
                            drRow["Action5"] = "已加工   00.00";
                            drRow["Action6"] = "已加工   00.00";
                            drRow["Action7"] = "已加工   00.00";
                            drRow["Action8"] = "已加工   00.00";
                            drRow["Action9"] = "已加工   00.00";
                            drRow["Action10"] = "已加工  00.00";
                            drRow["Action11"] = "已加工  00.00";
                            drRow["Action12"] = "已加工  00.00";
                            drRow["Action13"] = "已加工  00.00";
                            drRow["Action14"] = "已加工  00.00";
                            drRow["Action15"] = "已加工  00.00";
                            drRow["Action16"] = "已加工  00.00";
                            drRow["Action17"] = "已加工  00.00";
                            drRow["Action18"] = "已加工  00.00";
                            drRow["Action19"] = "已加工  00.00";
                            drRow["Action20"] = "已加工  00.00";
                            drRow["Action21"] = "已加工  00.00";
                            drRow["Action22"] = "已加工  00.00";
                            drRow["Action23"] = "已加工  00.00";
                            drRow["Action24"] = "已加工  00.00";
                            drRow["Action25"] = "已加工  00.00";
                            drRow["Action26"] = "已加工  00.00";
                            drRow["Action27"] = "已加工  00.00";
                            drRow["Action28"] = "已加工  00.00";
                            drRow["Action29"] = "已加工  00.00";
                            drRow["Action30"] = "已加工  00.00";
                            drRow["Action31"] = "已加工  00.00";
                            drRow["Action32"] = "已加工  00.00";
                            // Frame names are the item name prefixed with "未绑定", and
                            // FrameItemNCodeID stays empty.
                            drRow["FrameMaterialName"] = "未绑定" + strItemName;
                            drRow["FrameItemName"] = "未绑定" + strItemName;
                            // A DBNull FrameItemNCodeID is read as 0 by the duplicate pass, so
                            // that pass leaves this row unchanged.
                            drRow["FrameItemNCodeID"] = DBNull.Value;
                            drRow["VarietyName"] = "";
                            drRow["WPVarietyTypeID"] = DBNull.Value;
                            drRow["FrameDistrictType"] = "";

                            // The row is added before the hinge-hole and physics-face builders
                            // run, because both receive dtProduceInfo and can see this row.
                            dtProduceInfo.Rows.Add(drRow);
                        }
                        #region 物理面开合铰链安装孔信息
                        // 物理面开合铰链安装孔信息
                        int iMaterialSNHingeHoleCompose = _BuildMaterialSNCompose(stPhysicsFaceCode.HingeAddressCode, iMaterialSN);

                        //物理面开合铰链安装孔信息                       
                        byte[] bytHingeHoleCompose = _BuildHingeHoleComposePhysicsFaceOutputData(objDoorPage, dvDoorStyleGroup, dvDoorStyleMaterial, dvDoorStructSeriesCDT, dtDetailProduceSN, dtProduceInfo, wbRow);

                        //插入物理面开合铰链安装孔信息数据表
                        _InsertMaterialSNCompose(iMaterialSNHingeHoleCompose, bytHingeHoleCompose, stPhysicsFaceCode.HingeAddressCode, iMaterialSN);
                        #endregion
                        #region 物理面基本信息
                        // Physics-face step: reads the same detail fields again and registers the
                        // row's material SN in _dicItemIDToMaterialSN for the duration of the
                        // build call.
                        if(dtDetailProduceSN.Rows.Count > 0)
                        {
                            strItemName = dtDetailProduceSN.Rows[i]["ItemName"].ToString();
                            long lInvoiceMaterialItemID = Convert.ToInt64(dr["InvoiceMaterialItemID"]);
                            int wbID = Convert.ToInt32(dr["WorkbenchID"]);
                            decimal decItemLength = Convert.ToDecimal(dr["ItemLength"]);
                            decimal decItemWidth = Convert.ToDecimal(dr["ItemWidth"]);
                            long lItemLocation = Convert.ToInt64(dr["ItemLocation"]);
                            long lDoorFanNameType = Convert.ToInt64(dr["DoorFanNameType"]);
                            long lFrameStileConnectStatusID = Convert.ToInt64(dr["FrameStileConnectStatusID"]);
                            long lFrameConnectTypeID = Convert.ToInt64(dr["FrameConnectTypeID"]);
                            decimal decAngle = Convert.ToDecimal(dr["Angle"]);
                            
                            // Pads the series ID to at least five characters with leading zeros,
                            // for example "12" becomes "00012". The padded value is kept for later
                            // rows, and padding again does not change it.
                            strFactorySeriesID = strFactorySeriesID.PadLeft(5, '0');
                            // ItemMaterialSN is cleared before the build call, so the builder sees
                            // it as DBNull.
                            wbRow["ItemMaterialSN"] = DBNull.Value;
                            // The key is the item ID, then the Door sheet ID as text, then the
                            // padded series ID, then the item name. Dictionary.Add throws
                            // ArgumentException if the same key is already present, for example
                            // when two detail rows share item ID and item name.
                            _dicItemIDToMaterialSN.Add(lInvoiceMaterialItemID + ItemSheetID.Door.ToString() + strFactorySeriesID + wbRow["ItemName"], iMaterialSN);
                            wbRow["LineGroupType"] = DBNull.Value;
                            wbRow["LineGroupIndex"] = DBNull.Value;
                            // Builds the physics-face output for this detail row and returns the
                            // rows it produced; the line group values are read from the first of
                            // them.
                            DataRow[] drs = _BuildPhysicsFaceOutputData(objDoorPage, dvDoorStyleGroup, dvDoorStyleMaterial, dvDoorStructSeriesCDT, dtDetailProduceSN, dtProduceInfo, wbRow);
                            // Clears ItemMaterialSN again after the call, so the detail row keeps
                            // no material SN.
                            wbRow["ItemMaterialSN"] = DBNull.Value;
                            // Removes the key with the same string that was added above, so the
                            // dictionary holds no entry for this row after this step.
                            _dicItemIDToMaterialSN.Remove(lInvoiceMaterialItemID + ItemSheetID.Door.ToString() + strFactorySeriesID + wbRow["ItemName"]);
                            // drs[0] needs at least one returned row; an empty array throws
                            // IndexOutOfRangeException here. The line group type and index of that
                            // first row are copied back into the detail row.
                            wbRow["LineGroupType"] = drs[0]["LineGroupType"];
                            wbRow["LineGroupIndex"] = drs[0]["LineGroupIndex"];

                        }
                        #endregion
                    }
                    #endregion

                    #region 将重复的值都设为已加工
                    // Second pass over the detail rows, run after every produce row exists: some
                    // frame actions are marked Processed again in rows that already carry a frame
                    // ID.
                    for (int i = 0; i < dtDetailProduceSN.Rows.Count; i++)
                    {
                        if (dtDetailProduceSN.Rows.Count > 0)
                        {
                            long lItemLocation = Convert.ToInt64(dtDetailProduceSN.Rows[i]["ItemLocation"]);
                            // Only locations above 30 are checked, and only 31 and 32 lead to
                            // changes below. For example, location 33 passes this test but changes
                            // nothing.
                            if (lItemLocation > 30)
                            {
                                long lDoorFanNameType = Convert.ToInt64(dtDetailProduceSN.Rows[i]["DoorFanNameType"]);
                                // The pass continues only when the door fan name type equals
                                // DoorPublicRule.iIsDoorFanDefineName3.
                                if (lDoorFanNameType == DoorPublicRule.iIsDoorFanDefineName3)
                                {
                                    foreach (DataRow Row in dtProduceInfo.Rows)//判断是否重复添加，若重复将第二次的值  Action1，Action2，设为已加工
                                    {
                                        // The rows created above set FrameItemNCodeID to DBNull.
                                        // Such unbound rows are read as 0, so the checks below
                                        // skip them.
                                        long FrameItemNCodeID = Row["FrameItemNCodeID"] == DBNull.Value ? 0 : Convert.ToInt64(Row["FrameItemNCodeID"]);
                                        // Location 31 marks actions 1, 2, 19 and 20 as Processed,
                                        // with the matching text.
                                        if (FrameItemNCodeID > 0 && lItemLocation == 31)//清除掉的位置中的左右对插接顶部掉
                                        {
                                            Row["ActionID19"] = (int)enActionType.Processed;
                                            Row["ActionID20"] = (int)enActionType.Processed;
                                            Row["ActionID1"] = (int)enActionType.Processed;
                                            Row["ActionID2"] = (int)enActionType.Processed;
                                            Row["Action19"] = "已加工   00.00";
                                            Row["Action20"] = "已加工   00.00";
                                            Row["Action1"] = "已加工   00.00";
                                            Row["Action2"] = "已加工   00.00";
                                        }
                                        // Location 32 marks actions 5, 6, 23 and 24 as Processed,
                                        // with the matching text.
                                        if (FrameItemNCodeID > 0 && lItemLocation == 32)//清除掉的位置中的左右对插接底部掉
                                        {
                                            Row["ActionID23"] = (int)enActionType.Processed;
                                            Row["ActionID24"] = (int)enActionType.Processed;
                                            Row["ActionID5"] = (int)enActionType.Processed;
                                            Row["ActionID6"] = (int)enActionType.Processed;
                                            Row["Action23"] = "已加工   00.00";
                                            Row["Action24"] = "已加工   00.00";
                                            Row["Action5"] = "已加工   00.00";
                                            Row["Action6"] = "已加工   00.00";
                                        }
                                    }

                                }
                            }
                        }
                    }
                    #endregion
                   
                }
                // The finally block below runs before the caller receives the table, and the
                // DoorPage has already been disposed by the using block.
                return dtProduceInfo;
            }
            catch
            {
                // Rethrows the same exception with its stack trace unchanged, after the finally
                // block has cleaned up.
                throw;
            }
            finally
            {
                #region 脏内存回收
                // Each view is checked for null because an exception in ReadDoorGlassInfo or in
                // one of the view builders can leave some views unassigned.
                if (dvDoorStyleGroup != null)
                {
                    // The row filter is cleared before each view is disposed.
                    dvDoorStyleGroup.RowFilter = null;
                    dvDoorStyleGroup.Dispose();
                }
                // Setting the locals to null after disposal means none of the views is used again
                // within this method.
                dvDoorStyleGroup = null;

                if (dvDoorStyleMaterial != null)
                {
                    dvDoorStyleMaterial.RowFilter = null;
                    dvDoorStyleMaterial.Dispose();
                }
                dvDoorStyleMaterial = null;

                if (dvDoorStructSeriesCDT != null)
                {
                    dvDoorStructSeriesCDT.RowFilter = null;
                    dvDoorStructSeriesCDT.Dispose();
                }
                dvDoorStructSeriesCDT = null;
                #endregion
            }
            #endregion
        }
        #endregion
    }
}

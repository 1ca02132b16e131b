/*
 * Loads the parameter configuration rows for a BOM node into the panel's parameter grid, tracks
 * which labels changed, and pushes edited values back through the BOM module. Three entry points,
 * LoadParamForLogic/LoadParamPanel (with core data) and LoadParamPanelEx (without), follow one
 * order: a permission check, choosing a DataView of parameter rows by action code,
 * LoadParamInformation, storing the display class, LoadPanelControl, and finally setting
 * AllowNew/AllowDelete/AllowEdit from the permission result. LoadParamInformation resolves
 * d_dDefaultValueMark, builds the DisplayClass and registers extra editors in
 * tsAssemblyParamControl. DisplayForm is hooked to UserConfirmDelegate; after an edit it saves the
 * values and rebinds the grid to the BOM module's source through GetValueFromLogic. The per-code
 * view cache mdicNCodeClassAndNCode, the reference door row m_drMarkRefDoor and dvBoctlparminfo
 * are shared by all of these paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ParmModule;
using TS.DWPUB.Contants;
using System.Collections;
using ZalveZa.BLSteel;
using ZalveZa.UIBase;
using ZalveZa.SM.ModifyBill;
using System.Threading;

namespace ZalveZa.SM.ParmModule
{   
    /// <summary>
    /// 参数界面(最新原有控件)
    /// </summary>
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        #region 定义事件
        /// <summary>
        /// Raised with the panel itself as sender so a container can re-measure it; the arguments
        /// carry no extra data.
        /// </summary>
        public delegate void TSPanelParmHeightChangedEventHandler(TSBillParmPanelEx sender, EventArgs args);
        public event TSPanelParmHeightChangedEventHandler TSPanelParmHeightChanged;    //自动控制面板高度关联事件
        /// <summary>
        /// Handlers receive the TSDBAction bound to the parameter code whose value changed.
        /// </summary>
        public delegate void ParmValueChangedEventHandler(TSDBAction tsDBAction);
        public event ParmValueChangedEventHandler ParmValueChangedEvent;    //参数界面值改变事件
        /// <summary>
        /// Handlers receive only the new price as a double, with no reference to the panel.
        /// </summary>
        public delegate void ParmAddPriceValueChangedEventHandler(double nPrice);
        public event ParmAddPriceValueChangedEventHandler ParmAddPriceValueChangedEvent;
        public delegate void ParamValueChangeEventHandler(TSBillParmPanelEx sender, ParmValueChangeEventArgs args);
        public event ParamValueChangeEventHandler TSParmValueChangedEvent;    //参数界面值发生改变时,用于将参数值保存在DataRow,为了将参数值传给BOM计算模块

        public event TSParmDataSourceEventHandle TSParmDataSourceEvent;    //订单产品参数界面值改变事件
        #region 门套线
        public event DoorPriceQtyChangedEventHandle TSDoorPriceQtyChangedEvent;
        #endregion
        #region 结构头的门信息参数控件值更改事件
        /// <summary>
        /// This event and the next share one handler type from SLDBAction.IArgs, so a subscriber
        /// can use one method for both.
        /// </summary>
        public event ZalveZa.SLDBAction.IArgs.TSSLDoorStructHeaderParamValueHandler TSSLDoorStructHeaderParamValueChanged;
        public event ZalveZa.SLDBAction.IArgs.TSSLDoorStructHeaderParamValueHandler TSSelectedBOMParmCodeChanged;
        #endregion
        public event TSDesignControlEventHandler TSDesignControlRemoved;
        #endregion

        #region 定义变量
        private bool isLoadEnd = false;//判断是否整体读取完成
        /// <summary>
        /// Starts true; in the shown code it is only cleared, by both core-data load paths, after
        /// loading the ProductBomAttr code.
        /// </summary>
        private bool isNeedCheckBOMDataSource = true;//标识是否需要重新检验参数界面数据源
        /// <summary> 接口返回的输出参数 </summary>
        public StringDict mPageParam;
        private string shouBOMCode = string.Empty;
        /// <summary>
        /// Replaced by every LoadParamInformation call that passes its column check and by
        /// GetValueFromLogic, which points it at the BOM module table's DefaultView; RefreshParam
        /// edits rows through it.
        /// </summary>
        private DataView dvBoctlparminfo;  //用于存储界面参数配置数据
        private Dictionary<string, ITSEditor> tsParamControl;  //参数代码与界面控件对应集合 - 用于从BOM模块赋值参数选择结果（包括常量参数及可改参数），通过标签控制
        private Dictionary<string, Control> tsDisplayControl;  //参数代码与界面控件对应集合 - 用于从BOM模块赋值参数选择结果（包括常量参数及可改参数），通过控件控制
        /// <summary>
        /// May be null, so every use in Refresh_ParameLabel checks it first; entries are removed by
        /// control name, so two controls sharing a name leave together.
        /// </summary>
        private List<Control> labelColorChangeControl; //发生变化的参数染色集合
        /// <summary>
        /// Written by SetEditorMode and passed to LoadPanelControl by both core-data load paths;
        /// LoadParamPanelEx passes m_modeEditor instead.
        /// </summary>
        private EditorMode mMode;//编辑模式 - 用于控制界面控件的可编辑性及可见性（如果不可编辑是否显示）
        /// <summary>
        /// Cleared by SetNomalMode; LoadParamInformation runs the constant-configuration check only
        /// while it is false.
        /// </summary>
        private bool isFirstLoad;//是否第一次加载该界面 - 用于订单产品的第一次载入约束参数的确定
        /// <summary>
        /// Refresh_ParameLabel compares it with -1 and 1. With -1 and IsNeedRefreshSubFlag false
        /// every tracked label turns black; a non-empty hashSetParameCode is tested before the
        /// value 1, so that branch wins whenever both hold.
        /// </summary>
        private int strom_LabelColorIsChanged;//如果isSelectedColorChanged值为1，则梁、段、单体编号所有标签颜色重置为黑色；如果isSelectedColorChanged值为0，则只将相应旗下的梁、段、单体编号及明细参数标签重置为黑色。
        /// <summary>
        /// Refresh_ParameLabel looks for its text form, "True" or "False", inside control names.
        /// </summary>
        private bool FtbLeader;//记录梁编码
        /// <summary>
        /// Set to true only at the end of DisplayForm, and passed to CheckOrderBomAttrConstants
        /// when the constant check runs.
        /// </summary>
        private bool isPanelLoaded;//参数界面是否已加载完成
        private ModifyStatus mModifyStatus;//订单产品BOM修改状态
        private List<string> listBOMCode;  //复制型结构退出目录时的层级信息
        private long m_nFatherID = -1;
        /// <summary>
        /// Created empty in the constructor, so callers can add to it without a null check.
        /// </summary>
        public Dictionary<int, long> DictConstentParm;   //包含型结构参数组装 常量参数的个数和父ｉｄ信息
        private Dictionary<string, ITSEditor> tsAssemblyParamControl;  //包含型结构参数组装的参数代码与界面控件对应集合 - 用于从BOM模块赋值参数选择结果（包括常量参数及可改参数），通过标签控制
        private Dictionary<string, ITSEditor> tsParamOderOberControl;//参数代码与界面控件对应集合 - 用于标识常量控件
        private Dictionary<long, object> m_dictConstParmValue;//定义字典集合用于存放常量参数代码和常量参数的值
        private Dictionary<long, bool> m_dictLabelConstParmValue;//定义字典集合用于存放常量参数代码和常量参数常量参数标签的显示状态
        /// <summary>
        /// Keyed by action code (OrderBomAttr or ProductBomAttr). Each value is a view of the
        /// class's parameter rows sorted by NPriority ascending, or null when no class table was
        /// found; the null entry still creates the key, which the later indexer reads.
        /// </summary>
        public Dictionary<int, DataView> mdicNCodeClassAndNCode;  //记录订单产品和产品的NCODE对应的界面参数配置
        private Panel panel1;
        private System.Windows.Forms.Timer timer1;
        private GroupBox groupBox1;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private LinkLabel linkLabel3;
        private LinkLabel linkLabel4;
        private LinkLabel linkLabel5;
        private LinkLabel linkLabel6;
        private LinkLabel linkLabel7;
        private TSAutoPanel tsAutoPanel1;
        private LinkLabel linkLabel8;
        private Panel panel2;
        private TSAutoParam tsAutoParam1;
        private Label label1;
        private LinkLabel linkLabel9;
        private string strSelectedParmCode;
        private int nSelectedIndex;
        private bool isValueChanging;
        private Dictionary<int, DataTable> dicNCodeTables;
        public TSMovePanel mMPFitting;
        private Dictionary<string, string> dicParmCodeAndCode;  //参数代码及编码值 - 用于界面参数与按钮组件的参数值赋值
        private IContainer components;
        private ComponentResourceManager resources;
        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent runs before the property settings below, which use child members
        /// such as tsDataRelationMember1 and pgBill.
        /// </summary>
        public TSBillParmPanelEx()
        {
            InitializeComponent();
            //属性设置
            this.TSDataRelationMember = tsDataRelationMember1;
            this.AlwaysShowAllControl = true;
            // Attached once per instance, so the handler is not repeated when the panel is loaded
            // again.
            this.BindingContextChanged += new EventHandler(TSBillParmPanelEx_BindingContextChanged);
            #region 包含型结构参数组装
            // The three dictionaries for contained-structure assembly are created here, before any
            // load method can write to them.
            DictConstentParm = new Dictionary<int, long>();
            m_dictConstParmValue = new Dictionary<long, object>();
            m_dictLabelConstParmValue = new Dictionary<long, bool>();
            #endregion
            pgBill.IsAlphaMode = false;
            //增加记录点中的按钮代码值
            mdicNCodeClassAndNCode = new Dictionary<int, DataView>();
        }
        #endregion

        #region 加载过程

        /// <summary>
        /// 视觉逻辑代码加载面板信息
        /// </summary>
        /// <param name="dwCoreData"> 接口为视觉逻辑传入的参数 </param>
        /// <param name="nCode"> 标识视觉逻辑中的点击的NCODE </param>
        public void LoadParamForLogic(DW.IF.TSCommonData dwCoreData, TSRoomParam mRoomParam, int nCode)
        {
            //加载面板信息
            LoadParamPanelForLogic(dwCoreData, mRoomParam, nCode);
            //调整容器大小
            ResizeContainer();
            #region 每次结点改变时控制右侧结点下图片,按钮面板的显示情况
            // After loading and resizing, walks up from the grid's parent while each ancestor is a
            // TSAutoPanel, refreshing each one. It stops after refreshing the first panel that
            // sits in a Panel named "panelControl" or is a TSConfigPanel or TSTableFormPanel, so
            // nested auto panels repaint up to that boundary.
            Control p = this.tsBillParmPlane.Parent;
            while (p is TSAutoPanel)
            {
                p.Refresh();

                if ((p.Parent is Panel && ((Panel)p.Parent).Name == "panelControl") || p is TSConfigPanel || p is TSTableFormPanel)
                    break;
                p = p.Parent;
            }
            #endregion
        }

        #region 加载视觉逻辑代码传入的面板
        /// <summary>
        /// 视觉逻辑代码加载面板信息
        /// </summary>
        /// <param name="dwCoreData"> 接口为视觉逻辑传入的参数 </param>
        /// <param name="nCode"> 标识视觉逻辑中的点击的NCODE </param>
        private void LoadParamPanelForLogic(DW.IF.TSCommonData dwCoreData, TSRoomParam mRoomParam, int nCode)
        {
            // A null core data returns at once, leaving Enabled and the grid exactly as they were.
            if (dwCoreData == null)
                return;
            //授权判断
            this.Enabled = true;
            string err = "";
            // A denied permission shows the warning and disables the panel, but loading still goes
            // on; the grid's read-only flags are set at the end. Without a permission module no
            // check is made here.
            if (dwCoreData.PermModule != null && !dwCoreData.PermModule.CheckPermitByType((int)nCode, out err))
            {
                DisplayMessage(err, ZENROVIO.IF.HintInformationType.warning);
                this.Enabled = false;
            }
            #region 客户端处理相应结点的备注信息和附件信息
            // On the client the remark and attachment of the current node are copied into
            // tsBomInfo1 before the parameters load.
            if (DW.IF.Class.CSetting.bIsClient == true)
            {
                int nLevelIndex = -1;

                // A negative CurrentNodeIndex skips the node lookup, as does an index at or beyond
                // the node view's row count.
                nLevelIndex = dwCoreData.CurrentNodeIndex;

                if (nLevelIndex >= 0)
                {
                    if (dwCoreData.NodeDataSource.Tables[TSAutoDesign.Common.Constants.DATATABLE_NODEDATA].DefaultView.Count > nLevelIndex)
                    {
                        DataView nodeDV = dwCoreData.NodeDataSource.Tables[TSAutoDesign.Common.Constants.DATATABLE_NODEDATA].DefaultView;
                        // The view is sorted by NLEVEL before indexing, so the index is a position
                        // in level order: index 2 selects the row with the third-lowest NLEVEL.
                        nodeDV.Sort = "NLEVEL";
                        DataRow row = nodeDV[nLevelIndex].Row;
                        // Both columns are optional. The remark is passed through
                        // CSetting.GetMemoInfo before it is stored; the attachment is stored as
                        // its plain string.
                        if (row.Table.Columns.Contains(TSAutoDesign.Common.Constants.NODEINFO_COL_SREMARK))
                            tsBomInfo1.mBomRemark = DW.IF.Class.CSetting.GetMemoInfo(row[TSAutoDesign.Common.Constants.NODEINFO_COL_SREMARK].ToString());
                        if (row.Table.Columns.Contains(TSAutoDesign.Common.Constants.NODEINFO_COL_SATTACH))
                            tsBomInfo1.mBomAttach = row[TSAutoDesign.Common.Constants.NODEINFO_COL_SATTACH].ToString();
                    }
                } 
            }
            #endregion
            // With code -1 no reference door is fetched, so m_drMarkRefDoor keeps the row from the
            // previous load. The edit mode returned alongside the row is discarded.
            if (nCode != -1)
            {
                TSDBAction tsDBAction = new TSDBAction(nCode);
                //每次刷新加载界面前获取参考门窗
                EditorMode refeditMode;
                DataRow refrow = tsDBAction.GetMarkRefDoorBuilder(dwCoreData.CurrentBillNCode, dwCoreData.CurrentNodeIndex, out refeditMode);
                m_drMarkRefDoor = refrow;
            }
            # region 记录视觉逻辑代码和生产逻辑代码的NCODE界面参数的绑定关系
            //记录订单产品和产品的NCLASSCODE和对应的NCODE值
            if (nCode == (int)TSAction.OrderBomAttr || nCode == (int)TSAction.ProductBomAttr)
            {
                TSDBAction is_TSDBAction = new TSDBAction((int)nCode);
                // First sight of the code: the class table is queried, and a null result is stored
                // as a null entry so the key exists for the branch selection below.
                if (!mdicNCodeClassAndNCode.ContainsKey((int)nCode))
                {
                    DataTable dt = is_TSDBAction.GetNClassCodeFromClassView((int)nCode, dwCoreData.CurrentBillNCode, dwCoreData.CurrentNodeIndex);
                    if (dt != null)
                    {
                        TSDBProcessor.TSParamInformationSet is_TSParamInformationSet = is_TSDBAction.GetLogicInfomation(dt);
                        // The view has no row filter, covers current rows only and is ordered by
                        // NPriority ascending.
                        mdicNCodeClassAndNCode.Add((int)nCode, new DataView(is_TSParamInformationSet.TSBaoctlparminfo, "", "NPriority ASC", DataViewRowState.CurrentRows));
                    }
                    else
                        mdicNCodeClassAndNCode.Add((int)nCode, null);
                }
                else
                {
                    // The key is known to exist here, so the count test does not block the lookup.
                    // A null entry is queried again for both codes, and an empty view is queried
                    // again only for ProductBomAttr; if the query returns null the old entry
                    // stays.
                    DataView dataview = mdicNCodeClassAndNCode.Count > 0 ? mdicNCodeClassAndNCode[nCode] : null;
                    if (dataview == null || (dataview != null && dataview.Count <= 0 && nCode == (int)TSAction.ProductBomAttr))
                    {
                        DataTable dt = is_TSDBAction.GetNClassCodeFromClassView((int)nCode, dwCoreData.CurrentBillNCode, dwCoreData.CurrentNodeIndex);
                        if (dt != null)
                        {
                            TSDBProcessor.TSParamInformationSet is_TSParamInformationSet = is_TSDBAction.GetLogicInfomation(dt);
                            mdicNCodeClassAndNCode[nCode] = new DataView(is_TSParamInformationSet.TSBaoctlparminfo, "", "NPriority ASC", DataViewRowState.CurrentRows);
                        }
                    }
                }
            }
            # endregion
            // Code 15099 reuses the cached OrderBomAttr view, so an OrderBomAttr load must have
            // created that key first or the indexer throws KeyNotFoundException.
            if (nCode == 15099)
            {
                LoadParamInformation(dwCoreData, (int)nCode, mdicNCodeClassAndNCode[(int)TSAction.OrderBomAttr], mRoomParam);
            }
            else if (nCode == (int)TSAction.ProductMBSupportVisual1 || nCode == (int)TSAction.ProductMBSupportVisual2 || nCode == (int)TSAction.ProductMBSupportVisual3)
            {
                // The three visual codes share whichever view GetViewlogic returns; a null result
                // makes LoadParamInformation return without changing anything.
                LoadParamInformation(dwCoreData, (int)nCode, GetViewlogic(), mRoomParam);
            }
            else if (nCode == (int)TSAction.ProductBomAttr && (mdicNCodeClassAndNCode[(int)TSAction.ProductBomAttr] == null || (mdicNCodeClassAndNCode[(int)TSAction.ProductBomAttr] is DataView && (mdicNCodeClassAndNCode[(int)TSAction.ProductBomAttr] as DataView).Count == 0)))
            {
                // An empty or missing ProductBomAttr view clears the edit flag, so DisplayForm
                // will not save for this load.
                isEdited = false;
                // Core data is passed as null, so the marker comes from the reference door row or
                // tsBomInfo1, and the ordering-state test treats the call as having no core data.
                // A null view makes the call return at once.
                LoadParamInformation(null, (int)nCode, mdicNCodeClassAndNCode[(int)TSAction.ProductBomAttr], mRoomParam);
            }
            else
                LoadParamInformation(dwCoreData, nCode, mRoomParam);
            // Stores the display class under its hash code; when LoadParamInformation returned
            // early this is still the class from the previous load.
            dvTempData.AddItem(m_DefineDisplayClass.GetHashCode(), m_DefineDisplayClass);//存储界面参数配置数据
            tsBillParmPlane.IsSetPropertyDesc = false;
            // Runs after the display class is set, with the current isNeedSave flag and the mode
            // last given to SetEditorMode.
            LoadPanelControl(isNeedSave, mMode);//读取参数值，刷新树，并将树根节点设为初始临时状态
            if (nCode == (int)TSAction.ProductBomAttr)
                isNeedCheckBOMDataSource = false;//标识在下一步执行数据源检查过了，不需要进入DisplayForm函数再次检查，避免出现重复弹出C和I级错误提示
            // DisplayForm is detached before it is added, so repeated loads on the same panel
            // keep a single attachment.
            UserConfirmDelegate -= DisplayForm;
            UserConfirmDelegate += DisplayForm;
            // The permission is checked again and decides the final grid flags, overriding any
            // AllowEdit set inside LoadParamInformation. Without a permission module the else
            // branch runs, so the grid becomes read-only.
            if (dwCoreData.PermModule != null && dwCoreData.PermModule.CheckPermitByType((int)nCode, out err) && tsBillParmPlane.DataView != null)
                tsBillParmPlane.DataView.AllowNew = tsBillParmPlane.DataView.AllowDelete = tsBillParmPlane.DataView.AllowEdit = true;
            else if (tsBillParmPlane.DataView != null)
                tsBillParmPlane.DataView.AllowNew = tsBillParmPlane.DataView.AllowDelete = tsBillParmPlane.DataView.AllowEdit = false;
        }

        #region 获取传入的DataView
        /// <summary>
        /// 28视觉逻辑1  29视觉逻辑2  30视觉逻辑3  如果返回结果不为空，直接返回，若为空，则进行清空操作
        /// </summary>
        /// <returns></returns>
        private DataView GetViewlogic()
        {
            // Returns the first non-null of vlfdv1, vlfdv2 and vlfdv3 in that order, whichever
            // visual code was requested; returns null when all three are null.
            if (vlfdv1 != null)
                return vlfdv1;
            if (vlfdv2 != null)
                return vlfdv2;
            if (vlfdv3 != null)
                return vlfdv3;
            return null;
        }
        #endregion
        #endregion

        #region 作为用户控件加载
        //参数界面加载
        /// <summary>
        /// 作用：加载参数用户界面
        /// </summary>
        /// <param name="dwCoreData">接口DW.IF对象</param>
        /// <param name="nCode">参数界面对底的参数NCODE</param>
        public void LoadParamPanel(DW.IF.TSCommonData dwCoreData, TSRoomParam mRoomParam, int nCode)
        {
            // Follows the same order as LoadParamPanelForLogic, but skips the client remark step
            // and the parent refresh, fetches the reference door even for code -1, and fills the
            // cache only when the key is missing, never refreshing an existing entry.
            if (dwCoreData == null)
                return;
            //授权判断
            this.Enabled = true;
            string err = "";
            if (dwCoreData.PermModule != null && !dwCoreData.PermModule.CheckPermitByType((int)nCode, out err))
            {
                DisplayMessage(err, ZENROVIO.IF.HintInformationType.warning);
                this.Enabled = false;
            }
            // The action object is built from nCode without checking for -1, so the reference door
            // lookup always runs on this path.
            TSDBAction tsDBAction = new TSDBAction(nCode);
            //每次刷新加载界面前获取参考门窗
            EditorMode refeditMode;
            DataRow refrow = tsDBAction.GetMarkRefDoorBuilder(dwCoreData.CurrentBillNCode, dwCoreData.CurrentNodeIndex, out refeditMode);
            m_drMarkRefDoor = refrow;
            # region 记录视觉逻辑和生产逻辑代码的NCODE界面参数的绑定关系
            //记录订单产品和产品的NCLASSCODE和对应的NCODE值
            if (nCode == (int)TSAction.OrderBomAttr || nCode == (int)TSAction.ProductBomAttr)
            {
                // Unlike the visual-logic path, an existing entry is kept even if it is null or
                // empty.
                if (!mdicNCodeClassAndNCode.ContainsKey((int)nCode))
                {
                    TSDBAction is_TSDBAction = new TSDBAction((int)nCode);
                    DataTable dt = is_TSDBAction.GetNClassCodeFromClassView((int)nCode, dwCoreData.CurrentBillNCode, dwCoreData.CurrentNodeIndex);
                    if (dt != null)
                    {
                        TSDBProcessor.TSParamInformationSet is_TSParamInformationSet = is_TSDBAction.GetLogicInfomation(dt);
                        mdicNCodeClassAndNCode.Add((int)nCode, new DataView(is_TSParamInformationSet.TSBaoctlparminfo, "", "NPriority ASC", DataViewRowState.CurrentRows));
                    }
                    else
                        mdicNCodeClassAndNCode.Add((int)nCode, null);
                }
            }
            # endregion
            // Code 15099 needs an OrderBomAttr entry created by an earlier load, or the indexer
            // throws KeyNotFoundException.
            if (nCode == 15099)
            {
                LoadParamInformation(dwCoreData, (int)nCode, mdicNCodeClassAndNCode[(int)TSAction.OrderBomAttr], mRoomParam);
            }
            else if (nCode == (int)TSAction.ProductMBSupportVisual1 || nCode == (int)TSAction.ProductMBSupportVisual2 || nCode == (int)TSAction.ProductMBSupportVisual3)
            {
                LoadParamInformation(dwCoreData, (int)nCode, GetViewlogic(), mRoomParam);
            }
            else if (nCode == (int)TSAction.ProductBomAttr && (mdicNCodeClassAndNCode[(int)TSAction.ProductBomAttr] == null || (mdicNCodeClassAndNCode[(int)TSAction.ProductBomAttr] is DataView && (mdicNCodeClassAndNCode[(int)TSAction.ProductBomAttr] as DataView).Count == 0)))
            {
                isEdited = false;
                LoadParamInformation(null, (int)nCode, mdicNCodeClassAndNCode[(int)TSAction.ProductBomAttr], mRoomParam);
            }
            else
                LoadParamInformation(dwCoreData, nCode, mRoomParam);
            dvTempData.AddItem(m_DefineDisplayClass.GetHashCode(), m_DefineDisplayClass);//存储界面参数配置数据
            tsBillParmPlane.IsSetPropertyDesc = false;
            LoadPanelControl(isNeedSave, mMode);//读取参数值，刷新树，并将树根节点设为初始临时状态
            if (nCode == (int)TSAction.ProductBomAttr)
                isNeedCheckBOMDataSource = false;//标识在下一步执行数据源检查过了，不需要进入DisplayForm函数再次检查，避免出现重复弹出C和I级错误提示
            // Detaching before attaching keeps a single DisplayForm subscription however many
            // times the panel is loaded.
            UserConfirmDelegate -= DisplayForm;
            UserConfirmDelegate += DisplayForm;
            if (dwCoreData.PermModule != null && dwCoreData.PermModule.CheckPermitByType((int)nCode, out err) && tsBillParmPlane.DataView != null)
                tsBillParmPlane.DataView.AllowNew = tsBillParmPlane.DataView.AllowDelete = tsBillParmPlane.DataView.AllowEdit = true;
            else if (tsBillParmPlane.DataView != null)
                tsBillParmPlane.DataView.AllowNew = tsBillParmPlane.DataView.AllowDelete = tsBillParmPlane.DataView.AllowEdit = false;
        }
        #endregion

        #region 无CoreData(如客户端)的情况下进入的参数界面加载
        /// <summary>
        /// 作用：加载参数用户界面
        /// </summary>
        /// <param name="dvSource">界面参数配置数据</param>
        /// <param name="nClassCode">参数界面对底的参数NCODE</param>
        public void LoadParamPanelEx(DataView dvSource, long nClassCode)
        {
            //授权判断
            this.Enabled = true;
            string err = "";
            // Without core data the permission check goes straight through TSBaseFuncs; a denial
            // disables the panel but loading continues.
            if (!TSBaseFuncs.CheckPermitByType((int)(nClassCode), out err))
            {
                DisplayMessage(err, ZENROVIO.IF.HintInformationType.warning);
                this.Enabled = false;
            }
            // Passing no order row means LoadParamInformation makes the grid editable, provided
            // the view has the NDICPARAMCLASSCODE column.
            LoadParamInformation((int)nClassCode, dvSource, null);
            dvTempData.AddItem(m_DefineDisplayClass.GetHashCode(), m_DefineDisplayClass);//存储界面参数配置数据
            // Loads without flagging a save and uses m_modeEditor rather than the mode recorded by
            // SetEditorMode.
            LoadPanelControl(false, m_modeEditor);//读取参数值，刷新树，并将树根节点设为初始临时状态
            // The second permission check sets the final grid flags and overrides the editable
            // state set during loading.
            if (TSBaseFuncs.CheckPermitByType((int)nClassCode, out err) && tsBillParmPlane.DataView != null)
                tsBillParmPlane.DataView.AllowNew = tsBillParmPlane.DataView.AllowDelete = tsBillParmPlane.DataView.AllowEdit = true;
            else if (tsBillParmPlane.DataView != null)
                tsBillParmPlane.DataView.AllowNew = tsBillParmPlane.DataView.AllowDelete = tsBillParmPlane.DataView.AllowEdit = false;
        }

        #endregion
        #endregion

        #region 读取参数公共方法
        /// <summary>
        /// 有CoreData传入的参数界面信息读取
        /// </summary>
        /// <param name="dwCoreData"></param>
        /// <param name="nCode"></param>
        private void LoadParamInformation(DW.IF.TSCommonData dwCoreData, int nCode, TSRoomParam mRoomParam)
        {
            // Null core data does nothing; otherwise the view of all parameter rows for the
            // current bill, node and bill state goes to the four-argument overload.
            if (dwCoreData != null)
            {
                TSDBAction tsDBAction_ = new TSDBAction((int)nCode);
                LoadParamInformation(dwCoreData, nCode, tsDBAction_.GetAllParamInformation(dwCoreData.CurrentBillNCode, dwCoreData.CurrentNodeIndex, dwCoreData.CurrentBillState), mRoomParam);
            }
        }

        /// <summary>
        /// 有CoreData传入的参数界面信息读取
        /// </summary>
        /// <param name="dwCoreData"></param>
        /// <param name="nCode"></param>
        private void LoadParamInformation(DW.IF.TSCommonData dwCoreData, long nCode, DataView dv, TSRoomParam mRoomParam)
        {
            // Views without an NDICPARAMCLASSCODE column are ignored entirely, so dvBoctlparminfo,
            // the display class and the registered editors all keep their previous values.
            if (dv != null && dv.Table != null && dv.Table.Columns.Contains("NDICPARAMCLASSCODE"))
            {
                //需求无关参数显示类型问题
                if (nCode == 10017)
                {
                    // The editor map is cleared before entries are added below, so the later Add
                    // calls cannot hit a duplicate key.
                    tsAssemblyParamControl.Clear();
                    d_dDefaultValueMark = -1;
                    // With no reference door row, the row held by tsBomInfo1 is used in its place.
                    if (m_drMarkRefDoor == null)
                        m_drMarkRefDoor = tsBomInfo1.drBomInfo;
                    if (m_drMarkRefDoor.Table.Columns.Contains("NDICPARAMCLASSCODE"))
                    {
                        d_dDefaultValueMark = TSBaseFuncs.StrOrNumToDouble(m_drMarkRefDoor["NDICPARAMCLASSCODE"]);
                    }
                    // On the client, or without core data, the bom info row's value overrides the
                    // reference door value.
                    if ((DW.IF.Class.CSetting.bIsClient || dwCoreData == null) && tsBomInfo1.drBomInfo != null)
                    {
                        d_dDefaultValueMark = TSBaseFuncs.StrOrNumToDouble(tsBomInfo1.drBomInfo["NDICPARAMCLASSCODE"]);
                    }
                    // A marker still at -1 is resolved by asking the logic processor on a copy of
                    // the table named BAOCTLPARMINFO; the first returned row with NInterfaceCode
                    // '000' supplies it, otherwise the bom info row does.
                    if (d_dDefaultValueMark == -1)
                    {
                        DataTable dtSource = dv.Table.Copy();
                        dtSource.TableName = "BAOCTLPARMINFO";
                        string err = "";
                        dtSource = m_LogicProcessor.GetBillOrderParm(dwCoreData.CurrentRoomNCode, dwCoreData.CurrentCorpNCode, dwCoreData.CurrentBillNCode, dwCoreData.CurrentNodeIndex, dtSource, out err);
                        if (dtSource != null && dtSource.Select("NInterfaceCode='000'").Count() > 0)
                        {
                            DataRow row = dtSource.Select("NInterfaceCode='000'")[0];
                            d_dDefaultValueMark = TSBaseFuncs.StrOrNumToDouble(row["NDICPARAMCLASSCODE"]);
                        }
                        else
                            d_dDefaultValueMark = TSBaseFuncs.StrOrNumToDouble(tsBomInfo1.drBomInfo["NDICPARAMCLASSCODE"]);
                    }
                }
                else
                {
                    // Other codes also clear the editor map and reset the marker to -1 before
                    // resolving it.
                    tsAssemblyParamControl.Clear();
                    d_dDefaultValueMark = -1;
                    // On the client with a bom info row, that row decides the marker and the
                    // interface-code lookup is skipped.
                    if (DW.IF.Class.CSetting.bIsClient && tsBomInfo1.drBomInfo != null)
                    {
                        d_dDefaultValueMark = TSBaseFuncs.StrOrNumToDouble(tsBomInfo1.drBomInfo["NDICPARAMCLASSCODE"]);
                    }
                    else if (new DataView(dv.Table, "NInterfaceCode='000'", "", DataViewRowState.CurrentRows).Count > 0)
                    {
                        // The lookup builds a new view over dv.Table, so dv's own filter and sort
                        // are ignored and the first '000' row of the whole table is used.
                        DataRow row = new DataView(dv.Table, "NInterfaceCode='000'", "", DataViewRowState.CurrentRows)[0].Row;
                        // An empty or "-1" value counts as unset. For example, a '000' row holding
                        // "-1" on the client takes the reference door's value when it has the
                        // column, or else the bom info row's value. When no '000' row exists at
                        // all the marker stays -1.
                        if (Convert.ToString(row["NDICPARAMCLASSCODE"]) == "" || Convert.ToString(row["NDICPARAMCLASSCODE"]) == "-1")
                        {
                            if (DW.IF.Class.CSetting.bIsClient || dwCoreData == null)
                            {
                                if (m_drMarkRefDoor != null && m_drMarkRefDoor.Table.Columns.Contains("NDICPARAMCLASSCODE"))
                                {
                                    d_dDefaultValueMark = TSBaseFuncs.StrOrNumToDouble(m_drMarkRefDoor["NDICPARAMCLASSCODE"]);
                                }
                                else if (tsBomInfo1.drBomInfo.Table.Columns.Contains("NDICPARAMCLASSCODE"))
                                {
                                    d_dDefaultValueMark = TSBaseFuncs.StrOrNumToDouble(tsBomInfo1.drBomInfo["NDICPARAMCLASSCODE"]);
                                }
                            }
                            else
                            {
                                // With core data the logic processor supplies the order's
                                // parameter rows, and the first '000' row among them sets the
                                // marker; if none is returned the marker stays -1.
                                DataTable dtSource = dv.Table.Copy();
                                dtSource.TableName = "BAOCTLPARMINFO";
                                string err = "";
                                dtSource = m_LogicProcessor.GetBillOrderParm(dwCoreData.CurrentRoomNCode, dwCoreData.CurrentCorpNCode, dwCoreData.CurrentBillNCode, dwCoreData.CurrentNodeIndex, dtSource, out err);
                                if (dtSource != null && dtSource.Select("NInterfaceCode='000'").Count() > 0)
                                {
                                    row = dtSource.Select("NInterfaceCode='000'")[0];
                                    d_dDefaultValueMark = TSBaseFuncs.StrOrNumToDouble(row["NDICPARAMCLASSCODE"]);
                                }
                            }
                        }
                        else
                        {
                            d_dDefaultValueMark = TSBaseFuncs.StrOrNumToDouble(row["NDICPARAMCLASSCODE"]);
                        }
                    }
                }
                // The grid's display class is rebuilt from this view, so any later grid refresh
                // shows these rows.
                dvBoctlparminfo = dv;
                m_DefineDisplayClass = new DisplayClass(GetParameterInfoTable(dvBoctlparminfo));
                pgBill.DisplayClass = m_DefineDisplayClass;
                // The material editor is registered only when the BOM class code is positive and
                // the code is none of the three door appearance codes; otherwise any old entry is
                // removed.
                if (tsBomInfo1.dClassCode > 0 && nCode != (int)TSAction.DoorAppearanceClassification && nCode != (int)TSAction.DoorAppearanceClass2 && nCode != (int)TSAction.DoorAppearanceClass3)
                    tsAssemblyParamControl.Add("ClassCode", tsBomInfo1.pboxMaterial);
                else
                    tsAssemblyParamControl.Remove("ClassCode");
                // The craft sheet's text box is registered under the same code rule whenever a
                // craft sheet exists.
                if (tsBomInfo1.mCraftSheet != null && nCode != (int)TSAction.DoorAppearanceClassification && nCode != (int)TSAction.DoorAppearanceClass2 && nCode != (int)TSAction.DoorAppearanceClass3)
                    tsAssemblyParamControl.Add("CraftParmCode", (ITSEditor)tsBomInfo1.mCraftSheet.TreeViewCCTextBox);
                else
                    tsAssemblyParamControl.Remove("CraftParmCode");

                // The editability check runs only with a room parameter, and only when there is no
                // core data or the bill is in the ordering, ordering-examined or ordering-returned
                // state.
                if (mRoomParam != null && (dwCoreData == null || (dwCoreData != null && (dwCoreData.CurrentBillState == TSGlobals.DOORT.Contents.BillStatus.BS_ORDERING.GetHashCode()
                    || dwCoreData.CurrentBillState == TSGlobals.DOORT.Contents.BillStatus.BS_ORDERING_EXAMED.GetHashCode()
                    || dwCoreData.CurrentBillState == TSGlobals.DOORT.Contents.BillStatus.BS_ORDERING_RETURNED.GetHashCode()))))
                {
                    // The constant check is skipped on first load and for the OrderBomAttr and
                    // ProductBomAttr codes, which are made editable instead.
                    if ((!isFirstLoad) && nCode != (int)TSAction.OrderBomAttr && nCode != (int)TSAction.ProductBomAttr)
                    {   //订单产品的独立参数界面首次加载参数界面时需要检查锁定参数快照(新增BOM)或常量参数（用作物料选配）
                        int constantFlag = tsBillParmPlane.CheckOrderBomAttrConstants(tsBomInfo1.nBomNCode, dwCoreData.CurrentBillState, nCode, isPanelLoaded);
                        if (constantFlag == (int)ConstantFlag.Constant)
                        {
                            // Inside this branch the flag equals Constant, so AllowEdit is set to
                            // false and the grid is disabled after the message is shown.
                            tsBillParmPlane.DataView.AllowEdit = (constantFlag != (int)ConstantFlag.Constant);
                            DisplayMessage(TSSMConstants.STR_MODIFYNODE_CONSTANT, ZENROVIO.IF.HintInformationType.info);   //提示信息为“节点常量配置”
                            tsBillParmPlane.pgBill.Enabled = false;//某节点下是常量配置将参数界面设置灰色状态
                        }
                        else
                            tsBillParmPlane.pgBill.Enabled = true; //某节点下不是常量配置将参数界面设置白色可编辑状态
                    }
                    else
                    {
                        // First loads and the two attribute codes leave both the grid view and the
                        // grid control editable.
                        tsBillParmPlane.DataView.AllowEdit = true;
                        tsBillParmPlane.pgBill.Enabled = true;
                    }
                }
                // The MD5 match flag is cleared before LoadNodeInfo reads the node data.
                // Afterwards, when a reference door row exists, only its table's rows whose NCODE
                // equals nCode are copied into dtMarkUpdateDoorLatest.
                isNeedMD5Match = false;
                LoadNodeInfo(nCode);//读取部件信息数据
                //临时参考门的主界面参数保存
                if (m_drMarkRefDoor != null && m_drMarkRefDoor.Table.Columns.Count > 0)
                    dtMarkUpdateDoorLatest = TSDBToClientTable.CreateTable(new DataView(m_drMarkRefDoor.Table, string.Format("NCODE={0}", nCode), "", DataViewRowState.CurrentRows).ToTable());
            }
        }
        /// <summary>
        /// 无CoreData的情况下的参数界面信息读取
        /// </summary>
        /// <param name="nCode"></param>
        private void LoadParamInformation(int nCode, DataView dv, DataRow drOderUseRow)
        {
            // A null view or table does nothing; a view without NDICPARAMCLASSCODE is ignored as
            // well.
            if (dv != null && dv.Table != null)
            {
                if (dv.Table.Columns.Contains("NDICPARAMCLASSCODE"))
                {
                    dvBoctlparminfo = dv ;
                    // The marker is read from Rows[0] of the underlying table rather than from the
                    // view's first row, so the table needs at least one row or an
                    // IndexOutOfRangeException follows.
                    d_dDefaultValueMark = TSBaseFuncs.StrOrNumToDouble(dv.Table.Rows[0]["NDICPARAMCLASSCODE"]);
                    m_DefineDisplayClass = new DisplayClass(GetParameterInfoTable(dvBoctlparminfo));
                    pgBill.DisplayClass = m_DefineDisplayClass;
                    // With an order row that has an NStatus column, the grid is editable only when
                    // the BOM code is -1; any real BOM code makes it read-only.
                    if (drOderUseRow != null && drOderUseRow.Table.Columns["NStatus"] != null)
                    {
                        if (tsBomInfo1.nBomNCode == -1)
                        {
                            tsBillParmPlane.DataView.AllowEdit = true;
                            tsBillParmPlane.pgBill.Enabled = true;

                        }
                        else 
                        {
                            tsBillParmPlane.DataView.AllowEdit = false;
                            tsBillParmPlane.pgBill.Enabled = false;
                        }

                    }
                    else
                    {
                        tsBillParmPlane.DataView.AllowEdit = true;
                        tsBillParmPlane.pgBill.Enabled = true;
                    }
                }
            }
        }
        #endregion

        #region 设置界面作为用户控件的按钮是否显示
        /// <summary>
        /// 设置界面作为用户控件的按钮是否显示
        /// </summary>
        public void SetSMButtonVisible(bool isEnable)
        {
            // Does nothing when the button control is null.
            if (tssmBtn != null)
                tssmBtn.Visible = isEnable;
        }
        #endregion

        #region 根据视觉逻辑绑定窗体显示面板
        //区带原始显示信息的
        public void DisplayForm(TSBillParmPanelEx sender, DW.IF.UserEventArgs args)
        {
            //如果涉及到修改值则不加载界面
            if (args.m_mainState == DW.IF.StateType.Rebuild || args.m_mainState == DW.IF.StateType.ReBuildLeftTree)
                return;
            // 1.1确定是否修改
            if (!isEdited)   //因常量原因而不可修改参数，也认为未修改。
                return;
            // 1.2判断异常是否需要回滚
            if (args.m_mainState == DW.IF.StateType.Nochange)
            {
                // Rebuild, ReBuildLeftTree and Nochange states, and unedited panels, all return
                // before this point, so only edited panels in another state reach the save below.
                return;
            }
            // 1.3判断完参数是否正确配错误跳出 ( 改为直接在方法SaveAllEditValue内部保存时判断，以避免重复解析和提示的问题 )
            // 1.4存储修改的值，如果修改，则重新保存值
            this.Cursor = Cursors.WaitCursor;
            // A failed save does not stop the method: GetValueFromLogic still runs. After a
            // successful save, a pending AbnormalRollback on the parent form is cleared and the
            // method stops without rebinding the grid.
            if (base.SaveAllEditValue())
            {
                // 添加异常回滚（主要是C级错误回滚）
                if ((ParentForm as ITSAutoShow).AbnormalRollback)
                {
                    (ParentForm as ITSAutoShow).AbnormalRollback = false;
                    this.Cursor = Cursors.Default;
                    return;
                }
            }
            //判断是否接收视觉逻辑代码传入的DataView，赋予m_Source
            GetValueFromLogic(args);
            //界面参数加载 -- 方案二
            this.Cursor = Cursors.Default;
            //此状态标识（StateType.RefreshUI）图片按钮界面也刷新
            if (args.m_mainState == DW.IF.StateType.RefreshUI)
            {
                // RefreshUI resets the parent form's cursor and returns before isPanelLoaded is
                // set.
                this.ParentForm.Cursor = Cursors.Default;
                return;
            }
            // Only loads that reach this point mark the panel as loaded;
            // CheckOrderBomAttrConstants receives this flag on later loads.
            isPanelLoaded = true;
            this.ParentForm.Cursor = Cursors.Default;
        }

        #endregion

        #region 刷新边框标签
        /// <summary>
        /// 刷新边框标签
        /// </summary>
        public void Refresh_ParameLabel()
        {
            // Collects the names of controls that leave labelColorChangeControl at the end; a
            // label that is only reset to black without being added here stays tracked.
            HashSet<string> tmpSource = new HashSet<string>();
            // Without a pending sub-refresh and with the marker at -1, the change set and both
            // flags are cleared and every tracked label turns black, but none is removed from the
            // list.
            if (strom_LabelColorIsChanged == -1 && !IsNeedRefreshSubFlag && labelColorChangeControl != null)
            {
                hashSetParameCode = null;
                IsNeedRefreshSubFlag = false;
                IsLoadParentFlag = false;
                foreach (Control control in labelColorChangeControl)
                {
                    control.ForeColor = Color.Black;//发生了修改边框置为红色，未修改边框还原为黑色
                }
            }
            else if (labelColorChangeControl != null && hashSetParameCode != null && hashSetParameCode.Count > 0)
            {
                // Runs whenever tracked labels exist and the change set is not empty, whatever the
                // marker value.
                foreach (Control control in labelColorChangeControl)
                {
                    // A label matches when its Tag is a parameter row whose class-code column
                    // equals the BOM's NCode, or equals the value in column index 5 of the bom
                    // info row.
                    if (control.Tag != null && control.Tag is TSParamInformationSet.TSBaoctlparminfoRow && ((control.Tag as TSParamInformationSet.TSBaoctlparminfoRow)[TSParamInformationSet.TSBaoctlparminfo.SS_DIC_PARAM_CLASS_CODE_COLUMN_NAME].ToString().Equals(tsBomInfo1.nBomNCode.ToString())
                        || control.Tag is ChangeColorRecord || (control.Tag as TSParamInformationSet.TSBaoctlparminfoRow)[TSParamInformationSet.TSBaoctlparminfo.SS_DIC_PARAM_CLASS_CODE_COLUMN_NAME].ToString().Equals((tsBomInfo1.drBomInfo[5]).ToString())))  //第一种情况：如果是本BOM结点的常量参数及可改参数，则改变标签颜色
                    {
                        // During a sub-refresh that is not loading the parent, the label takes the
                        // highlight colour and its Tag becomes the integer 2, so later passes no
                        // longer treat it as a parameter row; its name is recorded for removal.
                        // Otherwise it only turns black.
                        if (IsNeedRefreshSubFlag && !IsLoadParentFlag)
                        {
                            control.ForeColor = color;
                            control.Tag = 2;
                            tmpSource.Add(control.Name);
                        }
                        else
                            control.ForeColor = Color.Black;
                    }
                    else if (cbMergeLike.Checked
                        && (control.Tag is TSParamInformationSet.TSBaoctlparminfoRow && Convert.ToInt32((control.Tag as TSParamInformationSet.TSBaoctlparminfoRow)[TSParamInformationSet.TSBaoctlparminfo.SS_DIC_PARAM_CLASS_CODE_COLUMN_NAME]) == TSGlobals.DOORT.Contents.DictionaryClassCode.DCC_CODITION_PARAM
                        && (tsBomInfo1.nClassCode == tsBomInfo1.nClassCode + tsBomInfo1.pboxMaterial.row.ClassCode + tsBomInfo1.mCraftSheet._Row.NCRAFTGROUPCODE && IsNeedRefreshSubFlag)))  //第二种情况：如果是条件参数，则需要判断是参数界面选择了左右合并　并且节点发生了变化(不考虑选配颜色发生变化的情况)
                    {
                        // Needs the merge box checked and a condition-parameter row. The
                        // class-code test holds only when the material ClassCode and
                        // NCRAFTGROUPCODE add up to zero; for example nClassCode 5 with 0 and 0
                        // gives 5 == 5.
                        control.ForeColor = Color.Black;
                        tmpSource.Add(control.Name);
                        if (control.Tag != null && control.Tag is TSParamInformationSet.TSBaoctlparminfoRow)
                        {
                            // After searching pgBill's control list by name, the control just
                            // before position nControlIndex is also reset and recorded when its
                            // Tag row has the same NCODE, so both controls bound to one parameter
                            // clear together; the index test keeps nControlIndex - 1 valid.
                            ContainsControlPerformSearch("Name", control.Name, pgBill.pgBill.ControlList);
                            if (nControlIndex > 0 && pgBill.pgBill.ControlList.Length > 1)
                            {
                                Control ControlCombine = pgBill.pgBill.ControlList[nControlIndex - 1];
                                if (ControlCombine.Tag != null && ControlCombine.Tag is TSParamInformationSet.TSBaoctlparminfoRow && (ControlCombine.Tag as TSParamInformationSet.TSBaoctlparminfoRow).NCODE == (control.Tag as TSParamInformationSet.TSBaoctlparminfoRow).NCODE)
                                {
                                    ControlCombine.ForeColor = Color.Black;
                                    tmpSource.Add(ControlCombine.Name);
                                }
                            }
                        }
                    }
                }
            }
            else if (strom_LabelColorIsChanged == 1 && labelColorChangeControl != null)
            {
                if (IsNeedRefreshSubFlag && hashSetParameCode != null && hashSetParameCode.Count > 0 &&
                    !(strMark == "G" || strMark == "M"))//项目成型参数颜色处理问题
                {
                    foreach (Control control in labelColorChangeControl)
                    {
                        if (control.Tag != null && control.Tag is TSParamInformationSet.TSBaoctlparminfoRow && control.Name.ToString().Contains(FtbLeader.ToString()))  //第一种情况
                            {
                            control.ForeColor = Color.Black;
                            tmpSource.Add(control.Name);
                            }
                            else if (control.Tag is TSParamInformationSet.TSBaoctlparminfoRow && (Convert.ToInt32((control.Tag as TSParamInformationSet.TSBaoctlparminfoRow)[TSParamInformationSet.TSBaoctlparminfo.SS_DIC_PARAM_CLASS_CODE_COLUMN_NAME])
                                == TSGlobals.DOORT.Contents.DictionaryClassCode.DCC_CODITION_PARAM))  //第二种情况
                            {
                            control.ForeColor = Color.Black;
                            tmpSource.Add(control.Name);
                            ContainsControlPerformSearch("Name", control.Name, pgBill.pgBill.ControlList);
                            if (nControlIndex > 0 && pgBill.pgBill.ControlList.Length > 1)
                            {
                                Control ControlCombine = pgBill.pgBill.ControlList[nControlIndex - 1];
                                if (ControlCombine.Tag != null && ControlCombine.Tag is TSParamInformationSet.TSBaoctlparminfoRow && (ControlCombine.Tag as TSParamInformationSet.TSBaoctlparminfoRow).NCODE == (control.Tag as TSParamInformationSet.TSBaoctlparminfoRow).NCODE)
                                {
                                    ControlCombine.ForeColor = Color.Black;
                                    tmpSource.Add(ControlCombine.Name);
                                }
                            }
                        }
                    }
                }
            }
            // Every recorded name is removed from the list; tmpSource is created at the top of the
            // method, so only the list needs a null check.
            if (tmpSource != null && labelColorChangeControl != null)
            {
                labelColorChangeControl.RemoveAll(x => tmpSource.Contains(x.Name));
            }
        }
        #endregion

        #region 获取BOM传入的DataView
        /// <summary>
        /// 判断是否接收生产逻辑或者BOM计算后传入的值，赋予m_Source
        /// </summary>
        private void GetValueFromLogic(DW.IF.UserEventArgs args)
        {
            // Uses the parent form when it is a TSBOMModule, otherwise walks the Parent chain from
            // it; if none is found the method returns and m_Source and the grid stay unchanged.
            TSBOMModule LogicFormObj;
            if (ParentForm is TSBOMModule)
                LogicFormObj = ParentForm as TSBOMModule;
            else
            {
                Control FormObj = ParentForm;
                while (FormObj != null && !(FormObj is TSBOMModule))
                {
                    FormObj = FormObj.Parent;
                }
                if (FormObj == null || !(FormObj is TSBOMModule))
                    return;
                else
                    LogicFormObj = FormObj as TSBOMModule;
            }
            // Fetched before m_Source is replaced and later passed to
            // GetBalParamNeedDisplaySource.
            DataTable dt = m_LogicProcessor.GetPahsOrder();   //如果节点参数是默认值，但参数数据源dt中TSPHASORDER的NPHASORDER列等于0而非1，调用此方法将其改为1
            // From here on the panel works on the BOM module's own Source object.
            m_Source = LogicFormObj.Source;
            // When the mark is "Y", ISPLANECHANGED is set to "1", but only if the table has that
            // column.
            if (strRefPlaneOrEelevationMark == "Y")
            {
                if (m_Source != null && m_Source.TSBaoctlparminfo is TSParamInformationSet.TSBaoctlparminfoDataTable)
                {
                    if ((m_Source.TSBaoctlparminfo as TSParamInformationSet.TSBaoctlparminfoDataTable).Columns.Contains("ISPLANECHANGED"))
                    {
                        (m_Source.TSBaoctlparminfo as TSParamInformationSet.TSBaoctlparminfoDataTable).ISPLANECHANGED = "1";
                    }
                }
            }
            // A non-null result replaces the parameter table in m_Source; a null result keeps the
            // module's table.
            DataView dvBalparminfo = m_LogicProcessor.GetBalParamNeedDisplaySource(dt);
            if (dvBalparminfo != null)      //如果执行了访问逻辑代码
                m_Source.TSBaoctlparminfo = dvBalparminfo.Table;
            //当重新刷新左边的树的时候将nEditMode设置为0
            if (args.m_mainState == DW.IF.StateType.Rebuild || args.m_mainState == DW.IF.StateType.ReBuildLeftTree)
            {
                // Rebuild states reset the edit mode to 0 before the view is rebound.
                m_Source.m_nEditMode = 0;
            }
            // The grid is rebound to the new table's DefaultView, so assigning DataView redraws
            // the panel.
            dvBoctlparminfo = m_Source.TSBaoctlparminfo.DefaultView;   //在BOM计算模块对节点参数赋值Good参数后必须刷新界面参数设置
            tsBillParmPlane.DataView = dvBoctlparminfo;//数据源改变后刷新界面肯定会乱,所以需要重新画面板
        }
        #endregion

        #region 状态控制
        /// <summary>
        /// 刷新参数值
        /// </summary>
        public void RefreshParam()
        {
            //如果需要加载上级节点参数，临时清空上级节点的属性快照值和常量参数值,等待和下级节点的合并
            if (!IsNeedRefreshSubFlag)
            {
                // Skipped during a sub-refresh. Otherwise the columns are unlocked, rows with
                // parent id -2 are reset and the columns are locked again; for example a row with
                // parent id -2 ends with parent -1, class code -1, value and quantity "", unit -1
                // and comment "".
                if (dvBoctlparminfo.Table != null)
                {
                    dvBoctlparminfo.Table.SetColumnReadOnly(TSParamInformationSet.TSBaoctlparminfo.SS_NPARENT_PARAM_ID_COLUMN_NAME, false);
                    dvBoctlparminfo.Table.SetColumnReadOnly(TSParamInformationSet.TSBaoctlparminfo.SS_NCLASSCODE_COLUMN_NAME, false);
                    dvBoctlparminfo.Table.SetColumnReadOnly(TSParamInformationSet.TSBaoctlparminfo.SS_SPARAMVALUE_COLUMN_NAME, false);
                    dvBoctlparminfo.Table.SetColumnReadOnly(TSParamInformationSet.TSBaoctlparminfo.SS_SQTY_COLUMN_NAME, false);
                    dvBoctlparminfo.Table.SetColumnReadOnly(TSParamInformationSet.TSBaoctlparminfo.SS_NCBOUNIT_COLUMN_NAME, false);
                    dvBoctlparminfo.Table.SetColumnReadOnly("LINKCLASSCODE", false);
                    // Walks the view rather than the table, so rows hidden by its filter are not
                    // reset; an empty parent id is skipped before conversion.
                    for (int i = 0; i < dvBoctlparminfo.Count; i++)
                    {
                        if (Convert.ToString(dvBoctlparminfo[i][TSParamInformationSet.TSBaoctlparminfo.SS_NPARENT_PARAM_ID_COLUMN_NAME]) != "" && TSBaseFuncs.StrOrNumToInt(dvBoctlparminfo[i][TSParamInformationSet.TSBaoctlparminfo.SS_NPARENT_PARAM_ID_COLUMN_NAME]) == -2)
                        {
                            dvBoctlparminfo[i][TSParamInformationSet.TSBaoctlparminfo.SS_NPARENT_PARAM_ID_COLUMN_NAME] = -1;
                            dvBoctlparminfo[i][TSParamInformationSet.TSBaoctlparminfo.SS_NCLASSCODE_COLUMN_NAME] = -1;
                            dvBoctlparminfo[i][TSParamInformationSet.TSBaoctlparminfo.SS_SPARAMVALUE_COLUMN_NAME] = "";
                            dvBoctlparminfo[i][TSParamInformationSet.TSBaoctlparminfo.SS_SQTY_COLUMN_NAME] = "";
                            dvBoctlparminfo[i][TSParamInformationSet.TSBaoctlparminfo.SS_NCBOUNIT_COLUMN_NAME] = -1;
                            dvBoctlparminfo[i][TSParamInformationSet.TSBaoctlparminfo.SS_SCOMMENT_COLUMN_NAME] = "";
                        }
                    }
                    dvBoctlparminfo.Table.SetColumnReadOnly(TSParamInformationSet.TSBaoctlparminfo.SS_NPARENT_PARAM_ID_COLUMN_NAME, true);
                    dvBoctlparminfo.Table.SetColumnReadOnly(TSParamInformationSet.TSBaoctlparminfo.SS_NCLASSCODE_COLUMN_NAME, true);
                    dvBoctlparminfo.Table.SetColumnReadOnly(TSParamInformationSet.TSBaoctlparminfo.SS_SPARAMVALUE_COLUMN_NAME, true);
                    dvBoctlparminfo.Table.SetColumnReadOnly(TSParamInformationSet.TSBaoctlparminfo.SS_SQTY_COLUMN_NAME, true);
                    dvBoctlparminfo.Table.SetColumnReadOnly(TSParamInformationSet.TSBaoctlparminfo.SS_NCBOUNIT_COLUMN_NAME, true);
                    dvBoctlparminfo.Table.SetColumnReadOnly("LINKCLASSCODE", true);
                }
                // The same reset is applied to the tree tables of registered tree combo editors: a
                // parent item code of -2 becomes -1 and the item code becomes -1.
                foreach (ITSEditor _Itseditor in tsAssemblyParamControl.Values)
                {
                    if (_Itseditor is TSTreeViewTextComboBox)
                    {
                        if (((TSTreeViewTextComboBox)_Itseditor).TreeView.Table != null)
                        {
                            ((TSTreeViewTextComboBox)_Itseditor).TreeView.Table.SetColumnReadOnly(TSAutoDesign.Common.Constants.COLUMN_SPARENTITEMCODE, false);
                            ((TSTreeViewTextComboBox)_Itseditor).TreeView.Table.SetColumnReadOnly(TSAutoDesign.Common.Constants.COLUMN_NITEMCODE, false);
                            foreach (DataRow row in ((TSTreeViewTextComboBox)_Itseditor).TreeView.Table.Rows)
                            {
                                if (Convert.ToString(row[TSAutoDesign.Common.Constants.COLUMN_SPARENTITEMCODE]) != "" &&
                                    TSBaseFuncs.StrOrNumToInt(row[TSAutoDesign.Common.Constants.COLUMN_SPARENTITEMCODE]) == -2)
                                {
                                    row[TSAutoDesign.Common.Constants.COLUMN_SPARENTITEMCODE] = -1;
                                    row[TSAutoDesign.Common.Constants.COLUMN_NITEMCODE] = -1;
                                }
                            }
                            ((TSTreeViewTextComboBox)_Itseditor).TreeView.Table.SetColumnReadOnly(TSAutoDesign.Common.Constants.COLUMN_SPARENTITEMCODE, true);
                            ((TSTreeViewTextComboBox)_Itseditor).TreeView.Table.SetColumnReadOnly(TSAutoDesign.Common.Constants.COLUMN_NITEMCODE, true);
                        }
                    }
                }
            }
            // Builds the row filter for GetUpdateExampleByCode. A corner group "A'1" gives
            // "NCORNERGROUP='A''1' and NINTERFACECODE<>'000'"; an empty group gives only the
            // interface condition, and a null group gives an empty NCORNERGROUP match.
            string sRowFilter = "";
            if (strCornerGroup != "")
                sRowFilter = sRowFilter + "NCORNERGROUP='" + (strCornerGroup ?? "").Replace("'", "''") + "'";
            if (sRowFilter != "")
                sRowFilter = sRowFilter + " and ";
            sRowFilter = sRowFilter + "NINTERFACECODE<>'000'";
            IList<TSBaoctlparminfo> list = mModel.GetUpdateExampleByCode(nodeinfo.nBomNCode, sRowFilter);
            // When no rows come back and the grid has at least two rows, the second grid row's
            // interface code is forced to "000".
            if (list.Count == 0 && tsBillParmPlane.DataView.Count > 1)
            {
                if (tsBillParmPlane.DataView[1][TSParamInformationSet.TSBaoctlparminfo.SS_NINTERFACE_CODE_COLUMN_NAME].ToString() != "000")
                    tsBillParmPlane.DataView[1][TSParamInformationSet.TSBaoctlparminfo.SS_NINTERFACE_CODE_COLUMN_NAME] = "000";
            }
            //初始化参数值
            InitValue();//InitValue()中的代码需要先执行
            // A negative row index skips ReadDataRow, leaving the values set by InitValue.
            if (nDataViewrIndex >= 0)
                ReadDataRow(nDataViewrIndex);
            // Runs last so the display controls show the values just initialised and read.
            refreshControl(tsDisplayControl, true);//数据更改后123
        }

        /// <summary>
        /// 用来控制参数界面的可编辑性
        /// </summary>
        /// <param name="mode"></param>
        public new void SetEditorMode(EditorMode mode)
        {
            // Records the mode before the base class applies it. Because the method hides rather
            // than overrides, a call through a TSAutoPanel reference skips the recording.
            mMode = mode;
            base.SetEditorMode(mode);
        }

        #region 增加and删除子模块后的刷新(设置为正常模式)
        /// <summary>
        /// 增加and删除子模块后的刷新(设置为正常模式)
        /// </summary>
        public void SetNomalMode()
        {
            // Switches to Common mode, caps the temporary data views at one and clears
            // isFirstLoad, so the next load runs the constant check.
            m_modeEditor = EditorMode.Common;
            if (dvTempData.DataViewCount > 1)
                dvTempData.DataViewCount = 1;
            if (m_modeEditor == EditorMode.Common)
            {
                isFirstLoad = false;//如果不是可编辑或者插入模式，第一次载入按钮控件设置为假
            }
            //缓存try
            if (tsBomInfo1.nBomNCode != tsBomInfo1.mDataProcessor.CacheDefaultValue(tsBomInfo1.nBomNCode, drMarkCache))
            {
                //缓存中的BOMCODE可能已经发生变化
                if (!IsNeedSaveParamHisData)
                    isNeedSave = true;
                // Reached when CacheDefaultValue returns a code other than the current BOM code. A
                // save is flagged unless history saving is on, the cache row is replaced only when
                // the query finds one, TmpSource and SelectNode are cleared, the cached code is
                // taken and the cache settings are stored.
                DataRow drCacheMark = tsBomInfo1.mDataProcessor.QueryBOMByNCode(tsBomInfo1.nBomNCode);
                if (drCacheMark != null)
                    m_drMarkCache = drCacheMark;
                tsBillParmPlane.TmpSource = null;
                tsBomInfo1.SelectNode = null;
                tsBomInfo1.nBomNCode = tsBomInfo1.mDataProcessor.CacheDefaultValue(tsBomInfo1.nBomNCode, drMarkCache);
                //是否需要缓存上次的界面配置信息
                tsBomInfo1.mDataProcessor.SetBOMModuleCache(tsBomInfo1.mDataProcessor.Cache, drMarkCache, dtMarkCache, tsBomInfo1.nBomType, tsBomInfo1.mnClassCode, IsNeedSaveParamHisData);
            }
            // The row-changed flag is cleared whether or not the cached code differed.
            IsRowChanged = false;
        }
        #endregion

        #endregion

        #region 面板控制
        /// <summary>
        /// Write-only; Image.FromFile loads the image at once and throws if the path is missing,
        /// and the path is not kept.
        /// </summary>
        public string EditBtnSrc //编辑状态下的图片
        {
            set { picFresh.BackgroundImage = Image.FromFile(value); }
        }
        /// <summary>
        /// Also keeps the path in DefaultfreshPicSrc before loading the image.
        /// </summary>
        public string NormalBtnSrc  //普通状态下的图片
        {
            set { DefaultfreshPicSrc = value; picFresh.BackgroundImage = Image.FromFile(value); }
        }
        public Color PanelBackColor
        {
            set { this.BackColor = value; }
        }
        /// <summary>
        /// Applies one colour to TSColor, the BOM info label and the title panel together.
        /// </summary>
        public Color APPColor
        {
            set { TSColor = value; tsBomInfo1.tslBOMInfo.BackColor = value; pnlTitle.BackColor = value; }
        }

        /// <summary>
        /// 参数界面　隐藏部件面板　隐藏按钮面板
        /// </summary>
        public void ShowSmPaleBoxAndBomInfo(DW.IF.TSCommonData dwCoreData, RichTextBox rtxtOdeName)
        {
            // Fills the BOM info control from core data and the text box and then hides it;
            // BackReal shows it again.
            this.tsBomInfo1.TreeNodeInfo(dwCoreData, rtxtOdeName);
            this.tsBomInfo1.Visible = false;
        }
        /// <summary>
        /// 还原
        /// </summary>
        public void BackReal()
        {
            // Only restores visibility; the info loaded earlier stays in place.
            this.tsBomInfo1.Visible = true;
        }
        #endregion

        #region 重设容器大小
        //重设容器大小
        /// <summary>
        /// 重设容器大小
        /// </summary>
        public void Resize2Container()
        {
            //宽度
            int width = 0;
            // Shows the button panel whenever its width is positive; this method never hides it.
            if (tssmBtn.Width > 0)
            {
                tssmBtn.Visible = true;
            }
            // nWidth is 0, so adding it leaves the width unchanged.
            int nWidth = 0;
            width += nWidth;
            // With the margin panel hidden the width stays 0, and a 0 width in MaximumSize leaves
            // the width unlimited.
            if (panelMargin.Visible)//回归线图片面板改变显示控制
            {
                //图片整体宽显示占比
                if (nLeftRightPicWidth != 0)  //加条件只要不设置成０就可刷新容器大小
                {
                        // For example, a picture width of 40 and a margin panel width of 300 give
                        // 340.
                        width += nLeftRightPicWidth;
                }
                width += panelMargin.Width;
                #region 需要显示左右边距图片
                // Side pictures appear only on a white or cream background, with Control not held
                // and a left image set. The width is then capped to the panel's own width (340
                // becomes 320 on a 320-wide panel) and replaced by m_nControlWidth when that is
                // positive.
                if (((this.BackColor == Color.White) || (this.BackColor == Color.FromArgb(245, 237, 218))) && ((Control.ModifierKeys & Keys.Control) != Keys.Control) && pboxLeft.BackgroundImage != null)
                {
                    pboxLeft.Visible = pboxRight.Visible = true;
                    if (this.Width < width)
                        width = this.Width;

                    if (m_nControlWidth > 0)//允许自定义边栏只能显示固定的值
                        width = m_nControlWidth;
                }
                #endregion
                
            }
            // The inner BOM panel's height limit is 13 less than the panel's own limit.
            this.MaximumSize = new Size(width, TSAutoPanelTypes.PARAM_PANEL_HEIGHT);
            panelBOMWithSupport.MaximumSize = new System.Drawing.Size(width, TSAutoPanelTypes.PARAM_PANEL_HEIGHT - 13);
            // The control panel's width limit is the button width while the buttons show, else 0,
            // which WinForms treats as no limit; either way it starts at tsBomInfo1's right edge.
            if (tssmBtn.Visible)
            {
                panelControl.MaximumSize = new Size(tssmBtn.Width + nWidth, TSAutoPanelTypes.PARAM_PANEL_HEIGHT - nHeight);
                panelControl.Left = tsBomInfo1.Right;
            }
            else
            {
                panelControl.MaximumSize = new Size(0, TSAutoPanelTypes.PARAM_PANEL_HEIGHT - nHeight);
                panelControl.Left = tsBomInfo1.Right;
            }
        }
        #endregion

        #region 判断是否为参考门窗
        /// <summary>
        /// 判断是否为参考门窗
        /// </summary>
        /// <returns></returns>
        private bool IsReferenceDoor()
        {
            // Returns true only when a reference door row exists, has BREFERDOORAPPEARANCE, and
            // that value converts to 1; a DBNull value makes Convert.ToInt32 throw.
            if (m_drMarkRefDoor == null)
                return false;
            else if (m_drMarkRefDoor.Table.Columns.Contains("BREFERDOORAPPEARANCE") == false)
                return false;
            else if (m_drMarkRefDoor.Table.Columns.Contains("BREFERDOORAPPEARANCE") == true &&
                Convert.ToInt32(m_drMarkRefDoor["BREFERDOORAPPEARANCE"]) == 1)
                return true;
            return false;
        }
        #endregion
    }
}

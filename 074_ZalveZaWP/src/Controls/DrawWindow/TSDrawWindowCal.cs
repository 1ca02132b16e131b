/*
 * Hosts the state of a user control for drawing and editing a window design: it exposes events,
 * holds shared static values, and keeps fields for parts, grids, panels, editors and toolbar
 * items. The VerticalViewImage and bIsUseImport properties pass straight through to TSPicCanvas,
 * and the bIsUseImport setter also redraws the canvas when it is switched on. Setting
 * AppOrderDetailTempID to a new value looks up that record and caches its INT32_1 value as
 * _aluminumSize. ApplyParmCriteria runs on the UI thread. It collects the top-level part rows
 * whose int32_3 is 1, 3 or 4 and passes the caller's wind-pressure criteria to
 * ApplyGlassParmCriteria once per part.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.WP.WindPressure;
using System.Data.SqlClient;
using System.Data.Common;

using ZalveZa.DoorDesign;
using ZalveZa.Controls;
using ZalveZa.UIControl;

using ZalveZa.WP.IArgs;
using ZalveZa.UIBase;
using ZalveZa.BaseType;

using System.Data.SqlTypes;
using CYSAREX.DWPUB.Contants;
using ZalveZa.DoorDesign.DesignData;
using ZalveZa.TD.Common;


using ZalveZa.TD;
using ZalveZa.WP.ProductPicker;
using ZalveZa.WP.Controls.WPFitting;

using ZalveZa.DoorDesign.Win3DShowProcess;
using System.Drawing.Imaging;
using ZalveZa.PageCommon;
using ZalveZa.BaseType.Converter;

using ZalveZa.DoorDesign.loadData;
using ZalveZa.WP.DRW.Win2DArrtService;
using ZalveZa.Common;

namespace ZalveZa.WP.Controls.DrawWindow
{
    /// <summary>
    /// 绘制窗户页面
    /// </summary>
    public partial class TSDrawWindowCal : UserControl
    {
        /// <summary>
        /// Public field that backs TSItemNCodeName, so code can also write it directly without
        /// going through the property.
        /// </summary>
        public string _TSCustomerNCodeID;
        public string _TSItemNCodeName;
        /// <summary>
        /// Static, so one value is shared by every instance of this control in the process. It
        /// starts as an empty string.
        /// </summary>
        public static string TSInvoiceDetailID = "";

        /// <summary>
        /// OThick and LThick are static ints shared by all instances and default to 0.
        /// </summary>
        public static int OThick;
        public static int LThick;


        public event TSDoorInfoChangedHandler TSDoorInfoChangedEvent;
        /// <summary>
        /// 选择产品窗扇物料代码返回事件，调用的事件 TSProductLoadPicker中要连接的事件
        /// </summary>
        public event ZalveZa.WP.IArgs.TSSelectItemWindowHandler TSSelectItemWindowReturnEvent;
        /// <summary>
        /// 驱动窗体连到该事件，用于只传DataRow的情况下，如果传了DataTable只传修改了的那一行出去
        /// </summary>
        public event ZalveZa.DoorDesign.ItemPropertyChangedEventHandler TSPropertyChangedByDesign;
        /// <summary>
        /// 玻璃改变事件
        /// </summary>
        public event TSDoorGlassInfoChangedHandler TSDoorGlassInfoChangedEvent;

        public event TSCustomerNCodeIDHandle TSCustomerNCodeIDEvent;

        public event TSLGlassOThickHandle TSLGlassOThickEvent;

        public event TSDoorDistrictInfoHandler TSDoorDistrictInfoEvent;

        public event PromptBizObjCreatedEventHandler TSColorPromptBizObjCreatedEvent = null;

        public event PromptBizObjCreatedEventHandler TSInnerColorPromptBizObjCreatedEvent = null;

        public event PromptBizObjCreatedEventHandler TSOuterColorPromptBizObjCreatedEvent = null;

        public event ParmCriteriaInSettingHandler ParmCriteriaInSetting = null;

        /// <summary>
        /// Starts at 0. The AppOrderDetailTempID setter does nothing when it is given the value
        /// already stored, so assigning 0 before any other value triggers no lookup.
        /// </summary>
        private long _appOrderDetailTempID = 0;

        /// <summary>
        /// Filled only by the AppOrderDetailTempID setter from the record's INT32_1 value. A null
        /// INT32_1 becomes 0.
        /// </summary>
        private Int32 _aluminumSize;

        private bool _isFlagSet;
        private long _currentRecordID;
        private string _currentRecordName;
        private int _currentRowIndex;
        private int _currentColumnIndex;
        private string _currentCode;
        internal DataTable _partTable;
        private Dictionary<string, DataRow> _rowsByKey;
        private List<ITSEditor> _editors;
        private DataTable _detailTable;
        private Dictionary<string, WPDoor> _dictDoorInfo;
        private DataTable _settingTable;
        internal frmWindPressureCondition _windPressureConditionForm;
        /// <summary>
        /// 立面图
        /// </summary>
        public byte[] VerticalViewImage
        {
            get
            {
                // When the canvas has no image, a new empty array is returned, so this getter does
                // not hand out null.
                if (TSPicCanvas.VerticalViewImage != null)
                {
                    return TSPicCanvas.VerticalViewImage;
                }
                return new byte[] { };
            }
            set
            {
                TSPicCanvas.VerticalViewImage = value;
            }
        }
        public bool bIsUseImport
        {
            get
            {
                // With no canvas yet, the getter reports true.
                if (TSPicCanvas != null)
                {
                    return TSPicCanvas.UseAsImage;
                }
                return true;
            }
            set
            {
                // With no canvas, the assigned value is dropped and nothing is stored.
                if (TSPicCanvas != null)
                {
                    TSPicCanvas.UseAsImage = value;
                    // Only switching the flag on changes the drawing. It sets vertical draw mode,
                    // recalculates the canvas size and forces a repaint. Switching it off just
                    // stores false.
                    if (value == true)
                    {
                        TSPicCanvas.Utility.DrawType = TSPDrawType.DrawVertical;
                        TSPicCanvas.CalSize();
                        this.TSPicCanvas.Invalidate();
                    }
                }
            }
        }
        /// <summary>
        /// 窗户系列物料代码名称
        /// </summary>
        public string TSItemNCodeName
        {
            get
            {
                return _TSItemNCodeName;
            }

            set
            {
                _TSItemNCodeName = value;
            }
        }
        /// <summary>
        /// 窗户系列ID
        /// </summary>
        public long AppOrderDetailTempID {
            get {
                return this._appOrderDetailTempID;
            }
            set {
                // The equality guard means a repeated assignment of the same ID skips
                // GetAppOrderDetailTempOne and leaves _aluminumSize unchanged.
                if (this._appOrderDetailTempID != value) {
                    this._appOrderDetailTempID = value;
                    var tSDoorStruct = new TSDoorStruct();
                    var appOrderDetailTemp = tSDoorStruct.GetAppOrderDetailTempOne(this.AppOrderDetailTempID);
                    // For example, a record with INT32_1 = 60 gives _aluminumSize 60, and a record
                    // with a null INT32_1 gives 0.
                    this._aluminumSize = appOrderDetailTemp.INT32_1 == null ? 0 : appOrderDetailTemp.INT32_1.Value;
                }
            }
        }
        /// <summary>
        /// 玻璃默认参数值
        /// </summary>
        public bool SetParmDefaultGlass { get; set; } = true;

        /// <summary>
        /// Does nothing when SetParmDefaultGlass is false, so in that case no part receives
        /// criteria, not even with false.
        /// </summary>
        internal void ApplyParmCriteria(ZalveZa.WP.IArgs.ParmCriteriaInSettingArgs e)
        {
            if (this.SetParmDefaultGlass)
            {
                // The retry delegate ignores its Control argument and simply calls this method
                // again with the same args.
                Action <Control> retryAction = null;

                Control obj = this;
                // Called off the UI thread, the work is marshalled with Invoke. Invoke waits until
                // it finishes, and the re-entered call then takes the else branch because
                // InvokeRequired is false there.
                if (obj.InvokeRequired)
                {
                    if (retryAction == null)
                    {
                        retryAction = (_) => this.ApplyParmCriteria(e);
                    }
                    obj.Invoke(retryAction, obj);
                }
                else
                {

                    // A null or empty row set means no part is updated.
                    if (this.orderDetailTempRows != null && this.orderDetailTempRows.Count > 0)
                    {
                        // The filter keeps only rows whose int32_3 is 1, 3 or 4. Rows with any
                        // other value never reach ApplyGlassParmCriteria.
                        DataRow[] array = this.orderDetailTempRows.Select("int32_3 in (1,3,4)");
                        var list = new List<DataRow>(array.Length);
                        for (int i = 0; i < array.Length; i++)
                        {
                            long orderDetailTempID = Convert.ToInt64(array[i]["AppOrderDetailTempID"]);
                            long parentOrderDetailTempID = Convert.ToInt64(array[i]["ParentOrderDetailTempID"]);
                            // A row counts as top-level only when no row in the set has its
                            // ParentOrderDetailTempID as an AppOrderDetailTempID. For example,
                            // with A(ID 5, parent 0) and B(ID 7, parent 5), A is kept because no
                            // row has ID 0, and B is skipped because A has ID 5.
                            if (this.orderDetailTempRows.Select("AppOrderDetailTempID=" + parentOrderDetailTempID).Length == 0)
                            {
                                list.Add(array[i]);
                            }
                            // The part named by PropertyOrderDetailTempID is moved to the front so
                            // it is the one given the caller's SetParmDefaultGlass flag. The loop
                            // carries on, so candidates after this row are still collected; if the
                            // ID is not found, every top-level candidate is collected in table
                            // order.
                            if (orderDetailTempID == Convert.ToInt64(e.PropertyOrderDetailTempID) && list.Contains(array[i]))
                            {
                                // The row is moved only when the list.Contains check passed, so a
                                // matching row that was skipped as a child is not added here.
                                list.Remove(array[i]);
                                list.Insert(0, array[i]);
                                continue;
                            }
                        }
                        // The list holds each kept row once, so each top-level part gets exactly
                        // one ApplyGlassParmCriteria call.
                        for (int j = 0; j < list.Count; j++)
                        {
                            DataRow dataRow = list[j];

                            long partOrderDetailTempID = Convert.ToInt64(dataRow["AppOrderDetailTempID"]);
                            // Convert.ToInt64 throws on DBNull, so every candidate row needs a
                            // GlassTypeID value.
                            long glassTypeID = Convert.ToInt64(dataRow["GlassTypeID"]);
                            // Only the first entry passes SetParmDefaultGlass through; every other
                            // part gets false. With three top-level parts A, B, C and the property
                            // row being B, the list becomes B, A, C and only B is called with true;
                            // A and C are called with false.
                            if (j == 0)
                            {
                                // Both branches pass the same criteria fields from e and the same
                                // -1. They differ only in the last flag.
                                this.ApplyGlassParmCriteria(e.EngineeringType, e.WindowTypeID, e.ProductSubNcodeName, e.ProductTypeID, e.IsBalcony, e.WindPressCalResult, e.IsTypholoonTest, e.WindSpeed, partOrderDetailTempID, glassTypeID, -1, this.SetParmDefaultGlass);
                            }
                            else
                            {
                                this.ApplyGlassParmCriteria(e.EngineeringType, e.WindowTypeID, e.ProductSubNcodeName, e.ProductTypeID, e.IsBalcony, e.WindPressCalResult, e.IsTypholoonTest, e.WindSpeed, partOrderDetailTempID, glassTypeID, -1, false);
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Row currently in focus. No code here reads or assigns it.
		/// </summary>
		private DataRow _currentRow;

        /// <summary>
        /// 框扇物料代码ID,Key:A1,B1....
        /// </summary>
        public Dictionary<string, long> mdicFrameItemNCodeID = new Dictionary<string, long>();
        private Dictionary<string, string> _frameAreaByCode;
        private DataTable _frameTable;
        private DataView _partView;
        private Dictionary<string, DataRow> _rowsByCode;
        private Dictionary<long, DataRow> _rowsByID;
        private bool _isSelected;

        /// <summary>
        /// 单开门已锁定的尺寸
        /// </summary>
        internal decimal _lockedSingleDoorSize = 0;
        private TSMovePanel _firstMovePanel;
        private TSMovePanel _secondMovePanel;
        private TSMovePanel _thirdMovePanel;
        private TSMovePanel _fourthMovePanel;
        private TSFanLock _fanLock;
        private TSDoorLabelToolStrip _doorLabelToolStrip;
        private DataTable _terminalDetailTable;

        /// <summary>
        /// Starts at 0 with a null _selectedPartRow, so nothing is selected at first.
        /// </summary>
        private long _selectedPartID = 0;
        private DataRow _selectedPartRow = null;
        /// <summary>
        /// The _isUpdating, _isLoadingParts and _isSizeChanging flags all start as false.
        /// </summary>
        private bool _isUpdating = false;
        private bool _isLoadingParts = false;
        private bool _isSizeChanging = false;
        /// <summary>
        /// 是否进入编辑状态。
        /// </summary>
        public bool mbEnterEdit;

        private int _selectedIndex;

        /// <summary>
        /// Has four entries keyed 0 to 3. Any other install-type code has no display name here.
        /// </summary>
        internal Dictionary<int, string> _glassInstallTypes = new Dictionary<int, string>
        {
            { 0, "镶入" },
            { 1, "工字铝" },
            { 2, "灌胶" },
            { 3, "凸线" }
        };
        private Panel _gridPanel;
        private TSDataGridViewExt _partGrid;

        private TSDataGridViewExt _glassGrid;
        private Dictionary<string, TSDrawWindowParm> _drawWindowParms;

        /// <summary>
        /// Static list of wind settings shared by every instance. It is not initialised here, so it
        /// is null until assigned.
        /// </summary>
        public static List<SMInvoiceDetailWindSetting> listsdws;

        /// <summary>
        /// The current parameter set is paired with _previousDrawWindowParm, which holds the set
        /// that was active before it.
        /// </summary>
        private TSDrawWindowParm _currentDrawWindowParm;

        private TSDrawWindowParm _previousDrawWindowParm;
        /// <summary>
        /// _isParmLoading and _isParmChanged default to false.
        /// </summary>
        private bool _isParmLoading;
        private bool _isParmChanged;
        private TabControl _sashTabControl;
        private TabPage _sashTabPage;
        /// <summary>
        /// Tag 是窗扇对应TabPage时，用窗扇代码做Key
        /// </summary>
        private Dictionary<string, TabPage> _sashTabPages;
        private TabControl _infoTabControl;
        private TabPage _infoTabPage;
        private TabPage _glassTabPage;
        private DataTable _glassTable;
        private DoorStructData _doorStructData;
        private bool _isDoorStructLoaded;
        /// <summary>
        /// Holds the unit the sizes are measured in. Its default is the enum's zero value.
        /// </summary>
        private enMeasurementUnit _measurementUnit;
        private long _seriesID;

        private TSMovePanel _frameCoverPanel;
        private TSDrawFrameCover _frameCover;

        private ToolStrip _coverToolStrip;

        private ToolStripButton _coverButton;

        private bool _isCoverShown;


        private bool _isDrawing;


        private byte[] _imageBytes;

        private bool _isImageLoaded;
        /// <summary>
        /// 是否只有一个平开窗
        /// </summary>
        private bool _isSingleCasement;

        /// <summary>
        /// Per-ID list of mouse menu entries, keyed by a long ID.
        /// </summary>
        private Dictionary<long, List<enMouseMenu>> _mouseMenusByID;
        /// <summary>
        /// 左上角窗户属性是否显示
        /// </summary>
        private bool _showWindowProperties;
        /// <summary>
        /// Holds one Image per enDrawViewType key.
        /// </summary>
        private Dictionary<enDrawViewType, Image> _viewImages;
        /// <summary>
        /// 限制门的ComBo变化
        /// </summary>
        private bool _lockDoorCombo;
		
		
        private IContainer components;

        /// <summary>
        /// Fields from here down hold the child panels, buttons, editors, grids, splitters and
        /// toolbar items that make up the control. Only txtDoorInstallType is public.
        /// </summary>
        private Panel pnlBottom;

		private Button btnOK;

        private Button btnCancel;

        private Button btnReset;

        private Panel pnlTop;

        private TSEditor txtItemNCode;

        private Panel pnlLeft;

        private Splitter splitterLeft;

        private Panel pnlCenter;

        private Splitter splitterRight;

        private Panel pnlCanvas;

        private ToolStrip tsDraw;

        private ToolStripButton tsbSelect;

        private ToolStripComboBox tscbScale;

        private ToolStripButton tsbZoomIn;

        private ToolStripButton tsbZoomOut;

        private ToolStripButton tsbUndo;

        private ToolStripButton tsbRedo;

        private Panel pnlRight;

        private Splitter splitterBottom;

        private Panel pnlPartGrid;

        private Label lblPartTitle;

        private TSDataGridViewExt dgvParts;

        private Panel pnlFitting;

        private WPBillPutMode billPutMode;

        private FlowLayoutPanel flpProperties;

        private Panel pnlProperties;

        private Panel pnlSize;

        private Panel pnlPreview;

        private PictureBox picPreview;

        private Panel pnlViewType;

        private Label lblViewType;

        private Label lblSeries;

        private RadioButton rbOutside;

        private RadioButton rbInside;

        private ToolStripButton tsbDelete;
		/// <summary>
        /// 总面积
        /// </summary>
        private TSEditor txtTotalArea;
        /// <summary>
        /// 边框长宽
        /// </summary>
        private TSEditor txtFrameSize;

        private TSEditor txtWidth;

        private TSEditor txtHeight;

        private TSEditor txtColor;

        private TSEditor txtGlass;

        private Button btnSelectSeries;

        private Panel pnlCustomer;
        /// <summary>
        /// 客户物料代码
        /// </summary>
        private Label lblCustomerNCode;

        private Button btnSelectCustomerNCode;

        private Label lblCustomerNCodeName;
		
        private ToolStripButton tsbSplit;

        private Panel pnlTopView;

        private ToolStripButton tsbTopView;

        private Button btnSave;

        private ToolStripButton tsbClear;

        private ToolStripSplitButton tssbFrame;

        private ToolStripMenuItem tsmiFrame;

        private Panel pnlColor;

        private RadioButton rbSingleColor;

        private RadioButton rbDoubleColor;

        private Splitter splitterTop;

        private Panel pnlImage;

        private PictureBox picImage;

        private RadioButton rbSingleGlass;

        private RadioButton rbDoubleGlass;

        private ToolStripSplitButton tssbSash;

        private ToolStripSplitButton tssbMullion;

        private Panel pnlSplitView;

        private TSDataGridViewExt dgvSplitParts;

        private Label lblDoorSource;

        private Splitter splitterGrid;

        private CheckBox chkLock;

        private ToolStripButton tsbLock;

        /// <summary>
        /// Public, unlike the other child controls, so code outside the class can reach this
        /// editor.
        /// </summary>
        public TSEditor txtDoorInstallType;

        private ToolStripButton tsbImport;

        private ToolStripButton tsbExport;

        private Button btnCalculate;
    }
}

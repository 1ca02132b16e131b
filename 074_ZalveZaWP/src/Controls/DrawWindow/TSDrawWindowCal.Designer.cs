using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using TDCore.Biz.TDBiz;
using CYSAREX.DBUtility;
using CYSAREX.DWPUB.Contants;
using ZalveZa.WP.Controls.UCPageWindow;
using ZalveZa.Controls;
using ZalveZa.Controls.ComboBox;
using ZalveZa.Controls.Textbox;
using ZalveZa.DoorDesign;
using ZalveZa.IArgs;
using ZalveZa.UIControl.TDDataGridView;
using ZalveZa.UIControl.TSEntryBaseForm;
using ZalveZa.WP.Doors;
using CYSAREX.BLL.tsConvert;
using System.Data;
using CYSAREX.BLL;
using CYSAREX.BLL.tsCalculate;
using CYSAREX.BLL.tsModel;
using CYSAREX.BLL.tsEditor;

namespace ZalveZa.WP.Controls.DrawWindow
{
    public partial class TSDrawWindowCal
    {
        public long ItemNCodeID {
            get { return 0L; }
            set { }
        }

        public void SetMouseRightForid(DataRow drFactorySeries) {
        }

        public void SetMouseRightForid(long SeriesID) {
        }

        public System.Data.DataRow DRItem
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public long WPFactorySeriesID { 
            get { return 0L; }
        }

        public string WindowParmInfo { get { return null; } }
        
        private string FormatItemText(string text, string value)
        {
            return null;
        }
        
        public string MaterialClassTypeInfo
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public System.Data.DataTable DTDoor
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public System.Data.DataTable DTDistrict
        {
            get
            {
                return null;
            }
            set
            {
            }
        }   
        public System.Data.DataTable DistrictFittingItem
        {
            get
            {
                return null;
            }
            set
            {
            }
        }   

        public decimal GlassSpaceWidth
        {
            get
            {
                return 0m;
            }
            set
            {
            }
        }

        public long ItemWindowHeaderID
        {
            get
            {
                return 0L;
            }
            set
            {
            }
        }

        public string TSCustomerNCodeID
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public ZalveZa.Controls.TSEditor ItemNCodeIDEditor { get { return null; } }

        public bool GlassUseParmControl { get { return true; } }
        
        public int DoorSetNumber
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        
        #region 07@电子档案器引入
        public bool IsDraw
        {
            get
            {
                return true;
            }
        }

        public string GlassInstallTypeText { get { return null; } }
        
        public bool FillColor { get { return true; } set { } }
        public Dictionary<enDrawViewType, Image> DicGlassColorImage { get { return null; } set { } }
        public bool IsPromptMsg { get { return true; } }

        #endregion

        #region 构造方法，Load，Resize事件

        public TSDrawWindowCal()
        {
            InitializeComponent();
        }

        private void TSDrawWindowCal_IsSaveChangeEvent(object sender, EventArgs e)
        {
        }

        private void SelfControl_IsSaveChangeEvent(object sender, EventArgs e)
        {
        }

        private void SelfControl_LoadCalResultEvent()
        {
        }

        private void SelfControl_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void SelfControl_CalResultChangedEvent()
        {
        }

        private void SelfControl_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void SelfControl_PromptBizObjCreatedEvent(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
        }
        private void SelfControl_PromptColorParmsNeedEvent(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
        }
        private void SelfControl_PromptNailParmsNeedEvent(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
        }
        private void SelfControl_PromptMouseRightMenuStripEvent(object sender, EventArgs e)
        {
        }
        private void SelfControl_PromptSpecialPropNeedEvent(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
        }
        private void SelfControl_PromptColorToItemControlCellEvent(object sender, ZalveZa.DoorDesign.ItemPropertyChangedEventArgs e)
        {
        }

        private void TSDrawWindowCal_RequestDoorParmsEnd()
        {
        }

        public TSDrawWindowParm GetTSDrawWindowParm(string strWPDoorName)
        {
            return null;
        }

        private void SelfControl_RequestSaveEvent(object sender, EventArgs e)
        {
        }

        private void SelfControl_RequestCalEvent(object sender, EventArgs e)
        {
        }

        private void SelfControl_CalStartedEvent()
        {
        }

        private void SelfControl_CalFinishedEvent()
        {
        }

        public void GetWPDoorParmValue()
        {
        }

        private void TSDrawWindowCal_Load(object sender, EventArgs e)
        {
        }

        public void SetControlEnable(bool bEnable)
        {
        }

        public void SetControlEnable(string strWPDoorName, bool bEnable)
        {
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
        }

        private void RefreshSaveState()
        {
        }

        private void RefreshCalState()
        {
        }

        private void RefreshMouseClickState()
        {
        }

        private void SelfControl_DataChangedEvent(object sender, EventArgs e)
        {
        }

        private void RefreshDoorParms()
        {
        }

        private void RefreshFittingLogic()
        {
        }

        private void SetWPFactorySeries(long seriesID)
        {
        }

        private void SelfControl_RequestDoorParms(object sender, ZalveZa.DoorDesign.RequestDoorParmsEventArgs e)
        {
        }

        #endregion

        #region 公共方法

        public WPDoor GetDoorOrCreate(string strWPDoorName)
        {
            return null;
        }

        public void SetData(DataTable _LapData, DataTable _FrameUnitData)
        {
        }

        private void SelfControl_RequestWPInfo(object sender, EventArgs e)
        {
        }

        private void SelfControl_SetData_Changed(object sender, EventArgs e)
        {
        }

        private void SelfControl_AddParmPageEvent(object sender, EventArgs e)
        {
        }

        private void SelfControl_CustomFittingLogicEvent(object sender, EventArgs e)
        {
        }

        public void AddDoorParmPanel(Control ctrParm)
        {
        }

        public void AddDoorParmPanel(Control ctrParm, string strWPDoorName)
        {
        }

        public DataView GetCalResult()
        {
            return SelfControl.GetCalResult();
        }

        public DataView GetCalResult(DoorPage page)
        {
            return SelfControl.GetCalResult(page);
        }

        public void SetLoadStructDefaultType(enLoadStructDefaultType eStructDefaultType)
        {
        }

        private DataView GetWindowDrawView(DoorPage page)
        {
            return WindowUtils.GetItemWindowDraw(page, DrawHoleType.Window);
        }

        private void CollectWindowItems(DoorItemCollection items, ref List<DoorItem> result)
        {
        }

        internal void SortWindowItems(ref List<DoorItem> items)
        {
        }

        public DataTable GetDoorSizeList()
        {
            return null;
        }

        public SizeF GetComboSize()
        {
            return SizeF.Empty;
        }

        public void Clear()
        {
        }

        public void ClearDesignControl()
        {
        }

        public void ClearParmPages()
        {
        }

        #endregion

        #region 额外数据传递事件
        private void SelfControl_RequestItemMemo(object sender, EventArgs e)
        {
        }

        private void SelfControl_RequestItemResultExMemo(object sender, EventArgs e)
        {
        }

        private void SelfControl_RequestItemNCodeID(object sender, EventArgs e)
        {
        }

        private void SelfControl_RequestItemDate(object sender, EventArgs e)
        {
        }

        private void SelfControl_RequestItemMaterialClassType(object sender, EventArgs e)
        {
        }
        #endregion

        public void ValidateInput()
        {
        }

        internal void ValidateItemData(DoorItem item, DataRow row, DataView view, ref bool hasError, ref string message)
        {
        }

        internal void ValidateCustomerInfo(ref bool hasError, ref string message)
        {
        }

        internal void ValidateEditor(ZalveZa.Controls.TSEditor editor, ref string message)
        {
        }

        #region 控件属性设置，各个工作区门类型 ，数据更改事件

        public void SelectedDoorParmPage(string strWPDoorName)
        {
        }

        private void OnSelectedDoorParmPageChanged()
        {
        }

        private void OnSelectedDoorParmPageChanged(string wpDoorName)
        {
        }
        #endregion

        #region 取得产品门图片

        public System.Drawing.Image GetWindowImagePic()
        {
            return null;
        }
        #endregion

        private void SelfControl_RequestNeedPromptDoorParmErrInfo(object sender, EventArgs e)
        {
        }

        #region 控件属性设置事件

        private void SelfControl_PromptColumnPropNeedEvent(object sender, ZalveZa.UIControl.PromptReturnArgs e)
        {
        }

        private void SelfControl_PromptParmsNeedEvent(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
        }

        private void SelfControl_AddNewEvent(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
        }

        private void SelfControl_RequestNeedRefreshSizeEvent()
        {
        }

        #endregion
        
        #region 产品工作区及计算 ，系统函数

        private void SelfControl_SelectedDoorParmPageEvent(string wpDoorName)
        {
        }

        #endregion

        private void ResetWindowLockItems(DoorFrame frame, DoorItemCollection items, ref List<DoorItem> result)
        {
            foreach (DoorItem item in items)
            {
                if (item.DataRow is PageItemWindow.PageItemWindowPart
                    || item.DataRow is PageItemGlassPin.PageItemGlassPinPart
                    || item.DataRow is PageItemGlass.PageItemGlassPart)
                {
                    if (item.DataRow is PageItemWindow.PageItemWindowPart)
                    {
                        string value = item[PageItemWindow.PageItemWindowPart.WPLockType].ToString();
                        if (value == TDItemParm_GetStringForID.GetNCodeInfo(frame.WPLockType)
                            || value == TDItemParm_GetStringForID.GetNCodeInfo(frame.WPLockTypeEx))
                        {
                            item.ValueParm(PageItemWindow.PageItemWindowPart.ItemWinFrameUnitUWF, frame.WPFactorySeriesUWF, BridgerEQ.Equal);

                            if (frame.IsNotUserCurve)
                            {
                                item.ValueParm(PageItemWindow.PageItemWindowPart.WinCurved, (int)enWinCurved.None, BridgerEQ.Equal);
                            }

                            if (null != item.SubItems)
                            {
                                foreach (var subitem in item.SubItems)
                                {
                                    if (subitem.DataRow is PageItemGlassPin.PageItemGlassPinPart)
                                    {
                                        subitem.ValueParm(PageItemGlassPin.PageItemGlassPinPart.ItemNCodeID, 0L, BridgerEQ.Equal);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (null != item.SubItems && item.SubItems.Length > 0)
                        {
                            ResetWindowLockItems(frame, item.SubItems, ref result);
                        }
                    }
                }
                else
                {
                    if (null != item.SubItems && item.SubItems.Length > 0)
                    {
                        ResetWindowLockItems(frame, item.SubItems, ref result);
                    }
                }
            }
        }

        private void ResetOutOpenWindowLockItems(DoorFrame frame, DoorItemCollection items, ref List<DoorItem> result)
        {
            foreach (DoorItem item in items)
            {
                if (item.DataRow is PageItemWindow.PageItemWindowPart
                    || item.DataRow is PageItemGlassPin.PageItemGlassPinPart
                    || item.DataRow is PageItemGlass.PageItemGlassPart)
                {
                    if (item.DataRow is PageItemWindow.PageItemWindowPart)
                    {
                        string value = item[PageItemWindow.PageItemWindowPart.WPLockType].ToString();
                        if (value == TDItemParm_GetStringForID.GetNCodeInfo(frame.WPLockType)
                            || value == TDItemParm_GetStringForID.GetNCodeInfo(frame.WPLockTypeEx))
                        {
                            item.ValueParm(PageItemWindow.PageItemWindowPart.ItemWinFrameUnitUWF, frame.WPFactorySeriesUWF, BridgerEQ.Equal);

                            if (frame.IsNotUserCurve && Convert.ToString(item[PageItemWindow.PageItemWindowPart.ItemOpenFact]) == TDItemParm_GetStringForID.GetNCodeInfo(WindOpenFact.OutOpen))
                            {
                                item.ValueParm(PageItemWindow.PageItemWindowPart.WinCurved, (int)enWinCurved.None, BridgerEQ.Equal);
                            }

                            if (null == item.SubItems) continue;

                            foreach (var subitem in item.SubItems)
                            {
                                if (subitem.DataRow is PageItemGlassPin.PageItemGlassPinPart)
                                {
                                    subitem.ValueParm(PageItemGlassPin.PageItemGlassPinPart.ItemNCodeID, 0L, BridgerEQ.Equal);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (null != item.SubItems && item.SubItems.Length > 0)
                        {
                            ResetOutOpenWindowLockItems(frame, item.SubItems, ref result);
                        }
                    }
                }
                else
                {
                    if (null != item.SubItems && item.SubItems.Length > 0)
                    {
                        ResetOutOpenWindowLockItems(frame, item.SubItems, ref result);
                    }
                }
            }
        }
        #region 产品条码及图片刷新方式，服务类型
        private string GetLockModeText(enDrawLockMode lockMode)
        {
            return null;
        }
        
        private string GetLockModePicName(string code, enDrawLockMode lockMode)
        {
            return null;
        }
        #endregion

        #region 取得产品条码，服务类型
        public string GetWmfWindowPic()
        {
            return null;
        }

        public string GetWmfWindowPic(string strWPDoorName)
        {
            return null;
        }

        public string GetWmfWindowLockToFrameLeafPic()
        {
            return null;
        }
        
        public string GetWmfWindowLockToFrameLeafOnlyGlassPic()
        {
            return null;
        }

        public string GetWmfWindowLockToFrameLeafPic(string strWPDoorName)
        {
            return null;
        }
        
        public string GetWmfWindowLockToFrameLeafOnlyGlassPic(string strWPDoorName)
        {
            return null;
        }

        public string GetWmfWindowLockToWallAndLeafPic(string strWPDoorName)
        {
            return null;
        }

        public string GetWmfWindowLockToWallAndLeafPic()
        {
            return null;
        }

        public string GetWmfWindowLockToWallAndFramePic(string strWPDoorName)
        {
            return null;
        }

        public string GetWmfWindowLockToWallAndFramePic()
        {
            return null;
        }

        public string GetWmfWindowLockToFramePic()
        {
            return null;
        }

        public string GetWmfWindowLockToFramePic(string strWPDoorName)
        {
            return null;
        }

        public string GetWmfWindowLockToLeafPic()
        {
            return null;
        }
        
        public string GetWmfWindowLockToLeafOnlyGlassPic()
        {
            return null;
        }

        public string GetWmfWindowLockToLeafPic(string strWPDoorName)
        {
            return null;
        }

        public string GetWmfWindowLockToLeafOnlyGlassPic(string strWPDoorName)
        {
            return null;
        }
        #endregion

        #region 取得竖向视图，服务类型

        public string GetWmfImportVerticalViewPic()
        {
            return null;
        }

        public string GetWmfVerticalViewPic()
        {
            return null;
        }

        public string GetWmfVerticalViewPic(string strWPDoorName)
        {
            return null;
        }
        #endregion

        #region 取得衣柜，服务类型

        public string GetWmfAgainstPic()
        {
            return null;
        }

        public DataTable GetWmfDistictAgainstPic()
        {
            return null;
        }
        
        public string GetWmfAgainstPic(string strWPDoorName)
        {
            return null;
        }
        #endregion

        #region 键盘按钮绑定数据（atone）

        private void CreateItemBarCode()
        {
        }

        private void ItemNCodeIDEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void OnCreateItemBarCode(object sender, EventArgs e)
        {
        }
        #endregion

        #region 取得弹出信息，厂家类型
        private void ItemControl_PromptParmsNeedEvent(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
        }

        private void ItemControl_PromptBizObjCreatedEvent(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
        }
        #endregion

        #region 取得选后操作信息，菜单类型

        private void ItemControl_CellPromptColumnPropNeedEvent(object sender, ZalveZa.UIControl.CellPromptReturnArgs e)
        {
        }

        private void ItemControl_CellPromptBizObjCreatedEvent(object sender, ZalveZa.Controls.CellPromptBizObjCreatedArgs e)
        {
        }

        private void ItemControl_CellPromptParmsNeedEvent(object sender, ZalveZa.Controls.CellPromptParmsNeedArgs e)
        {
        }

        private void ItemControl_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void ItemControl_CellValidating(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
        }

        private void ItemControl_CellValidated(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
        }
        #endregion

        #region 菜单事件，系统函数

        private void ItemControl_PromptMouseRightMenuStrip(object sender, EventArgs e)
        {
        }

        private void ItemControl_RequestDrawDoorParms(object sender, EventArgs e)
        {
        }

        #endregion

        private void ItemControl_CellPromptWindowFormNeedEvent(object sender, ZalveZa.UIControl.CellPromptReturnArgs e)
        {
        }

        #region 菜单
        private DataView GetControlPrice()
        {
            return null;
        }

        private DataView GetSubControlPrice()
        {
            return null;
        }
        #endregion

        #region 控件绑定事件
        private void FittingPutModePictureCombo_DoubleClick(object sender, ZalveZa.WP.IArgs.TSFittingPutModePictureComboDoubleClickArgs e)
        {
        }

        private void SelectPutModeUnit(object sender, ZalveZa.WP.IArgs.TSSelectPutModeUnitArgs e)
        {
        }

        private DoorItem FindDoorItem(string itemName, string propertyID)
        {
            return null;
        }

        private void RefreshFittingPutMode()
        {
        }

        private void RefreshPutModeUnit()
        {
        }

        private void PutModeUnit_Changed(object sender, EventArgs e)
        {
        }
        #endregion

        #region 备注
        public string GetWmfWindowPic_FrameName()
        {
            return null;
        }
        public string GetWmfWindowLockToFrameLeafPic_FrameName()
        {
            return null;
        }
        public string GetWmfWindowLockToFramePic_FrameName()
        {
            return null;
        }
        public string GetWmfWindowLockToLeafPic_FrameName()
        {
            return null;
        }
        #endregion
    }
}

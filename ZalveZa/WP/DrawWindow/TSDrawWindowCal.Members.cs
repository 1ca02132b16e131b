// Members of TSDrawWindowCal that the sale order pages opening it (059 CMSaleOrder_b, CMSaleOrderWindow_b;
// 068 SMSalesOrderDetailGlassItemWP_b) call and no file holds, declared from those calls: the window's values
// the pages write into the control and read back into their order rows (kept as given), the events they hook
// (DoorInfoChanged / DoorGlassInfoChanged are the control's TSDoorInfoChangedEvent / TSDoorGlassInfoChangedEvent),
// and the drawing steps and pictures they ask for. Like the bodies of the control's designer piece, the drawing
// and picture bodies are lost: a step does nothing and a picture is none (null).
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.DoorDesign;
using ZalveZa.WP.IArgs;

namespace ZalveZa.WP.Controls.DrawWindow
{
    public partial class TSDrawWindowCal
    {
        // the window's values, as the order rows hold them
        public string WindowHeaderName { get; set; }
        public string WindowName { get; set; }
        public byte[] WindowSerialize { get; set; }
        public byte[] TopViewSerialize { get; set; }
        public byte[] ImportTopView { get; set; }
        public bool UseImport { get; set; }
        public int FixedCount { get; set; }
        public int ActivityCount { get; set; }
        public object WindowMoreInfo { get; set; }
        public bool IsWPDoubleColor { get; set; }
        public string WPColorNCodeName { get; set; }
        public string WPInnerColorNCodeName { get; set; }
        public string WPOuterColorNCodeName { get; set; }
        public bool IsWPDoubleGlass { get; set; }
        public object WPGlassNCodeID { get; set; }
        public object WPInnerGlassNCodeID { get; set; }
        public object WPOuterGlassNCodeID { get; set; }
        public string WPGlassNCodeName { get; set; }
        public string WPInnerGlassNCodeName { get; set; }
        public string WPOuterGlassNCodeName { get; set; }
        public string GlassDescription { get; set; }
        public object GlassInstallType { get; set; }
        public int DoorInstallType { get; set; }
        public object FittingItemNCodeID { get; set; }
        public long DoorStructSeriesID { get; set; }
        public object DoorInfoJson { get; set; }
        public object DoorData { get; set; }
        public object WPNCodeID { get; set; }
        public string CustomerNCodeID { get; set; }
        public string ProductSeriesCode { get; set; }
        public object ProductSeriesID { get; set; }
        public long InvoiceDetailWPDoorInfoID { get; set; }
        public bool IsInvoice { get; set; }
        public bool AllowEdit { get; set; }
        public float DefaultScale { get; set; }
        /// <summary>The window's page: the design control's.</summary>
        public DoorPage Page
        {
            get { return SelfControl.Page; }
            set { SelfControl.Page = value; }
        }
        public DataRow PriceDataRow { get; set; }
        public DataRow DoorFitParmRow { get; set; }
        public bool HaveOutDoorColorImage { get; set; }
        /// <summary>The order's parameter panel the control binds to (CM's TSBillParmPanelEx).</summary>
        public object BindTSBillParmContainer { get; set; }

        // the tables the pages hand in and read back
        public DataTable District { get; set; }
        public DataTable DistrictFrameItem { get; set; }
        public DataTable DoorTable { get; set; }
        public DataTable DistrictTable { get; set; }
        public DataTable FrameTable { get; set; }
        public DataTable InvoiceTable { get; set; }
        public DataTable DrawLockListInfo { get; set; }
        public object DTDistrictFittingItem { get; set; }
        public string SystemParmValue { get; set; }

        // the calculation's results the CM order reads
        public int SelectCalType { get; set; }
        public int IsMesh { get; set; }
        public SizeF WindowSize { get; set; }
        public bool WithinOutside { get; set; }
        public string MasterBorderMaterial { get; set; }
        public string SlaveBorderMaterial { get; set; }
        public string MaterialText { get; set; }
        public string Switchs { get; set; }
        public string CenterNoWidthMemo { get; set; }
        public string MoreInfo { get; set; }
        public string Model { get; set; }
        public string GlassStyle { get; set; }
        public string CalculateMsg { get; set; }

        // the pictures' data (WMF text) the orders store
        public string WMFDataString { get; set; }
        public string WMFMetalDataString { get; set; }
        public string WMFDataLockString { get; set; }
        public string WMFMetalDataLockString { get; set; }
        public string WMFDataLockMarkString { get; set; }
        public string WMFMetalDataLockMarkString { get; set; }
        public string WMFDataNoLockMarkString { get; set; }
        public string WMFMetalDataNoLockMarkString { get; set; }
        public object WindowVerticalViewPic { get; set; }
        public object WindowAgainstImage { get; set; }

        /// <summary>The design control holding the window's page.</summary>
        public DoorDesigner designControl
        {
            get { return SelfControl; }
        }

        // the handlers the pages set
        public TSDoorGlassInfoChangedHandler OnDoorGlassInfoChanged;
        public TSDoorGlassInfoChangedHandler OnDoorInnerGlassInfoChanged;
        public TSDoorGlassInfoChangedHandler OnDoorOuterGlassInfoChanged;
        public TSDoorInfoChangedHandler OnInnerDoorInfoChanged;
        public TSDoorInfoChangedHandler OnOuterDoorInfoChanged;

        public event TSDoorInfoChangedHandler DoorInfoChanged
        {
            add { TSDoorInfoChangedEvent += value; }
            remove { TSDoorInfoChangedEvent -= value; }
        }

        public event TSDoorGlassInfoChangedHandler DoorGlassInfoChanged
        {
            add { TSDoorGlassInfoChangedEvent += value; }
            remove { TSDoorGlassInfoChangedEvent -= value; }
        }

        // the drawing steps
        public void DrawWindow() { }
        public void ReDraw() { }
        public void DesignWindow() { }
        public void ComputeWindow() { }
        public void DesignControl_Drawing(Control ctrl) { }
        public void ResetRadio() { }
        public void IsAddJoinInnerColor() { }
        public int IsCheckContainCellConvertType() { return 0; }

        public void ClearDraw()
        {
            Clear();
        }

        public void ClearWindow()
        {
            Clear();
        }

        public void RemoveDoorParmPanel()
        {
            ClearParmPages();
        }

        public object GetResultDataSource()
        {
            return GetCalResult();
        }

        // the pictures
        public string GetDrawWmfImage() { return null; }
        public string GetDrawPngImage() { return null; }
        public string GetDrawWmfLockImage() { return null; }
        public string GetDrawWmfLockImage2() { return null; }
        public string GetDrawWmfLockImage3() { return null; }
        public string GetDrawPngLockImage() { return null; }
        public string GetDrawPngLockImage2() { return null; }
        public string GetDrawPngLockImage3() { return null; }
        public string GetDrawLockImage6() { return null; }
        public string GetDrawLockImage7() { return null; }
    }
}


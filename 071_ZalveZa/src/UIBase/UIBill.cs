/*
 * Hosts a bill-editing page whose logic lives in a PresentationEdit object. That object raises
 * requests for field, button, child-query and result adapters, and this control answers each by
 * creating an instance of an overridable Type bound to its own panel, tool strip or grid. The
 * control keeps the title, status picture and print-count picture laid out next to each other. It
 * shows a progress dialog while an action runs and closes it when the action ends or another
 * dialog is about to open. Shortcut keys pass through the edit presentation, then each child query
 * in the order it was opened, then the button adapter, stopping once any of them marks the key
 * handled.
 */
namespace ZalveZa.UIBase
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.AppConfig;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.IAdapter;
    using ZalveZa.IUI;
    using ZalveZa.Presentation;
    using ZalveZa.Styles;
    using ZalveZa.UIControl;

    /// <summary>
    /// 单据基类
    /// </summary>
    public partial class UIBill : UIPageBase
    {
        /// <summary>
        /// Used without a null check in the load handler, PreShowPage, Close and doSetTitleText, so
        /// those paths assume it has already been created; only Plugin and ShortcutProcess tolerate
        /// null.
        /// </summary>
        private PresentationEdit editPresentation;
        /// <summary>
        /// Child queries opened through OnUIOpenChild, kept in opening order; ShortcutProcess
        /// offers keys to them in this order.
        /// </summary>
        private List<PresentationQuery> childList = new List<PresentationQuery>();
        /// <summary>
        /// Passed as the first constructor argument when the edit presentation is created by
        /// reflection.
        /// </summary>
        private StringDict pageDict;
        /// <summary>
        /// Created lazily the first time a positive print count arrives, so it stays null until
        /// then and every layout handler checks it before moving it.
        /// </summary>
        protected PictureBox picPrintTimes;
        /// <summary>
        /// Non-null only while a progress dialog is open; CloseProcessDialog resets it so the next
        /// action builds a fresh dialog.
        /// </summary>
        private frmProcessButton processDialog;
        /// <summary>
        /// Managed thread id of the thread that created the current progress dialog; WSProcess only
        /// updates the dialog when raised on this same thread.
        /// </summary>
        private int iThreadID;
        private IContainer components;
        protected Panel pnlButton;
        protected ERPToolStrip tsButton;
        protected Panel pnlFields;
        protected TSDataGridViewExt grdChild;
        protected Panel pnlTitle;
        protected Label lblTitle;
        protected Panel pnlPage;
        protected Label lblMiddle;
        protected PictureBox picStatus;
        private Panel pnlUIMessage;
        private GroupBox groupBox1;
        private Label lblUIMessage;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public UIBill() : this(null)
        {
        }

        #endregion

        #region 类初始化创建的方法

        /// <summary>
        /// UIBill_load
        /// 窗口load事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UIBill_load(Object sender, System.EventArgs e)
        {
            // A failure while showing the approval steps is reported through DealWithError instead
            // of escaping the Load event.
            try
            {
                this.editPresentation.ShowBillMultiApproveStep();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 释放控件内存
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components and the base class are disposed first; the two event detachments that
            // follow are wrapped separately so a failure in the first does not skip the second.
            this.DisposeAuto(disposing);
            if (disposing)
            {
                //---进度条相关事件
                try
                {
                    WSObject.WSProcess -= new EventHandler(this.PageProcessDialog_WSProcess);
                }
                catch
                {
                }
                try
                {
                    CommonFuntion.FormShowDialogEvent -= new EventHandler(this.PageProcessDialog_FormShowDialogEvent);
                }
                catch
                {
                }
            }
        }
        #endregion

        #region UIBase重写TSStyle

        /// <summary>
        /// 风格更改
        /// </summary>
        public override void TSStyleChanged()
        {
            // The base style is applied first so the two back colours set here override it.
            base.TSStyleChanged();
            this.BackColor = CustomStyle.ColorAppBack;
            this.tsButton.BackColor = CustomStyle.ColorAppBack;
        }
        #endregion

        #region 插件获取属性
        /// <summary>
        /// 获取插件接口
        /// </summary>
        public override IPlugin Plugin
        {
            get
            {
                // Before the edit presentation exists the base plugin is returned, so callers
                // always get the base value during early construction.
                if (this.editPresentation != null)
                {
                    return this.editPresentation.PluginEdit;
                }

                return base.Plugin;
            }
        }

        #endregion
        #region 页面数据发生变化时需要处理的事情

        /// <summary>
        /// 页面数据发生变化时需要处理的事情
        /// 将页面数据发生变化的事件，传递到父类的相关事件进行处理
        /// </summary>
        /// <param name="e">事件的相关参数</param>
        private void UIBill_DataDirty(Object sender, EventArgs e)
        {
            // Forwarded unchanged so base-class dirty-state handling sees the edit presentation's
            // changes.
            base.OnPageDataDirty(e);
        }

        #endregion

        #region 准备显示页面前的准备事项

        /// <summary>
        /// 准备显示页面前的准备事项
        /// </summary>
        public override void PreShowPage()
        {
            // The timing covers both the base preparation and OpenByParms; base.PreShowPage must
            // run before the presentation opens with its parameters.
            TimeWatch.Start("UIBill_PreShowPage");
            base.PreShowPage();
            this.editPresentation.OpenByParms();
            TimeWatch.End("UIBill_PreShowPage");
        }
        #endregion

        #region 页面准备完成
        /// <summary>
        /// 页面准备完成时的处理
        /// </summary>
        private void UIBill_PageReady(Object sender, ZalveZa.BaseType.UIReadyEventArgs e)
        {
            this.OnPageReady(e);
        }
        #endregion

        #region 编辑页面处理类
        /// <summary>
        /// 类型
        /// </summary>
        protected virtual Type PresentationEditType { get { return typeof(PresentationEdit); } }

        /// <summary>
        /// 获得所需创建的编辑页面类
        /// </summary>
        protected virtual PresentationEdit OnGetPresentationEdit()
        {
            // An overriding type must have a public constructor taking (StringDict,
            // ControlCollection); a type not derived from PresentationEdit makes the "as" cast
            // return null.
            return Activator.CreateInstance(this.PresentationEditType, this.pageDict, this.Controls) as PresentationEdit;
        }
        #endregion

        #region 字段处理

        /// <summary>
        /// 类型
        /// </summary>
        protected virtual Type AdapterFieldType { get { return typeof(ZalveZa.Adapter.AdapterFieldPanel); } }

        /// <summary>
        /// 获得所需创建的字段适配器
        /// </summary>
        protected virtual IAdapterField OnGetAdapterField(UIOpenFieldEventArgs e)
        {
            // The result is cast to AdapterFieldPanel, so an overriding type must derive from it;
            // a type that only implements IAdapterField yields null.
            return Activator.CreateInstance(this.AdapterFieldType, this.pnlFields) as AdapterFieldPanel;
        }

        /// <summary>
        /// 字段适配器请求的处理
        /// </summary>
        private void editPresentation_UIOpenField(object sender, UIOpenFieldEventArgs e)
        {
            // Answers the presentation's request by storing the created adapter back on the event
            // arguments.
            e.FieldAdapter = this.OnGetAdapterField(e);
        }
        #endregion

        #region 按钮处理类
        /// <summary>
        /// 类型
        /// </summary>
        protected virtual Type AdapterButtonType { get { return typeof(AdapterButtonToolStrip); } }

        /// <summary>
        /// 获得所需创建的按钮适配器
        /// </summary>
        protected virtual IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // Bound to tsButton; a type not derived from AdapterButtonToolStrip yields null.
            // ShowCloseButton is set on the arguments for every page built this way.
            AdapterButtonToolStrip adapterButton = Activator.CreateInstance(this.AdapterButtonType, this.tsButton) as AdapterButtonToolStrip;
            e.ShowCloseButton = true;
            return adapterButton;
        }

        /// <summary>
        /// 按钮适配器请求的处理
        /// </summary>
        private void editPresentation_UIOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            e.ButtonAdapter = this.OnGetAdapterButton(e);
        }
        #endregion

        #region 关闭页面

        /// <summary>
        /// 关闭页面
        /// </summary>
        public override void Close()
        {
            // Closing is left to the edit presentation; the page itself is only closed by
            // base.Close in the UIClose handler below.
            this.editPresentation.CloseUIPage();
        }

        /// <summary>
        /// 编辑页面请求关闭时的处理
        /// </summary>
        private void editPresentation_UIClose(object sender, EventArgs e)
        {
            // The only place the base page close is reached from this class.
            base.Close();
        }
        #endregion

        #region Public属性

        /// <summary>
        /// 编辑页面
        /// </summary>
        public PresentationEdit EditPresentation
        {
            get
            {
                return this.editPresentation;
            }
        }

        #endregion

        #region 外挂查询BLL子类

        /// <summary>
        /// 类型
        /// </summary>
        protected virtual Type PresentationChildType { get { return typeof(PresentationQuery); } }

        /// <summary>
        /// 外挂查询
        /// </summary>
        /// <param name="e">包括传入传出参数</param>
        protected virtual PresentationQuery OnGetPresentationChild(UIOpenChildEventArgs e)
        {
            // PageParms must be a string array, otherwise the cast throws; it is converted to a
            // dictionary and passed with this page's Controls to the child's constructor.
            ZalveZa.Presentation.PresentationQuery child = Activator.CreateInstance(this.PresentationChildType,
                RequestPage.ConvertArrayToDict((string[])e.PageParms), this.Controls) as PresentationQuery;
            return child;
        }

        /// <summary>
        /// 打开外挂查询请求的处理
        /// </summary>
        private void editPresentation_UIOpenChild(object sender, UIOpenChildEventArgs e)
        {
            this.OnUIOpenChild(e);
        }

        /// <summary>
        /// Handlers the of events UI open child
        /// </summary>
        protected virtual void OnUIOpenChild(UIOpenChildEventArgs e)
        {
            // By default a new child instance is created on every request, so the Contains check
            // only skips adding when an override returns an instance already in the list.
            Presentation.PresentationQuery child = null;
            child = this.OnGetPresentationChild(e);
            e.ChildPresentation = child;
            if (this.childList.Contains(child) == false)
            {
                this.childList.Add(child);
                // The developer config menu is attached to grdChild once per distinct child, at
                // the moment it is first listed.
                child.CreateDevConfigMenu(this.grdChild);
            }


            // The parent is set and the result handler attached before OpenByConfig, so results
            // raised while opening already reach DoWhenOpenResult.
            child.SetParentPresentation(this.EditPresentation);
            child.UIOpenResult += new UIOpenResultEventHandler(this.DoWhenOpenResult);


            child.OpenByConfig();
        }

        #endregion

        #region 选取结果返回时的处理
        /// <summary>
        /// OnGetChildAdapterResultType
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected virtual Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            // Overriding this lets a subclass swap the result adapter type while keeping the grid
            // binding in OnGetChildAdapterResult.
            return typeof(AdapterResultGrid);
        }
        /// <summary>
        /// 获得所需要创建结果适配器
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected virtual IAdapterResult OnGetChildAdapterResult(UIOpenResultEventArgs e)
        {
            // Results are shown in grdChild, the same grid the child queries' config menus are
            // attached to; a type not derived from AdapterResultGrid yields null.
            AdapterResultGrid adapter = Activator.CreateInstance(this.OnGetChildAdapterResultType(e), this.grdChild) as AdapterResultGrid;
            return adapter;
        }

        /// <summary>
        /// 选取结果返回时发生的调用
        /// </summary>
        private void DoWhenOpenResult(object sender, UIOpenResultEventArgs e)
        {
            // Answers the child's request by storing the adapter on the event arguments.
            e.ResultAdapter = this.OnGetChildAdapterResult(e);
        }
        #endregion
        #region 标题改变处理

        /// <summary>
        /// 编辑页面标题改变处理函数
        /// </summary>
        /// <param name="sender">编辑页面</param>
        /// <param name="e">事件参数</param>
        private void editPresentation_UISetPageTitle(object sender, string e)
        {
            this.doSetTitleText();
        }

        private void doSetTitleText()
        {
            // The title is copied from the presentation; because lblTitle auto-sizes, changing its
            // text can raise SizeChanged, which moves the pictures.
            this.PageTitle = this.editPresentation.PageTitle;
            this.lblTitle.Text = this.PageTitle;
        }
        #endregion

        #region 标题面板大小改变
        /// <summary>
        /// 标题面板大小改变,标题和图片的位置跟着改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTitle_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Centres the label and shifts it 50 px left to leave room for the pictures; e.g.
                // a 648×44 panel and a 200×20 label give x = (648−200)/2−50 = 174 and y = 12,
                // placing picStatus at 174+200+30 = 404.
                this.lblTitle.Location =
                    new System.Drawing.Point((this.pnlTitle.Width - this.lblTitle.Width) / 2 - 50, (this.pnlTitle.Height - this.lblTitle.Height) / 2);
                this.picStatus.Location =
                     new System.Drawing.Point(this.lblTitle.Right + 30, 0);
                if (this.picPrintTimes != null)
                {
                    // The print-count picture goes 20 px right of the status picture when that is
                    // shown, otherwise 30 px right of the title, the spot the status picture would
                    // take.
                    if (this.picStatus.Visible)
                    {
                        this.picPrintTimes.Location =
                      new System.Drawing.Point(this.picStatus.Right + 20, 0);
                    }
                    else
                    {
                        this.picPrintTimes.Location =
                        new System.Drawing.Point(this.lblTitle.Right + 30, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 状态图片显示改变了,打印次数图片的位置跟着改变

        /// <summary>
        /// 状态图片显示改变了,打印次数图片的位置跟着改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picStatus_VisibleChanged(object sender, EventArgs e)
        {
            // Repeats the print-count placement rule because showing or hiding the status picture
            // changes where that picture belongs.
            try
            {
                if (this.picPrintTimes != null)
                {
                    if (this.picStatus.Visible)
                    {
                        this.picPrintTimes.Location =
                      new System.Drawing.Point(this.picStatus.Right + 20, 0);
                    }
                    else
                    {
                        this.picPrintTimes.Location =
                        new System.Drawing.Point(this.lblTitle.Right + 30, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }


        }
        #endregion

        #region 标题大小改变了,图片的位置跟着改变

        /// <summary>
        /// 标题大小改变了,图片的位置跟着改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTitle_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the pictures move here; the title itself is centred by the panel's
                // SizeChanged handler.
                this.picStatus.Location =
                     new System.Drawing.Point(this.lblTitle.Right + 30, 0);
                if (this.picPrintTimes != null)
                {
                    if (this.picStatus.Visible)
                    {
                        this.picPrintTimes.Location = new System.Drawing.Point(this.picStatus.Right + 20, 0);
                    }
                    else
                    {
                        this.picPrintTimes.Location = new System.Drawing.Point(this.lblTitle.Right + 30, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 打印状态图片处理
        /// <summary>
        /// 打印状态图片处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editPresentation_BillStatus4DisplayChanged(object sender, BillStatus4DisplayChangedEventArgs e)
        {
            // If another handler already marked the event handled, the status picture is left
            // untouched.
            bool picStatusVisible = false;
            if (!e.Handled)
            {
                // An empty status name hides the picture; any other name is rendered to an image
                // and shown.
                if (e.DisplayStatusName != string.Empty)
                {

                    this.picStatus.Image = BillImage.CreateImage(e.DisplayStatusName);
                    picStatusVisible = true;
                }
                else
                {
                    picStatusVisible = false;
                }
                // Changing Visible raises picStatus_VisibleChanged, which repositions the
                // print-count picture.
                this.picStatus.Visible = picStatusVisible;
            }
        }

        #endregion

        #region 打印次数展示
        /// <summary>
        /// 打印次数展示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picPrintTimes_PrintTimes4DisplayChanged(object sender, PrintTimes4DisplayChangedEventArgs e)
        {
            // For a count of 3 the image text is "已打印3次"; the picture is created on first use with
            // the same geometry as picStatus and added to the title panel.
            if (e.PrintTimes > 0)
            {
                if (this.picPrintTimes == null)
                {
                    this.picPrintTimes = new PictureBox();
                    this.picPrintTimes.Location = new System.Drawing.Point(387, 3);
                    this.picPrintTimes.Name = "picPrintTimes";
                    this.picPrintTimes.Size = new System.Drawing.Size(100, 35);
                    this.picPrintTimes.SizeMode = PictureBoxSizeMode.AutoSize;
                    this.picPrintTimes.TabIndex = 2;
                    this.picPrintTimes.TabStop = false;
                    this.pnlTitle.Controls.Add(this.picPrintTimes);
                }
                this.picPrintTimes.Image = BillImage.CreateImage(("已打印" + e.PrintTimes.ToString() + "次"));
                // Positioned with the same rule as the layout handlers, since a newly created
                // picture would otherwise keep its designer-style location.
                if (this.picStatus.Visible)
                {
                    this.picPrintTimes.Location = new System.Drawing.Point(this.picStatus.Right + 20, 0);
                }
                else
                {
                    this.picPrintTimes.Location = new System.Drawing.Point(this.lblTitle.Right + 30, 0);
                }
                this.picPrintTimes.Visible = true;
            }
            else
            {
                // A zero or negative count hides an existing picture; if none was ever created
                // there is nothing to hide.
                if (this.picPrintTimes != null)
                    this.picPrintTimes.Visible = false;
            }
        }
        #endregion

        #region 按钮大小改变了,自动修改piannel大小
        /// <summary>
        /// 按钮大小改变了,自动修改piannel大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsButton_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the host panel exactly as tall as the tool strip, replacing the designer
                // height of 46 against the strip's 40.
                this.pnlButton.Height = this.tsButton.Height;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #region PromptReturn的处理

        /// <summary>
        /// PromptReturn的处理,传递给页面基类
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e">PromptReturn的相关参数</param>
        private void editPresentation_UIPromptReturn(object sender, PromptReturnArgs e)
        {
            // Handed to the page base class unchanged.
            this.OnPromptReturn(e);
        }

        #endregion
        #region 进度提示

        /// <summary>
        /// 进度提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editPresentation_UIPerformActionShowMsg(object sender, UIPerformActionShowMsgEventArgs e)
        {
            // A finished action only closes the dialog; errors while closing are ignored and no
            // dialog is shown.
            if (e.ActionDone)
            {
                try
                {
                    this.CloseProcessDialog();
                }
                catch
                {
                }
                return;
            }

            // Only the first message creates the dialog; later messages while it is open re-show
            // the existing dialog without changing its text.
            if (this.processDialog == null)
            {
                this.processDialog = new frmProcessButton((string)e.Message);
                this.iThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
            }

            this.processDialog.Show();
        }

        #endregion
        #region 进度提示window处理

        /// <summary>
        /// 进度条WebService引用的进度条处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageProcessDialog_WSProcess(object sender, EventArgs e)
        {
            try
            {
                // Calls raised on any other thread are ignored, and errors while updating are
                // swallowed so progress updates never interrupt the call being tracked.
                if (System.Threading.Thread.CurrentThread.ManagedThreadId == this.iThreadID)
                {
                    if (this.processDialog != null)
                    {
                        this.processDialog.UpdateProcess();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 显示对话框前关闭进度条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageProcessDialog_FormShowDialogEvent(object sender, EventArgs e)
        {
            try
            {
                // Closes the progress dialog before another dialog opens so it does not stay on
                // top of it.
                this.CloseProcessDialog();
            }
            catch
            {
            }
        }
        /// <summary>
        /// 关闭进度条
        /// </summary>
        private void CloseProcessDialog()
        {
            // Safe to call repeatedly: after the first call the field is null and later calls do
            // nothing.
            if (this.processDialog != null)
            {
                this.processDialog.Close();
                this.processDialog = null;
            }
        }

        #endregion

        #region 快捷键处理

        /// <summary>
        /// 快捷键处理,依次交给编辑页面、外挂查询和按钮处理
        /// </summary>
        /// <param name="e">按键参数</param>
        public override void ShortcutProcess(KeyEventArgs e)
        {
            // Order is edit presentation, then each child query, then the button adapter; each
            // step is skipped once any earlier one sets Handled.
            if (e.Handled)
            {
                return;
            }

            if (this.editPresentation != null)
            {
                this.editPresentation.RaiseKeyDown(e);
            }

            if (e.Handled)
            {
                return;
            }

            foreach (PresentationQuery child in this.childList)
            {
                child.ShortcutProcess(e);
                if (e.Handled)
                {
                    return;
                }
            }

            // Only reached when neither the presentation nor any child query handled the key.
            if (this.editPresentation != null && this.editPresentation.AdapterButton != null)
            {
                this.editPresentation.AdapterButton.ShortcutProcess(e);
            }
        }

        #endregion

        #region 释放

        /// <summary>
        /// 页面释放dispose所有的内存空间
        /// </summary>
        /// <param name="disposing">释放对象的参数</param>
        protected void DisposeAuto(bool disposing)
        {
            // Components are only disposed on an explicit dispose, not from a finalizer call with
            // disposing false.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);

        }
        #endregion

        #region 控件初始化

        /// <summary>
        /// Builds the layout: controls are added pnlPage, pnlTitle, pnlButton, and WinForms docks
        /// the last-added first, so the button panel sits at the top, the title below it and
        /// pnlPage fills the rest. Inside pnlPage, pnlFields docks at the top, lblMiddle is a 5 px
        /// spacer and grdChild fills the remainder, while pnlUIMessage starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButton = new System.Windows.Forms.Panel();
            this.tsButton = new ZalveZa.Controls.ERPToolStrip();
            this.pnlFields = new System.Windows.Forms.Panel();
            this.grdChild = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.picStatus = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlPage = new System.Windows.Forms.Panel();
            this.lblMiddle = new System.Windows.Forms.Label();
            this.pnlUIMessage = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblUIMessage = new System.Windows.Forms.Label();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChild)).BeginInit();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.pnlPage.SuspendLayout();
            this.pnlUIMessage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.tsButton);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(648, 46);
            this.pnlButton.TabIndex = 7;
            // 
            // tsButton
            // 
            this.tsButton.AutoSize = false;
            this.tsButton.Location = new System.Drawing.Point(0, 0);
            this.tsButton.Name = "tsButton";
            this.tsButton.Size = new System.Drawing.Size(648, 40);
            this.tsButton.TabIndex = 2;
            this.tsButton.Text = "";
            this.tsButton.SizeChanged += new System.EventHandler(this.tsButton_SizeChanged);
            // 
            // pnlFields
            // 
            this.pnlFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFields.Location = new System.Drawing.Point(8, 0);
            this.pnlFields.Name = "pnlFields";
            this.pnlFields.Size = new System.Drawing.Size(632, 25);
            this.pnlFields.TabIndex = 8;
            // 
            // grdChild
            // 
            this.grdChild.AllowUserToDeleteRows = false;
            this.grdChild.AllowUserToOrderColumns = true;
            this.grdChild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdChild.IncludeNCodeForbidden = false;
            this.grdChild.Location = new System.Drawing.Point(8, 30);
            this.grdChild.Name = "grdChild";
            this.grdChild.ReadOnly = true;
            this.grdChild.RowHeadersWidth = 35;
            this.grdChild.RowTemplate.Height = 23;
            this.grdChild.Size = new System.Drawing.Size(632, 379);
            this.grdChild.TabIndex = 9;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.picStatus);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 46);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(648, 44);
            this.pnlTitle.TabIndex = 11;
            this.pnlTitle.SizeChanged += new System.EventHandler(this.pnlTitle_SizeChanged);
            // 
            // picStatus
            // 
            this.picStatus.Location = new System.Drawing.Point(387, 3);
            this.picStatus.Name = "picStatus";
            this.picStatus.Size = new System.Drawing.Size(100, 35);
            this.picStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picStatus.TabIndex = 2;
            this.picStatus.TabStop = false;
            this.picStatus.Visible = false;
            this.picStatus.VisibleChanged += new System.EventHandler(this.picStatus_VisibleChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(272, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(0, 20);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.SizeChanged += new System.EventHandler(this.lblTitle_SizeChanged);
            // 
            // pnlPage
            // 
            this.pnlPage.Controls.Add(this.pnlUIMessage);
            this.pnlPage.Controls.Add(this.grdChild);
            this.pnlPage.Controls.Add(this.lblMiddle);
            this.pnlPage.Controls.Add(this.pnlFields);
            this.pnlPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPage.Location = new System.Drawing.Point(0, 90);
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
            this.pnlPage.Size = new System.Drawing.Size(648, 417);
            this.pnlPage.TabIndex = 12;
            // 
            // lblMiddle
            // 
            this.lblMiddle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMiddle.Location = new System.Drawing.Point(8, 25);
            this.lblMiddle.Name = "lblMiddle";
            this.lblMiddle.Size = new System.Drawing.Size(632, 5);
            this.lblMiddle.TabIndex = 10;
            // 
            // pnlUIMessage
            // 
            this.pnlUIMessage.Controls.Add(this.groupBox1);
            this.pnlUIMessage.Location = new System.Drawing.Point(131, 129);
            this.pnlUIMessage.Name = "pnlUIMessage";
            this.pnlUIMessage.Size = new System.Drawing.Size(375, 60);
            this.pnlUIMessage.TabIndex = 13;
            this.pnlUIMessage.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblUIMessage);
            this.groupBox1.Location = new System.Drawing.Point(3, -4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(370, 61);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // lblUIMessage
            // 
            this.lblUIMessage.AutoSize = true;
            this.lblUIMessage.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUIMessage.Location = new System.Drawing.Point(21, 27);
            this.lblUIMessage.Name = "lblUIMessage";
            this.lblUIMessage.Size = new System.Drawing.Size(136, 16);
            this.lblUIMessage.TabIndex = 0;
            this.lblUIMessage.Text = "";
            // 
            // UIBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPage);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlButton);
            this.Name = "UIBill";
            this.Size = new System.Drawing.Size(648, 507);
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdChild)).EndInit();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.pnlPage.ResumeLayout(false);
            this.pnlUIMessage.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

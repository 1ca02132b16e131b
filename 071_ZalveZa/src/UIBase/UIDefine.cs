/*
 * Hosts a PresentationEdit inside a WinForms page and relays its notifications (title, dirty
 * state, ready, close) into the page through handler methods. Field and button adapters are built
 * lazily over pnlFields and tsButton on the first request, then reused. Subclasses can swap the
 * presentation and adapter classes through virtual Type properties, since instances come from
 * Activator.CreateInstance. Shortcut keys go to the button adapter first, then to the presentation
 * if still unhandled. A progress form covers heavy actions and closes when the action ends or a
 * dialog is shown; Dispose unhooks the two static event subscriptions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.Styles;

namespace ZalveZa.UIBase
{
    public partial class UIDefine : ZalveZa.UIBase.UIPageBase
    {
        #region Private_Datas
        /// <summary>
        /// Close and PreShowPage call this without a null check, so it must be set before either
        /// runs; other members fall back to base behaviour while it is null.
        /// </summary>
        private PresentationEdit peOperate = null;
        /// <summary>
        /// Created on the first field-open request and handed out unchanged on every later one.
        /// </summary>
        private ZalveZa.IAdapter.IAdapterField AdapterField = null;
        private ZalveZa.IAdapter.IAdapterButton AdapterButton = null;
        private StringDict dtPageInfo = null;

        private frmProcessButton formProcess = null;
        /// <summary>
        /// Thread that created formProcess; WSObject_WSProcess touches the form only from this
        /// thread.
        /// </summary>
        private int mainThreadID = 0;
        private System.ComponentModel.IContainer components = null;
        #endregion
        public UIDefine()
            : this(null)
        {
            //
            // This constructor added for UIDesign call.
            //
        }
        protected override void Dispose(bool disposing)
        {
            // DisposeAuto disposes the designer components and then calls base.Dispose, so the
            // base disposal runs before the static events are unhooked.
            DisposeAuto(disposing);
            if (disposing)
            {
                try
                {
                    // Removing a new delegate works because delegate equality compares target and
                    // method; without this the static event would keep a reference to this page.
                    ZalveZa.Data.WSObject.WSProcess -= new EventHandler(WSObject_WSProcess);
                }
                catch
                {
                }
                try
                {
                    ZalveZa.UIControl.CommonFuntion.FormShowDialogEvent -= new EventHandler(Common_FormShowDialogEvent);
                }
                catch
                {
                }
            }
        }
        #region Component_Designer_generated_code


        protected ZalveZa.Controls.ERPToolStrip tsButton;
        protected System.Windows.Forms.Panel pnlFields;
        protected System.Windows.Forms.Panel pnlButton;
        protected System.Windows.Forms.Panel pnlTitle;
        protected System.Windows.Forms.Label lblTitle;


        #endregion

        #region PromptReturn
        private void Common_PromptReturn(object sender, PromptReturnArgs e)
        {
            this.OnPromptReturn(e);
        }
        #endregion
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            this.BackColor = ZalveZa.Styles.CustomStyle.ColorAppBack;
            this.tsButton.BackColor = ZalveZa.Styles.CustomStyle.ColorAppBack;
        }
        public override ZalveZa.IUI.IPlugin Plugin
        {
            get
            {
                if (peOperate != null)
                {
                    return peOperate.PluginEdit;
                }
                else
                {
                    return base.Plugin;
                }
            }
        }
        /// <summary>
        /// Does not close directly: the presentation is asked to close, and the real base.Close
        /// happens in OnPresentationClose, the handler for its close notification.
        /// </summary>
        public override void Close()
        {
            peOperate.CloseUIPage();
        }
        private void OnPresentationClose(object sender, EventArgs e)
        {
            base.Close();
        }
        private void OnPresentationDataDirty(object sender, EventArgs e)
        {
            base.OnPageDataDirty(e);
        }
        private void OnPresentationSetPageTitle(object sender, string pageTitle)
        {
            UISetPageTitleEventArgs e = new UISetPageTitleEventArgs(pageTitle);
            this.OnUISetPageTitle(e);
        }
        /// <summary>
        /// Keeps PageTitle and the visible label in step; an override should call base or set both.
        /// </summary>
        protected virtual void OnUISetPageTitle(UISetPageTitleEventArgs e)
        {
            this.PageTitle = e.PageTitle;
            this.lblTitle.Text = e.PageTitle;
        }
        // Adjust dialog size automatically
        private void UIDefine_Resize(object sender, EventArgs e)
        {
            try
            {
                if (DialogSizeAuto == true && IsInDialog == true)
                {
                    System.Drawing.Rectangle rect = Screen.PrimaryScreen.WorkingArea;
                    if (this.pnlFields.Width > rect.Width * 0.95)
                        this.ResizeIfDialogSizeAuto((int)(rect.Width * 0.95), this.pnlFields.Bottom);
                    else
                        this.ResizeIfDialogSizeAuto(this.pnlFields.Width, this.pnlFields.Bottom);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Only acts when the client is too narrow or too short; in either case both dimensions are
        /// replaced, e.g. client 900x200 with preference 800x300 becomes 800x300.
        /// </summary>
        protected virtual void ResizeIfDialogSizeAuto(int panelPreferMinWidth, int preferHeight)
        {
            System.Drawing.Size sz = this.ClientSize;
            if (sz.Width < panelPreferMinWidth)
            {
                this.ClientSize = new System.Drawing.Size(panelPreferMinWidth, preferHeight);
            }
            else if (sz.Height < preferHeight)
            {
                this.ClientSize = new System.Drawing.Size(panelPreferMinWidth, preferHeight);
            }
        }
        /// <summary>
        /// The type must have a constructor taking (StringDict, ControlCollection); the "as" cast
        /// in OnGetPresentationEdit returns null if it is not a PresentationEdit.
        /// </summary>
        protected virtual Type PresentationEditType
        {
            get
            {
                return typeof(PresentationEdit);
            }
        }
        protected virtual PresentationEdit OnGetPresentationEdit()
        {
            return Activator.CreateInstance(this.PresentationEditType, new object[2] { this.dtPageInfo, this.Controls }) as ZalveZa.Presentation.PresentationEdit;
        }
        public override void PreShowPage()
        {
            base.PreShowPage();

            // Runs after base.PreShowPage so the presentation opens with the page already
            // prepared.
            peOperate.OpenByParms();

        }
        private void OnPresentationReady(object sender, UIReadyEventArgs e)
        {
            this.OnPageReady(e);
        }


        /// <summary>
        /// The first request builds the adapter through the virtual factory and caches it, so every
        /// field shares one adapter over pnlFields.
        /// </summary>
        private void OnPresentationOpenField(object sender, UIOpenFieldEventArgs e)
        {
            if (AdapterField == null)
            {
                this.AdapterField = (ZalveZa.IAdapter.IAdapterField)this.OnGetAdapterField(e);
                e.FieldAdapter = this.AdapterField;
                return;
            }
            e.FieldAdapter = this.AdapterField;
        }
        protected virtual Type AdapterFieldType
        {
            get
            {
                return typeof(ZalveZa.Adapter.AdapterFieldPanel);
            }
        }
        protected virtual ZalveZa.IAdapter.IAdapterField OnGetAdapterField(UIOpenFieldEventArgs e)
        {
            // AdapterFieldType needs a constructor taking a Panel, and the result is null unless
            // the type is AdapterFieldPanel or derives from it.
            return Activator.CreateInstance(this.AdapterFieldType, new object[1] { this.pnlFields }) as ZalveZa.Adapter.AdapterFieldPanel;
        }
        private void OnPresentationOpenButton(object sender, UIOpenButtonEventArgs e)
        {
            if (AdapterButton == null)
            {
                this.AdapterButton = (ZalveZa.IAdapter.IAdapterButton)this.OnGetAdapterButton(e);
                e.ButtonAdapter = this.AdapterButton;
                // Set only on the first request; later requests leave ShowCloseButton as the event
                // arguments carry it.
                e.ShowCloseButton = true;
                return;
            }
            e.ButtonAdapter = this.AdapterButton;
        }
        protected virtual Type AdapterButtonType
        {
            get
            {
                return typeof(ZalveZa.Adapter.AdapterButtonToolStrip);
            }
        }
        protected virtual ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // AdapterButtonType needs a constructor taking the tool strip, and the result is null
            // unless it is AdapterButtonToolStrip or derived.
            return Activator.CreateInstance(this.AdapterButtonType, new object[1] { this.tsButton }) as ZalveZa.Adapter.AdapterButtonToolStrip;
        }
        public PresentationEdit EditPresentation
        {
            get
            {
                return this.peOperate;
            }
        }
        public override bool IsDataDirty
        {
            get
            {
                if (peOperate == null)
                    return base.IsDataDirty;
                return this.peOperate.IsDataDirty;
            }
        }
        private void tsButton_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the button panel exactly as tall as the tool strip, which has AutoSize
                // off.
                pnlButton.Height = tsButton.Height;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void pnlTitle_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Centres the label, then shifts it 20 pixels left, e.g. panel 204x35 and label
                // 100x20 give x = 52 - 20 = 32, y = 15 / 2 = 7.
                lblTitle.Location = new Point((pnlTitle.Width - lblTitle.Width) / 2 - 20, (pnlTitle.Height - lblTitle.Height) / 2);
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Order matters: the button adapter sees the key first, and the presentation's key-down
        /// runs only if no button marked it handled.
        /// </summary>
        public override void ShortcutProcess(KeyEventArgs e)
        {
            if (e.Handled == true)
            {
                return;
            }
            if (this.peOperate != null && this.peOperate.AdapterButton != null)
            {
                this.peOperate.AdapterButton.ShortcutProcess(e);
            }
            if (e.Handled == true)
            {
                return;
            }
            if (this.peOperate != null)
            {
                this.peOperate.RaiseKeyDown(e);
            }


        }

        /// <summary>
        /// Actions not yet done reuse an existing progress form, so only the first message is shown
        /// until the form is closed; errors while closing are swallowed.
        /// </summary>
        private void OnPerformActionShowMsgHeavy(object sender, UIPerformActionShowMsgEventArgs e)
        {
            if (e.ActionDone == false)
            {
                if (formProcess == null)
                {
                    this.formProcess = new frmProcessButton((string)e.Message);
                    mainThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
                }
                formProcess.Show();
            }
            else
            {
                try
                {
                    CloseProcessForm();
                }
                catch
                { }
            }

        }
        private void WSObject_WSProcess(object sender, EventArgs e)
        {
            try
            {
                // Events raised on any other thread are ignored, so the form is updated only from
                // the thread that created it.
                if (System.Threading.Thread.CurrentThread.ManagedThreadId == mainThreadID)
                {
                    if (formProcess != null)
                    {
                        formProcess.UpdateProcess();
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Whenever any dialog is shown, an open progress form is closed first.
        /// </summary>
        private void Common_FormShowDialogEvent(object sender, EventArgs e)
        {
            try
            {
                CloseProcessForm();
            }
            catch
            { }
        }
        private void CloseProcessForm()
        {
            if (formProcess != null)
            {
                formProcess.Close();
                // Cleared so the next heavy action creates a fresh form with its own message.
                formProcess = null;
            }

        }
        protected void DisposeAuto(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows_Form_Designer_generated_code
        /// <summary>
        /// pnlButton and pnlTitle dock to the top, while pnlFields is anchored below them at y 74;
        /// its Bottom sets the dialog height in UIDefine_Resize.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButton = new System.Windows.Forms.Panel();
            this.tsButton = new ZalveZa.Controls.ERPToolStrip();
            this.pnlFields = new System.Windows.Forms.Panel();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlButton.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.tsButton);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(204, 46);
            this.pnlButton.TabIndex = 6;
            // 
            // tsButton
            // 
            this.tsButton.AutoSize = false;
            this.tsButton.Location = new System.Drawing.Point(0, 0);
            this.tsButton.Name = "tsButton";
            this.tsButton.Size = new System.Drawing.Size(204, 40);
            this.tsButton.TabIndex = 2;
            this.tsButton.Text = "toolStrip1";
            this.tsButton.SizeChanged += new System.EventHandler(this.tsButton_SizeChanged);
            // 
            // pnlFields
            // 
            this.pnlFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFields.Location = new System.Drawing.Point(0, 74);
            this.pnlFields.Name = "pnlFields";
            this.pnlFields.Size = new System.Drawing.Size(204, 25);
            this.pnlFields.TabIndex = 7;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 36);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(204, 35);
            this.pnlTitle.TabIndex = 12;
            this.pnlTitle.SizeChanged += new System.EventHandler(this.pnlTitle_SizeChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(74, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(0, 20);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UIDefine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlFields);
            this.Controls.Add(this.pnlButton);
            this.Name = "UIDefine";
            this.Size = new System.Drawing.Size(204, 131);
            this.pnlButton.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

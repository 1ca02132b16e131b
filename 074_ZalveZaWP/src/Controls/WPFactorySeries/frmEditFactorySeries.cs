/*
 * Edits one factory series record in a page that a data navigator and prompt pickers fill in. The
 * constructor links the factory picker to its code text box and the produce-type picker, and
 * attaches the navigator to the factory controller. OnLoad fetches the business object when a
 * positive ID was set first. The new-record and delete handlers share one reset sequence: set the
 * ID to 0, fetch the object for that ID, adjust button and link visibility, then clear the inputs
 * with events locked. Dispose saves the object and page title and image into the page parameters
 * before it releases components.
 */
using System;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.Model;
using CYSAREX.DWPUB.Model.Enums;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using CYSAREX.WP.BizBuilder;
using CYSAREX.WP.BusinessObject;
using CYSAREX.WP.DataProxy;
using CYSAREX.WP.WPFacade;
using ZalveZa.WP.Properties;
using ZalveZa.UIControl.Properties;
using System.Drawing;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    /// <summary>
    /// 厂家系列编辑
    /// </summary>
    public partial class frmEditFactorySeries : UIPageBase
    {

        #region Constructor

        /// <summary>
        /// 厂家系列编辑 构造
        /// </summary>
        public frmEditFactorySeries(StringDict pageParms) : base(pageParms)
        {
            // InitializeComponent must run first, because every control set up below is created
            // inside it.
            InitializeComponent();
            
            // Links the factory picker to the produce-type model as its parent and to the factory
            // model as its own, so its lookups follow the produce type chosen in
            // promptObjProduceType.
            promptObjFactory.RefParentModelName = ENTableModel.WP_ProduceTypeModel_N;
            promptObjFactory.RefModelName = "WPFactoryModel";
            promptObjFactory.Associate_TextBox = textBoxFactoryCode;
            promptObjFactory.Associate_PromptObj = promptObjProduceType;
            // The two factory-picker handlers are empty, so these subscriptions do nothing yet;
            // the navigator handler replaces the form's business object whenever the navigator
            // creates one.
            promptObjFactory.BeforeObjCreated += new EventHandler<PromptBizObjCreatedArgs>(promptObjFactory_BeforeObjCreated);
            promptObjFactory.AfterObjCreated += new EventHandler<PromptBizObjCreatedArgs>(promptObjFactory_AfterObjCreated);
            bizTSDataNavigator.AfterObjCreated += new EventHandler<PromptBizObjCreatedArgs>(bizTSDataNavigator_AfterObjCreated);
            // Without this controller key, the navigator's new, save and delete actions have no
            // controller to run against.
            bizTSDataNavigator.OperatingController =
            BWPFactoryController_N.GetController(AppInfo.OperatorControllerKey);

            // Both links start hidden, and every reset path below hides them again.
            lknNewRecord.Visible = false;
            lknDeleteRecord.Visible = false;
            // The error bar runs this validation when DoValidating is called, and
            // lknNewRecord_LinkClicked refuses a new record if it reports any message.
            errorTipBarTSDesign.UIValidation = new WPFactorySeriesValidation();
        }

        #endregion //Constructor

        /// <summary>
        /// 门结构系列ID
        /// </summary>
        public long DoorStructSeriesID
        {
            // Write-only alias: a caller sets the series ID here before the page loads, and OnLoad
            // reads it.
            set { this.FactorySeriesID = value; }
        }

        /// <summary>
        /// Zero means a new, unsaved record; every new and delete path sets it back to 0.
        /// </summary>
        private long FactorySeriesID
        {
            set;
            get;
        }

        /// <summary>
        /// 开窗口
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
        }

        #region Event

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Skipped in the designer and when no ID was given, e.g. ID 0 loads nothing here; an
            // ID of 15 fetches that record.
            if (!(this.DesignMode) && this.FactorySeriesID > 0)
            {
                this.WPFactorySeriesBizObj = BWPFactoryController_N.GetPrimaryBizObjByID(this.FactorySeriesID);
            }
        }

        private void promptObjFactory_BeforeObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
        }

        private void promptObjFactory_AfterObjCreated(object sender, PromptBizObjCreatedArgs e)
        {

        }

        private void bizTSDataNavigator_AfterObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            // Writes the backing field directly rather than through the property setter.
            m_WPFactorySeriesBizObj = e.bizObj;
        }

        private void bizTSDataNavigator_NewRecordImageClick(object sender, EventArgs e)
        {
            // The same reset sequence as the delete handlers, but it rebinds the controls to the
            // new object instead of clearing them.
            this.FactorySeriesID = 0;
            this.WPFactorySeriesBizObj = BWPFactoryController_N.GetPrimaryBizObjByID(this.FactorySeriesID);
            this.lknNewRecord.Visible = false;
            this.lknDeleteRecord.Visible = false;
            this.bizTSDataNavigator.btnNew.Visible = true;

            // Events are locked so that rebinding does not fire change handlers on half-bound
            // controls.
            this.LockEvent();
            this.bindByDMWPFactorySeriesBizObj();
            this.UnLockEvent();
        }

        private void lknNewRecord_LinkClicked(object sender, EventArgs e)
        {
            // Runs the validation set in the constructor; a single message blocks the new record
            // and shows a warning.
            errorTipBarTSDesign.DoValidating();
            if (errorTipBarTSDesign.ErrorMessages.Count > 0)
            {
                warningTipBarTSDesign.WarningTipShowResult("存在待录入数据，不允许新增记录。");
                return;
            }
            this.FactorySeriesID = 0;
            this.WPFactorySeriesBizObj = BWPFactoryController_N.GetPrimaryBizObjByID(this.FactorySeriesID);
            this.lknNewRecord.Visible = false;
            this.lknDeleteRecord.Visible = false;
            this.bizTSDataNavigator.btnNew.Visible = true;
            // Unlike the navigator's new handler, this also hides the navigator's delete button,
            // since a record with ID 0 has nothing to delete.
            this.bizTSDataNavigator.btnDelete.Visible = false;

            this.LockEvent();
            // The pickers are reinitialised and the text boxes cleared rather than rebound, so
            // they stay bound to the object they held before.
            this.promptObjFactory.Initialization();
            this.textBoxFactoryCode.Clear();
            this.promptObjProduceType.Initialization();
            this.textBoxName.Clear();
            this.UnLockEvent();
        }

        private void bizTSDataNavigator_DeleteRecordImageClick(object sender, EventArgs e)
        {
            // A non-null e only runs the "Begin" check and then resets the form without deleting;
            // a null e runs the "Delete" check and removes the stored record by ID first.
            if (e != null)
            {
                if (!EntryCenter.ClassInfo.IsValueClear("Begin", _DefaultWPFactorySeriesBizObj, this)) 
                    return;
            }
            else
            {
                if (!EntryCenter.ClassInfo.IsValueClear("Delete", _DefaultWPFactorySeriesBizObj, this)) 
                    return;

                string _DelInfo;
                _DelInfo = BWPFactoryController_N.DeleteAPrimaryBizObjByID(this.FactorySeriesID);
                // Any result other than exactly "OK" stops here, leaving the ID and the fields
                // unchanged.
                if (_DelInfo != "OK") return;
            }

            // Reached after a successful delete or after the "Begin" check passes; it starts a
            // fresh record with ID 0.
            this.FactorySeriesID = 0;
            this.WPFactorySeriesBizObj = BWPFactoryController_N.GetPrimaryBizObjByID(this.FactorySeriesID);
            this.lknNewRecord.Visible = false;
            this.lknDeleteRecord.Visible = false;
            this.bizTSDataNavigator.btnNew.Visible = true;
            this.bizTSDataNavigator.btnDelete.Visible = false;

            this.LockEvent();
            this.promptObjFactory.Initialization();
            this.textBoxFactoryCode.Clear();
            this.promptObjProduceType.Initialization();
            this.textBoxName.Clear();
            this.UnLockEvent();
        }

        private void lknDeleteRecord_LinkClicked(object sender, EventArgs e)
        {
            // The delete runs only if the user answers Yes; No does nothing.
            if (MessageBox.Show("确认要删除本条记录吗?", " ", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (!EntryCenter.ClassInfo.IsValueClear("Delete", _DefaultWPFactorySeriesBizObj, this)) 
                    return;

                string _DelInfo;
                _DelInfo = BWPFactoryController_N.DeleteAPrimaryBizObjByID(this.FactorySeriesID);
                // A failed delete keeps the current record on screen so the user can retry.
                if (_DelInfo != "OK") return;
                this.FactorySeriesID = 0;
                this.WPFactorySeriesBizObj = BWPFactoryController_N.GetPrimaryBizObjByID(this.FactorySeriesID);
                this.lknNewRecord.Visible = false;
                this.lknDeleteRecord.Visible = false;
                this.bizTSDataNavigator.btnNew.Visible = true;

                this.LockEvent();
                this.promptObjFactory.Initialization();
                this.textBoxFactoryCode.Clear();
                this.promptObjProduceType.Initialization();
                this.textBoxName.Clear();
                this.UnLockEvent();
            }
        }

        #endregion // Event

        #region Override

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            //用户可在相应对象模型 从窗体中记录对象数据，设置窗体属性等
            if (WPFactorySeriesBizObj != null)
            {
                // This happens before the components are disposed, so the controls still hold
                // their values when the object reads them from the page.
                this.WPFactorySeriesBizObj.DataRecord(this);
                this.ParmDict.AddOrItemSet("PageTitle", this.bandFactorySeriesMaint.Text);
                this.ParmDict.AddOrItemSet("PageImage", this.bandFactorySeriesMaint.Image);
                   
                // The next page can get the edited object from the parameter dictionary under
                // "BizObject".
                this.ParmDict.AddOrItemSet("BizObject", this.WPFactorySeriesBizObj);
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion // Override

        #region Assist

        /// <summary>
        /// Binds each input to the current business object, then maps each one to its model
        /// member's XML node, looked up by the object's entity name.
        /// </summary>
        private void bindByDMWPFactorySeriesBizObj()
        {
            this.promptObjFactory.Bind_Object = WPFactorySeriesBizObj;
            this.textBoxFactoryCode.Bind_Object = WPFactorySeriesBizObj;
            this.promptObjProduceType.Bind_Object = WPFactorySeriesBizObj;
            this.textBoxName.Bind_Object = WPFactorySeriesBizObj;
            this.checkBoxIsDeliverable.Bind_Object = WPFactorySeriesBizObj;
            // The check box is unchecked both before and after Bind_CheckBox, so a new binding
            // always starts out unchecked.
            this.checkBoxIsDeliverable.Checked = false;

            this.promptObjFactory.Bind_RefParentModelName();
            this.promptObjFactory.Bind_RefModelName();
            this.promptObjFactory.Bind_Associate_TextBox();
            this.promptObjFactory.Bind_Associate_PromptObj();
            // The factory picker and the factory-code text box both map to WPFactoryCode_N, so the
            // code the picker returns fills that text box.
            this.promptObjFactory.Bind_PromptMappingMember(EntryCenter.XmlNode.getModelMemberXmlNode(WPFactorySeriesBizObj.EntityName, ENWPFactoryModel_N.WPFactoryCode_N));
            // The produce-type picker has an empty first argument and null associations, so it
            // stands alone as the parent lookup that feeds the factory picker.
            this.promptObjProduceType.Bind_RefParentModelName("", ENTableModel.WP_ProduceTypeModel_N);
            this.promptObjProduceType.Bind_RefModelName();
            this.promptObjProduceType.Bind_Associate_TextBox();
            this.promptObjProduceType.Bind_Associate_PromptObj(null, null);
            this.promptObjProduceType.Bind_PromptMappingMember(EntryCenter.XmlNode.getModelMemberXmlNode(WPFactorySeriesBizObj.EntityName, ENWPFactoryModel_N.WPProduceTypeCode_N));
            this.textBoxFactoryCode.Bind_TextBox(EntryCenter.XmlNode.getModelMemberXmlNode(WPFactorySeriesBizObj.EntityName, ENWPFactoryModel_N.WPFactoryCode_N));
            this.textBoxName.Bind_TextBox(EntryCenter.XmlNode.getModelMemberXmlNode(WPFactorySeriesBizObj.EntityName, ENWPFactoryModel_N.WPFactoryName_N));
            this.checkBoxIsDeliverable.Bind_CheckBox(EntryCenter.XmlNode.getModelMemberXmlNode(WPFactorySeriesBizObj.EntityName, ENDWBaseModel_N.IsDeliverable_N));
            // Bind_CheckBox may load a value from the object, and this line clears it again after
            // the binding.
            this.checkBoxIsDeliverable.Checked = false;

        }

        #endregion // Assist

    }
}

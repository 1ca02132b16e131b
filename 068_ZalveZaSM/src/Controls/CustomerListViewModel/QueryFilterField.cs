/*
 * Provides a base user control for one field of a query filter. Buttons registered with SetButton
 * are hooked once each. Their clicks become a TSButtonClick event carrying the clicked button's
 * Name. The control also holds several boolean flags exposed as TSCheckBox properties. Clearing,
 * setting and getting the field value are empty virtual hooks, and GetFieldValue returns null
 * here. ValidateField scans nested editors for required values that are empty. SetDateDefaultValue
 * fills a from/to date pair for derived controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Common;

using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.UIControl;


namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    /// <summary>
    /// Carries the Name of the clicked button as CustomAction, so handlers tell buttons apart by
    /// control name.
    /// </summary>
    public class TSEventArgs
    {
        private string customAction;


        public string CustomAction
        {
            get { return customAction; }
        }
        public TSEventArgs(string strCustomAction)
        {
            customAction = strCustomAction;
        }
    }

    /// <param name="e">TSEventArgs类型</param>
    public delegate void TSEventHandler(object sender, TSEventArgs e);
    public class QueryFilterField : UserControl
    {
        public event TSEventHandler TSButtonClick;
        private string criterialFilterString;
        /// <summary>
        /// These are the backing fields for TSCheckBox1 through TSCheckBox4, in that order. Of all
        /// the flags, only TSCheckAll starts true.
        /// </summary>
        private bool TSDataUpdater;
        private bool TSDataUnchecked;

        private bool TSCheck1;
        private bool TSCheck2;
        private bool TSCheckAll = true;

        public QueryFilterField()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing in this class assigns the backing field, so the base property returns null.
        /// Derived controls can override it.
        /// </summary>
        public virtual string CriterialFilterString
        {
            get
            {
                return this.criterialFilterString;
            }

        }
        public virtual bool TSCheckBox1
        {
            get { return TSDataUpdater; }
            set
            {
                TSDataUpdater = value;
            }
        }
        public virtual bool TSCheckBox2
        {
            get { return TSDataUnchecked; }
            set
            {
                TSDataUnchecked = value;
            }
        }
        public virtual bool TSCheckBox3
        {
            get { return TSCheck1; }
            set
            {
                TSCheck1 = value;
            }
        }
        public virtual bool TSCheckBox4
        {
            get { return TSCheck2; }
            set
            {
                TSCheck2 = value;
            }
        }
        public virtual bool TSCheckBoxAll
        {
            get { return TSCheckAll; }
            set
            {
                TSCheckAll = value;
            }
        }
        private List<Button> buttonList=new List<Button>();
        public virtual List<Button> ButtonList
        {
            get { return buttonList; }
        }
        /// <summary>
        /// The Contains check keeps a button from being hooked twice, which would raise
        /// TSButtonClick twice for one click.
        /// </summary>
        public virtual void SetButton(Button button) 
        {
            if (!buttonList.Contains(button))
            {
                button.Click += new EventHandler(button_Click);
                buttonList.Add(button);
            }
        }

        /// <summary>
        /// PerformClick goes through the same Click handler, so a programmatic click raises
        /// TSButtonClick the same way a user click does.
        /// </summary>
        public virtual void PerformButtonClick(Button button)
        {
            button.PerformClick();
        }
        /// <summary>
        /// The cast assumes the sender is a Button, which holds for handlers attached by SetButton.
        /// Exceptions thrown by subscribers are caught and handed to WinFunction.DealWithError
        /// instead of propagating out of the click.
        /// </summary>
        void button_Click(object sender, EventArgs e)
        {
            try
            {
                TSEventArgs tmpEventArgs = new TSEventArgs(((Button)sender).Name);
                this.OnTSButtonClick(sender, tmpEventArgs);
            }
            catch(Exception ex)
            { 
                WinFunction.DealWithError(ex);
              
            }
        }

        /// <summary>
        /// The null check skips raising the event when nobody has subscribed.
        /// </summary>
        protected virtual void OnTSButtonClick(object sender, TSEventArgs e)
        {
            if (TSButtonClick != null)

                this.TSButtonClick(sender, e);
        }

        public virtual void ClearFieldValue()//清除字段值
        { }

        public virtual void SetFieldValue(QuertFilerValueObject objQueryFilerValue)//设置字段值        
        {
 
        }

        /// <summary>
        /// 获得字段值，只限于查询值
        /// </summary>
        public virtual QuertFilerValueObject GetFieldValue()//获得字段值
        {

            return null;
        }

        /// <summary>
        /// Only grandchildren are examined, meaning the children of this control's direct children.
        /// Editors placed directly on this control, or nested deeper, are not checked. Each empty
        /// required editor shows its own message, so two empty editors produce two messages. The
        /// result is false if any editor failed.
        /// </summary>
        public virtual void ValidateField(out bool bolValidated)//单个字段验证
        { 
            bolValidated = true;
            foreach (Control ctr in this.Controls)
            {
                foreach (Control c in ctr.Controls)
                {
                    if (c is ZalveZa.Controls.TSEditor)
                    {
                        if (!((TSTextBox)c).CanBeEmpty)
                        {
                            // The stored value is compared as text, and an empty string counts as
                            // no value.
                            if (((TSTextBox)c).Value4DB.ToString() == "")
                            {
                                ZalveZa.Helper.WinFunction.ShowNormalMessage("日期范围不能为空！");
                                    bolValidated=false ;
                            }
                        }

                    }
                }
 
            }
          
        }
        /// <summary>
        /// 设置TextBox默认日期，结束时间为当天日期，起始日期为结束时间前一周的日期
        /// </summary>
        /// <param name="txtBillDateFrom"></param>
        /// <param name="txtBillDateTo"></param>
        protected void SetDateDefaultValue(TSEditor txtBillDateFrom, TSEditor txtBillDateTo) 
        {
            // To is set to today and From to seven days earlier, both in the current culture's
            // short date format.
            txtBillDateTo.Text = DateTime.Now.ToShortDateString();
            txtBillDateFrom.Text = DateTime.Now.AddDays(-7).ToShortDateString();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        }
        #region VisualStudio Component Designer
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, then the user control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

/*
 * Sets up a criteria grid page from IAdapterCriteriaInitArgs. Init stores the args, reads three
 * menu values from the page parameters and passes them with the args' settings to the base Init.
 * It then hides the grid and removes tab pages according to the args' flags, and sets whether jgl
 * is visible. The protected and public properties read from the stored args, so they depend on
 * Init having run first. PrepareCriteriaSelect moves the grid's current cell to the first column
 * of its row and then commits the edit.
 */
using System;
using System.Windows.Forms;

using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using System.Data;

namespace ZalveZa.Adapter
{
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        #region 公共服务方法模块

        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="args">IAdapterCriteriaInitArgs</param>
        public virtual void Init(IAdapterCriteriaInitArgs args)
        {
            // Stored before anything else because PageParms, read just below, returns this field's
            // PageParms.
            this.adapterCriteriaInitArgs = args;
            // Each value stays 0 when its key is absent. For example, if only "_MenuID" is present
            // with value "12", the result is MenuID 12, ParentMenuID 0 and DevMenuFlag 0.
            int MenuID = 0;
            int ParentMenuID = 0;
            int DevMenuFlag = 0;

            if (this.PageParms.ContainsKey("_MenuID") == true)
            {
                MenuID = this.TranStrToInt(this.PageParms["_MenuID"]);
            }

            if (this.PageParms.ContainsKey("_MenuType") == true)
            {
                // The "_MenuType" parameter supplies the value passed to the base Init as
                // ParentMenuID.
                ParentMenuID = this.TranStrToInt(this.PageParms["_MenuType"]);
            }

            if (this.PageParms.ContainsKey("_DevMenuFlag") == true)
            {
                DevMenuFlag = this.TranStrToInt(this.PageParms["_DevMenuFlag"]);
            }

            // The three parsed values go in after the args' own settings, so the base Init always
            // gets the defaults above when a key is missing.
            base.Init(this.adapterCriteriaInitArgs.CSTProject,
                                      this.adapterCriteriaInitArgs.CSTCriteria,
                                      this.adapterCriteriaInitArgs.CSTResult,
                                      this.adapterCriteriaInitArgs.BizObjID,
                                      this.adapterCriteriaInitArgs.DefaultOrderBy,
                                      this.adapterCriteriaInitArgs.PluginQuery,
                                      MenuID, ParentMenuID, DevMenuFlag);

            this.jgy = this.adapterCriteriaInitArgs.SupplierCriteria;

            if (this.adapterCriteriaInitArgs.CriteriaPageHideGrid)
            {
                this.grdCriteria.Visible = false;
            }

            //设置Tab页面
            if (this.adapterCriteriaInitArgs.CriteriaPageHideSort)
            {
                if (this.tabCriteria != null)
                {
                    this.tabCriteria.TabPages.Remove(this.tabPageOrder);
                }
            }

            if (this.adapterCriteriaInitArgs.CriteriaPageHideResult)
            {
                if (this.tabCriteria != null)
                {
                    this.tabCriteria.TabPages.Remove(this.tabPageList);
                    // jgc is hidden along with the list tab, and only when tabCriteria exists.
                    this.jgc.Visible = false;
                }
            }

            if (!this.adapterCriteriaInitArgs.IsUserDefineMenu)
            {
                if (this.tabPageDefine != null)
                {
                    this.tabCriteria.TabPages.Remove(this.tabPageDefine);
                }
            }

            //屏蔽功能区
            if (this.adapterCriteriaInitArgs.CriteriaPageHideAllQuery)
            {
                if (this.tabCriteria != null && this.tabPageFilter != null)
                {
                    this.tabCriteria.TabPages.Remove(this.tabPageFilter);
                }
            }

            // jgl is shown only when all three tests pass: the client flag is Internal, a login
            // supplier ID is present, and MenuID is one of WinFunction.etx. Otherwise it is
            // hidden. A missing "_MenuID" gives MenuID 0, which matches only if etx contains 0.
            if (this.jgl != null)
            {
                //添加供应商列表，显示供应商的页面当前登录用户是供应商。
                if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.Internal
                    && WinFunction.LoginSupplierID.HasValue
                    && Array.Exists<int>(WinFunction.etx, delegate(int iTmp)
                    {
                        return MenuID == iTmp;
                    }))
                {
                    this.jgl.Visible = true;
                }

                else
                {
                    this.jgl.Visible = false;
                }
            }
        }

        /// <summary>
        /// This and the properties below pass values straight through from the args stored by Init.
        /// </summary>
        protected StringDict PageParms
        {
            get
            {
                return this.adapterCriteriaInitArgs.PageParms;
            }
        }

        protected DataTable CriteriaConfigTable
        {
            get
            {
                return this.adapterCriteriaInitArgs.CriteriaConfig;
            }
        }

        public bool IsPromptMode
        {
            get
            {
                return this.adapterCriteriaInitArgs.IsPromptMode;
            }
        }

        protected PresentationQuery Presentation
        {
            get
            {
                return this.adapterCriteriaInitArgs.Presentation;
            }
        }

        private void PrepareCriteriaSelect()
        {
            if (this.grdCriteria.RowCount > 0)
            {
                // Y is -1 when the grid has no current cell, so the move is skipped in that case.
                int iCurrentSelectIndex = this.grdCriteria.CurrentCellAddress.Y;
                if (iCurrentSelectIndex > -1)
                {
                    // Keeps the same row but selects column 0, so the selected row does not
                    // change.
                    this.grdCriteria.CurrentCell = this.grdCriteria[0, iCurrentSelectIndex];
                }
            }
            // The commit runs even when the grid is empty.
            this.grdCriteria.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }



        #endregion
    }
}

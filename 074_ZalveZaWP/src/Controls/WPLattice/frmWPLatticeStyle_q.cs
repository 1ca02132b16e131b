/*
 * A page for picking a cabinet style from a style selector, showing a fixed style record in a
 * component view before the page appears. When the page is loaded, it sets up the selector's
 * arguments and subscribes to its events. When a style is selected and the page was called from
 * R2, it reads fields from that style's record into the static WPStruct fields and raises a close
 * event. Callers read the chosen style from WPStruct, not from the close event's arguments.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using TDTool;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.UIControl.Devexpress;
using ZalveZa.StyleResource;
using DevExpress.XtraEditors;
using ZalveZa.UIControl.WPDefineType.ThreeD;
using ZalveZa.PERef;
using devDept.Eyeshot.Control;
using ZalveZa.WP.IArgs;
using ZalveZa.WP.BLL;
//==============================================================
namespace ZalveZa.WP.Controls.WPLattice
{
    /// <summary>
    /// WP格构柜样式
    /// </summary>
    public partial class frmWPLatticeStyle_q : UIPageBase
    {
        /// <summary>
        /// Only hands the page parameters to the base page.
        /// </summary>
        public frmWPLatticeStyle_q(BaseType.StringDict pageParms)
            : base(pageParms)
        {
            
        }

        /// <summary>
        /// Runs before the page is shown: it shows one fixed, named style record in the component
        /// view, then sets up the selector's arguments and styles.
        /// </summary>
        public override void PreShowPage()
        {
            try
            {                
                DataRow dr = ZalveZa.UIControl.WPDefineType.ThreeD.TS3dCabStyle.GetCabStyleRecord(PECatalog.Component, "601.120.重研究");
                uComponentView1.InitCabinet(PECatalog.Component, dr);
                InitGetDoorStyle_q();
            }
            catch (Exception ex)
            {
                // Errors here are only logged as a warning, so the page still opens.
                CommUtil.WriteWarn(ConstBuilder.PubliceConst.Page_InitFormMessageError + " - " + ex.ToString());
            }
        }

        //=================================================================================
        // 窗体初始化及消毁处理................(已完成方法)
        //=================================================================================
 
        /// <summary>
        /// 窗体Load事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // The base load runs first, so the base page setup is done before events and texts
                // are set.
                base.OnLoad(e);

                InitEvent();
                InitPageLang();
            }
            catch (Exception ex)
            {
                string strExInfo = string.Format("{0} - {1} - {2}", base.Name, ConstBuilder.PubliceConst.OpenPageErrorTitle, ex.ToString());
                CommUtil.WriteWarnAndMsgbox(strExInfo, CYSAREX.Data.Configuration.PubliceConst.NormalErrorMessage);
            }
        }
        //=================================================================================

        #region 初始化事件相关................(已完成方法)

        private void InitEvent()
        {
            InitGetDoorStyle_q();
            // The handler for this event is empty, so page notifications from the selector are
            // subscribed but ignored.
            ts3dCabStyleSel1.PageEventNotify += new PageEventNotifyHandle(ts3dCabStyleSel1_PageEventNotify);
            ts3dCabStyleSel1.SelectedOne += new Action(ts3dCabStyleSel1_SelectedOne);
        }

        /// <summary>
        /// Handles a single style selection from the selector.
        /// </summary>
        private void ts3dCabStyleSel1_SelectedOne()
        {
            // Selections only take effect when the page was called from R2; in any other call mode
            // this handler does nothing.
            if (base.PageCallModel == enPageCallModel.CallFromR2)
            {
                // An empty cell name means no style is selected, which leads to the warning below.
                if (ts3dCabStyleSel1.SelectedCellName != "")
                {
                    DataRow dr = ZalveZa.UIControl.WPDefineType.ThreeD.TS3dCabStyle.GetCabStyleRecord(PECatalog.Component, ts3dCabStyleSel1.SelectedCellName);
                    if (dr != null)
                    {
                        // Record columns are read by position (4 = mirror flag, 7 and 8 = the
                        // stored strings), so this depends on the column order of the record
                        // returned by GetCabStyleRecord.
                        WPStruct.isDmirror = Convert.ToBoolean(dr.ItemArray[4]);
                        WPStruct.matStu = dr.ItemArray[7].ToString();
                        WPStruct.WP_Type = dr.ItemArray[8].ToString();
                        // The style name is taken from the selected cell name, not from the
                        // record.
                        WPStruct.WP_Name = ts3dCabStyleSel1.SelectedCellName;
                        // The selector is disposed before the close is raised; the Dispose
                        // override below disposes it again only if the field is still set.
                        ts3dCabStyleSel1.Dispose();
                        // The close event carries no data; the results are already in WPStruct.
                        BaseType.TSViewPageArgs e = new BaseType.TSViewPageArgs(CYSAREX.Data.Configuration.PubliceConst.Close, null);
                        OnPageCloseing(e);
                    }
                    else
                    {
                        HelpUtil.ShowWarningMessage("您选择的该样式无法获取相关数据，请选择其他样式！");
                        return;
                    }
                }
                else
                {
                    HelpUtil.ShowWarningMessage("请选择相应柜体样式！");
                }               
            }           
        }

        private void ts3dCabStyleSel1_PageEventNotify(string obj, BaseType.TSViewPageArgs g)
        {

        }
       
        #endregion
        //=================================================================================

        //=================================================================================

        #region 外部通讯交换部分................(已完成方法)

        private void InitGetDoorStyle_q()
        {
            // Each call gives the selector a new argument object for the Component catalog,
            // replacing the previous one, and then styles the page with the selector's cabinet
            // styles.
            ts3dCabStyleSel1.CurrentArgs = new TSSelectedCabStyleArgs(PECatalog.Component);
            InitPageStyle(ts3dCabStyleSel1.CabStyles);
        }
 
        #endregion
        //=================================================================================

        //=================================================================================

        #region 多语言转换过程................(已完成方法)

        private void InitPageLang()
        {            
            XtraMessageBox.Show("InitPageLang");
        }
        #endregion
        //=================================================================================

        //=================================================================================
        // 窗体消毁处理相关................(已完成方法)
        //=================================================================================
        /// <summary>
        /// 窗体资源消毁过程
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Child controls are released only when disposing is true, meaning the call came from
            // Dispose and not from a finalizer.
            if (disposing)
            {
                #region 消毁子窗体对象

                if (ts3dCabStyleSel1 != null)
                {
                    this.ts3dCabStyleSel1.Dispose();
                    // Setting the field to null makes any later check skip this selector.
                    this.ts3dCabStyleSel1 = null;
                }
                #endregion
            }


            // The base dispose always runs, whatever the value of disposing.
            base.Dispose(disposing);
        }

       
    }
}

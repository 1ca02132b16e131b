/*
 * Handles loading, lookup filters and pricing-item editing for the window detail page of a sales
 * order. OnLoad prepares the editors and hooks the parent form's key handling, and PreShowPage
 * triggers the page information display. Several lookup handlers narrow their criteria, some from
 * schema IDs in gao.DictConstentParm and others by the fzp flag, which mWPWindowStatic_Enter sets
 * from the drawing calculator's parameter row. Values sent from the window drawing are copied into
 * parameter text boxes and passed on to gal. Pricing-item editing fills the cached fyy table from
 * district rows and opens frmSMInvoiceAdjustPriceItem, whose results come back through
 * SaveDatasByAdjust.
 */
#region 命名空间引用
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.SM;
using ZalveZa.UIBase;

using ZalveZa.StyleResource;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.SM.Controls;
using ZalveZa.BaseType;
using ZalveZa.PERef;
using ZalveZa.BLSteel;

using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.WP.IArgs;
using ZalveZa.AppShop;
using ZalveZa.SM.Args;

#endregion
namespace ZalveZa.SM
{
   /// <summary>
   /// 门窗报价 窗
   /// </summary>
   public partial class SMSalesOrderDetailGlassItemWP_b : UIPageBase
   {
        /// <summary>
        /// Runs the base load first, then sets up the editors, and only then touches the hosting
        /// form; an exception at any step skips the later steps and is shown to the user instead of
        /// leaving the method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                this.SetMainEditor(false);
                this.InitPageEditors();

                // ParentForm is null while the page is not placed on a form, and then neither the
                // inch-to-pixel setting nor the key handler is applied.
                Form frm = this.ParentForm;
                if (frm != null)
                {
                    SetInchtoPix(frm, true);
                    // The handler is added each time this code runs, and nothing in this method
                    // removes it.
                    frm.KeyDown += new KeyEventHandler(wp_KeyDown);
                }
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }
        /// <summary>
        /// 预显示事件，加载数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void PreShowPage()
        {
            base.PreShowPage();
            // A new UIReadyEventArgs is built on each call and passed with the page as sender, so
            // ShowPageInfo runs after the base pre-show work.
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.ShowPageInfo(this, e);
        }
        /// <summary>
        /// 编辑附加说明
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void txtAttachExpl_BeforeEditorButtonClick(object e, TSDoorDistrictInfoArgs o)
        {
            try
            {
                // The material code from gam is parsed to a number and sent back as a string, so
                // the check runs on the normalized number rather than the raw editor text.
                long ncodeId = GetNumFromString(gam.Value);

                // A non-empty result means the material uses automatic window pricing; the thrown
                // message is shown by the catch below and no dialog opens.
                if (GetWindowAutoPriceClass(ncodeId.ToString()) != "")
                {
                    throw new Exception("该物料启用了窗自动计价功能，无法使用计价项目功能！");
                }
                // The stored adjustment table is fetched only on first use and only when the
                // detail row has a saved key; otherwise on first use an empty table is loaded by
                // querying for detail ID 0, and a table already held in fyy is kept.
                if (fyy == null && fym.ContainsKey("_PKeyValue") && fym["_PKeyValue"] != "")
                {
                    fyy = (DataTable)ShowForeignData(1107100, "InvoiceDetailID = " + GetNumFromString(fym["_PKeyValue"]).ToString());
                }
                else if (fyy == null)
                {
                    fyy = (DataTable)ShowForeignData(1107100, "InvoiceDetailID = 0");
                }

                // When the table already holds rows, saved or from an earlier opening, the user is
                // asked whether to clear them. Answering No keeps them and the loop below appends
                // to them: with 2 existing rows and 3 district rows, the table ends with 5 rows.
                if (fyy != null && fyy.Rows.Count > 0)
                {
                    if (ShowMessage("计价项目存在已保存的数据，是否清空？") == DialogResult.Yes)
                    {
                        fyy.Rows.Clear();
                    }
                }

                // Each district row becomes one new adjustment row. Its name joins the door name
                // and the trimmed unit type name with "-". FactArea is copied into
                // InvoiceAdjusNum, and DiscountRate starts at 100.
                foreach (DataRow dtrow in o.mdtDistrictInfo.Rows)
                {
                    DataRow dr = fyy.NewRow();
                    dr["AdjustProjectName"] = dtrow["WPDoorName"].ToString() + "-" + dtrow["WPUnitTypeName"].ToString().Trim();
                    dr["InvoiceAdjusNum"] = dtrow["FactArea"];
                    dr["DiscountRate"] = 100;
                    fyy.Rows.Add(dr);
                }
                // The dialog opens read-only unless the page status is _Add or _Edit, or fyz is
                // ModifyBill.ModifyStatus.View or BeginModify.
                bool isView = true;
                if (fym["_PageStatus"].Equals("_Add") || fym["_PageStatus"].Equals("_Edit")
                    || fyz == ModifyBill.ModifyStatus.View || fyz == ModifyBill.ModifyStatus.BeginModify)
                {
                    isView = false;
                }
                
                // SaveDatasByAdjust is subscribed before the modal ShowDialog call, so events the
                // dialog raises while open reach this page; the dialog receives fyy and the
                // read-only flag.
                frmSMInvoiceAdjustPriceItem frmAdjustPriceItem = new frmSMInvoiceAdjustPriceItem(fyy, enItemType.WPGlass, isView);
                frmAdjustPriceItem.adjustControlEvent += new AdjustPriceItemEventHandle(SaveDatasByAdjust);
                frmAdjustPriceItem.ShowDialog();
            }
            catch (Exception excp)
            {
                this.ShowException(excp);
            }
        }
        /// <summary>
        /// 扇类型
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void txtGateType_BeforeCreateBizObj(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                // The criteria are set only when key 71 is present. The schema ID stored under it
                // is combined with fyo by GetDoorTreeParmCriteria; otherwise CustomerCriteria
                // keeps the value it already had.
                long schemaId = 0;
                if (gao.DictConstentParm.ContainsKey(71))
                {
                    schemaId = gao.DictConstentParm[71];
                    o.CustomerCriteria = gao.GetDoorTreeParmCriteria(schemaId, fyo);
                }
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }
        /// <summary>
        /// 计价单
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void txtUnitPriceMark_BeforeCreateBizObj(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                // Works like the handler above, but reads key 3 of gao.DictConstentParm.
                long schemaId = 0;
                if (gao.DictConstentParm.ContainsKey(3))
                {
                    schemaId = gao.DictConstentParm[3];
                    o.CustomerCriteria = gao.GetDoorTreeParmCriteria(schemaId, fyo);
                }
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }
        /// <summary>
        /// 特殊要求（窗饰面）
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void txtSpecialRequire_BeforeCreateBizObj(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                // Works the same way with key 72; when it is missing, the lookup opens without
                // extra criteria from this handler.
                long schemaId = 0;
                if (gao.DictConstentParm.ContainsKey(72))
                {
                    schemaId = gao.DictConstentParm[72];
                    o.CustomerCriteria = gao.GetDoorTreeParmCriteria(schemaId, fyo);
                }
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// 传递数据到参数面版
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void DoorWidget_GateWindowDataTransferredEvent(object e, TSDoorGlassInfoArgs o)
        {
            try
            {
                TSTextBox txtBox;
                string paramDesc;
                // Only TSTextBox editors that carry a Tag are filled. The Tag is read as a
                // DataRow, and its trimmed ParmCodeContent picks which drawing value the box
                // receives.
                foreach (ITSEditor edit in gao.ParmEditorCollection)
                {
                    Control control = (Control)edit;
                    if (!(control is TSTextBox))
                    {
                        continue;
                    }
                    if (control.Tag == null)
                    {
                        continue;
                    }
                    txtBox = control as TSTextBox;
                    paramDesc = (txtBox.Tag as DataRow)["ParmCodeContent"].ToString().Trim();
                    // Codes not listed here leave their text boxes unchanged, so values typed by
                    // the user in other parameters survive a drawing transfer.
                    switch (paramDesc)
                    {
                        case "70"://扇数
                            txtBox.Value = o.WaistCount;
                            break;
                        case "80"://玻璃扇数
                            txtBox.Value = o.GlassFanCount;
                            break;
                        case "81"://纱扇扇数
                            txtBox.Value = o.GauzeFanCount;
                            break;
                        case "1"://窗高
                            txtBox.Value = o.DoorHeight;
                            break;
                        case "2":
                            txtBox.Value = o.DoorWidth;
                            break;
                        case "69":
                            txtBox.Value = o.DoorH1;
                            break;
                        case "68"://关联ID
                            txtBox.Value = o.DoorDJ;
                            break;
                        case "3"://窗色
                            txtBox.Value = o.DoorColor;
                            break;

                        default:
                            break;
                    }
                }
                // After the text boxes are set, height and width are also sent to gal as strings
                // in height-then-width order.
                gal.PutParmValue(o.DoorHeight.ToString(), o.DoorWidth.ToString());
            }
            catch (Exception excp)
            {
                this.ShowException(excp);
            }
        }

        /// <summary>
        /// 物料代码参照条件设置
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void txtItemNCode_PromptParmsNeed(object e, PromptParmsNeedArgs o)
        {
            try
            {
                // Every lookup opened from this editor is limited to BOMDoorHeaderType=1, with
                // NCodeClassID and TreeType forced to "3" whether or not the caller set them.
                string msCustomerCriteria = "BOMDoorHeaderType=1";
                ((Dictionary<string, string>)o.Parms).Add("CustomerCriteria", msCustomerCriteria);
                if (!((Dictionary<string, string>)o.Parms).ContainsKey("NCodeClassID"))
                {
                    ((Dictionary<string, string>)o.Parms).Add("NCodeClassID", "3");//物料类别  
                }
                else
                {
                    ((Dictionary<string, string>)o.Parms)["NCodeClassID"] = "3";
                }
                if (!((Dictionary<string, string>)o.Parms).ContainsKey("TreeType"))
                {
                    ((Dictionary<string, string>)o.Parms).Add("TreeType", "3");//指定参照分类
                }
                else
                {
                    ((Dictionary<string, string>)o.Parms)["TreeType"] = "3";//指定参照分类
                }
                // When fzp is false, OldFitting is forced to "1" and the criteria are replaced by
                // a stricter filter that also requires ItemType 0 and a null or zero BOMDoorType;
                // when fzp is true, only BOMDoorHeaderType=1 applies.
                if (!fzp)
                {
                    if (!((Dictionary<string, string>)o.Parms).ContainsKey("OldFitting"))
                    {
                        ((Dictionary<string, string>)o.Parms).Add("OldFitting", "1");
                    }
                    else
                    {
                        ((Dictionary<string, string>)o.Parms)["OldFitting"] = "1";
                    }
                    ((Dictionary<string, string>)o.Parms)["CustomerCriteria"] = "ItemType in (0) and BOMDoorHeaderType=1 and isnull(BOMDoorType,0)=0";
                }
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }
        /// <summary>
        /// 物料代码参照条件设置
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void txtItemNCodeID_BeforeCreateBizObj(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                // Both filters require ItemType 0 and BOMDoorHeaderType=1 and differ only in
                // BOMDoorType: exactly 1 when fzp is true, null or 0 otherwise. fzp is set in
                // mWPWindowStatic_Enter, so the filter follows the last selected window record.
                string strCriteria = "";
                if (fzp)
                {
                    strCriteria = "ItemType in (0) and BOMDoorHeaderType=1 and BOMDoorType=1"; 
                }
                else
                {
                    strCriteria = "ItemType in (0) and BOMDoorHeaderType=1 and isnull(BOMDoorType,0)=0"; 
                }
                o.CustomerCriteria = strCriteria;
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// 计价单 价格项目输入完成后的
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void pSalesOrderDetailItemWP_ParamValueEvent(object e, ParamValueEventArgs o)
        {

        }
        /// <summary>
        /// 计价单 工艺定制项目输入完成后的
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void pSalesOrderDetailItemWP_GlassSpecialParmValueEvent(object e, ParamAddPriceValueEventArgs o)
        {
            try
            {
                // The four names are forwarded first and then the four values, in matching 1-to-4
                // order, so pair n is name n with value n.
                gal.PutParmValueForGlass(o.ParmDoorPriceAddMinusName1, o.ParmDoorPriceAddMinusName2, o.ParmDoorPriceAddMinusName3, o.ParmDoorPriceAddMinusName4,
                 o.ParmDoorPriceAddMinusValue1, o.ParmDoorPriceAddMinusValue2, o.ParmDoorPriceAddMinusValue3, o.ParmDoorPriceAddMinusValue4);
            }
            catch (Exception excp)
            {
                this.ShowException(excp);
            }
        }

        /// <summary>
        /// When a record is chosen, its item, project, fan quantity and structure series fields are
        /// cached, with DBNull read as 0. With no record, these fields keep their earlier values,
        /// but fzp is still reread before the door parameters are shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void mWPWindowStatic_Enter(object e, PromptReturnArgs o)
        {
            try
            {
                if (o.Record != null)
                {
                    DataRow drDes = (DataRow)o.Record;
                    // The full property name is copied as text without a DBNull check, unlike the
                    // numeric fields below.
                    fyx = drDes["ItemPropertyFullName"].ToString();
                    ItemNCodeID = drDes["ItemNCodeID"] != System.DBNull.Value ? GetNumFromString(drDes["ItemNCodeID"]) : 0;
                    fyv = drDes["ProjectID"] != System.DBNull.Value ? GetNumFromString(drDes["ProjectID"]) : 0;
                    fyw = drDes["DoorFanQty"]!= System.DBNull.Value ? GetIntFromString(drDes["DoorFanQty"]) : 0;
                    fyt = drDes["WPDoorStructSeriesID"] != System.DBNull.Value ? GetIntFromString(drDes["WPDoorStructSeriesID"]) : 0;
                }

                // IsUseFittingPackage comes from the drawing calculator's parameter row rather
                // than the chosen record, and DBNull counts as false; the lookup filters above
                // depend on this flag.
                fzp = solreLiaDrawWindowCal.DoorFitParmRow["IsUseFittingPackage"] != System.DBNull.Value? GetBoolFromString(solreLiaDrawWindowCal.DoorFitParmRow["IsUseFittingPackage"]):false;
                ShowDoorParameters((DataRow)o.Record);
            }
            catch (Exception excp)
            {
                this.ShowException(excp);
            }
        }
    }
}

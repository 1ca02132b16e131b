/*
 * Drives an editable bill-detail screen. OnUIReady prepares the screen, CustomAction routes field
 * and button actions, and the PresentationEdit hooks are overridden to guard a return action and
 * to handle database errors. OnUIReady reads the door price-adjustment right into
 * msmDoorPriceAllowModification and disables the discount editor for one business mode. It reloads
 * each read-only grid only when that grid's data no longer matches the main GATHERING value. Edits
 * to the listed dlimpldcnt_* fields recalculate the detail through CanCalc and CalcOrderDetail.
 * SetParameters fills _Project_DrawInfo from the first SMDLIMPLDCNT row; OpenBuildDraw calls it
 * first, and OpenMakeProjectDetail reads whatever the last call left there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using ZalveZa.Control.GridEx;
using CYSAREX.Data;
using ZalveZa.Control.SplitTabControl;
using ZalveZa.Control.NavigationControl;
using devDept.Eyeshot.Devices;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.ViewportLayout;
using devDept.Geometry;
using TDT.LL.ClientFactory;
using TDT.CPL.Interface.Driver;
using System.Data;
using System.Collections;
using TD.SandDockManager;
using CYSAREX.Contants;
using CYSAREX.Controls.OutlookBar;
using ZalveZa.Presentation;
using ZalveZa.StyleThe;
using ZalveZa.Control.CalendarEx;
using ZalveZa.Control.DataGridViewEx;
using ZalveZa.Control;
using ZalveZa.BaseType;
using ZalveZa.Control.ExtendedDataSetEx;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// 销售单详细
    /// </summary>
    public class SMInvoiceDetailWPSubject_Bill : PresentationEdit
    {
        //单门调价权限
        private bool msmDoorPriceAllowModification = true;
        //ID2是否可拆分,ID3真正的ID,最后一位，是否是折扣金额"4B983B72449E44D6B573DD2F4719745C"
        private string[] ParaID2CanSplitID3FACTID = new string[] { "39FF65878C6D43D2A998195590FB545C", "9C736EBE45A941B38DB95B8B148484B3", "86FB034B4D3941C4948C8CB4F17D8381", "4B983B72449E44D6B573DD2F4719745C" };

        /// <summary>金额属性字段</summary>
        private string[] AmtPropertys = new string[] { "BLACKGLASSDISCOUNTAMT", "LOCKCDISCOUNTAMT", "NATURALDISCOUNTAMT", "DRILLCDISCOUNTAMT", "OCCLUSIONDISCOUNTAMT", "OTHERDISCOUNTAMT" };

        /// <summary>
        /// 单门调价权限
        /// </summary>
        public bool SMDoorPriceAllowModification
        {
            // Starts as true from the field initializer; OnUIReady replaces it with the result of
            // the right check, where a return of 0 means the right is granted.
            get { return msmDoorPriceAllowModification; }
        }

        /// <summary>
        /// The list instance is created once and never replaced here; the DetailIDHasCompute
        /// property hands out this same instance, so callers add to or clear it directly.
        /// </summary>
        private List<string> mlstDetailIDHasCompute = new List<string>();

        /// <summary>
        /// 是否已经计算了省市地区
        /// </summary>
        public List<string> DetailIDHasCompute
        {
            get { return mlstDetailIDHasCompute; }
        }

        /// <summary>
        /// Setup runs in a fixed order: right check, business-mode switch, CONFIGALUM hand-off,
        /// read-only grid reloads, the selected door page, the detail-sourced grids, and last the
        /// expiry check. Each grid reload is conditional, so calling this again with an unchanged
        /// GATHERING keeps the data already loaded.
        /// </summary>
        void OnUIReady(object sender, UIReadyEventArgs e)
        {
            //获取 “单门调价权限” 值
            msmDoorPriceAllowModification = SecurityBusinessFactory.CreateObject().CheckFunctionRight(SMInvoiceDetailWPSet_Bill_ViewMode_Edit.RightName, SMInvoiceDetailWPSet_Bill_ViewMode_Edit.RightValue_SMDoorPriceAllowModification) == 0;

            //业务模式，自营还是代理，用于禁用折扣率
            string sdap = GetData(SMInvoiceDetailWPSet_Bill_ViewMode_Edit.NeedValueDetailCol.BUSINESSMODE) + "";
            // GetData(...) + "" turns a null business mode into an empty string, which can never
            // equal the digits of the enDAPCOMPANY enum value, so a missing mode leaves the
            // discount editor enabled.
            if (sdap == ((int)BusinessModeEnum.enDAPCOMPANY).ToString())
            {
                // Find with true also searches nested containers and returns an empty array when
                // nothing matches; only the first control found is disabled.
                System.Windows.Forms.Control[] obj = CurrentDetailForm.Controls.Find("dlimpldcnt_ediscount", true);
                if (obj != null && obj.Length > 0)
                    obj[0].Enabled = false;
            }

            //获取获取，用于获取伸缩门材料结构 用
            string sConfigAlum = IGetLobValue(SMInvoiceMainWPSet_Bill.NeedValueMainCol.CONFIGALUM);
            ScrollInfo.IGetScrLobValue(this.MainPresentationSource, SMInvoiceMainWPSet_Bill.NeedValueMainCol.CONFIGALUM, sConfigAlum);


            //中部只读表格加载数据
            if (hSMMAJORProductToRead.TableData == null
                || hSMMAJORProductToRead.TableData.Rows.Count == 0
                || !IGetLobValue(SMInvoiceMainWPSet_Bill.NeedValueMainCol.GATHERING).Equals(hSMMAJORProductToRead.TableData.Rows[0][SMMAJORProductToRead.NeedValueCol.GATHERING]))
            {
                // A grid is reloaded when it has no table, has no rows, or its first row's
                // GATHERING differs from the main GATHERING. The || order matters: Rows[0] is read
                // only after the null and empty checks have passed. The same three-way test guards
                // every grid below.
                hSMMAJORProductToRead.InitAndRefreshLoadTable(MainSource);
            }

            if (hSMMAJORMaterialToRead.TableData == null
                || hSMMAJORMaterialToRead.TableData.Rows.Count == 0
                || !IGetLobValue(SMInvoiceMainWPSet_Bill.NeedValueMainCol.GATHERING).Equals(hSMMAJORMaterialToRead.TableData.Rows[0][SMMAJORMaterialToRead.NeedValueCol.GATHERING]))
            {
                hSMMAJORMaterialToRead.InitAndRefreshLoadTable(MainSource);
            }

            if (hSMMAJORAccessoryToRead.TableData == null
                || hSMMAJORAccessoryToRead.TableData.Rows.Count == 0
                || !IGetLobValue(SMInvoiceMainWPSet_Bill.NeedValueMainCol.GATHERING).Equals(hSMMAJORAccessoryToRead.TableData.Rows[0][SMMAJORAccessoryToRead.NeedValueCol.GATHERING]))
            {
                hSMMAJORAccessoryToRead.InitAndRefreshLoadTable(MainSource);
            }

            if (hSMMAJORGlassToRead.TableData == null
                || hSMMAJORGlassToRead.TableData.Rows.Count == 0
                || !IGetLobValue(SMInvoiceMainWPSet_Bill.NeedValueMainCol.GATHERING).Equals(hSMMAJORGlassToRead.TableData.Rows[0][SMMAJORGlassToRead.NeedValueCol.GATHERING]))
            {
                hSMMAJORGlassToRead.InitAndRefreshLoadTable(MainSource);
            }

            if (hSMMAJORGlassBuildToRead.TableData == null
                || hSMMAJORGlassBuildToRead.TableData.Rows.Count == 0
                || !IGetLobValue(SMInvoiceMainWPSet_Bill.NeedValueMainCol.GATHERING).Equals(hSMMAJORGlassBuildToRead.TableData.Rows[0][SMMAJORGlassToRead.NeedValueCol.GATHERING]))
            {
                hSMMAJORGlassBuildToRead.InitAndRefreshLoadTable(MainSource);
            }

            //单门详细信息加载数据
            var ss = DetailTabPage.SelectedTab;
            // The current door page's data is initialized only when its tab is the selected one;
            // otherwise InitCurrentPageData is not called here.
            if (ss == CurrentTabPage)
                InitCurrentPageData(null);

            if (hSMAMainToRead.TableData == null
                || hSMAMainToRead.TableData.Rows.Count == 0
                || !IGetLobValue(SMInvoiceMainWPSet_Bill.NeedValueMainCol.GATHERING).Equals(hSMAMainToRead.TableData.Rows[0][SMAMainToRead.NeedValueCol.GATHERING]))
            {
                // hSMAMainToRead still loads from MainSource, like the grids above.
                hSMAMainToRead.InitAndRefreshLoadTable(MainSource);
            }

            if (hSMACCESSORYDETAILToRead.TableData == null
                || hSMACCESSORYDETAILToRead.TableData.Rows.Count == 0
                || !IGetLobValue(SMInvoiceMainWPSet_Bill.NeedValueMainCol.GATHERING).Equals(hSMACCESSORYDETAILToRead.TableData.Rows[0][SMInvoiceDetailWPSet_Bill_Read.NeedValueDetailCol.GATHERING]))
            {
                // This grid and the next two are filled from DetailSource rather than MainSource.
                hSMACCESSORYDETAILToRead.InitAndRefreshLoadTable(DetailSource);
            }

            if (hSMPERIPHERALDEVICEToRead.TableData == null
                || hSMPERIPHERALDEVICEToRead.TableData.Rows.Count == 0
                || !IGetLobValue(SMInvoiceMainWPSet_Bill.NeedValueMainCol.GATHERING).Equals(hSMPERIPHERALDEVICEToRead.TableData.Rows[0][SMPERIPHERALDEVICEToRead.NeedValueCol.GATHERING]))
            {
                hSMPERIPHERALDEVICEToRead.InitAndRefreshLoadTable(DetailSource);
            }

            if (hSMELEAPPLANCEDETAILToRead.TableData == null
                || hSMELEAPPLANCEDETAILToRead.TableData.Rows.Count == 0
                || !IGetLobValue(SMInvoiceMainWPSet_Bill.NeedValueMainCol.GATHERING).Equals(hSMELEAPPLANCEDETAILToRead.TableData.Rows[0][SMInvoiceDetailWPSet_Bill_Read.NeedValueDetailCol.GATHERING]))
            {
                hSMELEAPPLANCEDETAILToRead.InitAndRefreshLoadTable(DetailSource);
            }

            // The expiry check is skipped for trial builds. Otherwise, a supervisor-ready state
            // with IGetIsCheck() not equal to "0" calls UnCheckEnableSet; failing that, a
            // logged-on state calls UnCheckDisEnableSet; when neither holds, nothing changes.
            if (!Consts.IsTrialVersion())
            {
                //检查是否已过期
                if (SecurityBusinessFactory.CreateObject().SuperVisorReady() && IGetIsCheck() != "0")
                    UnCheckEnableSet();
                else if (SecurityBusinessFactory.CreateObject().LogOnReady())
                    UnCheckDisEnableSet();
            }
        }

        /// <summary>重写自定义事件</summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            // The action name is lower-cased before matching, so "DLIMPLDCNT_ECNT" and
            // "dlimpldcnt_ecnt" reach the same case. Names not listed fall through to the base
            // class.
            switch (strAction.ToLower())
            {

                // This action and detail_clickfactwall are consumed with no effect, so the base
                // handler never sees them.
                case "change_proddrawno":
                    break; 
                // Each dlimpldcnt_* case passes its own name to CanCalc and then to
                // CalcOrderDetail. When CanCalc refuses, the action is dropped and is not
                // forwarded to the base class either.
                case "dlimpldcnt_ecnt":
                    {
                        if (CanCalc("dlimpldcnt_ecnt"))
                            CalcOrderDetail("dlimpldcnt_ecnt");
                    }
                    break;
                case "dlimpldcnt_ewidth":
                    {
                        if (CanCalc("dlimpldcnt_ewidth"))
                            CalcOrderDetail("dlimpldcnt_ewidth");
                    }
                    break;
                case "dlimpldcnt_eheight":
                    {
                        if (CanCalc("dlimpldcnt_eheight"))
                            CalcOrderDetail("dlimpldcnt_eheight");
                    }
                    break;
                case "dlimpldcnt_egloweh":
                    {
                        if (CanCalc("dlimpldcnt_egloweh"))
                            CalcOrderDetail("dlimpldcnt_egloweh");
                    }
                    break;
                case "dlimpldcnt_esideg":
                    {
                        if (CanCalc("dlimpldcnt_esideg"))
                            CalcOrderDetail("dlimpldcnt_esideg");
                    }
                    break;
                case "dlimpldcnt_egardistance":
                    {
                        if (CanCalc("dlimpldcnt_egardistance"))
                            CalcOrderDetail("dlimpldcnt_egardistance");
                    }
                    break;
                case "dlimpldcnt_knifeangle":
                    {
                        if (CanCalc("dlimpldcnt_knifeangle"))
                            CalcOrderDetail("dlimpldcnt_knifeangle");
                    }
                    break;
                case "dlimpldcnt_salespricehand":
                    {
                        if (CanCalc("dlimpldcnt_salespricehand"))
                            CalcOrderDetail("dlimpldcnt_salespricehand");
                    }
                    break;
                case "dlimpldcnt_assessorystamp":
                    {
                        if (CanCalc("dlimpldcnt_assessorystamp"))
                            CalcOrderDetail("dlimpldcnt_assessorystamp");
                    }
                    break;
                case "dlimpldcnt_highamtbytype":
                    {
                        if (CanCalc("dlimpldcnt_highamtbytype"))
                            CalcOrderDetail("dlimpldcnt_highamtbytype");
                    }
                    break;
                case "dlimpldcnt_highamtbyweight":
                    {
                        if (CanCalc("dlimpldcnt_highamtbyweight"))
                            CalcOrderDetail("dlimpldcnt_highamtbyweight");
                    }
                    break;
                case "dlimpldcnt_ediscount":
                    {
                        if (CanCalc("dlimpldcnt_ediscount"))
                            CalcOrderDetail("dlimpldcnt_ediscount");
                    }
                    break;
                case "billdetail_loadprodstru_doconfigstru":
                    {
                        // The steps run in order: mark the bill structure for this ODID, copy the
                        // structure information to the main record, then refresh the detail page
                        // before the per-material data is rebuilt.
                        SalesConfigStructureAdapter.SetBillCmt(IGetLobValue(SMInvoiceDetailWPSet_Bill_ViewMode_Edit.NeedValueDetailCol.ODID), true);

                        AssignCmtInformationToMain(); 

                        RefreshDetailPageData();

                        //材料结构发生改变，重新刷新弹框内
                        var PerMaterialTable = DetailSource.GetCurrentTableData(SMInvoiceMainWPSet_Bill.SMInvoiceSD.SMMPERMATERIAL);
                        // The per-material table may be absent, in which case only the re-query
                        // runs. When present, Clear followed by AcceptChanges leaves it empty with
                        // no pending changes before QueryPerMatertial_Stru refills it.
                        if (PerMaterialTable != null)
                        {
                            PerMaterialTable.Rows.Clear();
                            PerMaterialTable.AcceptChanges();
                        }
                        InvoiceUtil.QueryPerMatertial_Stru(DetailSource,MainSource);
                    }
                    break;
                //只有市或区发生改变时，需要再次刷新下数据
                case "common_cmpprov_smpprov_cmpseq_smpseq_br":
                    {
                        // The (int) cast unboxes the key value, so it needs a boxed int there.
                        int transfer = (int)IGetKeyValue(SMInvoiceDetailWPSet_Bill_ViewMode_Edit.KeyCol_APRODUCTLINECODE.ODIDAX);
                        // PLER_TRANSFER refreshes the CMP province, city and area fields;
                        // PLER_COLLECTION refreshes the SMP ones; any other product-line value
                        // leaves the address fields unchanged.
                        if (transfer == (int)CYSAREX.Defines.Definition.ProductLTFC.PLER_TRANSFER)
                        {
                            SalesPrivConsigneeAdapter.InitProv(MainSource, SMInvoiceMainWPSet_Bill.NeedValueMainCol.CMPPROVINCE,
                                SMInvoiceMainWPSet_Bill.NeedValueMainCol.CMPCITY, SMInvoiceMainWPSet_Bill.NeedValueMainCol.CMPDWELLINGAREAID);

                            //刷新地区选中值
                            SalesPrivConsigneeAdapter.SetCMPDWELLINGAREAID(MainSource);
                        }
                        else if (transfer == (int)CYSAREX.Defines.Definition.ProductLTFC.PLER_COLLECTION)
                        {
                            SalesPrivConsigneeAdapter.InitProvOfSMP(MainSource, SMInvoiceMainWPSet_Bill.NeedValueMainCol.SMPPROVINCE,
                                   SMInvoiceMainWPSet_Bill.NeedValueMainCol.SMPCITY, SMInvoiceMainWPSet_Bill.NeedValueMainCol.SMPDWELLINGAREAID);

                            //刷新地区选中值
                            SalesPrivConsigneeAdapter.SetSMPDWELLINGAREAID(MainSource);
                        }
                    }
                    break;
                case "detail_clickfactwall":
                    break;
                default:
                    {
                        // Every action without its own case goes to PresentationEdit.
                        base.CustomAction(strAction);
                    }
                    break;
            }
        }

        /// <summary>
        /// 自定义二级Action多参数入口
        /// </summary>
        /// <param name="strAction">一级风格</param>
        /// <param name="action">二级风格</param>
        protected override void CustomActionMore(string strAction, string action)
        {
            // No case of its own is defined, so every two-part action goes to the base class
            // unchanged.
            switch (strAction.ToLower())
            {
               
                default:
                    {
                        base.CustomActionMore(strAction, action);
                    }
                    break;
            }
        }

        /// <summary>
        /// 通过打开制作图剖面窗口
        /// </summary>
        private void OpenMakeProjectDetail()
        {
            // LIDTYPE + "" turns DBNull or null into text, so any value other than "1" or "0"
            // leaves without doing anything. The row comes from _Project_DrawInfo, which is set by
            // SetParameters.
            switch (_Project_DrawInfo["LIDTYPE"] + "")
            {
                case "1":  //门
                    {
                        OpenBuildDraw();
                    }
                    break;
                case "0": //图文档
                    {
                        //生成图纸是异步，需过一段时间才能打开图纸
                        FormConfigureAdapter.CreateObject().OpenG4Draw((string)_Project_DrawInfo["IBILLNO"], (string)_Project_DrawInfo["ITEMSEQ"], (string)_Project_DrawInfo["ITEMDETAILID"]);
                    }
                    break;
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Column names that OpenBuildDraw passes to HandlerRelativedWindow.
        /// </summary>
        private string[] ProductArr = new string[] { SMInvoiceDetailWPSet_Bill_ViewMode_Edit.KeyCol_EProductSer.WINDOWTYPE, SMInvoiceDetailWPSet_Bill_ViewMode_Edit.NeedValueDetailCol.INNERWIDE1, SMInvoiceDetailWPSet_Bill_ViewMode_Edit.NeedValueDetailCol.INNERHIGH1, SMInvoiceDetailWPSet_Bill_ViewMode_Edit.NeedValueDetailCol.ACTWALL };

        /// <summary>
        /// 构造具体的参数
        /// </summary>
        private Dictionary<string, object> SetParameters(bool isDetailPageIn = false)
        {
            // The dictionary stays empty when the SMDLIMPLDCNT table is missing or has no rows;
            // otherwise only its first row is used. isDetailPageIn is stored under "IsDetailPage"
            // and defaults to false.
            Dictionary<string, object> _PassValue = new Dictionary<string, object>();
            string ID = (string)DetailSource.GetKeyValue(SMInvoiceDetailWPSet_Bill_ViewMode_Edit.KeyCol_AIDXD.ID);//实际操作的这个
            DataTable drawTable = DetailSource.GetCurrentTableData(SMInvoiceMainWPSet_Bill.SMInvoiceSD.SMDLIMPLDCNT);
            // The shared field is overwritten on every call, and becomes null when there is no
            // drawing row, which OpenMakeProjectDetail later reads.
            _Project_DrawInfo = (drawTable != null && drawTable.Rows.Count > 0) ? drawTable.Rows[0] : null;
            string IDNew = IGetLobValue(SMInvoiceDetailWPSet_Bill_ViewMode_Edit.NeedValueDetailCol.ID);//当前行所在ID
            if (_Project_DrawInfo != null)
            {
                // A (string) cast accepts only a string or null, so each of these columns must not
                // hold DBNull or another type, or the cast throws InvalidCastException.
                _PassValue["SCID"] = (string)_Project_DrawInfo["MLOBID"];
                _PassValue["SEID"] = (string)_Project_DrawInfo["ITEMDETAILID"];
                _PassValue["SVID"] = (string)_Project_DrawInfo["ODSID"];

                _PassValue["ItemCode"] = (string)_Project_DrawInfo["ODID"]; 
                _PassValue["ItemSysNo"] = (string)_Project_DrawInfo["ITEMSEQ"];

                _PassValue["ID"] = ID;
                _PassValue["HOQUOTATIONNO"] = (string)_Project_DrawInfo["ACONTRACTNO"];
                _PassValue["HOPRODNO"] = (string)_Project_DrawInfo["IBILLNO"];

                _PassValue["IsDetailPage"] = isDetailPageIn;

                // CreateMode compares the focused key ID with the current row's ID value. For
                // example, both "A7" gives "1", while "A7" against "B2" or a null IDNew gives "0".
                if (IDNew != null && IDNew == ID)
                {
                    _PassValue["CreateMode"] = "1";
                }
                else
                {
                    _PassValue["CreateMode"] = "0";
                }
            }
            return _PassValue;
        }

        /// <summary>
        /// The drawing row shared by SetParameters, which writes it, and OpenMakeProjectDetail,
        /// which reads it.
        /// </summary>
        private DataRow _Project_DrawInfo = null;

        /// <summary>
        /// 给选中的打开剖面图
        /// </summary>
        private void OpenBuildDraw()
        {
            // The result of SetParameters is extended in place. When SetParameters found no
            // drawing row, the dictionary holds only the keys added in this method.
            Dictionary<string, object> _PassValue = this.SetParameters();
            _PassValue["BuildType"] = "Detail"; //打开门实物剖面

            #region 赋在线配置
            //既有图肯定有折扣
            string IConfigureID = DetailSource.GetCurrentFocusedColumnValue(TableNameEnum.SMVPROJECTSD, TableColumnNameEnum.COLUMNNAME_ICONFIGUREID) as string;
            // The online-configuration entries are added only when the focused SMVPROJECTSD row
            // has a non-empty ICONFIGUREID. DiscountFiled is a two-element array of DISCOUNTRATE
            // and LIDTYPE, the author key is set to null, and the thumbnail key gets an address
            // formatted with the configure ID.
            if (!StringUtil.isNullOrEmpty(IConfigureID))
            {
                _PassValue["DiscountFiled"] = new string[] { IGetLobValue(SMInvoiceDetailWPSet_Bill_ViewMode_Edit.NeedValueDetailCol.DISCOUNTRATE),
                    IGetLobValue(SMInvoiceDetailWPSet_Bill_ViewMode_Edit.NeedValueDetailCol.LIDTYPE)};
                _PassValue[ZalveZa.DoorDesign.DrawAndSplitProxy.Instance.DictKey_Author] = null;
                _PassValue["OnlineConfigState"] = "1";
                _PassValue[ZalveZa.DoorDesign.DrawAndSplitProxy.Instance.DictKey_ThumbUrl] = string.Format("http://config.example:8091/Pages/index.aspx?STYLENO={0}", IConfigureID);
            }
            #endregion

            this.HandlerRelativedWindow(this.ProductArr);
            //两种方式都支持。不过需要看看为什么新图纸(调价后的图纸)大小和ok窗的一样,下面带框大小的。
            var spassvalue1 = this.MainPresentationSource.CurrentDataRow["PassValue"];
            // A PassValue that does not implement IDictionary, including null, is skipped, so
            // "BAY功能键值" is copied only when the main row carries such a dictionary containing that
            // key.
            if (spassvalue1 is IDictionary)
            {
                var iddd = spassvalue1 as IDictionary;
                if (iddd.Contains("BAY功能键值"))
                {
                    _PassValue["BAY功能键值"] = iddd["BAY功能键值"];
                }
            }


            // BILLNO comes from the main record and CONFIGURECODE from the detail record; both are
            // set last and overwrite any earlier values under the same keys.
            _PassValue["BILLNO"] = this.IGetLobValue(SMInvoiceMainWPSet_Bill.NeedValueMainCol.BILLNO);//单据号,如果是打开原来已经打开的图纸则传BILLNO作为明细行中
            _PassValue["CONFIGURECODE"] = IGetLobValue(SMInvoiceDetailWPSet_Bill_ViewMode_Edit.NeedValueDetailCol.CONFIGURECODE);
        }

        protected override void OnPerformDBActionError(PerformDBActionErrorEventArgs e)
        {
            // When the error arguments carry DeleteKeyValueHasInvoice, the detail key ID is placed
            // on the clipboard and the base error handling is skipped; every other error goes to
            // the base class.
            if (e.RetArgs.ContainsKey(Consts.DeleteKeyValueHasInvoice))
            {
                Clipboard.SetDataObject((string)DetailSource.GetKeyValue(SMInvoiceDetailWPSet_Bill_ViewMode_Edit.KeyCol_AIDXD.ID));
            }
            else
            {
                base.OnPerformDBActionError(e);
            }
        }

        protected override void OnPerformDBActionCallback(PerformDBActionErrorEventArgs args)
        {
            // The scroll data is cleared before the base callback runs, so the base logic works on
            // the cleared state.
            AfterTransactionOnFormActionCanUICallBack_ClearScrData(args);
            base.OnPerformDBActionCallback(args);

        }

        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            // C# requires the out value IsCancel to be set on every path, and each branch below
            // assigns it.
            switch (strAction.ToLower())
            {
                case "r_cancelsales":
                    {
                        string supperwindow = this.IGetLobValue(SMInvoiceDetailWPSet_Bill_ViewMode_Edit.NeedValueDetailCol.SUPPERWINDOW);
                        // Only a SUPPERWINDOW value of exactly "1" triggers the guard; null, empty
                        // or any other value lets the return proceed with IsCancel = false.
                        if (!string.IsNullOrEmpty(supperwindow) && supperwindow == "1")
                        {
                            // With 7 or fewer records the user confirms in a Yes/No dialog and No
                            // cancels the return; with 8 or more the return is always cancelled
                            // and a message is shown instead.
                            if (this.IGetRecCount() <= 7)
                            {
                                DialogResult dr = MessageDialog.Show("退货后将同时退掉所有子窗，是否还退货", "警告!", MessageBoxButtons.YesNo);
                                if (dr == System.Windows.Forms.DialogResult.No)
                                {
                                    IsCancel = true;
                                }
                                else
                                {
                                    IsCancel = false;
                                }
                            }
                            else
                            {
                                //删除的记录大于7行
                                IsCancel = true;
                                ShowMessage("主窗已经退货，删除的记录大于7行,只能整体退货!");
                            }
                        }
                        else
                        {
                            IsCancel = false;
                        }
                    }
                    break;
                default:
                    {
                        base.BeforePerformAction(strAction, out IsCancel);
                    }
                    break;
            }




        }

        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            // Bill status changes are handled entirely by the base class.
            base.OnChangeBillStatus(e);
        }        


    }
}

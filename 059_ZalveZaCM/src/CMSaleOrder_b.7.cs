using System.Windows.Forms;
using ZalveZa.BaseType.Enum;
using ZalveZa.CM.TSCMCZKHForm;
using ZalveZa.CM.TSForm2;
using ZalveZa.DoorDesign;
using ZalveZa.BaseType.IArgs;
using ZalveZa.BaseType.IEditor;
using ZalveZa.BaseType.Interface;
using ZalveZa.DoorDesign.IArgs;
using ZalveZa.Print;
using ZalveZa.StyleResource.Res;
using ZalveZa.UIBase;
using ZalveZa.UIBase.Lib.ICommand;
using ZalveZa.UIBase.MsgInfo;
using ZalveZa.UIBase.Template;
using ZalveZa.WP;
using ZalveZa.WP.IArgs;
using ZalveZa.WP.PublicWind;
using WPF.TSGlobal;
using ZalveZa.WP.Service;
using System.Collections.Generic;
using System.Data;
using ZalveZa.WP.Controls.DrawWindow;
using CYSAREX.Data.Contants;
using System;
using ZalveZa.WP.Tables;
using ZalveZa.Data;
using System.Drawing;
using ZalveZa.CM.Controls.HintButton;
using ZalveZa.CM.ParmModule;
using ZalveZa.CM.TSForm_Factory;

namespace ZalveZa.CM
{
    public partial class CMSaleOrder_b : UIPageBase
    {
        /// <summary>
        /// 设置控件编辑状态
        /// </summary>
        /// <param name="bEnable"></param>

        public void SetControlEnable(bool bEnable)
        {
            SetEditControlEnable(bEnable);
        }
        #region 获取绘图图片流数组
        /// <summary>
        /// 绘图
        /// </summary>
        /// <returns></returns>
        public string GetDrawWmfImage()
        {
            // Calculation types 1 and 2 use the standard drawing string and every other type uses
            // the metal one. The same split is repeated for each lock-mark branch below.
            if (ejz.SelectCalType == 1 || ejz.SelectCalType == 2)
            {
                return ejz.WMFDataString;
            }
            return ejz.WMFMetalDataString;
        }
        /// <summary>
        /// 线锁锁边绘图
        /// </summary>
        /// <returns></returns>
        public string GetDrawWmfLockImage()
        {
            // Stays 0 when the invoice table is empty or the first row's ItemNCodeID does not
            // parse. The query then runs for item 0 and, unless such an item has a type set, the
            // plain drawing is returned.
            long lLockMarkMasterItemNCodeID = 0;
            DataTable dtInvoice = ejz.InvoiceTable;
            if (dtInvoice != null && dtInvoice.Rows.Count > 0)
            {
                long.TryParse(dtInvoice.Rows[0]["ItemNCodeID"].ToString(), out lLockMarkMasterItemNCodeID);
            }
            // The lock-mark type chooses which pair of drawing strings is returned. 0 gives the
            // plain drawing, 2 the line-lock drawing, 1 the drawing without lock mark, and any
            // other value falls through to the lock-mark drawing at the end.
            int iLockMarkType = GetDoorStructSeriesLine(lLockMarkMasterItemNCodeID);
            if (iLockMarkType == 0)
            {
                if (ejz.SelectCalType == 1 || ejz.SelectCalType == 2)
                {
                    return ejz.WMFDataString;
                }
                return ejz.WMFMetalDataString;
            }
            else if (iLockMarkType == 2)//线锁门
            {
                //线锁绘图
                if (ejz.SelectCalType == 1 || ejz.SelectCalType == 2)
                {
                    return ejz.WMFDataLockString;
                }
                return ejz.WMFMetalDataLockString;
            }
            else if (iLockMarkType == 1) //装饰线门
            {
                if (ejz.SelectCalType == 1 || ejz.SelectCalType == 2)
                {
                    return ejz.WMFDataNoLockMarkString;
                }
                return ejz.WMFMetalDataNoLockMarkString;
            }
            // Reached only for lock-mark types other than 0, 1 and 2.
            if (ejz.SelectCalType == 1 || ejz.SelectCalType == 2)
            {
                return ejz.WMFDataLockMarkString;
            }
            return ejz.WMFMetalDataLockMarkString;
        }

        /// <summary>
        /// Reads LockMarkType for the item's factory series and returns 0 when there is no row or
        /// the value is not an integer. The left join means an item with no series still returns a
        /// row with a null type, and TryParse turns that into 0.
        /// </summary>
        private int GetDoorStructSeriesLine(long e)
        {
            int iRes = 0;

            string strSql = @"
select  f.DoorStructSeriesID,f.LockMarkType
from    dbo.MMItemBase i
left join dbo.WPFactorySeries f on
    f.FactorySeriesID = i.WPFactorySeriesID
where   i.NCodeItemID = " + e;
            int iErrorCode = 0,iHasRecord=0;
            CYSAREX.Data.Contants.enDataProxyError iDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strLastError = "";
            DataView dataview = null;
            dataview = WSSynCaller.DirectQuery(strSql,"", ref  iErrorCode, ref  iDataProxyError, ref  strLastError, ref iHasRecord);

            // Server errors are reported here before the view is read, so a failed query is
            // reported and then the default of 0 is returned.
            ZalveZa.WP.Service.WpServerProxy.ProcessResult(iErrorCode, iDataProxyError, strLastError);
            if (dataview != null && dataview.Count > 0)
            {
                int.TryParse(dataview[0]["LockMarkType"].ToString(), out iRes);//LockMarkType 1装饰线锁边门，2线锁锁边门 
            }


            return iRes;
        }

        /// <summary>
        /// 获取门结构系统
        /// </summary>
        /// <returns></returns>
        private long GetDoorStructSeries(long e)
        {
            long lRes = 0;

            string strSql = @"
select  f.DoorStructSeriesID
from    dbo.MMItemBase i
left join dbo.WPFactorySeries f on
    f.FactorySeriesID = i.WPFactorySeriesID
where   i.NCodeItemID = " + e;
            int iErrorCode = 0, iHasRecord = 0;
            CYSAREX.Data.Contants.enDataProxyError iDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strLastError = "";
            DataView dataview = null;
            dataview = WSSynCaller.DirectQuery(strSql, "", ref  iErrorCode, ref  iDataProxyError, ref  strLastError, ref iHasRecord);

            ZalveZa.WP.Service.WpServerProxy.ProcessResult(iErrorCode, iDataProxyError, strLastError);
            if (dataview != null && dataview.Count > 0)
            {

                long.TryParse(dataview[0]["DoorStructSeriesID"].ToString(), out lRes);                     

            }


            return lRes;
        }

        /// <summary>
        /// 获取门-五金明细信息
        /// </summary>
        /// <returns></returns>
        private DataTable GetInvoiceDetailWpDoorInfoColor(long lInvoiceDetailID, long lInvoiceDetailWpDoorInfoID)
        { 
            
            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(long));
            dtIn.Columns.Add("InvoiceDetailID", typeof(long));
            dtIn.Columns.Add("IsReadGlassImage", typeof(bool));
            DataRow row = dtIn.NewRow();
            row["InvoiceDetailID"] = lInvoiceDetailID;
            row["IsReadGlassImage"] = false;
            row["InvoiceDetailWPDoorInfoID"] = lInvoiceDetailWpDoorInfoID;
            dtIn.Rows.Add(row);
            dtIn.AcceptChanges();
            DataView dv = null;
            DataSet dsOut = null;
            int iErrorCode = 0;
            CYSAREX.Data.Contants.enDataProxyError iError = 0;
            string strLastError = "";
            int iHasRecord = 0;
            DataView returnDataView = WSSynCaller.Execute(1000147, dtIn, "", ref dv, ref dsOut, ref iErrorCode, ref iError, ref strLastError, ref iHasRecord); 
            ZalveZa.WP.Service.WpServerProxy.ProcessResult(iErrorCode, iError, strLastError);
            // Throws if the server call returns no view.
            return returnDataView.ToTable();
        }
        #endregion
        /// <summary>
        /// 设置门结构系统值
        /// </summary>
        /// <param name="lDoorStructSeriesID">门结构系统值</param>
        public void SetDoorStructSeriesID(long lDoorStructSeriesID)
        {
            ejz.DoorStructSeriesID = lDoorStructSeriesID;
        }
        #region 绘图数据读取
        #region 刷新商品信息的打印模板
        public void ReLoadReportPrinter()
        {
            ekc.ReLoad();
        }
        #endregion

        #region 门洞信息改变
        /// <summary>
        /// 门洞信息改变（对应门洞尺寸块）
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">门洞信息类</param>
        void doorGlassInfo_DoorGlassInfoChanged(object sender, TSDoorGlassInfoArgs e)
        {
            try
            {
                List<ZalveZa.UIControl.ITSEditor> logicEditor = eka.ParmEditorCollection;
                if (logicEditor != null)
                {
                    foreach (ZalveZa.UIControl.ITSEditor editor in logicEditor)
                    {
                        Control editorControl = editor as Control;
                        ZalveZa.UIControl.TSTextBox editorTextBox = (editorControl as ZalveZa.UIControl.TSTextBox);
                        if ((editorControl) is ZalveZa.UIControl.TSTextBox)
                        {
                            if (editorControl.Tag == null)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }

                        // The Tag is cast to DataRow with as, so a tag of any other type throws
                        // here and the whole loop stops in the catch below.
                        string myMasterParmCode = (editorTextBox.Tag as DataRow)["ParmCodeContent"].ToString().Trim();
                        // Code 1 is filled from DoorHeight and code 2 from DoorWidth, while
                        // SetEditor maps 1 to GateWidth and 2 to GateHeight.
                        if (myMasterParmCode.Equals("1"))
                        {//门宽
                            editorTextBox.Text = e.DoorHeight;
                        }
                        if (myMasterParmCode.Equals("2"))
                        {//门高
                            editorTextBox.Text = e.DoorWidth;
                        }
                        if (myMasterParmCode.Equals("3"))
                        {//门色
                            editorTextBox.Text = e.DoorColor;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UIProcess.HandleErrorMessage(ex);
            }
        }

        #endregion

        #region 门的绘图数据及图片
        /// <summary>
        /// 门绘图数据及图片
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">门信息类</param>
        void doorGlassInfo_DoorInfoChanged(object sender, TSDoorInfoArgs e)
        {
            try
            {
                string strWPDoorName = e.WPDoorName;
                Dictionary<enDoorInfoType, ZalveZa.UIControl.ITSEditor> mdic = null;
                // In split mode each named door has its own editor map. An unknown name is
                // registered with a null map, which makes the method return until SetEditor fills
                // it in.
                if (strWPDoorName != "" && IsWPSplit)
                {
                    if (!mdicWPDoorEditor.ContainsKey(strWPDoorName))
                    {
                        mdicWPDoorEditor.Add(strWPDoorName, null);
                    }
                    mdic = mdicWPDoorEditor[strWPDoorName];
                }
                else
                {
                    mdic = mdicEditor;
                }
                if (mdic == null)
                {
                    return;
                }

                Dictionary<enDoorInfoType, string> dicDoorInfo = e.DoorInfoChanged;
                // The glass image handling below runs for every changed key, even when the current
                // map has no editor for it.
                foreach (enDoorInfoType dit in dicDoorInfo.Keys)
                {
                    if (mdic.ContainsKey(dit))
                    {
                        string strValue = dicDoorInfo[dit];
                        object objValue = null;
                        switch (dit)
                        {
                            case enDoorInfoType.ItemNCodeID:
                                // The string is converted to the type the editor expects. Text
                                // that cannot be converted throws and ends up in the catch, so
                                // keys after the failing one are not applied.
                                objValue = Convert.ToInt64(strValue);
                                break;
                            case enDoorInfoType.GateWidth:
                            case enDoorInfoType.GateHeight:
                            case enDoorInfoType.WidthForAluminumStrip:
                            case enDoorInfoType.TheRightAdjustmentAmount:
                            case enDoorInfoType.MetalDam:
                                objValue = Convert.ToDecimal(strValue);
                                break;
                            case enDoorInfoType.WidthAndHeightForAluminumStrip:
                            case enDoorInfoType.HeightForAluminumStrip:
                            case enDoorInfoType.ADJUSTMENTOFLONGBOBYHEIGHT:
                            case enDoorInfoType.HeighAndWidth:
                            case enDoorInfoType.TechniqueWidth:
                                objValue = Convert.ToDouble(strValue);
                                break;
                            default:
                                objValue = strValue;
                                break;
                        }
                        // Editors are compared by their text, so values that are already equal are
                        // not written and raise no change event. ItemNCodeID is set without
                        // calling OnValueChanged.
                        if (mdic[dit].Value.ToString() != strValue)
                        {
                            mdic[dit].Value = objValue;
                            if (dit != enDoorInfoType.ItemNCodeID)
                            {
                                mdic[dit].OnValueChanged();
                            }
                        }
                    }

                    // The image lookup uses the changed value itself as its key. DoorColor updates
                    // both the front and back images, the left adjustment updates only the front,
                    // and the 1800 height updates only the back.
                    if (dit == enDoorInfoType.DoorColor || dit == enDoorInfoType.DoorFanHeight1800 || dit == enDoorInfoType.TheLeftAdjustmentAmount)
                    {
                        //玻璃颜色图片
                        Image imgGlassColor = WpServerProxy.GetImage(1008, dicDoorInfo[dit]);
                        if (dit == enDoorInfoType.TheLeftAdjustmentAmount || dit == enDoorInfoType.DoorColor)
                        {
                            if (ejz.DicGlassColorImage.ContainsKey(enDrawViewType.Front))
                            {
                                ejz.DicGlassColorImage[enDrawViewType.Front] = imgGlassColor;
                            }
                            else
                            {
                                ejz.DicGlassColorImage.Add(enDrawViewType.Front, imgGlassColor);
                            }
                        }
                        if (dit == enDoorInfoType.DoorFanHeight1800 || dit == enDoorInfoType.DoorColor)
                        {
                            if (ejz.DicGlassColorImage.ContainsKey(enDrawViewType.Back))
                            {
                                ejz.DicGlassColorImage[enDrawViewType.Back] = imgGlassColor;
                            }
                            else
                            {
                                ejz.DicGlassColorImage.Add(enDrawViewType.Back, imgGlassColor);
                            }
                        }
                    }
                }

                // IsDraw is changed only when the change set carries it, so otherwise the earlier
                // value stays.
                if (dicDoorInfo.ContainsKey(enDoorInfoType.IsDraw))
                {
                    IsDraw = dicDoorInfo[enDoorInfoType.IsDraw] == "1";
                }
                // The panel is rebuilt before ReDraw, so the drawing sees the updated editors.
                AddDoorParmPanel(eka, "");
                ejz.ReDraw();
            }
            catch (Exception ex)
            {
                UIProcess.HandleErrorMessage(ex);
            }
        }
        #endregion

        #endregion

        #region 设置编辑器集合,,,,,,

        /// <summary>
        /// 设置编辑器集合,,,,,,
        /// </summary>
        /// <param name="dtParm">参数数据源</param>
        /// <param name="dicEditor">编辑控件</param>
        public void SetEditor(DataTable dtParm, Dictionary<string, ZalveZa.UIControl.ITSEditor> dicEditor, string strWPDoorName)
        {
           

            Dictionary<enDoorInfoType, ZalveZa.UIControl.ITSEditor> mdic = null;
            if (strWPDoorName == "")
            {
                mdicEditor = new Dictionary<enDoorInfoType, ZalveZa.UIControl.ITSEditor>();
                mdic  = mdicEditor;
            }
            else
            {
                if (!mdicWPDoorEditor.ContainsKey(strWPDoorName))
                {
                    mdicWPDoorEditor.Add(strWPDoorName, new Dictionary<enDoorInfoType, ZalveZa.UIControl.ITSEditor>());
                }
                else if(mdicWPDoorEditor[strWPDoorName]==null)
                {
                    mdicWPDoorEditor[strWPDoorName] = new Dictionary<enDoorInfoType, ZalveZa.UIControl.ITSEditor>();
                }
                mdic = mdicWPDoorEditor[strWPDoorName];
            }
           
            foreach (DataRow drRow in dtParm.Rows)
            {
                // ParmCodeContent is only trimmed at the end, while BOMParmCode is trimmed at both
                // ends. Codes that match no case leave dit as None and are skipped.
                string strParmCodeContent = drRow["ParmCodeContent"].ToString().TrimEnd();
                // The editor key is built as "ParmCode" plus the BOM code, for example BOM code 12
                // gives "ParmCode12".
                string strKeyValue = "ParmCode" + drRow["BOMParmCode"].ToString().Trim();
                enDoorInfoType dit = enDoorInfoType.None;

                switch (strParmCodeContent)
                {
                    case "1":                        
                        //门宽 
                        dit = enDoorInfoType.GateWidth;
                        break;
                    case "2":
                      
                        //门高 
                        dit = enDoorInfoType.GateHeight;
                        break;
                    case "3":
                      

                        //门色
                        dit = enDoorInfoType.DoorColor;
                        break;

                    case "10":
                        dit = enDoorInfoType.KDS;
                        break;
                    //增加        2017年4月4日 新增绘图参数绘图参数        
                    case "45":
                        dit = enDoorInfoType.TouShiDaoChaHuaBian;
                        break;

                    case "46":
                        dit = enDoorInfoType.WaiGuiTouShiDaoChaHuaBian;
                        break;
                    #region 现场安装补单 绘图使用绘图板下拉框
                    //增加        2017年9月19日  补单新增绘图参数        
                    case "53":
                        dit = enDoorInfoType.BuDangFeiTongShuJuTong;
                        break;
                    #endregion
                    #region 5D打印功能新增字段-根据门高门宽调整扇上盖板与铝条高度、扇上铝条高度
                    // 根据门高门宽调整扇上盖板与铝条高度
                    case "67":
                        dit = enDoorInfoType.WidthAndHeightForCoveringPlateAndAluminumStrip;
                        break;
                    // 根据门高门宽调整扇上铝条
                    case "68":
                        dit = enDoorInfoType.WidthAndHeightForAluminumStrip;
                        break;
                    // 仅根据门宽调整扇上铝条
                    case "69":
                        dit = enDoorInfoType.WidthForAluminumStrip;
                        break;
                    // 仅根据门高调整扇上铝条
                    case "70":
                        dit = enDoorInfoType.HeightForAluminumStrip;
                        break;
                    // 门扇高度不大于1800mm,大于1800mm拼门
                    case "71":
                        dit = enDoorInfoType.DoorFanHeight1800;
                        break;
                    // 调整上部连接饰条的左调整量
                    case "72":
                        dit = enDoorInfoType.TheLeftAdjustmentAmount;
                        break;
                    // 调整上部连接饰条的右调整量
                    case "73":
                        dit = enDoorInfoType.TheRightAdjustmentAmount;
                        break;
                    // 门框长边高度调整量
                    case "74":
                        dit = enDoorInfoType.ADJUSTMENTOFLONGBOBYHEIGHT;
                        break;
                    // 铝挡槽与两侧门肩的间距
                    case "75":
                        dit = enDoorInfoType.ALUMINUM;
                        break;
                    // 铝条中间为工艺段的铝条高宽
                    case "76":
                        dit = enDoorInfoType.TechniqueHeighAndWidth;
                        break;
                    // 铝条中间为工艺段的铝条门宽调整量
                    case "77":
                        dit = enDoorInfoType.TechniqueWidth;
                        break;
                    // 铝条中间为工艺段的铝条门高调整量
                    case "78":
                        dit = enDoorInfoType.TechniqueHeight;
                        break;
                    // 根据门高门宽调整扇上铝条
                    case "79":
                        dit = enDoorInfoType.HeighAndWidth;
                        break;
                    // 铝条铁挡块绘制
                    case "82":
                        dit = enDoorInfoType.MetalDam;
                        break;
                    // 铝条铁档块铝条之间的间距
                    case "83":
                        dit = enDoorInfoType.DistanceWithCurtainApart;
                        break;
                        #endregion
                }
                if (dit != enDoorInfoType.None)
                {
                    // The first row that matches a type wins, and later rows with the same code
                    // are ignored. A row whose editor is not in dicEditor adds nothing.
                    if (dicEditor.ContainsKey(strKeyValue) && !mdic.ContainsKey(dit))
                    {
                        mdic.Add(dit, dicEditor[strKeyValue]);
                    }
                }
            }

            //存储商品编辑器
            if (dicEditor.ContainsKey("ItemNCodeID") && !mdic.ContainsKey(enDoorInfoType.ItemNCodeID))
            {
                mdic.Add(enDoorInfoType.ItemNCodeID, dicEditor["ItemNCodeID"]);
            }
        }

        #endregion
    }
}

/*
 * A Windows Forms page that confirms an against-line program and, when the current work-process
 * list has a door-type process with no function type, stores a door record and its process rows
 * for that program. On OK it checks the program name and the thickness-range selectors. It then
 * loads door data for the current factory and picks a door type, by rule where a rule matches. It
 * saves a door record stamped with this page's program ID and factory series, with its process
 * rows, and adjusts groove sizes by groove type. It then opens a bending-rule dialog and copies
 * groove settings back onto the chosen door type's processes. Callers set the properties before
 * the user presses OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TS.Base;
using TS.Data;
using CYSAREX.Data.Contants;
using TS.Data.SQLServer;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    public partial class frmEditAgainstLineProgram : UIPageBase
    {
        public frmEditAgainstLineProgram()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #region [Properties]

        /// <summary>
        /// 唯一标识其逆反程序表的ID。
        /// </summary>
        public long DoorAgainstLineProgramID
        {
            get;
            set;
        }

        public string DoorAgainstLineProgramName
        {
            get;
            set;
        }

        /// <summary>
        /// 表示是否需要保存到数据库，在离开此UI时使用
        /// </summary>
        public bool IsSave
        {
            get;
            set;
        }

        /// <summary>
        /// true 用于复制 false 不用于复制
        /// </summary>
        public bool IsCopy
        {
            get;
            set;
        }

        public DataRow DrCopy
        {
            get;
            set;
        }

        /// <summary>
        /// 工厂选中型號门ID
        /// </summary>
        public long FactorySeriesID
        {
            get;
            set;
        }

        #endregion [Properties]

        #region [ 确定 ]

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                #region [ Validate ]

                // The check reads the DoorAgainstLineProgramName property, not the text box, so
                // the property must be set before OK. Focus moves to the description box only so
                // the user can see where the name belongs.
                if (string.IsNullOrEmpty(this.DoorAgainstLineProgramName))
                {
                    UIHelper.Warning(@"P305.CVResource.WPText.DoorNameEmpty");
                    txtDescription.Focus();
                    return;
                }

                //获取厚度范围
                foreach (Control c in panelMaterialThicknessrange.Controls)
                {
                    // A selector passes when it has both a name and a range ID above zero, or
                    // neither. For example, an empty name with ID 5 fails, and so does name "2mm"
                    // with ID 0. These returns come before the wait cursor is set.
                    if (c is DoorThicknessRangeSelection)
                    {
                        DoorThicknessRangeSelection d = c as DoorThicknessRangeSelection;
                        if (string.IsNullOrEmpty(d.MaterialThicknessName) && d.MaterialThicknessRangeID > 0)
                        {
                            UIHelper.Warning(@"P305.WPText.MaterialThicknessNotEmpty");
                            return;
                        }
                        if (!string.IsNullOrEmpty(d.MaterialThicknessName) && d.MaterialThicknessRangeID <= 0)
                        {
                            UIHelper.Warning(@"P305.WPText.MaterialThicknessNeedSelect");
                            return;
                        }
                    }
                }

                this.Cursor = Cursors.WaitCursor;
                CYSAREX.Data.SQLServer.SQLDataProxy proxy = null;

                #endregion [ Validate ]

                // A new list is made when none exists, so the WPListID read below never comes from
                // a null list.
                if (WorkProcess.CurrentWPList == null)
                {
                    WorkProcess.CurrentWPList = WPHelper.GetNewWPListByCurrentLanguage();
                }
                #region 处理工艺作用处理工序

                long WPListID = WorkProcess.CurrentWPList.WPListID;
                //获取开槽类型门型工艺作用处理工序
                var objs = CYSAREX.TD.TDDoorTypeProcessHelper.GetProcessByWPListID(WPListID);
                //获取开槽类型门型工艺作用处理工序中为空的作用
                var DoorTypeProcess = objs.Where(p => p.WPDoorFunctionTypeID == -1).FirstOrDefault();
                if (DoorTypeProcess != null)
                {
                    // 门型作用处理
                    DataSet ds = WPHelper.GetDoorTypeProcess(ApplicationConfig.CurrentDoorTypeFactoryID, WPListID);
                    // Table 0 must have door rows and table 1 must have process rows. Only the
                    // first door row is mapped into wpdoor.
                    if (ds.Tables[0].Rows.Count > 0 && ds.Tables[1].Rows.Count > 0)
                    {
                        WPDoorInfo wpdoor = new WPDoorInfo();
                        DataRow dr = ds.Tables[0].Rows[0];
                        WPDoorInfoProperties.MapRow2Object(dr, wpdoor);

                        //根据门类型,arcDegree(开槽角度)规则匹配WPDoorType
                        #region 匹配WPDoorType
                        WPDoorType wp = WPHelper.GetDoorTypeInfo(long.Parse(dr["DoorTypeID"].ToString()), WPListID);
                        // The door type starts as the one in the first row. If the factory has a
                        // rule for this door type, the first table-0 row whose DoorTypeRuleID
                        // matches that rule replaces it. IDs are compared as strings.
                        DrDoorTypeRule drrow = CYSAREX.DrBLL.TS.DoorTypeRule.Default.GetDataRowList(ApplicationConfig.CurrentDoorTypeFactoryID, wpdoor.DoorType, 0).FirstOrDefault();
                        if (drrow != null)
                        {
                            foreach (DataRow A in ds.Tables[0].Rows)
                            {
                                if (A["DoorTypeRuleID"].ToString() == drrow["DoorTypeRuleID"].ToString())
                                {
                                    wp = WPHelper.GetDoorTypeInfo(long.Parse(A["DoorTypeID"].ToString()), WPListID);
                                    break;
                                }
                            }
                        }
                        #endregion

                        using (proxy = new SQLDataProxy())
                        {
                            // The same first row is mapped again into a separate object, so the
                            // saved record does not carry the groove changes made to wpdoor below.
                            // Each process row from table 1 then takes dr1's RecordID and
                            // ProcessCode as they stand after the save.
                            WPDoorInfo dr1 = new WPDoorInfo();
                            WPDoorInfoProperties.MapRow2Object(dr, dr1);
                            dr1.CreateOperator = CurrentUserInfo.UserName;
                            dr1.OperateDate = DateTime.Now;
                            dr1.DoorAgainstLineProgramID = this.DoorAgainstLineProgramID;
                            dr1.FactorySeriesID = this.FactorySeriesID;
                            dr1.ModifyOperator = CurrentUserInfo.UserName;
                            proxy.Save(dr1);
                            foreach (DataRow drTypeProcess in ds.Tables[1].Rows)
                            {
                                WPDoorTypeProcess wpTypeProcess = new WPDoorTypeProcess();
                                WPDoorTypeProcessProperties.MapRow2Object(drTypeProcess, wpTypeProcess);
                                wpTypeProcess.RecordID = dr1.RecordID;
                                wpTypeProcess.ProcessCode = dr1.ProcessCode;
                                proxy.Save(wpTypeProcess);
                            }
                            //处理开槽信息
                            if (wpdoor.DoorGrooveType.ToString() == ((int)enumGrooveType.Turn).ToString())
                            {
                                //曲面门槽宽使用弧槽宽度
                                wpdoor.OpenGrooveWidth = wpdoor.ArcGrooveWidth;
                                wpdoor.OpenGrooveHeight = wpdoor.ArcGrooveHeight;
                                //曲面门槽宽不使用直槽槽宽、槽高
                                wpdoor.SpanGrooveWidth = 0.0;
                                wpdoor.SpanGrooveHeight = 0.0;
                            }
                            // For a direct groove, the span size is used when it is not zero,
                            // otherwise the general groove size. For example, SpanGrooveWidth 0
                            // with GrooveWidth 3.2 gives OpenGrooveWidth 3.2, and the arc sizes
                            // are zeroed.
                            if (wpdoor.DoorGrooveType.ToString() == ((int)enumGrooveType.Direct).ToString())
                            {
                                //平面门使用直槽槽宽
                                wpdoor.OpenGrooveWidth = wpdoor.SpanGrooveWidth == 0.0 ? wpdoor.GrooveWidth : wpdoor.SpanGrooveWidth;
                                wpdoor.OpenGrooveHeight = wpdoor.SpanGrooveHeight == 0.0 ? wpdoor.GrooveHeight : wpdoor.SpanGrooveHeight;
                                //平面门不使用弧槽槽宽、槽高
                                wpdoor.ArcGrooveHeight = 0.0;
                                wpdoor.ArcGrooveWidth = 0.0;
                            }

                            // Zero means no groove type was set, so the current factory's
                            // below-line and above-line defaults are filled in.
                            if (wpdoor.OpenGrooveType == 0)
                            {
                                wpdoor.OpenGrooveType = ApplicationConfig.CurrentDoorTypeFactory.GrooveTypeBELOWLINE;
                            }
                            if (wpdoor.OverGrooveType == 0)
                            {
                                wpdoor.OverGrooveType = ApplicationConfig.CurrentDoorTypeFactory.GrooveTypeABOVELINE;
                            }

                            // wpdoor is handed to the bending-rule dialog with IsCreateProcess set
                            // to false. The dialog is modal, so the lookup below runs only after
                            // it closes.
                            wpdoor.IsCreateProcess = false;
                            using (frmBendingRule f = new frmBendingRule(wpdoor))
                            {
                                f.FunctionTypeID = 130;
                                f.ShowDialog();
                                //获取刚才匹配的工艺
                                List<TDDoorTypeProcess> lstOld = CYSAREX.TD.TDDoorTypeProcessHelper.GetProcessByFunctionIDAndWPListID(WPListID,
                                    new int[] { (int)enumWPDoorFunctionType.JointSpan, (int)enumWPDoorFunctionType.JointOve });

                                CYSAREX.Base.Logger.WriteTrace("TD_WP", "GetProcessByFunctionIDAndWPListID" + "JointSpan=" + ((int)enumWPDoorFunctionType.JointSpan).ToString() + "JointOve=" + ((int)enumWPDoorFunctionType.JointOve).ToString() + "");
                                // The processes read here are the JointSpan and JointOve ones for
                                // this list, as they stand after the dialog.
                                if (lstOld != null)
                                {
                                    CYSAREX.Base.Logger.WriteTrace("TD_WP", "GetProcessByFunctionIDAndWPListID" + "lstOld不为空");
                                    foreach (TDDoorTypeProcess P in lstOld)
                                    {
                                        CYSAREX.Base.Logger.WriteTrace("TD_WP", "GetProcessByFunctionIDAndWPListID" + "P：" + P.DoorTypeProcessCode + "");
                                        // Each fetched process is matched to the chosen door
                                        // type's process with the same function type. When one is
                                        // found, its arc-degree range, groove type, open groove
                                        // size and groove types are copied over and saved under
                                        // this list. Processes with no match are skipped.
                                        TDDoorTypeProcess p = wp.DoorTypeProcessList.Find(pr => pr.WPDoorFunctionTypeID == P.WPDoorFunctionTypeID);
                                        if (p != null)
                                        {
                                            p.ArcDegreeMin = P.ArcDegreeMin;
                                            p.ArcDegreeMax = P.ArcDegreeMax;
                                            p.DoorGrooveType = P.DoorGrooveType;
                                            p.OpenGrooveWidth = P.OpenGrooveWidth;
                                            p.OpenGrooveHeight = P.OpenGrooveHeight;
                                            p.OpenGrooveType = P.OpenGrooveType;
                                            p.OverGrooveType = P.OverGrooveType;
                                            CYSAREX.TD.TDDoorTypeProcessHelper.Save(p, WPListID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                // IsSave only flags the current list as modified, and the page closes either way.
                // Nothing above depends on this flag.
                if (IsSave)
                {
                    WorkProcess.CurrentWPList.IsModified = true;
                }
                this.Close();
            }
            catch (Exception ex)
            {
                // Any failure is shown using the message of the original exception, and the page
                // stays open. Records already saved earlier in the click stay saved.
                UIHelper.Error(ex.GetOriginalException().Message);
            }
            finally
            {
                // The cursor is reset here so that a warning return or an exception does not leave
                // the wait cursor showing.
                this.Cursor = Cursors.Default;
            }
        }

        #endregion [ 确定 ]

        #region [ 取消 ]

        /// <summary>
        /// Cancel closes the page without saving anything and without touching the list's modified
        /// flag.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                UIHelper.Error(ex.GetOriginalException().Message);
            }
        }

        #endregion [ 取消 ]
    }
}

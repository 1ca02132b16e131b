/*
 * A query screen built on PresentationQuery: CustomAction and OnHandleQueryResult pass everything
 * to the base class, and _InitMainGridDataView prepares the main grid's view.
 */
using System;
using System.Data;
using System.Resources;
using ZalveZa.Presentation;
using CYSAREX.Data;
using ZalveZa.Control.DataGridViewEx;
using ZalveZa.Control.GridEx;
using CYSAREX.Contants;
using ZalveZa.StyleThe;
using ZalveZa.Control;
using ZalveZa.Control.NavigationControl;
using ZalveZa.Control.SplitTabControl;
using ZalveZa.BaseType;

namespace ZalveZa.WP.Presentation
{
    /// <summary>
    /// 销售-单据接口参数集查询基类
    /// </summary>
    public class WPConstParm_Query : PresentationQuery
    {
        protected override void CustomAction(string strAction)
        {
            switch (strAction.ToLower())
            {
                default:
                    {
                        base.CustomAction(strAction);
                    }
                    break;
            }
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
        }

        /// <summary>初始化和赋值RowDetail及切换CurrentGridPage</summary>
        private DataView _InitMainGridDataView(long ENDDATE)
        {
            // ENDDATE is stored as a lob value first, then ENDDATE is registered as a custom
            // column on SMVCONSTPARMLIST and CTNAME on BMVCONSTPARMTYPELIST. The returned
            // DefaultView is the table's live view, not a copy.
            this.IAddLobValue(WPConstParm_Set_List.NeedValueCol.ENDDATE, ENDDATE);
            this.IAddCustomCol(CYSAREX.Data.Contants.TableNameEnum.SMVCONSTPARMLIST + "", WPConstParm_Set_List.NeedValueCol.ENDDATE);
            this.IAddCustomCol(CYSAREX.Data.Contants.TableNameEnum.BMVCONSTPARMTYPELIST + "", WPConstParm_Set_List.NeedValueCol.CTNAME);
            return MainGridViewSource.CurrentTableData.DefaultView;
        }
    }
}

/*
 * Runs the top-level permission-control query and opens the field page for a chosen operation
 * group. OnPerformQuery caches AdapterResult as a PermissionControl_Result, clears its tree data,
 * replaces the grid criteria with a fixed filter, reruns the base query, and then publishes TVData
 * through tvData. UIOpenPageOperationGroup raises UIOpenChild for page type 222 under the
 * PermissionControlField business object, passing the group's code and name.
 */
using System;
using System.Runtime.CompilerServices;

namespace ZalveZa.SBBase.Presentation
{
     /// <summary>
     /// presentation类的Query代码文件
     /// </summary>
    public partial class PermissionControl_Query : ZalveZa.Presentation.PresentationQuery
    {

        private ZalveZa.SBBase.Adapter.PermissionControl_Result controlResult;

        /// <summary>
        /// 在查询表格执行时触发
        /// </summary>
        /// <param name="e">ZalveZa.Presentation.PerformQueryEventArgs</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            String FieldsCriteria;
            String GridCriteria;
            Int32 ToPageIndex;
            Boolean ToFirstPage;
            Boolean ToLastPage;
            FieldsCriteria = e.FieldsCriteria;
            GridCriteria = e.GridCriteria;
            ToPageIndex = e.ToPageIndex;
            ToFirstPage = e.ToFirstPage;
            ToLastPage = e.ToLastPage;


            // Cast once and then reused. A result of another type leaves this null, and the clear
            // call below then throws.
            if ( this.controlResult == null )
            {
                this.controlResult = this.AdapterResult as ZalveZa.SBBase.Adapter.PermissionControl_Result;
            }
            this.controlResult.ClearTreeViewData( );
            // The caller's grid filter is overridden. Rows are kept only when they have a parent
            // group and their code contains no dot, so "A01" is kept and "A01.02" is excluded.
            GridCriteria = "ParentOperationGroupCode is not null and OperationGroupCode not like( '%.%' )";
            base.OnPerformQuery( new ZalveZa.Presentation.PerformQueryEventArgs( FieldsCriteria,GridCriteria,ToPageIndex,ToFirstPage,ToLastPage ) );
            // Read after the base query so that the tree matches the filtered rows.
            tvData = this.controlResult.TVData;
        }

        /// <summary>
        /// Ui界面事件定义
        /// </summary>
        public event ZalveZa.Presentation.UIOpenChildEventHandler UIOpenChild;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaiseUIOpenChild(ZalveZa.Presentation.UIOpenChildEventArgs e)
        {
            if ( UIOpenChild != null )
            {
                this.UIOpenChild( this,e );
            }
        }
        /// <summary>
        /// 打开界面
        /// </summary>
        /// <param name="OperationGroupCode">OperationGroupCode值</param>
        /// <param name="OperationGroup">OperationGroup值</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UIOpenPageOperationGroup( String OperationGroupCode,String OperationGroup )
        {
            Int32 PageTypeID = 222;
            Int32 BizObjID = (Int32) ZalveZa.BaseType.BizObjTypes.PermissionControlField;
            // The page type ID comes first, followed by name/value pairs for the biz object and
            // the group.
            String[] args = new String[]{
                PageTypeID.ToString( ),
                "_BizObjID",
                Convert.ToString( BizObjID ),
                "OperationGroupCode",
                OperationGroupCode,
                "OperationGroup",
                OperationGroup,
            };
            // The trailing label is "code;name". For example, "A01" and "Sales" give "A01;Sales".
            this.RaiseUIOpenChild( new ZalveZa.Presentation.UIOpenChildEventArgs( ZalveZa.BaseType.BizObjTypes.PermissionControlField,args,OperationGroupCode + ";" + OperationGroup ) );
        }
    }
} //end of root namespace

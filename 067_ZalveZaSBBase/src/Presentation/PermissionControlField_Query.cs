/*
 * Runs the permission-field query and opens a child page for one field. OnPerformQuery casts and
 * caches AdapterResult on its first call, clears that result's tree data, reruns the base query
 * with the grid criteria emptied, then exposes the refreshed TVData through tvData.
 * UIOpenPageField builds a page-opening request for page type 224 that carries the field, its
 * operation groups and the current UserGroupID and UserID, and raises UIOpenChild. Those two IDs
 * should be set before UIOpenPageField is called, or the request carries 0.
 */
using System;
using System.Runtime.CompilerServices;

namespace ZalveZa.SBBase.Presentation
{
     /// <summary>
     /// presentation类的Query代码文件
     /// </summary>
    public partial class PermissionControlField_Query : ZalveZa.Presentation.PresentationQuery
    {

        /// <summary>
        /// Filled lazily on the first query. If AdapterResult is not a
        /// PermissionControlField_Result, the cast gives null and the ClearTreeViewData call below
        /// throws.
        /// </summary>
        private ZalveZa.SBBase.Adapter.PermissionControlField_Result fieldResult;
        private Int32 userGroupID;
        internal Int32 UserGroupID { get => userGroupID; set => userGroupID = System.Convert.ToInt32(value); }
        private Int32 userID;
        internal Int32 UserID { get => userID; set => userID = System.Convert.ToInt32(value); }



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


            // Caching the cast means a later change of AdapterResult is not picked up.
            if ( this.fieldResult == null )
            {
                this.fieldResult = this.AdapterResult as ZalveZa.SBBase.Adapter.PermissionControlField_Result;
            }
            // Cleared before the base query so that tree nodes from the previous query do not
            // remain in TVData.
            this.fieldResult.ClearTreeViewData( );
            // Any grid filter from the caller is dropped, so only FieldsCriteria narrows the rows
            // in this query.
            GridCriteria = "";
            base.OnPerformQuery( new ZalveZa.Presentation.PerformQueryEventArgs( FieldsCriteria,GridCriteria,ToPageIndex,ToFirstPage,ToLastPage ) );
            // Read after the base query, so tvData reflects the rows just loaded.
            tvData = this.fieldResult.TVData;
        }

        /// <summary>
        /// Ui界面事件定义
        /// </summary>
        public event ZalveZa.Presentation.UIOpenChildEventHandler UIOpenChild;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaiseUIOpenChild(ZalveZa.Presentation.UIOpenChildEventArgs e)
        {
            // With no subscriber, the request is silently dropped.
            if ( UIOpenChild != null )
            {
                this.UIOpenChild( this,e );
            }
        }
        /// <summary>
        /// 打开界面
        /// </summary>
        /// <param name="FieldName">FieldName值</param>
        /// <param name="FieldCaption">FieldCaption值</param>
        /// <param name="ParentOperationGroupCode">ParentOperationGroupCode值</param>
        /// <param name="ParentOperationGroup">ParentOperationGroup值</param>
        /// <param name="OperationGroupCode">OperationGroupCode值</param>
        /// <param name="OperationGroup">OperationGroup值</param>
        /// <param name="FieldNames">FieldNames值</param>
        /// <param name="OperationGroupCodes">OperationGroupCodes值</param>
        /// <param name="PageTitle">PageTitle值</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UIOpenPageField( String FieldName,String FieldCaption,String ParentOperationGroupCode,String ParentOperationGroup,String OperationGroupCode,String OperationGroup,String FieldNames,String OperationGroupCodes,String PageTitle )
        {
            Int32 PageTypeID = 224;
            Int32 BizObjID = (Int32) ZalveZa.BaseType.BizObjTypes.PermissionControl;
            // The first element is the page type ID, and the rest are name/value pairs. For
            // example, index 1 is "_BizObjID" and index 2 is its numeric value.
            String[] args = new String[]{
                PageTypeID.ToString( ),
                "_BizObjID",
                Convert.ToString( BizObjID ),
                "FieldName",
                FieldName,
                "FieldCaption",
                FieldCaption,
                "ParentOperationGroupCode",
                ParentOperationGroupCode,
                "ParentOperationGroup",
                ParentOperationGroup,
                "OperationGroupCode",
                OperationGroupCode,
                "OperationGroup",
                OperationGroup,
                "UserGroupID",
                this.userGroupID.ToString( ),
                "UserID",
                this.userID.ToString( ),
                "FieldNames",
                FieldNames,
                "OperationGroupCodes",
                OperationGroupCodes,
                "PageTitle",
                PageTitle,
            };
            // The third argument joins the eleven values with ";" in the same order as args. A
            // field name "F1" with caption "Qty" and all other values empty gives
            // "F1;Qty;;;;;0;0;;;".
            this.RaiseUIOpenChild( new ZalveZa.Presentation.UIOpenChildEventArgs( ZalveZa.BaseType.BizObjTypes.PermissionControl,args,FieldName + ";" + FieldCaption + ";" + ParentOperationGroupCode + ";" + ParentOperationGroup + ";" + OperationGroupCode + ";" + OperationGroup + ";" + this.userGroupID.ToString( ) + ";" + this.userID.ToString( ) + ";" + FieldNames + ";" + OperationGroupCodes + ";" + PageTitle ) );
        }
    }
} //end of root namespace

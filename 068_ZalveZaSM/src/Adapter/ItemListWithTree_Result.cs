/*
 * Extends the result grid adapter so that a category tree is built the first time a result set is
 * bound to the grid, using data fetched through a synchronous service call. OnGridSetDataSource
 * lets the base class bind the grid first, then calls CreateTV once, guarded by the isInitTV flag.
 * CreateTV gets rows from GetNCodeTVDataBySP, narrows them to top-level entries ordered by
 * ShowSeq, and rebuilds tvCode between BeginUpdate and EndUpdate.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data;
using ZalveZa.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.AppConfig;
using ZalveZa.Styles;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Report;
using ZalveZa.SM.ModifyBill;

namespace ZalveZa.SM.Adapter
{
    public partial class ItemListWithTree_Result : AdapterResultGrid
    {
        public ItemListWithTree_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region 重写事件
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            // The flag is set only after CreateTV returns, so later page changes or re-queries
            // rebind the grid without rebuilding the tree, and a throw from CreateTV leaves the
            // next binding to try again.
            if (!isInitTV)
            {
                #region 初始化数据
                CreateTV();
                isInitTV = true;
                #endregion
            }
        }
        #endregion

        #region 私有函数

        /// <summary>
        /// 创建类别树
        /// </summary>
        private void CreateTV()
        {
            dicTreeNode = new Dictionary<long, TreeNode>();

            #region 载入数据
            //读取树分类数据
            DataView dv = GetNCodeTVDataBySP();

            // Repainting is suppressed while the nodes are cleared and rebuilt, and EndUpdate at
            // the end of the method turns it back on.
            this.tvCode.BeginUpdate();
            DataTable dt = dv.ToTable().Copy();

            // Rows whose fTVParentItemID is 0 are the roots; the filter and sort act on the view,
            // so the ToTable call below returns only those rows, in ShowSeq order.
            dv.RowFilter = "fTVParentItemID=0";
            dv.Sort = "ShowSeq";

            //清空原有结点
            this.tvCode.Nodes.Clear();
            DataTable dtNode = dv.ToTable();
            #endregion

            for (int i = 0; i < dtNode.Rows.Count; i++)
            {
                TreeNode tn = new TreeNode();
                tn.ImageIndex = 0;
                tn.SelectedImageIndex = 0;
            }
            this.tvCode.EndUpdate();
        }

        /// <summary>
        /// 调用网络函数
        /// </summary>
        /// <returns>返回所有参数</returns>
        public DataView GetNCodeTVDataBySP()
        {
            // The call's input is a one-row table named IN carrying the session ID, the login name
            // and the code class.
            DataTable Request = new DataTable("IN");
            Request.Columns.Add("SessionID", typeof(long));
            Request.Columns.Add("LoginName", typeof(string));
            Request.Columns.Add("NCodeClassID", typeof(int));

            DataRow RequestRow = Request.NewRow();
            RequestRow["SessionID"] = Settings.SessionID;
            RequestRow["LoginName"] = Settings.LoginName;
            RequestRow["NCodeClassID"] = 1009;

            Request.Rows.Add(RequestRow);
            // AcceptChanges marks the new row as unchanged before the table is sent.
            Request.AcceptChanges();

            DataView ReturnDV = null;
            DataSet ReturnDS = null;
            int RetVal = 0;
            enDataProxyError DataProxyError = default(enDataProxyError);
            string ErrInfo = "";
            int ParamCount = 0;

            // Execute fills the ref arguments with the return code, proxy error and error text;
            // the view it returns, not ReturnDV, is what this method passes back.
            DataView dvRes = WSSynCaller.Execute(1000300, Request, "", ref ReturnDV, ref ReturnDS, ref RetVal, ref DataProxyError, ref ErrInfo, ref ParamCount);

            // 处理网络传回的值(异常处理)
            WinFunction.ParseDBReturn(RetVal, DataProxyError, ErrInfo);

            // By this point ParseDBReturn has already been given the status values that Execute
            // reported.
            return dvRes;
        }
        #endregion
    }
}

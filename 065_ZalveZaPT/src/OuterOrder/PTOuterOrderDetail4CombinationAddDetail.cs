/*
 * A user control that shows query results in a read-only grid. On load it builds a query object
 * filtered by the business object ID, subscribes to its open-result event and opens it from
 * configuration. The event handler then creates the result adapter bound to the grid, and the DTIn
 * property later reads data back through that adapter. So DTIn and RefreshQuery only yield results
 * after the control has loaded and the query has opened.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.PT.OuterOrder
{
    /// <summary>
    /// 医保计划外处方录入病种组合类型 页面
    /// </summary>
    public partial class PTOuterOrderDetail4CombinationAddDetail : UserControl
    {
        #region 变量

        private ZalveZa.PageCommon.Adapter.ItemWithBatch_Result resultAdapter;

        private int bizObjIDIn;
        
        public int InputIndex
        {
            get { return inputIndex; }
            set { inputIndex = value; }
        }

        private int inputIndex = 0;



        #endregion

        public int BizObjIDIn
        {
            get { return bizObjIDIn; }
            set { bizObjIDIn = value; }
        }


        /// <summary>
        /// 获取当前网格控件的数据表(备注:不能直接获取对数据表操作,容易报异常)
        /// </summary>
        public DataTable DTIn
        {
            get
            {
                if (this.resultAdapter != null)
                {
                    DataView dv = (DataView)this.resultAdapter.ReadDataSource();
                    if (dv != null)
                    {
                        // ToTable builds a separate table, so edits to the returned table do not
                        // reach the grid's data source.
                        return dv.ToTable();
                    }
                }

                // Null before the open-result handler has run, or when the adapter has no data
                // source.
                return null;
            }

        }

        /// <summary>
        /// Initializes a new instance of the PTOuterOrderDetail4CombinationAddDetail class.
        /// </summary>
        public PTOuterOrderDetail4CombinationAddDetail()
        {
            // Default business object ID. OnLoad reads it, so callers can change it through
            // BizObjIDIn at any time before the control loads.
            bizObjIDIn = 20040;

            this.ApplyResource();

            InitializeComponent();
        }

        /// <summary>
        /// 加载时执行
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                {
                    BaseType.StringDict strDictFilter = new BaseType.StringDict();  // 查询条件预置
                    // The ID goes into the query filter as a string under the "_BizObjID" key.
                    strDictFilter.Add("_BizObjID", bizObjIDIn.ToString());

                    djk = new ZalveZa.PT.Presentation.PTOuterOrderDetail4CombinationAddDetail_Query(
                        strDictFilter, this.Controls);
                }


                
                //添加开发调式相关的功能按钮
                if (AppConfig.Settings.AllowDevConfig)
                {
                    djk.CreateDevConfigMenu(new Control[] { this.grdMain });
                }


                //使打开结果有效
                djk.UIOpenResult += new ZalveZa.Presentation.UIOpenResultEventHandler(UIOpenResultHandler);

                // The handler is subscribed before this call so that it can supply the result
                // adapter when the open result is raised.
                djk.OpenByConfig();



            }
            catch (Exception ex)
            {
                // Any failure during setup goes to the shared error handler instead of being
                // thrown out of OnLoad.
                WinFunction.DealWithError(ex);
            } 
        }

        /// <summary>
        /// 打开后执行
        /// </summary>
        private void UIOpenResultHandler(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            resultAdapter = new ZalveZa.PT.Adapter.PTOuterOrderDetail4CombinationAddDetail_Result(this.grdMain);
            // Hands the adapter back to the query object through the event args, while the field
            // keeps the same instance for DTIn.
            e.ResultAdapter = this.resultAdapter;
        }



        /// <summary>
        /// 刷新本页面
        /// </summary>
        internal void RefreshQuery()
        {
            // Does nothing if OnLoad has not yet created the query object.
            if (this.djk != null)
            {
                this.djk.PerformQuery4Refresh();
            }
        }

        internal void ReleaseComponent()
        {
            // Disposing also releases the designer components through the Dispose override.
            this.Dispose();
        }
    }
}

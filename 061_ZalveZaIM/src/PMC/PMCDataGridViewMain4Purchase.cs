/*
 * A user control that shows purchase-import detail rows in a grid and relabels its columns for
 * profiles, glass or fittings. The constructor builds the grid and then one query object, whose
 * open event supplies a result adapter bound to that same grid. BindDataGridView picks visible
 * columns and header texts from the item type before it binds a DataView. GetSelectedPrice reads
 * the checked rows back as DataRows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IM.Adapter;
using ZalveZa.IM.Presentation;
using ZalveZa.Presentation;
using ZalveZa.IM.Enums;

namespace ZalveZa.IM.PMC
{
    /// <summary>
    /// 采购导入明细查看页面
    /// </summary>
	public partial class PMCDataGridViewMain4Purchase : UserControl
	{
		/// <summary>
        /// 查询对象
        /// </summary>
		private TSDataGridViewExt dgdData;
        /// <summary>
        /// 查询区是否已建立
        /// </summary>
        private bool isShowDevTestMenu = false;

		/// <summary>
		/// Holds designer components; Dispose releases them only when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// PMCDataGridViewMain
        /// </summary>
		public PMCDataGridViewMain4Purchase()
		{
		    this.InitializeComponent();
		    // The grid is built in code after InitializeComponent, so CreateQuery and the result
		    // adapter can both use it.
		    dgdData = new TSDataGridViewExt();
		    this.Controls.Add(dgdData);
            dgdData.Dock = DockStyle.Fill;
            // CreateQuery passes this.Controls, so the query controls join the same collection as
            // the docked grid.
            CreateQuery();
		}

        /// <summary>
        /// 绑定表格数据
        /// </summary>
        /// <param name="e"></param>
        /// <param name="type">型材 玻璃 辅配件</param>
        internal void BindDataGridView(DataView e, CoorItemType type)
        {
            //绑定列数据
            ResetDataBindingColumn(type);
            //绑定查询数据
            if (e != null)
            {
                // The new view replaces the old one. The else branch instead clears every row of
                // the previously bound view's table, so it expects a DataView to have been bound
                // by an earlier call.
                dgdData.DataSource = e;
            }
            else
            {
                ((DataView)dgdData.DataSource).Table.Rows.Clear();
            }
        }
        /// <summary>
        /// 重新设置查询数据显示的每一列
        /// type 型材 玻璃 其它辅配件
        /// </summary>
        /// <param name="type"></param>
        private void ResetDataBindingColumn(CoorItemType type)
        {
            // Both collections are filled by GetColumnOperationList through its out parameters.
            Dictionary<string, string> headerTextDic;
            List<string> hideColumnList;
            //获取要显示的列和要隐藏的列
            GetColumnOperationList(type, out headerTextDic, out hideColumnList);

            //要显示的列设置列头并显示，要隐藏的列隐藏
            foreach (DataGridViewColumn column in dgdData.Columns)
            {
                // Matching is by DataPropertyName, not by column name. A column in neither list
                // keeps its current visibility and header; for example, ItemAttrib5 stays as it
                // was for profiles and fittings.
                string propertyName = column.DataPropertyName;
                if (headerTextDic.ContainsKey(propertyName))
                {
                    column.Visible = true;
                    column.HeaderText = headerTextDic[propertyName];
                }
                // This check runs after the show step, so a property placed in both lists would
                // end up hidden.
                if (hideColumnList.Contains(propertyName))
                {
                    column.Visible = false;
                }
            }
        }
        /// <summary>
        /// 获取要显示的列和要隐藏的列
        /// </summary>
        /// <param name="type"></param>
        /// <param name="headerTextDic"></param>
        /// <param name="hideColumnList"></param>
        private void GetColumnOperationList(CoorItemType type, out Dictionary<string, string> headerTextDic, out List<string> hideColumnList)
        {
            // Fresh collections on each call. A type with no case below leaves both empty, so no
            // column changes.
            headerTextDic = new Dictionary<string, string>();
            hideColumnList = new List<string>();
            switch (type)
            {
                #region 型材
                // For profiles, both quantity pairs are shown and both unit columns are hidden.
                case CoorItemType.Meterial:
                    {
                        headerTextDic.Add("ItemNCodeName", "型材名称");
                        headerTextDic.Add("ItemAttrib1", "长度");
                        headerTextDic.Add("ItemAttrib4", "颜色");
                        headerTextDic.Add("PurchaseQty", "重量");
                        headerTextDic.Add("SndPurchaseQty", "支数");
                        headerTextDic.Add("InTransitQty", "在途重量数");
                        headerTextDic.Add("SndInTransitQty", "在途支数");
                        hideColumnList.Add("ItemAttrib2");
                        hideColumnList.Add("ItemAttrib3");
                        hideColumnList.Add("ItemAttrib6");
                        hideColumnList.Add("UOM");
                        hideColumnList.Add("SndUOM");
                        break;
                    }
                #endregion
                #region 玻璃
                case CoorItemType.Glass:
                    {
                        headerTextDic.Add("ItemNCodeName", "玻璃名称");
                        headerTextDic.Add("ItemAttrib1", "长度");
                        headerTextDic.Add("ItemAttrib2", "宽度");
                        headerTextDic.Add("ItemAttrib3", "厚度");
                        headerTextDic.Add("ItemAttrib5", "款式");
                        headerTextDic.Add("ItemAttrib6", "材质");
                        headerTextDic.Add("PurchaseQty", "平方数");
                        headerTextDic.Add("SndPurchaseQty", "块数");
                        headerTextDic.Add("InTransitQty", "在途平方数");
                        headerTextDic.Add("SndInTransitQty", "在途块数");
                        hideColumnList.Add("ItemAttrib4");
                        hideColumnList.Add("UOM");
                        hideColumnList.Add("SndUOM");
                        break;
                    }
                #endregion
                #region 其它辅配件
                // For fittings, only name, quantity and the UOM column are shown. SndUOM and the
                // attribute columns except ItemAttrib5 are hidden; the Snd and in-transit quantity
                // columns are left unchanged.
                case CoorItemType.Fitting:
                    {
                        headerTextDic.Add("ItemNCodeName", "配件及辅件名称");
                        headerTextDic.Add("PurchaseQty", "数量");
                        headerTextDic.Add("UOM", "单位");
                        hideColumnList.Add("ItemAttrib2");
                        hideColumnList.Add("ItemAttrib3");
                        hideColumnList.Add("ItemAttrib6");
                        hideColumnList.Add("ItemAttrib1");
                        hideColumnList.Add("ItemAttrib4");
                        hideColumnList.Add("SndUOM");
                        break;
                    }
                #endregion
            }
        }
        /// <summary>
        /// 建立业务查询条件区
        /// </summary>
        private void CreateQuery()
        {
            // The flag makes the query area get built only once per control.
            if (this.isShowDevTestMenu == true)
            {
                return;
            }
            StringDict extProperty;
            extProperty = new StringDict();
            extProperty.Add("_BizObjID", "10209");
            extProperty.Add("_PageStatus", "_Add");
            // The property dictionary carries a business object id and an add-page status to the
            // query object.
            this.com = new PMCDataGridViewMain4Purchase_Query(extProperty, this.Controls);
            // The handler is attached before OpenByConfig runs, so the open result can reach it.
            this.com.UIOpenResult += new UIOpenResultEventHandler(com_UIOpenResult);
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                //设置测试菜单
                com.CreateDevConfigMenu(new Control[] { dgdData });
            }
            // The flag is set only after opening returns; if OpenByConfig throws, a later call
            // would try again.
            com.OpenByConfig();
            this.isShowDevTestMenu = true;
        }
        private void com_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Each open result creates a new adapter over the same grid and hands it back to
                // the query object through the event args.
                this.resultAdapter=new PMCDataGridViewMain4Purchase_Result(this.dgdData);
                e.ResultAdapter = this.resultAdapter;
            }
            catch (Exception ex)
            {
                // Errors are passed to WinFunction.DealWithError instead of being thrown to the
                // query object.
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 获取勾选的记录
        /// </summary>
        /// <returns></returns>
        internal List<DataRow> GetSelectedPrice()
        {
            List<DataRow> result = new List<DataRow>();
            foreach (DataGridViewRow row in dgdData.Rows)
            {
                // A DBNull cell counts as unchecked; any other value is converted with
                // Convert.ToBoolean.
                if (row.Cells["Z_Select"].Value != DBNull.Value && Convert.ToBoolean(row.Cells["Z_Select"].Value))
                {
                    // Returns the underlying DataRow behind the bound DataRowView, in the grid's
                    // current row order.
                    result.Add(((DataRowView)(row.DataBoundItem)).Row);
                }
            }
            return result;
        }

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, only the base class cleanup runs.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // PMCDataGridViewMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PMCDataGridViewMain";
            this.Size = new System.Drawing.Size(893, 593);
            this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * Extends the base result-grid adapter in three ways: adding refuses a new row while the focused
 * row is still unsaved, deleting goes straight to the base handler, and input reading registers
 * the full entity type name under the entity-name key.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Core;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Interface;
using ZalveZa.Helper;
using ZalveZa.Facade;
using ZalveZa.Domain;
using ZalveZa.Infrastructure;
using CYSAREX.Data.Entity;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using System.Data;

namespace ZalveZa.WP.Adapter
{
    public class WPConstParm_Result:ZalveZa.Adapter.AdapterResultGrid
    {
		#region 添加

		private void barbtnNewAdd_Click(object sender, EventArgs e)
		{
			// A null focused value skips the check, and only a focused DataRowView still marked
			// IsNew blocks the add.
			if (this.GetGridFocusRow().Value != null && ((System.Data.DataRowView)(this.GetGridFocusRow().Value)).IsNew)
			{
				MessageBox.Show("请先保存刚添加的记录。");
				return;
			}

			this.bbtnAdd_Click(sender, e);
			return;
		}
		#endregion

		#region  删除

		private void barbtnNewDelete_Click(object sender, EventArgs e)
		{
			this.bbtnDelete_Click(sender, e);
		}
		#endregion

		#region 读取主实体的客户端输入参数

		protected override void OnReadMultiInput(ReadMultiInputArgs args)
		{
			args.FrameWorkExpressionParmeter.Add(WPConstParmConstant.EntityName, "CYSAREX.WP.Entity.WP河南造纸.WPConstParm");
		}


		#endregion
    }
}

/*
 * After the base handles a query result, gathers the names of the result table's columns whose
 * names start with "Color_" into mListColorColumn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.Presentation;
namespace ZalveZa.AM.Presentation
{
	public partial class ItemPropertyColorHor_Query : PresentationQuery
	{
	    public ItemPropertyColorHor_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
	        : base(pageParms, controls)
	    {
	    }

		protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
		{
			base.OnHandleQueryResult(args);
			DataView mDataView = (DataView)args.ResultData;
			//修改為水平色塊讀取
			mListColorColumn = new List<string>();
			// The list is rebuilt for every result and follows table column order, so columns
			// Item, Color_Red and Color_Blue give [Color_Red, Color_Blue]. The prefix match is
			// case-sensitive, and the list is empty when no column matches.
			foreach (DataColumn col in mDataView.Table.Columns)
				if(col.ColumnName.StartsWith("Color_"))
					mListColorColumn.Add(col.ColumnName);
		}
	}
}

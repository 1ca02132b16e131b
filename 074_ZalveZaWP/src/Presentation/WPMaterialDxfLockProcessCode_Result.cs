/*
 * Sets up the result grid's columns for DXF lock process code queries. When the triggering query
 * is the matching query type, four columns are added, and the item code caption depends on that
 * query's item level. The base class then reads the input into the grid.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.UIBase;

using ZalveZa.Base;

namespace ZalveZa.WP.Presentation
{
    public class WPMaterialDxfLockProcessCode_Result : AdapterResultGrid
    {
        public long ItemLevel { get; set; }       
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            if (args.Query is WPMaterialDxfLockProcessCode_Query)
            { 
                // The caption comes from the query's ItemLevel, not this grid's own property.
                // Level 0 gives 备料号; any other value, for example 2, gives 下层料号.
                string strCaption = (args.Query as WPMaterialDxfLockProcessCode_Query).ItemLevel.ToString() == "0" ? "备料号" : "下层料号";
                this.Columns.Add("ItemCodeRecordState", "操作类");
                this.Columns.Add("ItemCode", strCaption);
                this.Columns.Add("DXFLockProcessCode", "加工工艺码");
                this.Columns.Add("Memo", "备注");
                this.Grid.Columns["ItemCodeRecordState"].ReadOnly = true;
                this.Grid.Columns["ItemCodeRecordState"].Visible = false;
            }
            base.OnReadMultiInput(args);
        }
    }

}

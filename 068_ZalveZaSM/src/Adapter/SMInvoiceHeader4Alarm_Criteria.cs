/*
 * Drives the criteria panel for an invoice alarm query. On the first criteria build it clears
 * every criterion value and presets AlarmConfig to 0, then hands off to the base builder. Once the
 * editors exist, it looks up the AlarmConfig editor so that AlarmConfigStatus can report that
 * editor's current value.
 */
using System;
using System.Data;
using ZalveZa.Adapter;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4Alarm_Criteria : AdapterCriteriaGrid
    {
        public SMInvoiceHeader4Alarm_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
        public int AlarmConfigStatus
        {

            get
            {
                // -1 means no usable selection, either because the editor was not found or because
                // its value is DBNull; it stays distinct from 0, which the first build presets.
                if (txtAlarmConfig == null || txtAlarmConfig.Value4DB == DBNull.Value)
                {
                    return -1;
                }
                else
                {
                    return Convert.ToInt32(txtAlarmConfig.Value4DB);
                }
            }
        }

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            txtAlarmConfig = this.GetEditor("AlarmConfig") as ZalveZa.Controls.TSEditor;
        }

        protected override void CreateCriteriaProject(System.Data.DataView dvCSTProject, System.Data.DataView dvCSTCriteria, System.Data.DataView dvCSTResult, ref string strDefaultProjectName)
        {

            // IsFirst is cleared after one pass, so later rebuilds keep the values the user
            // entered instead of resetting them.
            if (IsFirst)
            {
                foreach (DataRowView rowView in dvCSTCriteria)
                {
                    rowView["FieldValue"] = DBNull.Value;
                    if (rowView["FieldName"].ToString().Equals("AlarmConfig"))
                    {
                        rowView["FieldValue"] = 0;
                    }
                }
                IsFirst = false;
            }

            base.CreateCriteriaProject(dvCSTProject, dvCSTCriteria, dvCSTResult, ref strDefaultProjectName);
        }

    }
}

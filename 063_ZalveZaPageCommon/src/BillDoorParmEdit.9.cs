/*
 * Groups the editors for parameter codes 87 to 90 into anx, keyed first by parameter code and then
 * by the DoorParm key. Once a replenish or repair invoice detail value is present, it passes each
 * grouped editor to aul with true. Both methods act only when ItemType is 1 or 2.
 * ReadOnlyEditor4ReplenishOrRepair walks only what anx holds, so it relies on
 * InitReplenishOrRepairEditors having run first.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ZalveZa.UIControl;
using ZalveZa.Controls;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 票据属性编辑类
    /// </summary>
    public partial class BillDoorParmEdit
    {
        /// <summary>
        /// 按属性代码整理补件、维修相关的编辑器
        /// <para>只对票据类型1、2处理</para>
        /// </summary>
        private void InitReplenishOrRepairEditors()
        {
            awo(anx);
            if (ItemType != 1 && ItemType != 2)
            {
                return;
            }

            // If no row has one of the four codes, Select returns an empty array and the loop does
            // nothing.
            DataRow[] drParmItems = ((DataTable)awg(ano)).Select("ParmCodeContent in (87,88,89,90)");
            for (int i = 0; i < drParmItems.Length; i++)
            {
                DataRow drParmItem = drParmItems[i];
                string sKey = (string)awp("DoorParm_{0}", drParmItem["BOMDoorParmID"]);
                int iParmCode = Convert.ToInt32(drParmItem["ParmCodeContent"]);

                Dictionary<string, TSEditor> dic;
                // One inner dictionary is made per code, so two rows with code 88 share the same
                // dictionary.
                if (anx.ContainsKey(iParmCode))
                {
                    dic = anx[iParmCode];
                }
                else
                {
                    dic = new Dictionary<string, TSEditor>(0);
                    anx.Add(iParmCode, dic);
                }

                // A row without a matching editor in anv adds nothing, but its code's dictionary
                // stays in anx.
                if (anv.ContainsKey(sKey))
                {
                    dic.Add(sKey, anv[sKey]);
                }
            }
        }

        /// <summary>
        /// 已有补件或维修单据明细时，所有相关编辑器只读
        /// </summary>
        public void ReadOnlyEditor4ReplenishOrRepair()
        {
            string sKey;
            // Type 1 checks the replenish detail field and type 2 checks the repair detail field.
            if (ItemType == 1)
            {
                sKey = "InvoiceDetailID4Replenish";
            }
            else if (ItemType == 2)
            {
                sKey = "InvoiceDetailID4Repair";
            }
            else
            {
                return;
            }

            if (!anv.ContainsKey(sKey))
            {
                return;
            }

            object oValue = ((TSTextBox)anv[sKey]).Value4DB;
            // Only a non-null value that awq rejects goes on to the loop below.
            if (oValue == null || awq(oValue.ToString()))
            {
                return;
            }

            foreach (int iParmCode in anx.Keys)
            {
                foreach (TSEditor editor in anx[iParmCode].Values)
                {
                    aul(editor, true);
                }
            }
        }
    }
}

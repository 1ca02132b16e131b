/*
 * Builds the query criteria for the part formula maintenance screen from page parameters that
 * carry comma-separated header and structure ID lists, and fills in a default list-column string
 * for the child item field before the results are shown. OnGetResultConfigData lets the base class
 * load the configuration rows first and then adjusts them. OnPerformQuery discards the incoming
 * field criteria and grid criteria, builds new ones, and hands them to the base query.
 */
using System;

using ZalveZa.Presentation;
using ZalveZa.Adapter;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 零件公式维护界面查询
    /// </summary>
    public class FormulaMulti_Query : PresentationQuery
    {
        public FormulaMulti_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// 为用户界面准备配置数据
        /// </summary>
        /// <param name="args">配置数据</param>
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            // The base call fills args.ResultConfigData, so it must run before the rows are
            // scanned.
            base.OnGetResultConfigData(args);

            foreach (DataRow drValue in args.ResultConfigData.Rows)
            {
                //如果是零件栏位，进行特殊处理
                if (drValue["FieldName"].ToString().Equals("ChildItemNCodeID"))
                {
                    //设置是否需要选择值
                    if (drValue["TSListColumns"].ToString() == "")
                    {
                        // Set only when the column is empty, so a value already configured is
                        // kept.
                        drValue["TSListColumns"] = "NCode,NCodeName";  //用于描述参与列表值组合的列的列表字符串，列表值中的列的顺序依赖于此串
                    }
                }

            }
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // If neither ID list key is present, the criteria stay empty and no field restriction
            // is applied.
            string criteria = "";
            if (PageParms.ContainsKey("BOMDoorHeaderIDList"))
            {
                if (PageParms["BOMDoorHeaderIDList"] != "")
                {
                    // The list is inserted as given, so "3,7" gives "BOMDoorHeaderID in (3,7)".
                    criteria = "BOMDoorHeaderID in (" + PageParms["BOMDoorHeaderIDList"] + ")";
                }
                else
                {
                    // An empty list yields an always-false condition, so the query returns no rows
                    // rather than every row.
                    criteria = "1!=1";
                }

                if (PageParms.ContainsKey("BOMDoorStructIDList"))
                {
                    if (PageParms["BOMDoorStructIDList"] != "")
                    {
                        // The structure condition is ANDed onto the header one, so header "3" and
                        // structure "5" give "BOMDoorHeaderID in (3) and BOMDoorStructID in (5)".
                        criteria += " and " + "BOMDoorStructID in (" + PageParms["BOMDoorStructIDList"] + ")";
                    }
                    else
                    {
                        criteria += " and " + "1!=1";
                    }
                }                
            }
            else
            {
                if (PageParms.ContainsKey("BOMDoorStructIDList"))
                {
                    if (PageParms["BOMDoorStructIDList"] != "")
                    {
                        criteria = "BOMDoorStructID in (" + PageParms["BOMDoorStructIDList"] + ")";
                    }
                    else
                    {
                        criteria = "1!=1";
                    }
                }
            }
            // Any FieldsCriteria the caller put on e is replaced, and any grid criteria are
            // cleared.
            e.FieldsCriteria = criteria;
            e.GridCriteria = "";
            base.OnPerformQuery(e);
        }
    }
}

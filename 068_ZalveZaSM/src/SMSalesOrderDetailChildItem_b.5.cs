/*
 * Handles the control events of this detail page: resizing when the door parameter panel reports a
 * new height, forwarding parameter value and price events, showing an accessory image when a code
 * parameter changes, stepping between detail rows, deleting a row, and resetting the page for a
 * new row. Most handlers share the string-keyed store nep, whose _PKeyValue, _ParentPKeyValue and
 * _PageStatus entries identify the current detail row, its order and the page mode. Each
 * navigation handler filters the order's rows through nix, copies the chosen row's keys into nep,
 * refreshes nfu and nen.mMPFitting when they exist, then calls nir. Every handler passes any
 * exception to nne.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.BLSteel;
using ZalveZa.Controls;
using ZalveZa.DoorDesign;
using ZalveZa.PageCommon;
using ZalveZa.SLDBAction;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ModifyBill;
using ZalveZa.SM.ParmModule;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    /// <summary>
    /// ZalveZa.SM.SMSalesOrderDetailChildItem_b 的摘要说明。
    /// 零配件窗口
    /// </summary>
    public partial class SMSalesOrderDetailChildItem_b : UIPageBase
    {
        #region 界面控件事件

        /// <summary>
        /// 门参数面板高度改变
        /// 调整参数面板高度
        /// 调整自身高度
        /// 调整右侧面板高度
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void njo(object e, TSPanelParmHeightArgs o)
        {
            try
            {
                // Resizes only when nhs differs from the requested height plus a 10-pixel margin.
                // For example, o.nts = 300 makes nhs 310, and an nhs already at 310 leaves the
                // layout untouched.
                if (this.nhs.Height < o.nts + 10)
                {
                    this.nhs.Height = o.nts + 10;
                    if (this.net)
                    {
                        // The row-style heights are floats and are summed with o.nts before the
                        // int cast, so the fraction is dropped once. For example, 40.5 + 30 + 300
                        // = 370.5 becomes 370, plus 70 gives 440.
                        this.ngk.Height = (int)(this.nhr.RowStyles[2].Height + this.nhr.RowStyles[0].Height + o.nts) + 70;
                        // The page height stacks a 200-pixel base, the toolbar, nhm, neo, nhs, nhg
                        // with 30 pixels of margins, and the floored third row style.
                        this.Height = 200 + this.toolStrip1.Height + this.nhm.Height + this.neo.Height + this.nhs.Height + 10 + this.nhg.Height + 20 + (int)Math.Floor(this.nhr.RowStyles[2].Height);
                        this.nhg.Visible = true;
                    }
                    else
                    {
                        this.nhg.Visible = false;
                        // With nhg hidden, its height is left out and a flat 30-pixel margin is
                        // used instead. The page height must be set first, because ngk then takes
                        // whatever remains below the toolbar and nhm.
                        this.Height = 200 + this.toolStrip1.Height + this.nhm.Height + this.neo.Height + this.nhs.Height + 30 + (int)Math.Floor(this.nhr.RowStyles[2].Height);
                        this.ngk.Height = this.Height - this.toolStrip1.Height - this.nhm.Height;
                    }
                }
                else
                {
                    if (this.nhs.Height > o.nts + 10)
                    {
                        this.nhs.Height = o.nts + 10;
                        if (this.net)
                        {
                            this.ngk.Height = (int)(this.nhr.RowStyles[2].Height + this.nhr.RowStyles[0].Height + o.nts) + 70;
                            this.Height = 200 + this.toolStrip1.Height + this.nhm.Height + this.neo.Height + this.nhs.Height + 10 + this.nhg.Height + 20 + (int)Math.Floor(this.nhr.RowStyles[2].Height);
                            this.nhg.Visible = true;
                        }
                        else
                        {
                            // Same order as the hidden-nhg case above: page height first, then ngk
                            // from it.
                            this.Height = 200 + this.toolStrip1.Height + this.nhm.Height + this.neo.Height + this.nhs.Height + 30 + (int)Math.Floor(this.nhr.RowStyles[2].Height);
                            this.ngk.Height = this.Height - this.toolStrip1.Height - this.nhm.Height;
                            this.nhg.Visible = false;
                        }
                    }
                }

                // Runs after either resize path, and also when no resize happened. The height of
                // nnq(this) is reset to nfn only when it exists and nnr(this) is false.
                if (nnq(this) != null && !nnr(this))
                {
                    nnq(this).Height = this.nfn;
                }
            }
            catch (Exception ne)
            {
                nne(ne);
            }
        }

        /// <summary>
        /// 门参数值颜色改变事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void njp(object e, ParamValueEventArgs o)
        {
            try
            {
                // Forwards the event's height and width values, together with ngq, to ntg.
                ntg(this.ngq, o.ParmHeightValue, o.ParmWidthValue);
            }
            catch (Exception ne)
            {
                nne(ne);
            }
        }

        /// <summary>
        /// 加价减价项目改变事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void njq(object e, ParamAddPriceValueEventArgs o)
        {
            try
            {
                // Passes the four price add/minus names and their four values, in matching order,
                // to nth along with ngq.
                nth(this.ngq, o.ParmDoorPriceAddMinusName1, o.ParmDoorPriceAddMinusName2, o.ParmDoorPriceAddMinusName3, o.ParmDoorPriceAddMinusName4, o.ParmDoorPriceAddMinusValue1, o.ParmDoorPriceAddMinusValue2, o.ParmDoorPriceAddMinusValue3, o.ParmDoorPriceAddMinusValue4);
            }
            catch (Exception ne)
            {
                nne(ne);
            }
        }

        /// <summary>
        /// 参数改变事件1
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void njr(object e, ParamValueChangeEventArgs o)
        {
            try
            {
                // Only parameters whose ParmCodeContent is 15 look up an image. Every other
                // parameter change is ignored here.
                if (o.ParmCodeContent == 15)
                {
                    string paramValue = o.ParmValue; //参数值
                    int codeClassId = o.NCodeClassID; //参数id
                    // An empty value or a class id of zero or less skips the lookup.
                    if (paramValue != "" && codeClassId > 0)
                    {
                        // Single quotes are doubled so the value can sit inside a quoted filter
                        // literal. For example, O'K becomes 'O''K'. The class id is an int, so it
                        // is appended as it stands.
                        DataView codeView = (DataView)nqc(30300, "NCodeName = '" + paramValue.Replace("'", "''") + "' and NCodeClassID = " + codeClassId);
                        if (codeView.Count > 0)
                        {
                            // Only the first matching code row is used, even if more match.
                            long itemId = SysFunction.ParseInt(codeView[0]["NCodeItemID"]);
                            string imagePath = GetAccessoryDataFromID(itemId, "1");
                            // A failure while loading or applying the image clears ngn's image and
                            // is not reported through nne.
                            try
                            {
                                this.nnx(this.ngn, imagePath);
                                noh(this.ngn);
                            }
                            catch (Exception)
                            {
                                this.ngn.Image = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ne)
            {
                nne(ne);
            }
        }

        /// <summary>
        /// 下一条事件
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void njs(object o, EventArgs e)
        {
            try
            {
                DataView itemView;
                DataRow itemRow;
                string filter = "";
                // With a saved current row, only ids above it are kept. With no current row, every
                // row of the order is a candidate and the page switches to _Edit, even if the
                // order turns out to have no rows.
                if (this.nep["_PKeyValue"] != "")
                {
                    // ItemType 30 and 40 rows are skipped by every navigation handler. Both ids go
                    // through ToNumericFilterValue so that only digits reach the filter.
                    filter = "ItemType not in (30,40) and InvoiceDetailID>" + ToNumericFilterValue(this.nep["_PKeyValue"]) + " and InvoiceNo=" + ToNumericFilterValue(this.nep["_ParentPKeyValue"]);
                }
                else
                {
                    filter = "ItemType not in (30,40) and InvoiceNo=" + ToNumericFilterValue(this.nep["_ParentPKeyValue"]);
                    this.nep["_PageStatus"] = "_Edit";
                }

                itemView = this.nix(filter);
                if (itemView.Count > 0)
                {
                    // Ascending order puts the nearest higher id first. For example, with ids 5, 8
                    // and 12 and current id 8, the filter leaves 12, which is chosen. With no
                    // current id, 5 is chosen.
                    itemView.Sort = "InvoiceDetailID asc";

                    itemRow = itemView[0].Row;
                    // The key and the three linked ids are stored as strings in nep before nfu,
                    // the fitting object and nir are refreshed, so those calls see the new row.
                    this.nep["_PKeyValue"] = itemRow["InvoiceDetailID"].ToString();
                    this.nep["ItemNCodeID"] = itemRow["ItemNCodeID"].ToString();
                    this.nep["BOMHeaderID"] = itemRow["BOMHeaderID"].ToString();
                    this.nep["BOMDoorHeaderID"] = itemRow["BOMDoorHeaderID"].ToString();

                    if (this.nfu != null)
                    {
                        // BOMHeaderID is read back from nep and converted to an int for nsj.
                        nsj(this.nfu, SysFunction.StringToInt(this.nep["BOMHeaderID"]));
                        nsl(this.nfu);
                    }
                    if (this.nen.mMPFitting != null)
                    {
                        ntk(this.nen.mMPFitting);
                    }
                    this.nir();
                }
                else
                {
                    // Reached when no row has a higher id, or when the order has no eligible rows
                    // at all.
                    this.nqj("已经是最后一张！");
                }

            }
            catch (Exception ne)
            {
                nne(ne);
            }
        }

        /// <summary>
        /// 末条事件
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void njt(object o, EventArgs e)
        {
            try
            {
                DataView itemView;
                DataRow itemRow;
                // The last row is the highest id among all eligible rows of the order, whatever
                // row is current.
                string filter = "ItemType not in (30,40) and InvoiceNo=" + ToNumericFilterValue(this.nep["_ParentPKeyValue"]);
                if (this.nep["_PKeyValue"] == "")
                {
                    this.nep["_PageStatus"] = "_Edit";
                }

                itemView = this.nix(filter);
                if (itemView.Count > 0)
                {
                    // Descending order puts the largest id first. For example, with ids 5, 8 and
                    // 12, the row with id 12 is chosen.
                    itemView.Sort = "InvoiceDetailID desc";

                    itemRow = itemView[0].Row;
                    this.nep["_PKeyValue"] = itemRow["InvoiceDetailID"].ToString();
                    this.nep["ItemNCodeID"] = itemRow["ItemNCodeID"].ToString();
                    this.nep["BOMHeaderID"] = itemRow["BOMHeaderID"].ToString();
                    this.nep["BOMDoorHeaderID"] = itemRow["BOMDoorHeaderID"].ToString();

                    if (this.nfu != null)
                    {
                        nsj(this.nfu, SysFunction.StringToInt(this.nep["BOMHeaderID"]));
                        nsl(this.nfu);
                    }
                    if (this.nen.mMPFitting != null)
                    {
                        ntk(this.nen.mMPFitting);
                    }
                    this.nir();
                }
                else
                {
                    this.nqj("该订单没有物料！");
                }
            }
            catch (Exception ne)
            {
                nne(ne);
            }
        }

        /// <summary>
        /// 上一条事件
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void nju(object o, EventArgs e)
        {
            try
            {
                DataView itemView;
                DataRow itemRow;
                string filter = "";
                // Mirrors the next-row handler, keeping ids below the current one.
                if (this.nep["_PKeyValue"] != "")
                {
                    filter = "ItemType not in (30,40) and InvoiceDetailID<" + ToNumericFilterValue(this.nep["_PKeyValue"]) + " and InvoiceNo=" + ToNumericFilterValue(this.nep["_ParentPKeyValue"]);
                }
                else
                {
                    filter = "ItemType not in (30,40) and InvoiceNo=" + ToNumericFilterValue(this.nep["_ParentPKeyValue"]);
                    this.nep["_PageStatus"] = "_Edit";
                }

                itemView = this.nix(filter);
                if (itemView.Count > 0)
                {
                    // Descending order puts the nearest lower id first. For example, with ids 5, 8
                    // and 12 and current id 8, the row with id 5 is chosen.
                    itemView.Sort = "InvoiceDetailID desc";

                    itemRow = itemView[0].Row;
                    this.nep["_PKeyValue"] = itemRow["InvoiceDetailID"].ToString();
                    this.nep["ItemNCodeID"] = itemRow["ItemNCodeID"].ToString();
                    this.nep["BOMHeaderID"] = itemRow["BOMHeaderID"].ToString();
                    this.nep["BOMDoorHeaderID"] = itemRow["BOMDoorHeaderID"].ToString();

                    if (this.nfu != null)
                    {
                        nsj(this.nfu, SysFunction.StringToInt(this.nep["BOMHeaderID"]));
                        nsl(this.nfu);
                    }
                    if (this.nen.mMPFitting != null)
                    {
                        ntk(this.nen.mMPFitting);
                    }
                    this.nir();
                }
                else
                {
                    this.nqj("已经是第一张！");
                }
            }
            catch (Exception ne)
            {
                nne(ne);
            }
        }

        /// <summary>
        /// 首条事件
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void njv(object o, EventArgs e)
        {
            try
            {
                DataView itemView;
                DataRow itemRow;
                // The first row is the lowest id among all eligible rows of the order.
                string filter = "ItemType not in (30,40) and InvoiceNo=" + ToNumericFilterValue(this.nep["_ParentPKeyValue"]);
                if (this.nep["_PKeyValue"] == "")
                {
                    this.nep["_PageStatus"] = "_Edit";
                }

                itemView = this.nix(filter);
                if (itemView.Count > 0)
                {
                    // Ascending order puts the smallest id first. For example, with ids 5, 8 and
                    // 12, the row with id 5 is chosen.
                    itemView.Sort = "InvoiceDetailID asc";

                    itemRow = itemView[0].Row;
                    this.nep["_PKeyValue"] = itemRow["InvoiceDetailID"].ToString();
                    this.nep["ItemNCodeID"] = itemRow["ItemNCodeID"].ToString();
                    this.nep["BOMHeaderID"] = itemRow["BOMHeaderID"].ToString();
                    this.nep["BOMDoorHeaderID"] = itemRow["BOMDoorHeaderID"].ToString();

                    if (this.nfu != null)
                    {
                        nsj(this.nfu, SysFunction.StringToInt(this.nep["BOMHeaderID"]));
                        nsl(this.nfu);
                    }
                    if (this.nen.mMPFitting != null)
                    {
                        ntk(this.nen.mMPFitting);
                    }
                    this.nir();
                }
                else
                {
                    this.nqj("该订单没有物料！");
                }
            }
            catch (Exception ne)
            {
                nne(ne);
            }
        }

        /// <summary>
        /// 删除明细
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void njw(object o, EventArgs e)
        {
            try
            {
                DataTable parameterTable; // 存储过程参数DataTable
                DataRow newRow; // 新加行
                DataView resultView = null;
                DataSet dataSet = null;
                // An empty key means the row has never been saved, so there is nothing to delete
                // on the server.
                if (this.nep["_PKeyValue"] == "")
                {
                    this.nqj("该明细未保存,无法删除！");
                    return;
                }
                else
                {

                    if (this.nqv("是否确定删除该明细？") == DialogResult.Yes)
                    {

                        // The stored procedure takes its arguments as a one-row table with
                        // InvoiceDetailID and SessionID columns. Only InvoiceDetailID is assigned
                        // in this method.
                        parameterTable = new DataTable();
                        parameterTable.Columns.Add(new DataColumn("InvoiceDetailID", typeof(Int64)));
                        parameterTable.Columns.Add(new DataColumn("SessionID", typeof(Int64)));

                        newRow = parameterTable.NewRow();

                        // The string key is stored in an Int64 column, so the DataRow converts it.
                        newRow["InvoiceDetailID"] = this.nep["_PKeyValue"];

                        parameterTable.Rows.Add(newRow);

                        // nrz receives the table after the row is added and before it is sent.
                        nrz(parameterTable);

                        // Runs stored procedure 1000106. The result view and data set come back
                        // through the ref arguments and are not read afterwards.
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000106, parameterTable, ref resultView, ref dataSet);

                        // nsz(this) runs only after the procedure call returns without throwing.
                        nsz(this);
                    }
                }

            }
            catch (Exception ne)
            {
                nne(ne);
            }
        }

        /// <summary>
        /// 增添明细
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void njx(object o, EventArgs e)
        {
            try
            {
                // Clearing the key makes later saves and navigation treat the page as a new,
                // unsaved row.
                this.nep["_PKeyValue"] = ""; // 主键

                this.nep["BOMHeaderID"] = "";

                this.nep["BOMDoorHeaderID"] = "";

                this.nep["ItemNCodeID"] = "";

                this.nep["_PageStatus"] = "_Add";

                // nfd and nfe are zeroed together with the keys, before nir runs.
                this.nfd = 0;

                this.nfe = 0;

                // nir runs once the keys and _Add status are set, and before the controls below
                // are cleared.
                this.nir();

                nqd(this.nhp, System.DBNull.Value);

                nov(this.ngq, null);

                now(this.ngq, null);

                this.nnx(this.ngn, "");

                this.nnx(this.nhd, "");

                if (this.nfu != null)
                {
                    // nfu is reset with BOM header id 0 instead of a current row's id.
                    nsj(this.nfu, 0L);
                    nsl(this.nfu);
                }

                this.nkc();

                // nfi is cleared last, after nkc has run.
                this.nfi = null;
            }
            catch (Exception ne)
            {
                nne(ne);
            }
        }
        #endregion

        /// <summary>
        /// 取得可放入查询条件的数字值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToNumericFilterValue(string value)
        {
            // Any text that does not parse as a long, including an empty string or "12a", becomes
            // "0". For example, "123" stays "123", so a filter such as InvoiceNo=0 is built
            // instead of one with arbitrary text.
            long number;
            return long.TryParse(value, out number) ? number.ToString() : "0";
        }
    }
}

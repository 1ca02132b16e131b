/*
 * For each parameter editor added to the panel, builds a row-filter string that limits which
 * NCodeItemID values the editor offers. The string is cached in vgf under the key "header
 * ID,parameter ID", and GetFilterByParmCode reads it back later. The panel also recomputes a door
 * price quantity through a server call when a parameter used by the price formula changes, and
 * raises the result as an event. The header ID always comes from mPageParam, which must be a
 * Dictionary<string, string> containing BOMDoorHeaderID. The panel also reports the height its
 * controls need, shows or hides vfm by approval state, and disposes the vgh container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.SM.ModifyBill;
using ZalveZa.SM.Controls;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {
        /// <summary>
        /// 是否审批
        /// </summary>
        public bool IsApproved
        {
            get
            { return vgg; }
            set
            {
                // The flag is stored before vfm is hidden when approved or shown when not, so the
                // getter and the control's visibility stay in step.
                vgg = value;
                vfm.Visible = !vgg;
            }
        }

        /// <summary>
        /// 面板的高度
        /// </summary>
        public int MovePanelHeight
        {
            get
            {
                // Stays 0 only when vfs.DictControlRect is null. An empty dictionary still yields
                // 20 because of the margin added below.
                int height = 0;

                if (vfs.DictControlRect == null)
                {
                    return height;
                }

                // Finds the lowest bottom edge among the laid-out controls. For example, bottoms
                // at 30+25=55 and 100+40=140 give 140, and the 20-pixel margin makes the result
                // 160.
                foreach (Control c in vfs.DictControlRect.Keys)
                {
                    height = Math.Max(height, c.Location.Y + c.Height);
                }

                height = height + 20;

                return height;
            }
        }

        #region 方法

        private void TSParmPanelEx_ControlAdded(object e)
        {
            // The argument must be an editor whose DataBinder is a DataRow with BOMDoorParmID and
            // ParmCodeContent. Any other object makes the later member access throw.
            ITSEditorNew edit = e as ITSEditorNew;
            DataRow drParm = edit.DataBinder as DataRow;
            long lParmCode = Convert.ToInt64(drParm["BOMDoorParmID"]);

            long lBomHeaderID = Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]);
            string pParmCode = drParm["ParmCodeContent"].ToString().Trim();
            // The key combines the header and parameter IDs, for example "12,345", and
            // GetFilterByParmCode rebuilds the same format to look the filter up.
            string scriptKey = lBomHeaderID + "," + lParmCode;

            // vgf is locked for the whole rebuild so that removing, adding and appending to the
            // same key are not interleaved with another writer.
            lock (vgf)
            {
                if (vgf.ContainsKey(scriptKey))
                {
                    // The old entry is dropped so the filter is always rebuilt from current data
                    // rather than reused.
                    vgf.Remove(scriptKey);
                }

                if (!vgf.ContainsKey(scriptKey))
                {
                    // The first choice is values stored for this parameter on this header. When
                    // there are any, they alone form the list, so the list can't be empty here.
                    DataView dvParmValue = SqlHelper.GetDataView(1002500, "BOMDoorParmID=" + lParmCode + " and BOMDoorHeaderID=" + lBomHeaderID);

                    if (dvParmValue.Count > 0)
                    {
                        string classIDFilter = "";
                        foreach (DataRowView drValue in dvParmValue)
                        {
                            if (classIDFilter != "")
                            {
                                classIDFilter = classIDFilter + ",";
                            }

                            classIDFilter = classIDFilter + drValue["NCodeItemID"].ToString();
                        }

                        vgf.Add(scriptKey, "NCodeItemID in (" + classIDFilter + ")");
                    }
                    else if (ParameterParse.ContainKeyValue(pParmCode, "155"))
                    {
                        DataView drView = SqlHelper.GetDataView(1001600, "ItemType=20");

                        string classIDFilter = "";
                        foreach (DataRowView drDoor in drView)
                        {
                            //组成过滤条件

                            if (classIDFilter != "")
                            {
                                classIDFilter = classIDFilter + ",";
                            }

                            classIDFilter = classIDFilter + drDoor["NCodeItemID"].ToString();

                        }

                        if (classIDFilter != "")
                        {
                            vgf.Add(scriptKey, "NCodeItemID in (" + classIDFilter + ")");
                        }
                        else
                        {
                            // "0<>0" is a condition that is never true, so an empty source list
                            // makes the editor offer no items rather than all of them.
                            vgf.Add(scriptKey, "0<>0");
                        }
                    }
                    else if (ParameterParse.ContainKeyValue(pParmCode, "160"))
                    {
                        DataView drView = SqlHelper.GetDataView(1001600, "ItemType=0");

                        string classIDFilter = "";
                        foreach (DataRowView drType in drView)
                        {
                            //组成过滤条件

                            if (classIDFilter != "")
                            {
                                classIDFilter = classIDFilter + ",";
                            }

                            classIDFilter = classIDFilter + drType["NCodeItemID"].ToString();

                        }

                        if (classIDFilter != "")
                        {
                            vgf.Add(scriptKey, "NCodeItemID in (" + classIDFilter + ")");
                        }
                        else
                        {
                            vgf.Add(scriptKey, "0<>0");
                        }
                    }
                    else
                    {
                        DataView dvAttribute = SqlHelper.GetDataView(30300, "NCodeClassID=" + edit.DataSource.ToString());
                        string classIDFilter = "";
                        foreach (DataRowView drAttribute in dvAttribute)
                        {
                            if (classIDFilter != "")
                            {
                                classIDFilter = classIDFilter + ",";
                            }

                            classIDFilter = classIDFilter + drAttribute["NCodeItemID"].ToString();
                        }

                        if (classIDFilter != "")
                        {
                            vgf.Add(scriptKey, "NCodeItemID in (" + classIDFilter + ")");
                        }
                        else
                        {
                            vgf.Add(scriptKey, "0<>0");
                        }
                    }
                }

                // A null ClassifyOptionID counts as 0, which means no classification restriction.
                long classID = drParm["ClassifyOptionID"] != DBNull.Value ? Convert.ToInt64(drParm["ClassifyOptionID"]) : 0;
                string filter = "";

                if (classID != 0)
                {
                    DataView dvTree = SqlHelper.GetDataView(1002000, "");
                    dvTree.RowFilter = "fTVParentItemID=" + classID;

                    // func returns the leaf item IDs beneath the chosen classification node. They
                    // are joined as a comma list, for example 7, 9 and 11 give "7,9,11".
                    foreach (long lNewItem in func(dvTree))
                    {
                        if (filter != "")
                        {
                            filter = filter + ",";
                        }

                        filter = filter + lNewItem;
                    }
                }

                if (filter != "")
                {
                    string sNewFilter = ("ItemPropertyNCodeID01" + " in (") + filter + ")";
                    if (vgf.ContainsKey(scriptKey))
                    {
                        if (vgf[scriptKey] != "")
                        {
                            // The tree restriction is combined with " and ", so an item must
                            // satisfy both the NCodeItemID list and the ItemPropertyNCodeID01
                            // list.
                            vgf[scriptKey] = vgf[scriptKey] + " and ";
                        }
                        vgf[scriptKey] = vgf[scriptKey] + sNewFilter;
                    }
                    else
                    {
                        vgf.Add(scriptKey, sNewFilter);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the tree view depth-first. Each row's view filter is switched to that row's
        /// children; a row with children is descended into, and a row without children contributes
        /// its own fTVItemID. The same DataView is reused at every level, so its RowFilter changes
        /// as the walk proceeds.
        /// </summary>
        private List<long> func(DataView dvTree)
        {
            List<long> lstTreeRecursive = new List<long>();

            DataView dvTreeRecursive = dvTree;

            foreach (DataRowView drView in dvTreeRecursive)
            {
                long classID = Convert.ToInt64(drView["fTVItemID"]);
                dvTreeRecursive.RowFilter = "fTVParentItemID=" + classID;
                if (dvTreeRecursive.Count > 0)
                {
                    lstTreeRecursive.AddRange(func(dvTreeRecursive));
                }
                else
                {
                    lstTreeRecursive.Add(classID);
                }
            }

            return lstTreeRecursive;
        }

        /// <summary>
        /// Reads back the filter built when the editor was added. It returns an empty string when
        /// no entry exists for this header and parameter.
        /// </summary>
        private string GetFilterByParmCode(ITSEditorNew edit)
        {
            long lParmCode;
            string scriptKey;

            long lBomHeaderID = Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]);
            lParmCode = Convert.ToInt64(((DataRow)edit.DataBinder)["BOMDoorParmID"]);
            scriptKey = lBomHeaderID + "," + lParmCode;

            if (vgf.ContainsKey(scriptKey))
            {
                return vgf[scriptKey];
            }

            return "";
        }

        /// <summary>
        /// 产品计算报价公式
        /// </summary>
        /// <param name="pCodeContent"></param>
        private void ComputeDoorPrice(string pCodeContent)
        {
            // Runs only when the compute method is 5 and a quantity formula is set. Otherwise the
            // price is left untouched.
            if (DoorComputePriceMethod != 5)
            {
                return;
            }

            if (DoorPriceQtyFormula == "")
            {
                return;
            }

            DataTable dtValue;
            GetParmValueTable(out dtValue);

            List<string> lstParmCode = new List<string>();
            foreach (DataRow drParmItem in dtValue.Rows)
            {
                // Codes are trimmed and lower-cased so the membership test below can compare them
                // with the lower-cased pCodeContent.
                lstParmCode.Add(drParmItem["BOMParmCode"].ToString().Trim().ToLower());
            }

            //公式中需要的参数
            List<string> lstParamList = vic(DoorPriceQtyFormula, lstParmCode);

            // A change to a parameter that the formula does not use triggers no server call.
            if (!lstParamList.Contains(pCodeContent.ToLower()))
            {
                return;
            }

            string BOMParmCodeFilterString = "";
            foreach (string lsParm in lstParamList)
            {
                if (BOMParmCodeFilterString != "")
                {
                    BOMParmCodeFilterString = BOMParmCodeFilterString + ",";
                }

                // Each code is quoted for the DataTable filter syntax. For example, codes w and h
                // become "'w','h'".
                BOMParmCodeFilterString = BOMParmCodeFilterString + "'" + lsParm + "'";
            }

            dtValue.DefaultView.RowFilter = "BOMParmCode in (" + BOMParmCodeFilterString + ")";
            // ToTable copies only the filtered rows, so only the values the formula needs are
            // sent.
            dtValue = dtValue.DefaultView.ToTable();

            // The request is a single-row table carrying the header ID and the nested parameter
            // value table. The result column DoorComputePriceQty is left empty in the request.
            DataTable dt = new DataTable();
            dt.Columns.Add("BOMDoorHeaderID", typeof(long));
            dt.Columns.Add("DTParmValue", typeof(DataTable));
            dt.Columns.Add("DoorComputePriceQty", typeof(decimal));

            DataRow drParm = dt.NewRow();
            drParm["BOMDoorHeaderID"] = Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]);
            drParm["DTParmValue"] = dtValue;
            dt.Rows.Add(drParm);

            // AcceptChanges marks the request row as unchanged before it is handed to ExecuteSP.
            dt.AcceptChanges();

            DataView dvRetInfo = null;
            DataSet dsRetData = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000122, dt, ref dvRetInfo, ref dsRetData);

            if (dsRetData.Tables.Count <= 0)
            {
                return;
            }

            // The quantity is read from the "@DoorComputePriceQty" column of the first row of the
            // first returned table.
            DoorPriceEventArgs doorPriceQtyChangedEventArgs
               = new DoorPriceEventArgs(Convert.ToDecimal(dsRetData.Tables[0].Rows[0]["@DoorComputePriceQty"].ToString()));

            OnDoorPriceQtyChanged(doorPriceQtyChangedEventArgs);
        }

        protected virtual void OnDoorPriceQtyChanged(DoorPriceEventArgs args)
        {
            // The null-conditional call raises the event only when at least one handler is
            // attached.
            veq?.Invoke(this, args);
        }

        protected override void Dispose(bool disposing)
        {
            // vgh is disposed only on an explicit Dispose call, not during finalization, and is
            // skipped when InitializeResources never created it.
            if (disposing && (vgh != null))
            {
                vgh.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeResources()
        {
            // Creates the component container that Dispose releases and a resource manager bound
            // to this panel type.
            vgh = new Container();
            vgi = new ComponentResourceManager(typeof(TSParmPanelEx));
        }
        #endregion
    }
}

/*
 * Builds and maintains a tree of N-code items. Each server call packs its parameters into a
 * one-row DataTable and sends it through WSSynCaller or ClientExcuteSQL, and WSSynCaller results
 * are shown to the user with ShowServerInfo_ByEnum. AddNode_Click drives the main flow. It
 * branches on TreeType and on the DataRow in the selected node's Tag, may check for linked records
 * with IsExistsItem, and opens a BDAddNewNCode dialog. It then reloads TreeViewDataSource through
 * GetNCodeTVDataByView or GetNCodeTVDataBySP, rebuilds the tree and reselects the new item.
 * tvList, TreeType, TVNCodeClassID and TreeViewDataSource are shared state across these methods.
 */
using System;


using System.Windows.Forms;
using ZalveZa.WP.Controls;
using CYSAREX.DWPUB.Contants;
using System.Data;





using ZalveZa.BaseType;
using ZalveZa.StyleResource;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.Data;



namespace ZalveZa.CM.Controls
{
  /// <summary>
  /// Class CMNCodePage_tv.
  /// </summary>
  /// <seealso cref="System.Windows.Forms.UserControl" />
  public partial class CMNCodePage_tv : UserControl
  {
    /// <summary>
    /// Removes the N code.
    /// </summary>
    /// <param name="lngNCodeItemID">The LNG n code item identifier.</param>
    /// <param name="iNCodeClassID">The i n code class identifier.</param>
    /// <param name="iRemoveSPType">Type of the i remove sp.</param>
    public void RemoveNCode(Int64 lngNCodeItemID, int iNCodeClassID, int iRemoveSPType)
    {
      // Sends one "IN" row holding session, login, locker, class and item IDs to the procedure
      // chosen by iRemoveSPType, which does the removal on the server side.
      System.Data.DataTable dTable = new System.Data.DataTable("IN");
      System.Data.DataRow dr;
      int iWSRecordCount;
      CYSAREX.Data.Contants.enDataProxyError enDataProxyError;
      string strErrMsg;
      int iSessionID;
      System.Data.DataView dataIndexOut = null;
      System.Data.DataSet dataInfoOut = null;
      {
        // Session, login and locker values are read from BDBizPub when the call runs; the caller
        // passes only the class ID, item ID and procedure type.
        dTable.Columns.Add("SessionID", typeof(Int64));
        dTable.Columns.Add("LoginName", typeof(string));
        dTable.Columns.Add("LockerID", typeof(long));
        dTable.Columns.Add("NCodeClassID", typeof(int));
        dTable.Columns.Add("NCodeItemID", typeof(long));

        dr = dTable.NewRow();
        dr["SessionID"] = ZalveZa.Base.BDBizPub.SessionID;
        dr["LoginName"] = ZalveZa.Base.BDBizPub.LoginName;
        dr["LockerID"] = ZalveZa.Base.BDBizPub.LockerID;
        dr["NCodeClassID"] = iNCodeClassID;
        dr["NCodeItemID"] = lngNCodeItemID;

        dTable.Rows.Add(dr);
        dTable.AcceptChanges();
        // The ref outputs are reset before the call so that Execute fills them fresh.
        iWSRecordCount = 0;
        enDataProxyError = 0;
        strErrMsg = "";
        iSessionID = 0;
        // The DataView returned by Execute and the two out parameters are never read afterwards,
        // so only the count, error code and message matter here.
        ZalveZa.Data.WSSynCaller.Execute(iRemoveSPType, dTable, "", ref dataIndexOut, ref dataInfoOut, ref iWSRecordCount, ref enDataProxyError, ref strErrMsg, ref iSessionID);
        // The outcome is only shown to the user; RemoveNCode returns nothing, so callers cannot
        // tell success from failure.
        ZalveZa.Base.BDBizPub.ShowServerInfo_ByEnum(iWSRecordCount, enDataProxyError, strErrMsg);
      }
    }

    /// <summary>
    /// Determines whether [is exists item] [the specified i n code class identifier].
    /// </summary>
    /// <param name="iNCodeClassID">The i n code class identifier.</param>
    /// <param name="lngNCodeItemID">The LNG n code item identifier.</param>
    /// <param name="iExecuteSPType">Type of the i execute sp.</param>
    /// <returns><c>true</c> if [is exists item] [the specified i n code class identifier]; otherwise, <c>false</c>.</returns>
    public bool IsExistsItem(int iNCodeClassID, Int64 lngNCodeItemID, int iExecuteSPType)
    {
      // Stays false unless the server returns a result table.
      bool isExists = false;
      System.Data.DataTable dTable = new System.Data.DataTable("OUT");
      System.Data.DataRow dr;

      dTable.Columns.Add("NCodeItemID", typeof(Int64));
      dTable.Columns.Add("NCodeClassID", typeof(int));
      // The bExists column is left unset in the input row. The answer is read back from a column
      // named "@bExists" in the output.
      dTable.Columns.Add("bExists", typeof(byte));

      dr = dTable.NewRow();
      dr["NCodeClassID"] = iNCodeClassID;
      dr["NCodeItemID"] = lngNCodeItemID;

      dTable.Rows.Add(dr);
      dTable.AcceptChanges();

      System.Data.DataView dataIndexOut = null;
      System.Data.DataSet dataInfoOut = null;
      // Unlike the other calls in this class, this one goes through ClientExcuteSQL.ExecuteSP and
      // does not report server info.
      ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(iExecuteSPType, dTable, ref dataIndexOut, ref dataInfoOut);

      // A null DataSet or one with no tables is treated as "no linked item".
      if (dataInfoOut == null || dataInfoOut.Tables.Count <= 0)
        return isExists;

      // Only the table count is checked, so the first table must contain at least one row.
      isExists = System.Convert.ToBoolean(dataInfoOut.Tables[0].Rows[0]["@bExists"]);

      return isExists;
    }

    /// <summary>
    /// 获取树节点
    /// </summary>
    /// <param name="lettv"></param>
    /// <returns></returns>
    TreeNode GetSelectNode(TreeNode lettv)
    {
      // Climbs toward the root and stops at the node whose parent is a root node. For a tree R > A
      // > B > C, starting at C it returns A, starting at R it returns R, and starting at null it
      // returns null.
      TreeNode node = lettv;
      while (null != node)
      {
        if (null == node.Parent)
          break;
        else if (null == node.Parent.Parent)
          break;
        node = node.Parent;
      }
      return node;
    }

    /// <summary>
    /// Handles the Click event of the AddNode control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    private void AddNode_Click(object sender, EventArgs e)
    {
      try
      {
        DataRow dr;
        long lngTVItemID = 0, lngTVNCodeClassID = 0;
        string strTVItemCaption = "";
        bool blnIsTopNode;
        bool CheckItemType;
        bool blnContinue;
        long lngNCodeClassID = 0;
        long lngUsedTopLevel = 0;
        int iAddType;

        string strTip = "";
        BDAddNewNCode fTVItemOperator;
        string strAddTip = "";

        string strSQL = "";

        // Covers both "nothing selected" and "a node with no DataRow tag". For tree types 1, 2 and
        // 5 this adds a top-level item instead of refusing.
        if (null == tvList.SelectedNode || null == tvList.SelectedNode.Tag)
        {
          // Types 1 and 5 reload view 30100 filtered by ShowType = 90 after the dialog closes.
          // Type 2 below does the same with ShowType = 91.
          if (1 == TreeType || 5 == TreeType)
          {
            fTVItemOperator = new BDAddNewNCode(0, 0, TreeType);
            fTVItemOperator.InitForm();
            fTVItemOperator.ShowDialog();
            fTVItemOperator.Dispose();
            strSQL = "";
            strSQL = "ShowType = 90";
            TreeViewDataSource = GetNCodeTVDataByView(30100, strSQL);
            ReBuldTreeView();
            return;
          }
          if (2 == TreeType)
          {
            fTVItemOperator = new BDAddNewNCode(0, 0, TreeType);
            fTVItemOperator.InitForm();
            fTVItemOperator.ShowDialog();
            fTVItemOperator.Dispose();
            strSQL = "";
            strSQL = "ShowType = 91";
            TreeViewDataSource = GetNCodeTVDataByView(30100, strSQL);
            ReBuldTreeView();
            return;
          }

          // Other tree types need a selected parent. The prompt names the category from
          // TVNCodeClassID, and an unlisted ID leaves the label empty.
          strAddTip = "";
          switch (TVNCodeClassID)
          {
            case 1005:
              strAddTip = "区域";
              break;
            case 1009:
              strAddTip = "物料类别";
              break;
            case 2071:
              strAddTip = "包套类型";
              break;
            case 1:
              strAddTip = "部门";
              break;
            case 2061:
              strAddTip = "型材系列";
              break;
            case 2067:
              strAddTip = "配件系列";
              break;
            case 2068:
              strAddTip = "玻璃系列";
              break;
            case 2012:
              strAddTip = "班组";
              break;
          }
          MessageBox.Show("请选择" + strAddTip + "！");
          return;
        }

        // In types 1, 2 and 5, items are flat, so a selected node cannot receive children.
        if (1 == TreeType || 2 == TreeType || 5 == TreeType)
        {
          MessageBox.Show("编码项目不能添加下级");
          return;
        }

        // The Tag must be a DataRow with fTVItemID, fTVNCodeClassID and fTVItemName. A failed cast
        // or conversion falls to the catch below.
        dr = (DataRow)tvList.SelectedNode.Tag;
        lngTVItemID = Convert.ToInt64(dr["fTVItemID"].ToString().Trim());
        lngTVNCodeClassID = Convert.ToInt64(dr["fTVNCodeClassID"].ToString().Trim());
        strTVItemCaption = (string)dr["fTVItemName"].ToString().Trim();
        blnIsTopNode = false;

        // In type 4, the profile, accessory and glass series classes are added as items through
        // AddItem_Click rather than as child nodes.
        if (4 == TreeType && (2061 == lngTVNCodeClassID || 2067 == lngTVNCodeClassID || 2068 == lngTVNCodeClassID))
        {
          AddItem_Click(sender, e);
          return;
        }

        // IsTopNode is optional; without the column, the node counts as not top.
        if (dr.Table.Columns.Contains("IsTopNode"))
          blnIsTopNode = Convert.ToBoolean(dr["IsTopNode"]);

        lngNCodeClassID = TVNCodeClassID;
        lngUsedTopLevel = 0;
        // A non-top node whose item ID equals its class ID stands for the class itself. For item
        // 2061 with class 2061, the class becomes 2061 and the parent stays 0. For item 5123 with
        // class 2061, the class stays TVNCodeClassID and the parent becomes 5123. A top node keeps
        // TVNCodeClassID with parent 0.
        if (!blnIsTopNode)
        {
          if (lngTVItemID == lngTVNCodeClassID)
            lngNCodeClassID = lngTVNCodeClassID;
          else
            lngUsedTopLevel = lngTVItemID;
        }

        CheckItemType = false;
        // Only types 0 and 3 check, via procedure 1000304, whether the selected item already has
        // linked records.
        if (0 == TreeType || 3 == TreeType)
          CheckItemType = IsExistsItem(Convert.ToInt32(lngNCodeClassID), lngTVItemID, 1000304);

        blnContinue = true;
        if (CheckItemType)
        {
          strTip = "";
          // A class ID not listed here leaves strTip empty, so the Yes/No box appears with no
          // text.
          switch (lngNCodeClassID)
          {
            case 1005:
              strTip = "区域[" + strTVItemCaption + "]存在关联的客户，如果添加下级，则系统会自动将客户关联到新增的区域，确定新增吗？";
              break;
            case 1://部门
              strTip = "部门[" + strTVItemCaption + "]存在关联的职员，如果添加下级，则系统会自动将职员关联到新增的部门，确定新增吗？";
              break;
            case 1009:
              strTip = "物料类别[" + strTVItemCaption + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的物料类别，确定新增吗？";
              break;
            case 2071://包套类型
              strTip = "包套类型[" + strTVItemCaption + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的包套类型，确定新增吗？";
              break;
            case 2061://型材系列
              strTip = "型材系列[" + strTVItemCaption + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的型材系列，确定新增吗？";
              break;
            case 2067://配件系列
              strTip = "配件系列[" + strTVItemCaption + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的配件系列，确定新增吗？";
              break;
            case 2068://玻璃系列
              strTip = "玻璃系列[" + strTVItemCaption + "]存在关联的物料，如果添加下级，则系统会自动将物料关联到新增的玻璃系列，确定新增吗？";
              break;
            case 2012://班组
              strTip = "班组[" + strTVItemCaption + "]存在关联的职员，如果添加下级，则系统会自动将物料关联到新增的班组，确定新增吗？";
              break;
          }
          // Any answer other than Yes cancels the add.
          if (MessageBox.Show(strTip, NLS.Resources.MsgTip, MessageBoxButtons.YesNo) != DialogResult.Yes)
            blnContinue = false;
        }

        if (!blnContinue)
          return;

        // Types 1, 2 and 5 have already returned above, so add type 1 is only reached by other
        // TreeType values.
        if (0 == TreeType || 3 == TreeType || 4 == TreeType)
          iAddType = 0;
        else
          iAddType = 1;

        fTVItemOperator = new BDAddNewNCode(Convert.ToInt32(lngNCodeClassID), lngUsedTopLevel, iAddType);
        fTVItemOperator.InitForm();
        fTVItemOperator.ShowDialog();
        // The dialog is disposed here, but its TVItemID is still read at the end of this method.
        fTVItemOperator.Dispose();

        // Only types 0 and 3 reload the tree data, using procedure 1000300 for the class. Other
        // types keep their current data source.
        if (0 == TreeType || 3 == TreeType)
        {
          TreeViewDataSource = GetNCodeTVDataBySP(1000300, lngNCodeClassID);
          ReBuldTreeView();
        }

        // Selects the item the dialog reports, so the user lands on the new node after the
        // rebuild.
        SelectNodeByItemID(fTVItemOperator.TVItemID);
      }
      catch (Exception ex)
      {
        ZalveZa.Base.BDBizPub.ShowErrorMsg(ex);
      }
    }

    /// <summary>
    /// Handles the Click event of the btnRemove control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    private void btnRemove_Click(object sender, EventArgs e)
    {
      try
      {
        btnRemove.PerformClick();
      }
      catch (Exception ex)
      {
        // Exceptions raised while performing the click are shown to the user rather than
        // propagated.
        ZalveZa.Base.BDBizPub.ShowErrorMsg(ex);
      }

    }

    /// <summary>
    /// 获取树节点数据(存储过程形式)
    /// </summary>
    /// <returns>获取一页树节点数据</returns>
    public DataView GetNCodeTVDataBySP(int iSPType, long ifTVNCodeClassID)
    {
      // The input row holds session, login and class ID. The class ID arrives as a long but is
      // stored in an int column.
      DataTable dTable = new DataTable("IN");
      DataRow dr;
      int iWSRecordCount;

      CYSAREX.Data.Contants.enDataProxyError enDataProxyError;
      string strErrMsg;
      int iSessionID;
      DataView dataIndexOut = null;
      DataSet dataInfoOut = null;
      {
        dTable.Columns.Add("SessionID", typeof(Int64));
        dTable.Columns.Add("LoginName", typeof(string));
        dTable.Columns.Add("NCodeClassID", typeof(int));

        dr = dTable.NewRow();
        dr["SessionID"] = ZalveZa.Base.BDBizPub.SessionID;
        dr["LoginName"] = ZalveZa.Base.BDBizPub.LoginName;
        dr["NCodeClassID"] = ifTVNCodeClassID;

        dTable.Rows.Add(dr);
        dTable.AcceptChanges();
        iWSRecordCount = 0;
        enDataProxyError = 0;
        strErrMsg = "";
        iSessionID = 0;

        // The DataView from Execute is returned as-is, even if the server reported an error, after
        // ShowServerInfo_ByEnum has shown the outcome.
        DataView treeViewDataSource = ZalveZa.Data.WSSynCaller.Execute(iSPType, dTable, "", ref dataIndexOut, ref dataInfoOut, ref iWSRecordCount, ref enDataProxyError, ref strErrMsg, ref iSessionID);
        ZalveZa.Base.BDBizPub.ShowServerInfo_ByEnum(iWSRecordCount, enDataProxyError, strErrMsg);
        return treeViewDataSource;
      }
    }

    /// <summary>
    /// 查询数据
    /// </summary>
    /// <param name="iViewType">数据对象Type</param>
    /// <param name="strCondition">查询条件</param>
    /// <returns>DataView格式返回值</returns>
    public DataView GetNCodeTVDataByView(int iViewType, string strCondition)
    {
      int iWSRecordCount;
      CYSAREX.Data.Contants.enDataProxyError enDataProxyError;
      string strErrMsg;

      iWSRecordCount = 0;
      enDataProxyError = 0;
      strErrMsg = "";
      // strCondition is passed unchanged as the filter, for example "ShowType = 90" from
      // AddNode_Click, and only one page of rows is fetched.
      DataView treeViewDataSource = ZalveZa.Data.WSSynCaller.GetOnePage(false, iViewType, strCondition, ref iWSRecordCount, ref enDataProxyError, ref strErrMsg);
      ZalveZa.Base.BDBizPub.ShowServerInfo_ByEnum(iWSRecordCount, enDataProxyError, strErrMsg);
      return treeViewDataSource;
    }
  }
}

/*
 * Shows parameter groups as a two-level tree and forwards each node selection to a
 * BDParmGroup_Query presentation. ShowResultData stores the incoming DataView and BindResultToTrv
 * builds a "参数组" root with one child per row, plus a sibling "所有参数" node named AllParm.
 * AfterSelect, and a left click on the already selected node, both lead to SelectWithoutClick.
 * That method recolours the nodes, records the current row and passes the group ID, name and node
 * name to OpenNewAddMenuBOM. Init must run before any selection, because it supplies mPresentation
 * and the flags the properties return. Most remaining IAdapterResult members return fixed values
 * or do nothing, since the tree offers no grid editing.
 */
namespace ZalveZa.SM.Adapter
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using System.Data;
  using System.Drawing;
  using ZalveZa.IAdapter;
  using ZalveZa.Styles;
  using ZalveZa.BaseType;
  using ZalveZa.SM.Presentation;
  using ZalveZa.Helper;

  /// <summary>
  /// 参数组查询控件
  /// </summary>
  public class BDParmGroup_Result : IAdapterResult
  {
    #region 字段

    /// <summary>
    /// 是否提示后执行
    /// </summary>
    private bool mbIsPromptMode;

    //树节点对象定义
    protected TreeView tvData;

    // 保存选中的节点对象
    private TreeNode mpreSelectNode = null;

    // 上次选中节点所属的一级节点
    private TreeNode mpreMacroCodeTree = null;

    // 保存当前选中的工艺类型
    private string miPreDoorParmGroupHeaderName = "";

    //显示问题，是否存在工艺类型数据
    private int miDoorParmGroupHeaderCount = 0;

    //导入数据的属性
    private System.Data.DataRow mrowCurrent = null;

    // 选中节点的颜色
    private System.Drawing.Color MC_clrBackColor_SelectNode = Color.Red;
    //选中节点的背景色
    private System.Drawing.Color MC_clrBackColor_UnSelectNode = Color.LightGray;

    // 节点字体颜色；
    protected System.Drawing.Color MC_clrClassFontColor = Color.Empty;

    //保存结果数据集
    protected DataView mdvResult;
    protected DataRow mdrCur;

    private int SSD_iLastSortCol;
    private int SSD_iLastSortOrder;

    private System.Windows.Forms.ToolStripButton SSD_tsbNavHelpTable;

    private System.Windows.Forms.ToolStripButton mtsbtnFilterInit;
    //存储activeX页面的参数，ParaObject
    protected StringDict mPageParms;

    //结果页面配置
    protected System.Data.DataTable mdtResultPromptConfig;

    /// <summary>
    /// Kept so ResultConfigTable can ask the presentation for its config on each read; it stays
    /// null until Init runs.
    /// </summary>
    private ZalveZa.IAdapter.IAdapterResultInitArgs initArgs;

    // 被选中所有行
    private List<DataRow> mlstMultiSelectedRow = new List<DataRow>();

    /// <summary>
    /// Replaced with an empty list each time BindResultToTrv runs.
    /// </summary>
    private List<long> mlstParmGroupIDs;

    // 当前Presentation
    private BDParmGroup_Query mPresentation;

    #region 属性字段
    /// <summary>
    /// The backing fields below are filled only by Init and read back through the matching
    /// properties.
    /// </summary>
    private long _bizObjID;

    private bool _isMultiPromptMode;

    private string _pageStatus = "";

    private string _pKey = "";
    #endregion
    #endregion

    #region 构造函数
    /// <summary>
    /// 构造函数，初始化树控件的图标和事件
    /// </summary>
    public BDParmGroup_Result(TreeView tree)
    {
      tvData = tree;
      // Replaces any ImageList the tree already had. Image indices follow the order of the Add
      // calls: 0 TVCodeTop, 1 TVCodeItem, 2 TVCodeChild, 3 TVCodeWarehouse.
      tvData.ImageList = new ImageList();
      // An ImageList draws every image at this one size, so the later images are scaled to the
      // TVCodeTop size.
      tvData.ImageList.ImageSize = Styles.Sheet.Images.TVCodeTop.Size;
      tvData.ImageList.Images.Add(Styles.Sheet.Images.TVCodeTop);
      tvData.ImageList.Images.Add(Styles.Sheet.Images.TVCodeItem);
      tvData.ImageList.Images.Add(Styles.Sheet.Images.TVCodeChild);
      tvData.ImageList.Images.Add(Styles.Sheet.Images.TVCodeWarehouse);

      tvData.BeforeExpand += new TreeViewCancelEventHandler(trvData_BeforeExpand);
      tvData.AfterSelect += new TreeViewEventHandler(trvData_AfterSelect);
      tvData.NodeMouseClick+=new TreeNodeMouseClickEventHandler(trvData_NodeMouseClick);

      // Sets the same colours as the field initializers, but changes the child font colour from
      // Color.Empty to Black.
      MC_clrBackColor_SelectNode = Color.Red;
      MC_clrBackColor_UnSelectNode = Color.LightGray;
      MC_clrClassFontColor = Color.Black;
    }

    #endregion

    #region 事件
    /// <summary>
    /// 选中节点事件
    /// </summary>
    void trvData_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      try
      {
        //单击已选中的节点不会触发AfterSelect，在此重新处理选中
        if (e.Button == MouseButtons.Left)
        {
          // The comparison is made against the node SelectWithoutClick last highlighted, which
          // matches the tree's selected node after a normal selection.
          if (e.Node == mpreSelectNode)
          {
            SelectWithoutClick(e.Node);
          }
        }
      }
      catch (Exception err)
      {
        WinFunction.DealWithError(err);
      }
    }

    /// <summary>
    /// AfterSelect
    /// </summary>
    void trvData_AfterSelect(object sender, TreeViewEventArgs e)
    {
      try
      {
        SelectWithoutClick(e.Node);
      }
      catch (Exception err)
      {
        WinFunction.DealWithError(err);
      }
    }
    /// <summary>
    /// BeforeExpand
    /// </summary>
    void trvData_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
      try
      {
      }
      catch (Exception err)
      {
        WinFunction.DealWithError(err);
      }
    }

    /// <summary>
    /// 多选结果
    /// </summary>
    /// <returns></returns>
    public DataTable ReadMultiSelect()
    {
      return null;
    }
    #endregion

    #region 方法
    /// <summary>
    /// 将数据，显示到窗体上
    /// </summary>
    /// <param name="dv"></param>
    private void BindResultToTrv(DataView dv)
    {
      TreeNode trvDoorParmGroupHeaderLevelNode;//第一级节点
      TreeNode trvDoorParmGroupHeaderChildLevelNode;//第二级节点

      // Sits at root level beside the group root; its Name "AllParm" is what SelectWithoutClick
      // checks for.
      TreeNode nodeAll = null;

      // With no data the tree is left untouched and mlstParmGroupIDs keeps its previous value.
      if (dv == null)
      {
        return;
      }

      // Nodes are added without clearing the existing ones, so a second call appends another pair
      // of roots; CalculatePartsNO is the method that empties the tree.
      tvData.BeginUpdate();
      mlstParmGroupIDs = new List<long>(50);

      trvDoorParmGroupHeaderLevelNode = new TreeNode("参数组");
      trvDoorParmGroupHeaderLevelNode.ImageIndex = 0;
      trvDoorParmGroupHeaderLevelNode.SelectedImageIndex = 1;
      tvData.Nodes.Add(trvDoorParmGroupHeaderLevelNode);

      nodeAll = new TreeNode("所有参数");
      nodeAll.ImageIndex = 0;
      nodeAll.Name = "AllParm";
      tvData.Nodes.Add(nodeAll);

      // 创建二级节点
      for (int iDetailCmpdIndex = 0; iDetailCmpdIndex < dv.Count; iDetailCmpdIndex++)
      {
        // The DataRow itself goes into Tag, and SelectWithoutClick and ReadSelectedLine read it
        // back from there. The text is trimmed of trailing spaces only.
        DataRowView drv = (DataRowView)dv[iDetailCmpdIndex];
        trvDoorParmGroupHeaderChildLevelNode =
          new TreeNode(drv["DoorParmGroupHeaderName"].ToString().TrimEnd());
        trvDoorParmGroupHeaderChildLevelNode.ImageIndex = 3;
        trvDoorParmGroupHeaderChildLevelNode.SelectedImageIndex = 3;
        trvDoorParmGroupHeaderChildLevelNode.Tag = drv.Row;
        trvDoorParmGroupHeaderChildLevelNode.ForeColor
          = MC_clrClassFontColor;

        trvDoorParmGroupHeaderLevelNode.Nodes.Add(trvDoorParmGroupHeaderChildLevelNode);
      }

      tvData.EndUpdate();
      trvDoorParmGroupHeaderLevelNode.Expand();

      // This block runs only when miDoorParmGroupHeaderCount is positive; within this class the
      // field keeps its initial value of 0.
      if (0 < miDoorParmGroupHeaderCount
        && trvDoorParmGroupHeaderLevelNode.Nodes.Count > 0)
      {
        trvDoorParmGroupHeaderLevelNode.Nodes[0].Expand();
        // Setting SelectedNode raises AfterSelect, so the presentation is told about the first
        // group at once.
        tvData.SelectedNode = trvDoorParmGroupHeaderLevelNode.Nodes[0];
      }
    }

    /// <summary>
    /// 选中事件
    /// </summary>
    /// <param name="trvLevelNode"></param>
    private void SelectWithoutClick(TreeNode trvLevelNode)
    {
      DataRow rowSelect = null;
      string DoorParmGroupHeaderID = "", DoorParmGroupHeaderName = "";

      // 恢复上次一级节点的字体颜色
      if (mpreMacroCodeTree != null)
      {
        // The colour is reset before the AllParm check, so choosing "所有参数" also clears the red
        // text of the previous group.
        mpreMacroCodeTree.ForeColor = tvData.ForeColor;
      }

      if (trvLevelNode.Name.Equals("AllParm"))
      {
        // Passes empty ID and name strings and returns early. mpreSelectNode, its grey background
        // and mrowCurrent all keep their earlier values.
        mPresentation.OpenNewAddMenuBOM("", "", trvLevelNode.Name);
        return;
      }

      // The "参数组" root has no Tag, so rowSelect is null for it. In that case the default ID "0"
      // and an empty name are sent.
      rowSelect = (DataRow)trvLevelNode.Tag;

      // 标记选中节点所属的一级节点
      mpreMacroCodeTree = GetFirstLevelNode(trvLevelNode);
      // Despite its name, the "SelectNode" colour is used as the font colour of the first-level
      // node, and the "UnSelectNode" colour as the background of the selected node.
      mpreMacroCodeTree.ForeColor = MC_clrBackColor_SelectNode;

      // 恢复上次选中节点的背景色
      if (mpreSelectNode != null)
      {
        mpreSelectNode.BackColor = tvData.BackColor;
      }
      mpreSelectNode = trvLevelNode;
      // The node passed in is the chosen node for this call, so it always gets the grey
      // background.
      mpreSelectNode.BackColor = MC_clrBackColor_UnSelectNode;

      //更新当前行
      mrowCurrent = (DataRow)trvLevelNode.Tag;

      DoorParmGroupHeaderID = "0";
      DoorParmGroupHeaderName = "";
      if (rowSelect != null)
      {
        DoorParmGroupHeaderID = rowSelect["DoorParmGroupHeaderID"].ToString().TrimEnd();
        DoorParmGroupHeaderName = rowSelect["DoorParmGroupHeaderName"].ToString().TrimEnd();
      }

      //绑定参数列表
      mPresentation.OpenNewAddMenuBOM(DoorParmGroupHeaderID, DoorParmGroupHeaderName, trvLevelNode.Name);
    }

    /// <summary>
    /// 取节点所属的一级节点（根节点返回自身）
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    private TreeNode GetFirstLevelNode(TreeNode node)
    {
      // The loop climbs while the node has a grandparent, so it stops at a node directly under a
      // root. For a group child, Parent is "参数组" and that root has no Parent, so the loop never
      // runs and the child itself is returned. A root node is also returned as itself.
      TreeNode nodeFind = node;
      while (nodeFind.Parent != null
        && nodeFind.Parent.Parent != null)
      {
        nodeFind = nodeFind.Parent;
      }
      return nodeFind;
    }

    #endregion

    #region IAdapterResult 成员
    public void ChangeStatusByParent(string strPageStatusType) { }

    public void CalColumnExpressionAllRows(string strCauseByColFieldName)
    {
    }

    public void ChangeBlueRedStyle(bool IsRedBill)
    {

    }

    public DataRow CurrentRow
    {
      get { return mrowCurrent; }
    }

    public int CurrentRowIndex
    {
      // The tree has no row positions, so -1 is always reported.
      get { return -1; }
    }

    public void ChangeGridByUserConfig(int iFrozenColCount,
                                       DataTable dtListCustomConfig)
    { }

    /// <summary>
    /// 树控件
    /// </summary>
    public TreeView TVData
    {
      get { return tvData; }
    }

    public void ReadMultiInput(ref DataSet dsMultiInput)
    {

    }

    /// <summary>
    /// 执行Transact
    /// </summary>
    /// <returns></returns>
    public bool TransactReturnData(System.Data.DataSet dataSet)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// 参数组查询无校验项
    /// </summary>
    public bool ValidateMultiInput(out bool bInputNotEmpty)
    {
      // Nothing can be entered in the tree, so input is always reported as valid and non-empty.
      bInputNotEmpty = true;

      return true;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="args"></param>
    public void Init(IAdapterResultInitArgs args)
    {
      initArgs = args;
      mbIsPromptMode = args.IsPromptMode;
      _pageStatus = args.PageStatus;
      _pKey = args.PKey;
      // The "as" cast leaves mPresentation null when the presentation is not a BDParmGroup_Query.
      // Selecting a node would then fail when OpenNewAddMenuBOM is called.
      mPresentation = args.Presentation as BDParmGroup_Query;
      mPageParms = args.PageParms;
      _isMultiPromptMode = args.IsMultiPromptMode;
      mdtResultPromptConfig = args.ResultPromptConfig;
      _bizObjID = args.BizObjID;
    }

    /// <summary>
    /// 清空树节点
    /// </summary>
    internal void CalculatePartsNO()
    {
      // Removes both roots and every child, so the next ShowResultData starts from an empty tree.
      tvData.Nodes.Clear();
    }

    /// <summary>
    /// 业务主体ID
    /// </summary>
    public long BizObjID
    {
      get { return _bizObjID; }
    }

    public bool IsBillChild
    {
      get { return false; }
    }

    public bool IsMultiPromptMode
    {
      get { return _isMultiPromptMode; }
    }

    /// <summary>
    /// 窗体否是模态显示
    /// </summary>
    public bool IsPromptMode
    {
      get { return mbIsPromptMode; }
    }

    /// <summary>
    /// 是否显示编辑选择按钮列
    /// </summary>
    public bool IsShowEditColumn
    {
      get { return false; }
    }

    /// <summary>
    /// 是否显示查看选择按钮列
    /// </summary>
    public bool IsShowViewColumn
    {
      // The view column is reported as shown and the edit column as hidden, which matches the
      // read-only tree.
      get { return true; }
    }

    /// <summary>
    /// 页面传递的参数集对象
    /// </summary>
    public StringDict PageParms
    {
      get { return mPageParms; }
    }
    /// <summary>
    /// PKey
    /// </summary>
    public string PKey
    {
      get { return _pKey; }
      // Trailing whitespace is trimmed before the value is stored.
      set { _pKey = value.ToString().TrimEnd(); }
    }

    /// <summary>
    /// 当前Presentation
    /// </summary>
    public BDParmGroup_Query Presentation
    {
      get { return mPresentation; }
    }

    public DataTable ResultConfigTable
    {
      get
      {
        // Nothing is cached here; each read goes back to the presentation given to Init, and the
        // result is null before Init.
        if (initArgs != null
            && initArgs.Presentation != null)
        {
          return initArgs.Presentation.GetResultConfigData();
        }
        return null;
      }
    }

    public DataTable ResultPromptConfigTable
    {
      get
      {
        return mdtResultPromptConfig;
      }
    }

    /// <summary>
    /// 返回当前选择行表格中选择行，做为结果
    /// </summary>
    /// <returns></returns>
    public List<System.Data.DataRow> ReadSelectedLine()
    {
      // The same list instance is cleared and returned on each call, so a list kept from an
      // earlier call changes too.
      mlstMultiSelectedRow.Clear();

      DataRow row_in = null;
      // Requiring a Parent skips both root nodes, so "参数组" or "所有参数" gives an empty list and sets
      // mrowCurrent to null.
      if (tvData.SelectedNode != null
          && tvData.SelectedNode.Parent != null)
      {
        row_in = tvData.SelectedNode.Tag as DataRow;
        mlstMultiSelectedRow.Add(row_in);
      }
      mrowCurrent = row_in;
      return mlstMultiSelectedRow;
    }

    /// <summary>
    /// 显示查询结果.
    /// </summary>
    public void ShowResultData(DataView dvResult, int iToPageIndex,
      int iPageTotalCount, System.Collections.Generic.List<DataColumn> lstAggregateAddColumns)
    {
      // The page index, page count and aggregate columns are ignored, because the tree shows the
      // whole view at once.
      mdvResult = dvResult;
      this.BindResultToTrv(dvResult);
    }

    public void AfterRefreshResult()
    {

    }

    public void BeforeRefreshResult()
    {

    }

    public event System.EventHandler CurrentRowIndexChanged;

    public void DataGridViewResultToReport(ref DataTable dtReport)
    {

    }

    public System.Collections.Generic.Dictionary<DataRow, DataRow> GetOriginalAndReturnRelation(DataSet dsReturn)
    {
      return null;
    }

    /// <summary>
    /// 表格中是否有错误行
    /// </summary>
    /// <returns></returns>
    public bool GridHasError()
    {
      return false;
    }

    public System.Collections.Generic.List<System.Windows.Forms.DataGridViewRow> ImportMultiInputData(DataTable dtImport)
    {
      return null;
    }

    public bool IsInputChanged()
    {
      //UI层始终无编辑动作
      return false;
    }

    protected virtual void OnGridSetDataSource()
    {

    }

    public System.Data.DataView ReadDataSource()
    {
      return null;
    }

    /// <summary>
    /// 执行后保存页面的处理
    /// </summary>
    public void TransactReturnData(DataSet dsReturn, bool bNotAcceptChanges
                                     , out bool bHasError, out string strErrorMsg)
    {
      // The tree holds no edits to save, so this overload always reports success with an empty
      // message.
      bHasError = false;
      strErrorMsg = "";
      //执行正常
    }

    public bool IgnoreInputChanged
    {
      get
      {
        return false;
      }
      set
      {
      }
    }

    public void  CreateGridColumn(ZalveZa.IAdapter.IAdapterResultCreateColumnArgs args)
    {
    }

    public void DeleteAllRows()
    {
    }

    public void GetPKeyValueSeq(out string strPKeyValueSeq, out int iSeqIndex)
    {
      strPKeyValueSeq = "";
      // An empty string with -1 means no key sequence or position is available from the tree.
      iSeqIndex = -1;
    }
    #endregion
  }
}

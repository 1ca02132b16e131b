/*
 * Links production connection records to the window series of one factory series. The factory
 * series row comes in through the constructor. OnLoad wires the designer and material-tree events,
 * and PreShowPage binds the series list and the three material trees to the shared
 * _sdtSeriesMaterialMul table before loading the list. Picking a series rebuilds that shared table
 * and draws the frame designer (_ucDesign) or, when the series has only mulled material, the mull
 * designer (_ucWindowMull). Designer property changes regenerate the series images, store them in
 * the focused series row, and merge the designer's connection table into _sdtProduceConnectInfo.
 * Picking a factory material applies it to the framed and mulled nodes of both designers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using ZalveZa.UIBase;
using ZalveZa.DoorDesign;
using ZalveZa.PERef;
using ZalveZa.DoorDesign.Material;
using ZalveZa.DoorDesign.Device;
using ZalveZa.BaseType;


namespace ZalveZa.WP.Controls.WPProduce
{
    /// <summary>
    /// 生产关联对话窗
    /// </summary>
    public partial class frmProduceConnectInfo : UIPageBase
    {        
        /// <summary>
        /// 对话窗
        /// </summary>
        public frmProduceConnectInfo(DataRow drFactorySeries)
        {
            // The row is kept for later use: PreShowPage reads its name for the page title and
            // SetDrawMullView reads its connection setting image. The id is taken from the
            // FactorySeries id column through GlobalMethods.Convert.ToInt64.
            InitializeComponent();                       
            _drFactorySeries = drFactorySeries;
            _lFactorySeriesID = GlobalMethods.Convert.ToInt64(_drFactorySeries[FactorySeries.s_FactorySeriesID]);            
        }

        /// <summary>
        /// Handlers are attached after base.OnLoad. The SM and MUL trees get both a selection
        /// handler and a check handler, while the SMUL tree gets only a check handler, so selecting
        /// in the SMUL tree never applies a factory material through SelectFactorySereisMaterial.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _ucDoorDesigner.OnPropertyChanged += new PropertyChangedEventHandler(_ucDoorDesigner_OnPropertyChanged);
            _ucDoorDesigner.AfterSelectProNode += new ZalveZa.DoorDesign.ucDoorDesigner.AfterSelectProDeviceNodeHandler(_ucDoorDesigner_AfterSelectProNode);

            _ucSeriesMaterialSM.ucTreeListView.AfterSelect += new TreeViewEventHandler(_ucSeriesMaterialSM_AfterSelect);
            _ucSeriesMaterialMUL.ucTreeListView.AfterSelect += new TreeViewEventHandler(_ucSeriesMaterialMUL_AfterSelect);

            _ucSeriesMaterialSM.ucTreeListView.CheckChangeAfter += new EventHandler(_ucSeriesMaterialSM_CheckChangeAfter);
            _ucSeriesMaterialMUL.ucTreeListView.CheckChangeAfter += new EventHandler(_ucSeriesMaterialMUL_CheckChangeAfter);

            _ucSeriesMaterialSMUL.ucTreeListView.CheckChangeAfter += new EventHandler(_ucSeriesMaterialSMUL_CheckChangeAfter);

            // Both property grids, the one in _ucWindowMull and the one in _ucMullSMUL, share the
            // same value-changed handler.
            _ucWindowMull.PropertyGridCtrol.OnPropertyGridValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(PropertyGridCtrol_OnPropertyGridValueChanged);

            _ucMullSMUL.PropertyGridCtrol.OnPropertyGridValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(PropertyGridCtrol_OnPropertyGridValueChanged);
            _ucMullSMUL.ucTreeListView.CheckChangeAfter += new EventHandler(ucMullSMUL_CheckChangeAfter);
        }

        /// <summary>
        /// Stores the selected node's connection id in _drWinSeries, then uses the parent node's
        /// material type to choose which material tree highlights that id. An unchecked node passes
        /// -1 instead of its id.
        /// </summary>
        void _ucDoorDesigner_AfterSelectProNode(object sender, DesignerSelectProNodeArgs e)
        {
            _drWinSeries.BeginEdit();
            _drWinSeries[WinSeries.s_ProductConnectInfoID] = e.SelectNode.ProductConnectInfoID;
            _drWinSeries.EndEdit();
            

            #region 窗型材关联信息显示
            // The parent is cast to ProDeviceNode to read its material type. Types other than the
            // four cases below leave every tree unchanged.
            short shWinMaterialType = ((ProDeviceNode)e.SelectNode.Parent).ProductMaterialType;
                        
            switch (shWinMaterialType)
            {
                case ProductMaterialType.s_WinSM:
                    if (e.SelectNode.IsChecked)
                        _ucSeriesMaterialSM.SelectProduceConnectInfo(e.SelectNode.ProductConnectInfoID);
                    else
                        _ucSeriesMaterialSM.SelectProduceConnectInfo(-1);
                    break;
                case ProductMaterialType.s_WinMull:                    
                    if (e.SelectNode.IsChecked)
                        _ucSeriesMaterialMUL.SelectProduceConnectInfo(e.SelectNode.ProductConnectInfoID);
                    else
                        _ucSeriesMaterialMUL.SelectProduceConnectInfo(-1);
                    break;
                // Both mulled material types share the SMUL tree.
                case ProductMaterialType.s_MullSM:
                case ProductMaterialType.s_MullUL:
                    if (e.SelectNode.IsChecked)
                        _ucSeriesMaterialSMUL.SelectProduceConnectInfo(e.SelectNode.ProductConnectInfoID);
                    else
                        _ucSeriesMaterialSMUL.SelectProduceConnectInfo(-1);

                    break;
            }
            #endregion
        }


        /// <summary>
        /// Nothing happens while the designer has no active node. The order of the steps matters:
        /// the connection table is copied before SaveProductProperty runs, while the update loop
        /// further down reads the designer's table again after the save.
        /// </summary>
        void _ucDoorDesigner_OnPropertyChanged(object sender, ItemPropertyChangedEventArgs e)
        {
            if (_ucDoorDesigner.ActiveProNode == null) return;

            DataTable dtProduceConnectInfo = _ucDoorDesigner.GetProduceConnectInfoTable().Copy();

            _ucDoorDesigner.SaveProductProperty();

            // The series row is found by the focused item's index in the list, so the list order
            // must match the row order of _sdtWinSeries.
            DataRow drWinSeries = _sdtWinSeries.Rows[_ucWinSeries.ltvColumn.FocusedItem.Index];
            byte[] bWindowImage, bWindowMullImage;
            // Besides returning both images, GetWindowMullImage also writes a connection id into
            // _drWinSeries and may fill its material code.
            GetWindowMullImage(out bWindowImage, out bWindowMullImage);
            drWinSeries.BeginEdit();
            drWinSeries[WinSeries.s_WinImage] = bWindowImage;
            drWinSeries[WinSeries.s_WinMullImage] = bWindowMullImage;
            drWinSeries.EndEdit();


            // A root node (no parent) writes its own connection id into the focused series row.
            // SaveFramedMulledProduceConnectInfo then writes the first designer node's id into the
            // _drWinSeries field, which is not necessarily the same row.
            if (_ucDoorDesigner.ActiveProNode.Parent == null)
            {
                drWinSeries.BeginEdit();
                drWinSeries[WinSeries.s_ProductConnectInfoID] = _ucDoorDesigner.ActiveProNode.ProductConnectInfoID;
                drWinSeries.EndEdit();

                SaveFramedMulledProduceConnectInfo(_ucDoorDesigner, drWinSeries);
            }
            else
            {
                // For a child node, SaveMulledProduceConnectInfo writes connection ids into the
                // focused rows of _sdtFactorySeriesMaterial instead of into the series row.
                SaveMulledProduceConnectInfo(_ucDoorDesigner, drWinSeries);
            }


            // Every row whose id equals the series row's connection id is refreshed from the
            // designer's current table. If several rows match, all are refreshed; if none match,
            // nothing changes.
            foreach (DataRow dr in _sdtProduceConnectInfo.Rows)
            {
                if (GlobalMethods.Convert.ToInt64(dr[ProduceConnectInfo.s_ProduceConnectInfoID]) ==
                    GlobalMethods.Convert.ToInt64(drWinSeries[WinSeries.s_ProductConnectInfoID]))
                {
                    ProduceConnectInfo.SetProduceConnectDataRow(dr, _sdtProduceConnectInfo.Columns, _ucDoorDesigner.GetProduceConnectInfoTable());
                }
            }

            // The snapshot must hold at least one row. Its first row is deleted, and AcceptChanges
            // makes the deletion final so Rows.Count no longer counts it.
            dtProduceConnectInfo.Rows[0].Delete();
            dtProduceConnectInfo.AcceptChanges();

            // Only for child nodes, the remaining snapshot rows are imported when their id is not
            // already present. Example: snapshot ids 5, 7, 9 with row 5 deleted and 7 already
            // stored leaves only 9 imported.
            if (_ucDoorDesigner.ActiveProNode.Parent != null)
            {
                for (int i = 0; i < dtProduceConnectInfo.Rows.Count; i++)
                {
                    // The filter is built by appending the id converted to a long, so the id value
                    // must be one that ToInt64 converts.
                    if (_sdtProduceConnectInfo.Select("ProduceConnectInfoID = " + GlobalMethods.Convert.ToInt64(dtProduceConnectInfo.Rows[i]["ProduceConnectInfoID"])).Length == 0)
                        _sdtProduceConnectInfo.ImportRow(dtProduceConnectInfo.Rows[i]);
                }
            }                        
        }

        /// <summary>
        /// All three material trees are bound to the same _sdtSeriesMaterialMul table, so
        /// rebuilding that table on a series change refreshes all three trees. LoadListView runs
        /// last, after the bindings and the selection handler are in place.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            
            _ucDesign.TextHeight = _ucWinSeries.TextHeight;
            _ucDesign.DesignerConnectOnly = true;
            
            #region ListView风格
            _ucDesign.OnlySingleFramedMulled = true;

            // The title is a fixed prefix followed by the factory series name.
            this.Text = "生产关联向导 - " + _drFactorySeries[FactorySeries.s_FactorySeriesName].ToString();

            _ucWinSeries.SetSeriesSource(_sdtWinSeries);
            _ucWinSeries.ShowProductTextBox = true;

            _ucSeriesMaterialSM.SetSeriesMaterialSource(_sdtSeriesMaterialMul);
            _ucSeriesMaterialMUL.SetSeriesMaterialSource(_sdtSeriesMaterialMul);
            _ucSeriesMaterialSMUL.SetSeriesMaterialSource(_sdtSeriesMaterialMul);            

            _ucSeriesMaterialSM.ValueColumnText = SeriesMaterial.s_SeriesMaterialCode;
            _ucSeriesMaterialSM.ValueColumnWidth = 80;

            _ucSeriesMaterialMUL.ValueColumnText = SeriesMaterial.s_SeriesMaterialCode;
            _ucSeriesMaterialMUL.ValueColumnWidth = 80;

            _ucSeriesMaterialSMUL.ValueColumnText = SeriesMaterial.s_SeriesMaterialCode;
            _ucSeriesMaterialSMUL.ValueColumnWidth = 80;

            // Unlike the handlers in OnLoad, this handler is attached here, in PreShowPage.
            _ucWinSeries.ltvColumn.SelectedIndexChanged += new EventHandler(ltvColumn_SelectedIndexChanged);

            // The material page starts on the WinSM page, both as the shown page and as the
            // selected page.
            pgacSeriesMaterial.ShowPageID = ProductMaterialType.s_WinSM;
            pgacSeriesMaterial.SelectShowPageID = ProductMaterialType.s_WinSM;

            // Tab stops are turned off here. Only the mull branch of the series-change handler
            // turns the list's tab stop back on.
            _ucWinSeries.ltvColumn.TabStop = false;
            _ucDesign.TabStop = false;
            _ucWindowMaterial.TabStop = false;

            LoadListView();

            #endregion                        
        }

        /// <summary>
        /// Forwards the list inside the tree that raised the event. Its focused index is used to
        /// pick a row of _sdtFactorySeriesMaterial.
        /// </summary>
        void _ucSeriesMaterialSM_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectFactorySereisMaterial(((TreeListView)sender).lvColumn);
        }

        void _ucSeriesMaterialMUL_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectFactorySereisMaterial(((TreeListView)sender).lvColumn);
        }
        
        /// <summary>
        /// Rebuilds the shared material table for the focused series and redraws the frame designer
        /// or the mull designer, depending on which material groups the series has.
        /// </summary>
        void ltvColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region 显示型材新选择
            if (_ucWinSeries.ltvColumn.IsSelected == false) return;

            // The shared table is cleared before the early return, so with no focused item all
            // three material trees are left empty.
            _sdtSeriesMaterialMul.Rows.Clear();

            // With no focused item the titles are blanked and the frame designer is cleared. The
            // mull designer keeps its drawing in this case.
            if (_ucWinSeries.ltvColumn.FocusedItem == null)
            {
                _ucDesign.Text = "";

                _ucWindowMaterial.Text = "";

                _ucDesign.DoorDesigner.Clear();

                _ucWindowMull.Text = "";

                return;
            }

            DataRow drWinSeries = _sdtWinSeries.Rows[_ucWinSeries.ltvColumn.FocusedItem.Index];            

            // The code is the three parts joined with no separator. For example, prefix "A", code
            // "100" and suffix "-1" give "A100-1". The code is built only when the material
            // control already has text, and both drawing branches below blank that text
            // afterwards.
            if (_ucWindowMaterial.Text != "")
                _ucWindowMaterial.MaterialCodeText = drWinSeries[WinSeries.s_WinMaterialPrev].ToString() + drWinSeries[WinSeries.s_WinMaterialCode].ToString() + drWinSeries[WinSeries.s_WinMaterialNext].ToString();
            else
                _ucWindowMaterial.MaterialCodeText = "";

            _ucDesign.Text = drWinSeries[WinSeries.s_WinSeriesName].ToString();

            _ucWindowMull.Text = drWinSeries[WinSeries.s_WinSeriesName].ToString();

            _ucWindowMull.DoorDesigner.Clear();
            _ucDesign.DoorDesigner.Clear();

            // Frame rows are appended first, then mulled rows, each set sorted by display order.
            // The shared table is passed as both the lookup table and the target.
            SetSeriesMaterial(_sdtWinSeriesMaterialWin, SeriesMaterialType.s_Frame, _sdtSeriesMaterialMul);
            SetSeriesMaterial(_sdtWinSeriesMaterialWin, SeriesMaterialType.s_Mulled, _sdtSeriesMaterialMul);

            DataView dvSeriesMaterial;
            DataView dvSeriesMaterialGroup;

            // The group view is searched with keys of the form FrameMulled value, "|", then the
            // Main or None value.
            SetSeriesMaterialDataView(out dvSeriesMaterial, out dvSeriesMaterialGroup);

            // bFrameGroup is true when the series has a frame group marked either Main or None.
            bool bFrameGroup = (dvSeriesMaterialGroup.Find(SeriesMaterial.FrameMulled.Frame + "|" + SeriesMaterial.FrameMulled.Main) > -1 ||
                dvSeriesMaterialGroup.Find(SeriesMaterial.FrameMulled.Frame + "|" + SeriesMaterial.FrameMulled.None) > -1
                );

            // Node images are refreshed for the nodes both designers hold at this point, before
            // either designer is redrawn below.
            SetProDeviceNodeImage();

            bool bMulledGroup = (dvSeriesMaterialGroup.Find(SeriesMaterial.FrameMulled.Mulled + "|" + SeriesMaterial.FrameMulled.Main) > -1 ||
                dvSeriesMaterialGroup.Find(SeriesMaterial.FrameMulled.Mulled + "|" + SeriesMaterial.FrameMulled.None) > -1
                );

            // With neither a frame group nor a mulled group, a message is shown and both designers
            // stay cleared.
            if (bFrameGroup == false && bMulledGroup == false)
            {
                MessageBoxEx.Show("系列没有型材信息，不能进行关联操作");
                return;
            }
            else if (bFrameGroup == true)
            {            
                // The frame branch runs whenever a frame group exists, so the mull designer is
                // drawn only when the series has mulled material but no frame material.
                _ucDesign.SetSuitableSize();
                // The series-material view mode is turned on only when the first list item is
                // focused.
                _ucDesign.DoorDesigner.SetDrawModeSeriesMaterialView(_ucWinSeries.ltvColumn.FocusedItem.Index == 0);

                _ucDesign.DoorDesigner.SetDesignModeAndFrameType(enDesignMode.DesignMode, bFrameGroup, enDrawMode.SingleDraw, enDrawLockMode.Both, -1);

                SetDrawView(_ucDesign.DoorDesigner, drWinSeries);

                _ucDesign.IsShowDisplayView = false;
                _ucDesign.IsShowHardwareDrawHeight = false;
                _ucDesign.IsShowHardwareItemText = false;
                _ucDesign.DoorDesigner.IsReadOnly = false;

                // Glass connect angles are set only after SetDrawView has built the nodes they
                // apply to.
                SetGlassConnectType();

                SetDawOpenView(_ucDesign.DoorDesigner);

                _ucDesign.ProMenuOpragations = enProcessMenu.ConnectOperations;

                _ucWindowMaterial.Text = "";

                _ucDesign.ShowGridline = true;
            }
            else if (bMulledGroup == true)
            {
                // In this branch bFrameGroup is always false, so the mull designer is set up
                // without a frame type.
                _ucWindowMaterial.Text = "";

                _ucWindowMull.SetSuitableSize();
                _ucWindowMull.DoorDesigner.SetDrawModeSeriesMaterialView(_ucWinSeries.ltvColumn.FocusedItem.Index == 0);

                _ucWindowMull.DoorDesigner.SetDesignModeAndFrameType(enDesignMode.DesignMode, bFrameGroup, enDrawMode.SingleDraw, enDrawLockMode.Both, -1);

                SetDrawMullView(_ucWindowMull.DoorDesigner, drWinSeries);

                _ucWindowMull.IsShowDisplayView = false;
                _ucWindowMull.IsShowHardwareDrawHeight = false;
                _ucWindowMull.IsShowHardwareItemText = false;
                _ucWindowMull.DoorDesigner.IsReadOnly = false;

                SetMullGlassConnectType();

                SetDawMullOpenView(_ucWindowMull.DoorDesigner);

                _ucWindowMull.ProMenuOpragations = enProcessMenu.ConnectOperations;

                // Only this branch turns the series list's tab stop back on after PreShowPage
                // turned it off.
                _ucWinSeries.ltvColumn.TabStop = true;

                _ucWindowMull.ShowGridline = true;

            }
            else
            {
                _ucDesign.SetSuitableSize();
                _ucDesign.DoorDesigner.SetDrawModeSeriesMaterialView(_ucWinSeries.ltvColumn.FocusedItem.Index == 0);

                _ucDesign.DoorDesigner.SetDesignModeAndFrameType(enDesignMode.DesignMode, bFrameGroup, enDrawMode.SingleDraw, enDrawLockMode.Both, -1);

                SetDrawView(_ucDesign.DoorDesigner, drWinSeries);

                _ucDesign.IsShowDisplayView = false;
                _ucDesign.IsShowHardwareDrawHeight = false;
                _ucDesign.IsShowHardwareItemText = false;
                _ucDesign.DoorDesigner.IsReadOnly = false;

                SetGlassConnectType();

                SetDawOpenView(_ucDesign.DoorDesigner);

                _ucDesign.ProMenuOpragations = enProcessMenu.ConnectOperations;

                _ucDesign.ShowGridline = true;
            }                        

            #endregion
        }
        
        /// <summary>
        /// Walks every tree node of both designers, the frame designer first and then the mull
        /// designer.
        /// </summary>
        private void SetProDeviceNodeImage()
        {
            for (int i = 0; i < _ucDesign.DoorDesigner.AllTreeViewNodes.Count; i++)
                SetTreeViewNodeImage(_ucDesign.DoorDesigner.AllTreeViewNodes[i]);
            
            for (int i = 0; i < _ucWindowMull.DoorDesigner.AllTreeViewNodes.Count; i++)
                SetTreeViewNodeImage(_ucWindowMull.DoorDesigner.AllTreeViewNodes[i]);
        }

        /// <summary>
        /// 选择工厂系列型材信息关联
        /// </summary>
        private void SelectFactorySereisMaterial(ListView lvColumn)
        {
            #region 选择工厂系列型材时对窗进行明细关联
            // Nothing is applied unless the frame designer has a focused frame, even though the
            // material may also be applied to the mull designer.
            if (_ucDesign.DoorDesigner.FocusedDoorFrame == null) return;

            // The list must have a focused item, because its index selects the factory material
            // row used below.
            if (lvColumn.FocusedItem == null) return;
            
            // The material row is taken from the focused index of the tree that raised the event.
            DataRow drFactorySeriesMaterial = _sdtFactorySeriesMaterial.Rows[lvColumn.FocusedItem.Index];

            ProDeviceNode proSelectNode, proSelectMulledNode;

            // Each designer is passed the other designer's active node as the sender. After each
            // update, the designer's active node is reassigned to the one captured here.
            proSelectNode = _ucDesign.ActiveProNode;
            proSelectMulledNode = _ucWindowMull.DoorDesigner.ActiveProNode;

            if (proSelectNode != null)
            {
                // If the mull designer has no active node, the sender is null, so only framed
                // nodes in the frame designer change.
                SetFactorySeriesMaterial(_ucDesign, proSelectMulledNode, drFactorySeriesMaterial);

                _ucDesign.ActiveProNode = proSelectNode;
            }

            if (proSelectMulledNode != null)
            {
                SetFactorySeriesMaterial(_ucWindowMull, proSelectNode, drFactorySeriesMaterial);

                _ucWindowMull.ActiveProNode = proSelectMulledNode;
            }
              
            #endregion
        }

        /// <summary>
        /// 设置工厂系列型材信息
        /// </summary>
        /// <param name="drFactorySeriesMaterial">工厂系列型材信息</param>
        private void SetFactorySeriesMaterial(DoorDesignerBase frmDesign, ProDeviceNode proSendNode, DataRow drFactorySeriesMaterial)
        {
            // The same material color from the color settings is applied to every node changed in
            // this call.
            long lMaterialColor = _frmWPMaterialColorSet.MaterialColor;            

            SeriesGlassconnectInfo oSeriesGlassconnectInfo = new SeriesGlassconnectInfo(GlobalMethods.Convert.ToInt32(frmDesign.EditFramePattenID));
            // bNotMulled is true when there is no sender node, or when the mull width or the mull
            // height is missing or zero. In that case only framed nodes are updated.
            bool bNotMulled = proSendNode == null 
                || (!frmDesign.MullWidth.HasValue || frmDesign.MullWidth == 0) 
                || (!frmDesign.MullHeight.HasValue || frmDesign.MullHeight == 0);

            foreach (ProDeviceNode pro in GlobalMethods.Transform.GetListByAR<ProDeviceNode>(frmDesign.DoorDesigner.AllTreeViewNodes, typeof(ProDeviceNode)))
            {
                // Framed nodes are updated in every case. A mulled node is updated only when
                // mulling applies and its material type differs from the sender's. For example, a
                // sender of type WinMull updates MullSM nodes but skips WinMull nodes.
                if (pro is ProFramed)
                {
                    ((ProFramed)pro).SetFactorySeriesMaterial(lMaterialColor, drFactorySeriesMaterial
                , frmDesign.MinMullWidth, frmDesign.FrameConnectLength, _sdtFactorySeries, oSeriesGlassconnectInfo);
                }
                else if (pro is ProMulled && bNotMulled == false && proSendNode.ProductMaterialType != ((ProMulled)pro).ProductMaterialType)
                {
                    ((ProMulled)pro).SetFactorySeriesMaterial(lMaterialColor, drFactorySeriesMaterial
                        , frmDesign.MinMullWidth, frmDesign.FrameConnectLength, _sdtFactorySeries, oSeriesGlassconnectInfo);
                }
            }                        
        }

        /// <summary>
        /// 设置玻璃关联角度
        /// </summary>
        private void SetGlassConnectType()
        {
            // The glass connect info is built from the frame pattern id converted to an int.
            SeriesGlassconnectInfo oSeriesGlassconnectInfo = new SeriesGlassconnectInfo(GlobalMethods.Convert.ToInt32(_ucDesign.EditFramePattenID));

            // Glass rows of the series material table are applied in order of material id, each
            // passed -1 as the last argument. The end-node items are handled afterwards by
            // ReSetProMullGlassConnect.
            foreach (DataRow dr in _sdtWinSeriesMaterialWin.Select("SeriesMaterialType = " + SeriesMaterialType.s_Glass.ToString(), SeriesMaterial.s_SeriesMaterialID))
            {
                ReSetGlassConnect(_ucDesign.DoorDesigner, dr, oSeriesGlassconnectInfo, -1);
            }

            ReSetProMullGlassConnect(_ucDesign.DoorDesigner, oSeriesGlassconnectInfo);
        }

        /// <summary>
        /// 设置拼料玻璃关联角度
        /// </summary>
        private void SetMullGlassConnectType()
        {
            // This mirrors SetGlassConnectType for the mull designer, reading the same series
            // material table but using the mull designer's frame pattern id.
            SeriesGlassconnectInfo oSeriesGlassconnectInfo = new SeriesGlassconnectInfo(GlobalMethods.Convert.ToInt32(_ucWindowMull.EditFramePattenID));

            foreach (DataRow dr in _sdtWinSeriesMaterialWin.Select("SeriesMaterialType = " + SeriesMaterialType.s_Glass.ToString(), SeriesMaterial.s_SeriesMaterialID))
            {
                ReSetGlassConnect(_ucWindowMull.DoorDesigner, dr, oSeriesGlassconnectInfo, -1);
            }

            ReSetProMullGlassConnect(_ucWindowMull.DoorDesigner, oSeriesGlassconnectInfo);
        }

        /// <summary>
        /// 设置玻璃关联角度
        /// </summary>
        private void ReSetProMullGlassConnect(DoorDesignerBase frmDesign, SeriesGlassconnectInfo oSeriesGlassconnectInfo)
        {
            // Only end nodes are visited. Nodes with a null or empty item list are skipped.
            foreach (ProDeviceNode node in frmDesign.DoorDesigner.AllTreeViewEndNodes)
            {
                if (node.ProItems == null || node.ProItems.Count == 0) continue;

                foreach (ProDeviceNode nodeItem in node.ProItems)
                {
                    // Each item's name is mapped to a glass connect material id. An id of 0 means
                    // the name has no such material, and the item's angle is left unchanged.
                    long lSeriesMaterialID = FactorySeries.GetGlassConnectMaterialID(nodeItem.Name);
                    if (lSeriesMaterialID == 0) continue;

                    nodeItem.ConnectAngle = oSeriesGlassconnectInfo.GetGlassConnectAngle(lSeriesMaterialID);                        
                }
            }
        }

        /// <summary>
        /// 设置系列型材
        /// </summary>
        private void SetSeriesMaterial(DataTable dtSeriesMaterialWin, short shSeriesMaterialType, DataTable dtSeriesMaterialMulled)
        {
            // The filter keeps rows of the given material type whose display order is above -1, so
            // rows with -1 or lower never reach the shared table.
            string sFilter = "";

            sFilter = "SeriesMaterialType = " + shSeriesMaterialType.ToString();

            sFilter += " AND " + SeriesMaterial.s_DisplayOrder + " > -1";            

            foreach (DataRow drWin in dtSeriesMaterialWin.Select(sFilter, SeriesMaterial.s_DisplayOrder))
            {
                bool bIsMainMul = false;
                // The inner loop looks for an existing target row whose Mul id equals the source
                // row's SM id.
                foreach (DataRow drMulled in dtSeriesMaterialMulled.Select(sFilter, SeriesMaterial.s_DisplayOrder))
                {
                    if (GlobalMethods.Convert.ToInt64(drWin[SeriesMaterial.s_SeriesMaterialIDSM])
                        == GlobalMethods.Convert.ToInt64(drMulled[SeriesMaterial.s_SeriesMaterialIDMul]))
                    {
                        // Whether or not a match is found, the row that gets added is built the
                        // same way, so each selected source row yields exactly one row, in display
                        // order.
                        DataRow drSeries = _sdtSeriesMaterialMul.NewRow();
                        for (int i = 0; i < drWin.Table.Columns.Count; i++)
                            drSeries[drWin.Table.Columns[i].ColumnName] = drWin[drWin.Table.Columns[i].ColumnName];
                                                
                        // The second loop copies every column from the SeriesMaterialInfo column
                        // of _sdtFactorySeriesMaterial to its last column, matched by name. That
                        // column must exist, and the source and target rows must both have columns
                        // with those names.
                        for (int i = _sdtFactorySeriesMaterial.Columns.IndexOf(FactorySeriesMaterial.s_SeriesMaterialInfo); 
                            i < _sdtFactorySeriesMaterial.Columns.Count; i++)
                            drSeries[_sdtFactorySeriesMaterial.Columns[i].ColumnName] = drWin[_sdtFactorySeriesMaterial.Columns[i].ColumnName];

                            _sdtSeriesMaterialMul.Rows.Add(drSeries);
                            bIsMainMul = true;
                            break;
                    }
                }
                
                if (bIsMainMul == false)
                {
                    DataRow drSeries = _sdtSeriesMaterialMul.NewRow();
                    for (int i = 0; i < drWin.Table.Columns.Count; i++)
                        drSeries[drWin.Table.Columns[i].ColumnName] = drWin[drWin.Table.Columns[i].ColumnName];
 
                    for (int i = _sdtFactorySeriesMaterial.Columns.IndexOf(FactorySeriesMaterial.s_SeriesMaterialInfo); 
                            i < _sdtFactorySeriesMaterial.Columns.Count; i++)
                        drSeries[_sdtFactorySeriesMaterial.Columns[i].ColumnName] = drWin[_sdtFactorySeriesMaterial.Columns[i].ColumnName];
                    _sdtSeriesMaterialMul.Rows.Add(drSeries);                    
                }
            }
        }
        
        /// <summary>
        /// 设置显示窗体
        /// </summary>
        /// <param name="frmDesign">设计窗口</param>
        private void SetDrawView(DoorDesignerBase frmDesign, DataRow drWinSeries)
        {
            // The stored image is used only when the series row has one and
            // FactorySeries.CanSetColor is true. Otherwise a default node is calculated and the
            // current material color is set for both color arguments.
            frmDesign.IsShowSubSashTouchRect = false;

            if (!Universal.IsNull(drWinSeries[WinSeries.s_WinImage]) && FactorySeries.CanSetColor == true)
            {
                byte[] bFrameImage = (byte[])drWinSeries[WinSeries.s_WinImage];
                frmDesign.SetProDeviceNodes(bFrameImage);

                // Lock number heights are shown only when the drawing was restored from the stored
                // image.
                frmDesign.IsShowLockNosHeight = true;                
            }
            else           
            {
                ProDeviceNode oPro;
                oPro = frmDesign.DoorDesigner.CalDefaultProNode(enCalType.Design, 0);

                frmDesign.SetSuitableSize();
                frmDesign.DoorDesigner.SetProMenu(oPro, 0, drWinSeries);                

                frmDesign.IsShowLockNosHeight = false;

                frmDesign.DoorDesigner.ResetWPRemarkAndColor(_frmWPMaterialColorSet.MaterialColor
                                    , _frmWPMaterialColorSet.MaterialColor);
            }

            // These settings apply in both cases, after the nodes exist.
            frmDesign.IsShowCornerCode = false;
            frmDesign.DoorDesigner.FCornerMarkSpace = 1000.0f;
            frmDesign.ProMenuOpragations = enProcessMenu.Operations;

            frmDesign.CalType = enCalType.Design;
            frmDesign.IsShowDrawWidthAndHeight = false;            
        }               

        /// <summary>
        /// 设置显示窗体
        /// </summary>
        /// <param name="frmDesign">设计窗口</param>
        private void SetDrawMullView(DoorDesignerBase frmDesign, DataRow drWinSeries)
        {
            // Mirrors SetDrawView for the mull designer. Here the stored mull image is gated on
            // FactorySeries.CanConnectFrame rather than CanSetColor.
            frmDesign.IsShowSubSashTouchRect = false;

            if (FactorySeries.CanConnectFrame
                && !Universal.IsNull(drWinSeries[WinSeries.s_WinMullImage]))
            {
                byte[] bFrameImage = (byte[])drWinSeries[WinSeries.s_WinMullImage];
                frmDesign.SetProDeviceNodes(bFrameImage);

                frmDesign.IsShowLockNosHeight = true;
            }
            else
            {
                ProDeviceNode oPro;
                // The fallback reads the factory series' connection setting image with a direct
                // cast, so that column must hold a byte array.
                oPro = frmDesign.DoorDesigner.GetWinMullCalProDeviceNode(enCalType.Design, 0, (byte[])_drFactorySeries[FactorySeries.s_ConnectSettingImage], _sdtFactorySeries, true);

                frmDesign.SetSuitableSize();
                frmDesign.DoorDesigner.SetProMenu(oPro, 0, drWinSeries);

                frmDesign.IsShowLockNosHeight = false;

                frmDesign.DoorDesigner.ResetWPRemarkAndColor(_frmWPMaterialColorSet.MaterialColor
                                    , _frmWPMaterialColorSet.MaterialColor);
            }

            frmDesign.IsShowCornerCode = false;
            frmDesign.DoorDesigner.FCornerMarkSpace = 1000.0f;
            frmDesign.ProMenuOpragations = enProcessMenu.Operations;

            frmDesign.CalType = enCalType.Design;
            frmDesign.IsShowDrawWidthAndHeight = false;            
        }     
    
        /// <summary>
        /// 设置关联关系
        /// </summary>
        /// <param name="drWinSeries">窗系列</param>
        private void SaveFramedMulledProduceConnectInfo(DoorDesignerBase frmDesign, DataRow drWinSeries)
        {
            // The parameter row only decides whether to continue; the id is written to the
            // _drWinSeries field, not to the parameter.
            if (drWinSeries[WinSeries.s_WinSeriesID] == DBNull.Value) return;

            ProDeviceNode proWin;

            // The designer must hold at least one node, because the first node's connection id is
            // the one stored.
            proWin = frmDesign.DoorDesigner.ProNodes[0];            

            _drWinSeries[WinSeries.s_ProductConnectInfoID] = proWin.ProductConnectInfoID;
        }

        /// <summary>
        /// 设置拼料关联关系
        /// </summary>
        private void SaveMulledProduceConnectInfo(DoorDesignerBase frmDesign, DataRow drWinSeries)
        {
            // Writes connection ids from the first node's items into the row of
            // _sdtFactorySeriesMaterial chosen by a tree's remembered focus index. Later items
            // overwrite earlier ones, so the last item that qualifies decides the stored id.
            if (drWinSeries[WinSeries.s_WinSeriesID] == DBNull.Value) return;

            ProDeviceNode proWin;
            short shPeripheryUpDownType = 0;

            proWin = frmDesign.DoorDesigner.ProNodes[0];
            
            foreach (ProDeviceNode nodeItem in proWin.ProItems)
            {
                // The WinMull branch writes corner items through the SM tree's index. The other
                // branch writes them through the SMUL tree's index. In both branches, edge items
                // use the SMUL tree's index.
                if (proWin.ProMull.ProductMaterialType == ProductMaterialType.s_WinMull)
                {
                    // Any of the eight corner names writes the item's id directly, with no
                    // material lookup.
                    if (nodeItem.Name == ProMulled.s_Mull.s_NLT || nodeItem.Name == ProMulled.s_Mull.s_NRT || nodeItem.Name == ProMulled.s_Mull.s_NLB || nodeItem.Name == ProMulled.s_Mull.s_NRB
                            || nodeItem.Name == ProMulled.s_Mull.s_FLT || nodeItem.Name == ProMulled.s_Mull.s_FRT || nodeItem.Name == ProMulled.s_Mull.s_FLB || nodeItem.Name == ProMulled.s_Mull.s_FRB)
                        _sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSM.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_ProductConnectInfoID] = nodeItem.ProductConnectInfoID;
                        
                    if (nodeItem.Name == ProMulled.s_Mull.s_NL || nodeItem.Name == ProMulled.s_Mull.s_NR || nodeItem.Name == ProMulled.s_Mull.s_NT || nodeItem.Name == ProMulled.s_Mull.s_NB
                            || nodeItem.Name == ProMulled.s_Mull.s_FL || nodeItem.Name == ProMulled.s_Mull.s_FR || nodeItem.Name == ProMulled.s_Mull.s_FT || nodeItem.Name == ProMulled.s_Mull.s_FB)
                    {
                        // For edge names, only arrange-type rows of the shared table are checked.
                        // In this branch their SM id is compared with the factory row's material
                        // id.
                        foreach (DataRow dr in _sdtSeriesMaterialMul.Select(SeriesMaterial.s_ArrangeType + " = " + SeriesMaterial.ArrangeType.s_Arrange))
                        {
                            if (GlobalMethods.Convert.ToInt64(dr[SeriesMaterial.s_SeriesMaterialIDSM])
                                == GlobalMethods.Convert.ToInt64(_sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_SeriesMaterialID]))
                            {
                                // The periphery type decides which edges may write. Left, Up and 0
                                // accept any edge name, Right accepts only NR or FR, and Down
                                // accepts only NB or FB. For example, with type Right and items NL
                                // then NR, NL is skipped and NR's id is stored.
                                shPeripheryUpDownType = GlobalMethods.Convert.ToInt16(dr[SeriesMaterial.s_PeripheryUpDownType]);

                                if (shPeripheryUpDownType == SeriesMaterial.PeripheryUpDownType.s_PeripheryLeft)
                                    _sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_ProductConnectInfoID] = nodeItem.ProductConnectInfoID;                                    
                                    
                                if (shPeripheryUpDownType == SeriesMaterial.PeripheryUpDownType.s_PeripheryRight
                                        && (nodeItem.Name == ProMulled.s_Mull.s_NR || nodeItem.Name == ProMulled.s_Mull.s_FR))
                                    _sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_ProductConnectInfoID] = nodeItem.ProductConnectInfoID;

                                if (shPeripheryUpDownType == SeriesMaterial.PeripheryUpDownType.s_PeripheryUp)
                                    _sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_ProductConnectInfoID] = nodeItem.ProductConnectInfoID;

                                if (shPeripheryUpDownType == SeriesMaterial.PeripheryUpDownType.s_PeripheryDown
                                        && (nodeItem.Name == ProMulled.s_Mull.s_NB || nodeItem.Name == ProMulled.s_Mull.s_FB))
                                    _sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_ProductConnectInfoID] = nodeItem.ProductConnectInfoID;


                                if (shPeripheryUpDownType == 0)
                                    _sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_ProductConnectInfoID] = nodeItem.ProductConnectInfoID;
                            }
                        }
                    }
                }
                else
                {
                    if (nodeItem.Name == ProMulled.s_Mull.s_NLT || nodeItem.Name == ProMulled.s_Mull.s_NRT || nodeItem.Name == ProMulled.s_Mull.s_NLB || nodeItem.Name == ProMulled.s_Mull.s_NRB
                               || nodeItem.Name == ProMulled.s_Mull.s_FLT || nodeItem.Name == ProMulled.s_Mull.s_FRT || nodeItem.Name == ProMulled.s_Mull.s_FLB || nodeItem.Name == ProMulled.s_Mull.s_FRB)
                        _sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_ProductConnectInfoID] = nodeItem.ProductConnectInfoID;

                    if (nodeItem.Name == ProMulled.s_Mull.s_NL || nodeItem.Name == ProMulled.s_Mull.s_NR || nodeItem.Name == ProMulled.s_Mull.s_NT || nodeItem.Name == ProMulled.s_Mull.s_NB
                            || nodeItem.Name == ProMulled.s_Mull.s_FL || nodeItem.Name == ProMulled.s_Mull.s_FR || nodeItem.Name == ProMulled.s_Mull.s_FT || nodeItem.Name == ProMulled.s_Mull.s_FB)
                    {
                        // Same edge rules as the WinMull branch, but here the row's Mul id is
                        // compared with the factory row's material id.
                        foreach (DataRow dr in _sdtSeriesMaterialMul.Select(SeriesMaterial.s_ArrangeType + " = " + SeriesMaterial.ArrangeType.s_Arrange))
                        {
                            if (GlobalMethods.Convert.ToInt64(dr[SeriesMaterial.s_SeriesMaterialIDMul])
                                == GlobalMethods.Convert.ToInt64(_sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_SeriesMaterialID]))
                            {
                                shPeripheryUpDownType = GlobalMethods.Convert.ToInt16(dr[SeriesMaterial.s_PeripheryUpDownType]);

                                if (shPeripheryUpDownType == SeriesMaterial.PeripheryUpDownType.s_PeripheryLeft)
                                    _sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_ProductConnectInfoID] = nodeItem.ProductConnectInfoID;

                                if (shPeripheryUpDownType == SeriesMaterial.PeripheryUpDownType.s_PeripheryRight
                                        && (nodeItem.Name == ProMulled.s_Mull.s_NR || nodeItem.Name == ProMulled.s_Mull.s_FR))
                                    _sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_ProductConnectInfoID] = nodeItem.ProductConnectInfoID;

                                if (shPeripheryUpDownType == SeriesMaterial.PeripheryUpDownType.s_PeripheryUp)
                                    _sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_ProductConnectInfoID] = nodeItem.ProductConnectInfoID;

                                if (shPeripheryUpDownType == SeriesMaterial.PeripheryUpDownType.s_PeripheryDown
                                        && (nodeItem.Name == ProMulled.s_Mull.s_NB || nodeItem.Name == ProMulled.s_Mull.s_FB))
                                    _sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_ProductConnectInfoID] = nodeItem.ProductConnectInfoID;


                                if (shPeripheryUpDownType == 0)
                                    _sdtFactorySeriesMaterial.Rows[_ucSeriesMaterialSMUL.TreeLvColumn.ReMemFocusedItemIndex][FactorySeriesMaterial.s_ProductConnectInfoID] = nodeItem.ProductConnectInfoID;
                            }
                        }                                                    
                    }
                }
            }            
        }
                
        /// <summary>
        /// 获取窗系列列表图像
        /// </summary>
        /// <param name="bWindowImage">窗图像</param>
        private void GetWindowMullImage(out byte[] bWindowImage, out byte[] bWindowMullImage)
        {
            // Both images stay null when the frame designer has no nodes. The mull image also
            // stays null unless FactorySeries.CanConnectFrame is true.
            bWindowImage = null;
            bWindowMullImage = null;

            if (_ucDesign.DoorDesigner.ProNodes.Count <= 0) return;

            // Writes the first node's connection id into _drWinSeries before the images are built.
            SaveFramedMulledProduceConnectInfo(_ucDesign, _drWinSeries);

            #region 生成图像
            // The images are rendered in a temporary list-view designer loaded from the frame
            // designer's binary frame. The using block disposes it afterwards.
            using (DoorDesignerBase frmDesignWindow = new DoorDesignerListView())
            {
                byte[] bFrameImage;
                frmDesignWindow.DesignerConnectOnly = true;
                frmDesignWindow.CalType = enCalType.DesignAndOpen;
                frmDesignWindow.SetDesignModeAndFrameType(enDesignMode.DesignMode, false, enDrawMode.SingleDraw, enDrawLockMode.Both, -1);
                frmDesignWindow.SetProDeviceNodes(_ucDesign.DoorDesigner.SaveBinaryFrame());
                // First the image of the first node alone is drawn in single-draw mode.
                frmDesignWindow.Image = frmDesignWindow.GetListViewImage(frmDesignWindow.DoorDesigner.ProNodes[0]);

                // When frames can be connected, the designer switches to draw both, adds the
                // window mull and redraws the whole set, so the saved frame includes the mull.
                if (FactorySeries.CanConnectFrame)
                {
                    frmDesignWindow.SetDesignModeAndFrameType(enDesignMode.DesignMode, true, enDrawMode.Both, enDrawLockMode.Both, -1);
                    frmDesignWindow.DoorDesigner.AddWinMullToFrame();
                    frmDesignWindow.Image = frmDesignWindow.GetListViewImage(null);
                }

                bFrameImage = frmDesignWindow.DoorDesigner.SaveBinaryFrame();

                // The window image is built from the frame saved just above, so it reflects the
                // mull when one was added.
                bWindowImage = UIDataApp.GetWindowProMenuImage(_drWinSeries, _sdtProductInfo, _sdtProductGlassInfoView, _sdtProOpenInfoSet, frmDesignWindow.DoorDesigner
                    , true, frmDesignWindow.HasMulled, bFrameImage);

                // The mull image is drawn from the first window-mull node, then the designer
                // returns to single draw and CloseHasMulled runs before the frame is saved again.
                if (FactorySeries.CanConnectFrame)
                {
                    frmDesignWindow.Image = frmDesignWindow.GetListViewImage(frmDesignWindow.DoorDesigner.ProNodeWinMulls[0]);
                    frmDesignWindow.SetDesignModeAndFrameType(enDesignMode.DesignMode, false, enDrawMode.SingleDraw, enDrawLockMode.Both, -1);
                    frmDesignWindow.DoorDesigner.CloseHasMulled();

                    byte[] bMulledFrameImage;
                    bMulledFrameImage = frmDesignWindow.DoorDesigner.SaveBinaryFrame();
                    bWindowMullImage = UIDataApp.GetWindowProMenuImage(_drWinSeries, _sdtProductInfo, _sdtProductGlassInfoView, _sdtProOpenInfoSet, frmDesignWindow.DoorDesigner
                        , true, frmDesignWindow.HasMulled, bMulledFrameImage);
                }

                // An empty or null material code is filled from the first node read as ProProduct,
                // so a code already present is kept.
                if (_drWinSeries[WinSeries.s_WinMaterialCode] == DBNull.Value || _drWinSeries[WinSeries.s_WinMaterialCode].ToString() == "")
                    _drWinSeries[WinSeries.s_WinMaterialCode] = FactorySeries.GetFrameMaterialCode((ProProduct)frmDesignWindow.DoorDesigner.ProNodes[0]);
            }
            #endregion


        }
    }
}

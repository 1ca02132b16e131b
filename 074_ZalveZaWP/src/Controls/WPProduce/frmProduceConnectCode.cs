using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.DoorDesign;
using ZalveZa.DoorDesign.Device;
using ZalveZa.DoorDesign.Represent;
using ZalveZa.WP.TSEnum;
using ZalveZa.TD;
using ZalveZa.DoorDesign.Represent.FactorySeries;
using ZalveZa.DoorDesign.Represent.Device;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using ZalveZa.Presentation;
using ZalveZa.DoorDesign.Directory;
using System.Data;

namespace ZalveZa.WP.Controls.WPProduce
{
    /// <summary>
    /// 生产编码窗体类
    /// </summary>
    public partial class frmProduceConnectCode : UIPageBase
    {
        /// <summary>
        /// Resource text used as the name of the placeholder node that selects the series' default
        /// vertical connection, and as the code and name of the placeholder row GetHardwareMaterial
        /// builds when the series has no hardware list.
        /// </summary>
        string DefaultString = BaseClientResourceStringGetter.GetDefaultHorizontalConnectCode();

        #region 变量

        /// <summary>
        /// Factory series the page works in; set once by the constructor and passed to the series,
        /// material, ERP and hardware lookups below.
        /// </summary>
        private long m_lFactorySeriesID;
        /// <summary>
        /// Drawing control that SetDXF configures and that both connection panels draw profile
        /// entities into.
        /// </summary>
        ZalveZa.TD.DxfViewControl dxfViewControl;

        #endregion

        #region 构造方法

        /// <summary>
        /// 自定义构造方法
        /// </summary>
        public frmProduceConnectCode(long lFactorySeriesID)
        {
            // The series ID is stored before InitializeComponent and CreateEvent run, so it is
            // already set for anything they trigger.
            this.m_lFactorySeriesID = lFactorySeriesID;
            InitializeComponent();
            CreateEvent();
        }

        #endregion

        #region 窗体事件

        /// <summary>
        /// 窗体打开事件
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Sets the text of the connection-code combo boxes through SetComboBoxText when the
            // form loads: horizontal, vertical and the three cross combos.
            SetComboBoxText(cobHorConnectCode);
            SetComboBoxText(cobHorConnectCode);
            SetComboBoxText(cobVerConnectCode);
            SetComboBoxText(cobMidCrossConnectCode);
            SetComboBoxText(cobLTCrossConnectCode);
            SetComboBoxText(cobRBCrossConnectCode);
        }

        /// <summary>
        /// 状态栏信息输入完成事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first. The prompt handlers are attached only when IsFromUIProj is
            // set, the same condition under which PreShowPage fills the page, so a page opened
            // another way gets neither handler here.
            base.OnLoad(e);
            if (this.IsFromUIProj)
            {
                // PromptDone goes to UpdateData, and the prompt's OK button goes to SaveAndReturn.
                this.StatusPrompt.PromptDone += new EventHandler<ZalveZa.UIControl.CellPromptReturnArgs>(UpdateData);
                this.StatusPrompt.ButtonOKClick += new EventHandler(SaveAndReturn);
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        private void UpdateData(object sender, ZalveZa.UIControl.CellPromptReturnArgs e)
        {
            // A successful prompt only calls Update on the page; any other outcome leaves the page
            // through ReturnPage without saving.
            if (e.IsSuccess)
            {
                this.Update();
            }
            else
            {
                this.ReturnPage();
            }
        }

        /// <summary>
        /// 保存并返回
        /// </summary>
        private void SaveAndReturn(object sender, EventArgs e)
        {
            // The connection grid's edit is finished before Save, so a value still being edited is
            // part of what is saved; the page is left only after Save returns.
            this.dgvProfileConnect.FinishEdit();
            this.Save();
            this.ReturnPage();
        }

        /// <summary>
        /// 窗体打开主数据验证
        /// </summary>
        public override void PreShowPage()
        {
            //获取窗体数据
            if (this.IsFromUIProj)
            {
                // PageArgs supplies both the connection ID and the node; the long
                // SetConnectCodeInfo overload writes the same node back into PageArgs.
                SetConnectCodeInfo(PageArgs.GetProduceConnectInfoID(), PageArgs.GetProNodeInfo());
            }
        }

        #endregion

        #region 其他方法

        /// <summary>
        /// 通过生产连接码信息对象给界面赋值(节点)
        /// </summary>
        /// <param name="lProduceConnectInfoID">生产连接码信息ID</param>
        /// <param name="proNode">节点对象</param>
        public void SetConnectCodeInfo(long lProduceConnectInfoID, ProNodeInfoBase proNode)
        {
            //根据链接码信息
            ProduceConnectRM produceConnectRM = DoorDesignDirectory.GetProduceConnectRM();
            // The entry is used straight away without a null check, so the ID must name an
            // existing connection. Its type, status, angle and five material IDs go to the long
            // overload, and its horizontal material ID, own ID and item code then drive SetDXF.
            ProduceConnectInfo connectInfo = produceConnectRM[lProduceConnectInfoID];
            //赋值
            SetConnectCodeInfo(proNode,
                              connectInfo.eProduceConnectType,
                              connectInfo.eProduceConnectStatus,
                              connectInfo.fConnectAngle,
                              connectInfo.lHorFactorySeriesMaterialID,
                              connectInfo.lVerFactorySeriesMaterialID,
                              connectInfo.lMidCrossFactorySeriesMaterialID,
                              connectInfo.lLTCrossFactorySeriesMaterialID,
                              connectInfo.lRBCrossFactorySeriesMaterialID);
            //链接码查询和dxf结果显示
            SetDXF(connectInfo, this.dxfViewControl, connectInfo.lHorFactorySeriesMaterialID, connectInfo.lId, connectInfo.ItemNCode);
        }

        /// <summary>
        /// 通过生产连接码信息对象给界面赋值(槽位)
        /// </summary>
        /// <param name="proNode">节点对象</param>
        public void SetConnectCodeInfo(ProNodeInfoBase proNode, enProduceConnectType eProduceConnectType, enProduceConnectStatus eProduceConnectStatus, float fConnectAngle, long lHorFactorySeriesMaterialID, long lVerFactorySeriesMaterialID, long lMidCrossFactorySeriesMaterialID, long lLTCrossFactorySeriesMaterialID, long lRBCrossFactorySeriesMaterialID)
        {
            //保存调用此界面的节点对象引用
            this.PageArgs.SetProNodeInfo(proNode);
            //给界面元素赋初值
            //形连接码(dataGridView值的变化和comboBox值的变化会相互影响，所以,首先从dataGridView赋值)
            //读取默认纵连接码
            ProNodeInfoBase defaultProNodeInfo = new ProNodeInfoBase();
            // The placeholder node exists only so GetVerProduceConnect can return the series'
            // default end-to-edge connection; its name is the only field set on it.
            defaultProNodeInfo.Name = DefaultString;
            //读取此节点对应的生产连接码信息对象集
            ProduceConnectRM produceConnectRM = DoorDesignDirectory.GetProduceConnectRM();
            //读取默认槽位纵型连接
            ProduceConnectInfo defaultProduceConnectInfo = produceConnectRM.GetVerProduceConnect(defaultProNodeInfo, enProduceConnectType.ProfileEndToEdge, this.m_lFactorySeriesID);
            //读取槽位纵型连接
            ProduceConnectInfo produceConnectInfo = produceConnectRM.GetProduceConnect(proNode, FactorySeriesRepresentDirectory.TSFactorySeriesRM.GetVerMaterialPutTypesBySeries(this.m_lFactorySeriesID), enProduceConnectType.ProfileEndToEdge);
            //直连的连接码赋值
            {
                // The node's own vertical connection wins, and the default is used only when the
                // node has none; only in that default case is the fixed-length box checked. The
                // angle label and box are hidden either way. If the default is also null,
                // connectInfo stays null and the else branch below shows placeholder texts.
                ProduceConnectInfo connectInfo;
                if (produceConnectInfo != null)
                {
                    connectInfo = produceConnectInfo;
                    this.ckbFixLenght.Checked = false;
                    this.lbVerAngle.Visible = false;
                    this.txtVerAngle.Visible = false;
                }
                else
                {
                    connectInfo = defaultProduceConnectInfo;
                    this.ckbFixLenght.Checked = true;
                    this.lbVerAngle.Visible = false;
                    this.txtVerAngle.Visible = false;
                }
                //给连接码界面元素赋值
                if (connectInfo != null)
                {
                    // The link keeps the connection in its Tag. The connection's first view result
                    // is read without a check, so it must exist: its detail gives the processing
                    // location and material put mode, and its BOM is lined up with the accessory
                    // grid rows below.
                    this.lbVerConnect.Text = connectInfo.ConnectCodeName;
                    this.lbVerConnectAssistantCode.Text = connectInfo.ConnectAssistantCodeName;
                    this.txtVerConnect.Text = connectInfo.ConnectCode;
                    this.txtVerConnectAssistantCode.Text = connectInfo.ConnectAssistantCode;
                    this.txtVerNCode.Text = connectInfo.ItemNCode;
                    this.lkVerAccessNCode.Tag = connectInfo;
                    //加工位置
                    ProNodeInfoDetailBase proNodeInfoDetailBase = connectInfo.SelfViewResult[0].ProNodeInfoDetailBase;
                    //物料下料方式
                    enMaterialPutMode eMaterialTreatmentMode = FactorySeriesRepresentDirectory.TSFactorySeriesRM.GetMaterialPutMode(this.m_lFactorySeriesID, proNodeInfoDetailBase.ProNodeInfo.Name, enProduceConnectType.ProfileEndToEdge);
                    // Code and name are joined by three spaces, e.g. code "V1" and name "Left"
                    // give "V1   Left".
                    this.lbVerLocation.Text = proNodeInfoDetailBase.LocationCode + "   " + proNodeInfoDetailBase.LocationName;
                    this.lbVerMaterialPutMode.Text = BaseEnumResourceStringGetter.GetMaterialPutModeString(eMaterialTreatmentMode);
                    //获取外部配件集合
                    IMaterialBomWorkListItem materialBomWorkListItem = connectInfo.SelfViewResult[0].BOM;
                    // The accessory grid is reset in this order: any edit ended, the old source
                    // cleared, then the parts of this connection's item code loaded for the
                    // series, node name, end-to-edge type and the status passed in.
                    this.dgvVerPANameAndPAPage.FinishEdit();
                    this.dgvVerPANameAndPAPage.ClearDataSource();
                    this.dgvVerPANameAndPAPage.SetSourceData(connectInfo.ItemNCodeRMName, connectInfo.ItemNCode, this.m_lFactorySeriesID, proNodeInfoDetailBase.ProNodeInfo.Name, enProduceConnectType.ProfileEndToEdge, eProduceConnectStatus);
                    //判断是否有连接
                    ProNodeInfoBase connectProNode = proNode.BroLeftNode;
                    // The connection counts only if the left sibling exists, is a slot or a
                    // profile, and has a total length that is not negative; otherwise the grid's
                    // third field combo is hidden and the length is 0. Otherwise GetConnectLength
                    // is called with vertical standard milling and the root's wall thickness when
                    // the root is a door project (0 when not), and the result is rounded to
                    // D_Value_Len.
                    double fConnectLength;
                    if ((connectProNode == null) ||
                        (!(connectProNode is ProNodeInfoSlot) && !(connectProNode is ProNodeInfoProfile)) || 
                        (new TSGraduation(connectProNode.TotalLenght)).IsNegative())
                    {
                        this.dgvVerPANameAndPAPage.cobField3.Visible = false;
                        fConnectLength = 0;
                    }
                    else
                    {
                        //计算连接长度
                        fConnectLength = Math.Round(FactorySeriesRepresentDirectory.TSFactorySeriesRM.GetConnectLength(connectInfo.lMemberClassificationID, connectInfo.lSectionClassficationID, connectInfo.lProfileFamilyID, connectInfo.lWallConstructID, connectInfo.lProfileMaterialID, connectInfo.lSealMaterialID, ProceduresName.StandardMillingVer, connectInfo.ProduceConnectType, connectInfo.RevolveAngle, connectInfo.ConnectAngle, proNode.RootNodeInfo() is IDoorProject ? ((IDoorProject)proNode.RootNodeInfo()).WallThickness : 0, this.m_lFactorySeriesID), PrecisionDefine.D_Value_Len);
                    }
                    // Grid rows are paired with BOM items by row index. Rows without an item or
                    // without a BelongItemNCode are skipped, and only items that belong to this
                    // connection's item code are filled in.
                    foreach (DataGridViewRow row in this.dgvVerPANameAndPAPage.Rows)
                    {
                        if (materialBomWorkListItem[row.Index] == null) continue;
                        if (materialBomWorkListItem[row.Index].BelongItemNCode == null) continue;
                        if (materialBomWorkListItem[row.Index].BelongItemNCode.Equals(connectInfo.ItemNCode))//交叉线外部配件
                        {
                            // The datum column takes the angle stored on the connection, while the
                            // NaN test further down uses the fConnectAngle argument.
                            row.Cells["PageDatum"].Value = connectInfo.ConnectAngle;
                            // The left node is searched here, not the left sibling used for the
                            // connection test above.
                            ProNodeInfoBase tempBaseNode = proNode.LeftNode;
                            // Without a left node this row is skipped. The horizontal section, the
                            // hardware and groove grids and the connection list are still refilled.
                            if (tempBaseNode == null) continue;

                            // These receive the numbers read from the formulas and start at 0 for
                            // each matching row.
                            double fLength = 0, fHeight = 0, fGroovePos = 0;
                            // Only leaf locations whose current raw material code equals the BOM
                            // item's own item code contribute; locations without a raw value or
                            // material code are passed over.
                            foreach (ProNodeInfoLocationBase locationNode in tempBaseNode.LocationNodes)
                            {
                                if (locationNode is ProNodeInfoLeafLocation)
                                {
                                    //拉料出两次
                                    if ((locationNode as ProNodeInfoLeafLocation).CurrentRawValue == null) continue;
                                    if ((locationNode as ProNodeInfoLeafLocation).CurrentRawValue.MaterialCode == null) continue;
                                    if ((locationNode as ProNodeInfoLeafLocation).CurrentRawValue.MaterialCode != materialBomWorkListItem[row.Index].SelfDataItem.ItemNCode) continue;

                                    //行处理
                                    if (materialBomWorkListItem[row.Index].FormulaInfo.CodeLenFormula != null
                                        && ZalveZa.DoorDesign.Formula.FormulaPara.tryGetValueByKey(materialBomWorkListItem[row.Index].FormulaInfo.CodeLenFormula, "ConnectLength", ref fLength))
                                    {
                                        // Written only when the length formula holds a
                                        // ConnectLength value. The cell keeps the formula text,
                                        // and the quantity is that value over the raw item length:
                                        // 3000 over a 6000 bar gives "0.5". A raw length of 0
                                        // makes the division give Infinity, or NaN when the value
                                        // is also 0.
                                        row.Cells["Lenght"].Value = materialBomWorkListItem[row.Index].FormulaInfo.CodeLenFormula;
                                        row.Cells["PageQty"].Value = (1 * (fLength / (locationNode as ProNodeInfoLeafLocation).CurrentRawValue.RawItemLength)).ToString();
                                    }
                                    if (materialBomWorkListItem[row.Index].FormulaInfo.CodeHeiFormula != null 
                                        && ZalveZa.DoorDesign.Formula.FormulaPara.tryGetValueByKey(materialBomWorkListItem[row.Index].FormulaInfo.CodeHeiFormula, "ConnectHeight", ref fHeight))
                                    {
                                        // Width gets the height formula text only when it holds a
                                        // ConnectHeight value; the number itself is not written.
                                        row.Cells["Width"].Value = materialBomWorkListItem[row.Index].FormulaInfo.CodeHeiFormula;
                                    }
                                    if (materialBomWorkListItem[row.Index].FormulaInfo.CodeProcessFormula != null
                                        && ZalveZa.DoorDesign.Formula.FormulaPara.tryGetValueByKey(materialBomWorkListItem[row.Index].FormulaInfo.CodeProcessFormula, "GrooveHeiFormula", ref fGroovePos))
                                    {
                                        // X receives the parsed groove position number rather than
                                        // the formula text, and the angle test below leaves it in
                                        // place.
                                        row.Cells["X"].Value = fGroovePos;
                                    }

                                    // The comparison is exact, so any angle other than exactly 90,
                                    // such as 89.9 or 45, overwrites length and width with NaN
                                    // even when formulas were just written; PageQty and X keep
                                    // their values.
                                    if (fConnectAngle != 90)
                                    {
                                        row.Cells["Lenght"].Value = double.NaN;
                                        row.Cells["Width"].Value = double.NaN;
                                    }
                                }
                            }

                            // After the locations are scanned, a profile drawing is built from the
                            // formula info of BOM items 0 and 1, so the BOM needs at least two
                            // items. This runs once per matching grid row.
                            ProDXFOption pdo = new ProDXFOption(this.m_lFactorySeriesID, this.ClientResource, this.ClientConfig);
                            DxfEntityCollection dxfEntities;
                            dxfEntities = pdo.GetProfileDXF(proNode, materialBomWorkListItem[0].FormulaInfo, materialBomWorkListItem[1].FormulaInfo);

                            // An empty entity collection leaves the current drawing untouched.
                            if (dxfEntities.Count != 0) this.dxfViewControl.DrawEntities(dxfEntities); //把dxf数据 显示在 界面
                        }
                    }
                }
                else
                {
                    // Reached when neither the node's own nor the default vertical connection
                    // exists. Each text shows the null-string resource for the vertical code, and
                    // the link Tag is cleared so it carries no connection.
                    this.lbVerConnect.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectVerCode_Value__null);
                    this.lbVerConnectAssistantCode.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectVerCode_Value__null);
                    this.txtVerConnect.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectVerCode_Value__null);
                    this.txtVerConnectAssistantCode.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectVerCode_Value__null);
                    this.txtVerNCode.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectVerCode_Value__null);
                    this.lkVerAccessNCode.Tag = null;
                    this.lbVerLocation.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectVerCode_Value__null);
                    this.lbVerMaterialPutMode.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectVerCode_Value__null);
                }
            }
            //获取横连接码信息对象集
            produceConnectInfo = produceConnectRM.GetProduceConnect(proNode, FactorySeriesRepresentDirectory.TSFactorySeriesRM.GetHorMaterialPutTypesBySeries(this.m_lFactorySeriesID), enProduceConnectType.ProfileFaceToFace);
            //直连的连接码赋值
            {
                // Unlike the vertical panel there is no default fallback here. produceConnectInfo
                // now holds the horizontal connection, and the hardware block below reads it from
                // this variable.
                ProduceConnectInfo connectInfo;

                connectInfo = produceConnectInfo;
                // This runs whatever the vertical panel decided, so after this method the
                // fixed-length box is unchecked even when the default vertical connection was
                // used.
                this.ckbFixLenght.Checked = false;
                //给连接码界面元素赋值
                if (connectInfo != null)
                {
                    // The same fields as in the vertical panel, filled from the horizontal
                    // connection.
                    this.lbHorConnect.Text = connectInfo.ConnectCodeName;
                    this.lbHorConnectAssistantCode.Text = connectInfo.ConnectAssistantCodeName;
                    this.txtHorConnect.Text = connectInfo.ConnectCode;
                    this.txtHorConnectAssistantCode.Text = connectInfo.ConnectAssistantCode;
                    this.txtHorNCode.Text = connectInfo.ItemNCode;
                    this.lkHorAccessNCode.Tag = connectInfo;
                    //加工位置
                    ProNodeInfoDetailBase proNodeInfoDetailBase = connectInfo.SelfViewResult[0].ProNodeInfoDetailBase;
                    //物料下料方式
                    enMaterialPutMode eMaterialTreatmentMode = FactorySeriesRepresentDirectory.TSFactorySeriesRM.GetMaterialPutMode(this.m_lFactorySeriesID, proNodeInfoDetailBase.ProNodeInfo.Name, enProduceConnectType.ProfileFaceToFace);
                    this.lbHorLocation.Text = proNodeInfoDetailBase.LocationCode + "   " + proNodeInfoDetailBase.LocationName;
                    this.lbHorMaterialPutMode.Text = BaseEnumResourceStringGetter.GetMaterialPutModeString(eMaterialTreatmentMode);
                    //获取外部配件集合
                    IMaterialBomWorkListItem materialBomWorkListItem = connectInfo.SelfViewResult[0].BOM;
                    this.dgvHorPANameAndPAPage.FinishEdit();
                    this.dgvHorPANameAndPAPage.ClearDataSource();
                    // The horizontal accessory grid is reset in the same order, with the
                    // face-to-face connection type.
                    this.dgvHorPANameAndPAPage.SetSourceData(connectInfo.ItemNCodeRMName, connectInfo.ItemNCode, this.m_lFactorySeriesID, proNodeInfoDetailBase.ProNodeInfo.Name, enProduceConnectType.ProfileFaceToFace, eProduceConnectStatus);
                    //判断是否有连接
                    ProNodeInfoBase connectProNode = proNode.BroLeftNode;
                    double fConnectLength;
                    // The same connection test as in the vertical panel; only the procedure
                    // differs, with top standard milling used for the length.
                    if ((connectProNode == null) ||
                        (!(connectProNode is ProNodeInfoSlot) && !(connectProNode is ProNodeInfoProfile)) ||
                        (new TSGraduation(connectProNode.TotalLenght)).IsNegative())
                    {
                        this.dgvHorPANameAndPAPage.cobField3.Visible = false;
                        fConnectLength = 0;
                    }
                    else
                    {
                        //计算连接长度
                        fConnectLength = Math.Round(FactorySeriesRepresentDirectory.TSFactorySeriesRM.GetConnectLength(connectInfo.lMemberClassificationID, connectInfo.lSectionClassficationID, connectInfo.lProfileFamilyID, connectInfo.lWallConstructID, connectInfo.lProfileMaterialID, connectInfo.lSealMaterialID, ProceduresName.StandardMillingTop, connectInfo.ProduceConnectType, connectInfo.RevolveAngle, connectInfo.ConnectAngle, proNode.RootNodeInfo() is IDoorProject ? ((IDoorProject)proNode.RootNodeInfo()).WallThickness : 0, this.m_lFactorySeriesID), PrecisionDefine.D_Value_Len);
                    }
                    // Rows are paired with BOM items by index as in the vertical panel. Here the
                    // formula texts are written even when no key value is found, no groove
                    // position is read, and the drawing is built inside the location loop.
                    foreach (DataGridViewRow row in this.dgvHorPANameAndPAPage.Rows)
                    {
                        if (materialBomWorkListItem[row.Index] == null) continue;
                        if (materialBomWorkListItem[row.Index].BelongItemNCode == null) continue;
                        if (materialBomWorkListItem[row.Index].BelongItemNCode.Equals(connectInfo.ItemNCode))//交叉线外部配件
                        {
                            row.Cells["PageDatum"].Value = connectInfo.ConnectAngle;
                            ProNodeInfoBase tempBaseNode = proNode.LeftNode;
                            // As in the vertical section, this row is skipped. The hardware and
                            // groove grids and the connection list are still refilled.
                            if (tempBaseNode == null) continue;

                            double fLength = 0, fHeight = 0;
                            foreach (ProNodeInfoLocationBase locationNode in tempBaseNode.LocationNodes)
                            {
                                if (locationNode is ProNodeInfoLeafLocation)
                                {
                                    //拉料出两次
                                    if ((locationNode as ProNodeInfoLeafLocation).CurrentRawValue == null) continue;
                                    if ((locationNode as ProNodeInfoLeafLocation).CurrentRawValue.MaterialCode == null) continue;
                                    if ((locationNode as ProNodeInfoLeafLocation).CurrentRawValue.MaterialCode != materialBomWorkListItem[row.Index].SelfDataItem.ItemNCode) continue;
                                    
                                    if (materialBomWorkListItem[row.Index].FormulaInfo.CodeLenFormula != null
                                       && ZalveZa.DoorDesign.Formula.FormulaPara.tryGetValueByKey(materialBomWorkListItem[row.Index].FormulaInfo.CodeLenFormula, "ConnectLength", ref fLength))
                                    {
                                        // With a ConnectLength value the quantity is computed as
                                        // in the vertical panel, e.g. 1500 over a 6000 bar gives
                                        // "0.25".
                                        row.Cells["Lenght"].Value = materialBomWorkListItem[row.Index].FormulaInfo.CodeLenFormula;
                                        row.Cells["PageQty"].Value = (1 * (fLength / (locationNode as ProNodeInfoLeafLocation).CurrentRawValue.RawItemLength)).ToString();
                                    }
                                    else if (materialBomWorkListItem[row.Index].FormulaInfo.CodeLenFormula != null)
                                    {
                                        // Without that value the formula text is still shown, but
                                        // PageQty keeps whatever the grid loaded.
                                        row.Cells["Lenght"].Value = materialBomWorkListItem[row.Index].FormulaInfo.CodeLenFormula;

                                    }

                                    if (materialBomWorkListItem[row.Index].FormulaInfo.CodeHeiFormula != null
                                       && ZalveZa.DoorDesign.Formula.FormulaPara.tryGetValueByKey(materialBomWorkListItem[row.Index].FormulaInfo.CodeHeiFormula, "ConnectHeight", ref fHeight))
                                    {
                                        // Width gets the height formula text whether or not a
                                        // ConnectHeight value is found.
                                        row.Cells["Width"].Value = materialBomWorkListItem[row.Index].FormulaInfo.CodeHeiFormula;
                                    }
                                    else if (materialBomWorkListItem[row.Index].FormulaInfo.CodeHeiFormula != null)
                                    {
                                        row.Cells["Width"].Value = materialBomWorkListItem[row.Index].FormulaInfo.CodeHeiFormula;
                                    }

                                    // The same exact test against 90 as in the vertical panel.
                                    if (fConnectAngle != 90)
                                    {
                                        row.Cells["Lenght"].Value = double.NaN;
                                        row.Cells["Width"].Value = double.NaN;
                                    }

                                    // Built and drawn once per matching leaf location from BOM
                                    // items 0 and 1, so a row whose material appears in several
                                    // locations draws more than once.
                                    ProDXFOption pdo = new ProDXFOption(this.m_lFactorySeriesID, this.ClientResource, this.ClientConfig);
                                    DxfEntityCollection dxfEntities;
                                    dxfEntities = pdo.GetProfileDXF(proNode, materialBomWorkListItem[0].FormulaInfo, materialBomWorkListItem[1].FormulaInfo);
                                    if (dxfEntities.Count != 0) this.dxfViewControl.DrawEntities(dxfEntities); //把dxf数据 显示在 界面
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached when the node has no horizontal connection. The texts show the
                    // null-string resource for the horizontal code, and the link Tag is cleared.
                    this.lbHorConnect.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectHorCode_Value__null);
                    this.lbHorConnectAssistantCode.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectHorCode_Value__null);
                    this.txtHorConnect.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectHorCode_Value__null);
                    this.txtHorConnectAssistantCode.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectHorCode_Value__null);
                    this.txtHorNCode.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectHorCode_Value__null);
                    this.lkHorAccessNCode.Tag = null;
                    this.lbHorLocation.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectHorCode_Value__null);
                    this.lbHorMaterialPutMode.Text = BaseClientResourceStringGetter.GetNullString(BaseClientResourceStringGetter.StatusBarResourceM_Standardize_ConnectHorCode_Value__null);
                }
            }
            {
                // This is the horizontal connection found above and may be null; null sends the
                // hardware grid straight to the series hardware list.
                ProduceConnectInfo connectInfo = produceConnectInfo;
                // The middle cross combo and the connection list are hidden; the list is still
                // rebuilt at the end of the method.
                this.cobMidCrossConnectCode.Visible = false;
                this.dgvProfileConnect.Visible = false;
                //给硬件连接码界面元素赋值
                //连接码
                long lStandardMillingVerFactorySeriesMaterialID = FactorySeriesRepresentDirectory.TSFactorySeriesRM.GetVerMaterialPutsBySeries(this.m_lFactorySeriesID).lStandardMillingVerFactorySeriesMaterialID;
                long lStandardMillingTopFactorySeriesMaterialID = FactorySeriesRepresentDirectory.TSFactorySeriesRM.GetHorMaterialPutsBySeries(this.m_lFactorySeriesID, enProduceConnectType.ProfileFaceToFace).lStandardMillingTopFactorySeriesMaterialID;
                // GetHardwareMaterial returns both views non-null, falling back to one placeholder
                // row each.
                DataView dvHardwareProduceConnectMaterial = null, dvHardwareGrooveMaterial = null;
                GetHardwareMaterial(this.m_lFactorySeriesID, out dvHardwareProduceConnectMaterial, out dvHardwareGrooveMaterial);
                //物料下料方式
                enMaterialPutMode eMaterialPutMode = FactorySeriesRepresentDirectory.TSFactorySeriesRM.GetMaterialPutMode(this.m_lFactorySeriesID, proNode.Name, enProduceConnectType.ProfileFaceToFace);
                //加工程序
                string strProceduresName;
                // The put mode is looked up by the node's own name for face-to-face connections
                // and chooses the procedure whose up mode is read next: Miter uses hole 1,
                // StdMillMiter hole 2, SemiMiter hole 3, and any other mode top milling.
                if (eMaterialPutMode == enMaterialPutMode.Miter)
                {
                    strProceduresName = ProceduresName.StandardMillingMiterHole1;
                }
                else if (eMaterialPutMode == enMaterialPutMode.StdMillMiter)
                {
                    strProceduresName = ProceduresName.StandardMillingMiterHole2;
                }
                else if (eMaterialPutMode == enMaterialPutMode.SemiMiter)
                {
                    strProceduresName = ProceduresName.StandardMillingMiterHole3;
                }
                else
                {
                    strProceduresName = ProceduresName.StandardMillingTop;
                }
                //提升量方式
                enUpMode eUpMode = FactorySeriesRepresentDirectory.TSFactorySeriesRM.GetItemERP(this.m_lFactorySeriesID, eMaterialPutMode.ToString()).GetUpMode(strProceduresName);
                // Only when a horizontal connection exists and the horizontal material is the
                // series' standard top-milling material is hardware looked up per material. Every
                // other material gets the series' snap-on hardware list.
                if (connectInfo != null && lHorFactorySeriesMaterialID == lStandardMillingTopFactorySeriesMaterialID)
                {
                    //通用类型实体派生类
                    ILogicProduceConnectInfo_ProductCode_2_0 proCode = DoorDesignDirectory.GetProduceConnectRM()[connectInfo.lProProduceCodeId] as ILogicProduceConnectInfo_ProductCode_2_0;

                    //取巧处理：横向搁栅型材构件类型必然为上导轨或下导轨的实体之一，上导轨物料下料方式为横型双向；
                    if (connectInfo.SelfViewResult.Count > 0 &&
                        connectInfo.SelfViewResult[0] != null &&
                        connectInfo.SelfViewResult[0].ProNodeInfoDetailBase != null &&
                        connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo != null &&
                        connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo.Name != null &&
                        connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo.Name.IsEqual(BaseProductCodeConfig.ProductCurtainOption_Upper) &&
                        proCode.Context.Search("BarExtern") == BaseProductCodeConfig.DefaultString &&
                        proCode.Context.Search("HWSpace") == "36")
                    {
                        // First case: the first view result's node is the upper curtain option,
                        // the BarExtern context value equals the config default string, and
                        // HWSpace is "36". Hardware then comes from GetHardware for the UpEx
                        // hardware code in double-barn mode, with the wall thickness of the node's
                        // belong construct and the SB type, HWSpace, SB height and SB width from
                        // the product code context.
                        this.dgvHardwareConnect.SetSourceData(DoorDesignDirectory.GetProduceConnectRM().GetHardware(UpEx.HardwareCode, enMaterialPutMode.DoubleBarn, DoorDesignDirectory.GetBelongConstructRM().GetBelongConstruct(proNode).WallConstructPara.Thickness, proCode.Context.Search("SBType"), proCode.Context.Search("HWSpace"), proCode.Context.Search("SBHeight"), proCode.Context.Search("SBWidth")),
                                                              HardwareInfo.Field.HardwareCode,
                                                              HardwareInfo.Field.HardwareName,
                                                              HardwareInfo.Field.MaterialLength,
                                                              HardwareInfo.Field.LeftReservedLength,
                                                              HardwareInfo.Field.RightReservedLength,
                                                              HardwareInfo.Field.QuotationLength);
                    }
                    else if (connectInfo.SelfViewResult.Count <= 0 ||
                             connectInfo.SelfViewResult[0] == null ||
                             connectInfo.SelfViewResult[0].ProNodeInfoDetailBase == null ||
                            connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo == null ||
                            connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo.Name == null)
                    {
                        // Reached when the view result list is empty or any link from the first
                        // view result down to the node name is null, so the name tests below only
                        // run on a complete chain; the series hardware list is shown.
                        this.dgvHardwareConnect.SetSourceData(dvHardwareProduceConnectMaterial,
                                                              BaseProductCodeConfig.PropertyField_SourceConnectCode,
                                                              BaseProductCodeConfig.PropertyField_SourceConnectName,
                                                              BaseProductCodeConfig.PropertyField_MaterialLen,
                                                              BaseProductCodeConfig.PropertyField_LReservedLen,
                                                              BaseProductCodeConfig.PropertyField_RReservedLen,
                                                              BaseProductCodeConfig.PropertyField_BuyLen);
                    }
                    //竖向搁栅型材不是标准铣上工位对应的材料；
                    else if (!connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo.Name.IsEqual(BaseProductCodeConfig.ProductCurtainLocation_Left_Top) &&
                        !connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo.Name.IsEqual(BaseProductCodeConfig.ProductCurtainLocation_MiddleLeft_Top) &&
                        !connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo.Name.IsEqual(BaseProductCodeConfig.ProductCurtainLocation_MiddleRight_Top) &&
                        !connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo.Name.IsEqual(BaseProductCodeConfig.ProductCurtainLocation_Right_Top))
                    {
                        // A node that is none of the four top curtain locations also gets the
                        // series hardware list.
                        this.dgvHardwareConnect.SetSourceData(dvHardwareProduceConnectMaterial,
                                                              BaseProductCodeConfig.PropertyField_SourceConnectCode,
                                                              BaseProductCodeConfig.PropertyField_SourceConnectName,
                                                              BaseProductCodeConfig.PropertyField_MaterialLen,
                                                              BaseProductCodeConfig.PropertyField_LReservedLen,
                                                              BaseProductCodeConfig.PropertyField_RReservedLen,
                                                              BaseProductCodeConfig.PropertyField_BuyLen);
                    }
                    //如果有上提量，查询标准铣上工位上提后对应的材料编码；
                    else if (eUpMode.ToString().IsEqual(enUpMode.Up.ToString()) &&
                            connectInfo.SelfViewResult != null &&
                            connectInfo.SelfViewResult[0] != null &&
                            connectInfo.SelfViewResult[0].ProNodeInfoDetailBase != null &&
                            connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo != null &&
                            connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo.Name != null)
                    {
                        // For a top location whose up mode is Up, the material code is read for
                        // the node's item group in this put mode, with the connection's section,
                        // family, wall construct, profile and seal IDs. When that code equals the
                        // BarExtern context value the series list is shown; otherwise hardware for
                        // the code in Vertical mode.
                        string strMaterialCode = FactorySeriesRepresentDirectory.TSFactorySeriesERP.GetItemsMaterialCode(FactorySeriesRepresentDirectory.TSFactorySeriesERP.GetOrNewItemGroup(this.m_lFactorySeriesID, connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo.Name, eMaterialPutMode), ZalveZa.DoorDesign.Item.enApplyType.Produce, connectInfo.lSectionClassficationID, connectInfo.lProfileFamilyID, connectInfo.lWallConstructID, connectInfo.lProfileMaterialID, connectInfo.lSealMaterialID, eUpMode);
                        if (strMaterialCode.Equals(proCode.Context.Search("BarExtern")))
                        {
                            this.dgvHardwareConnect.SetSourceData(dvHardwareProduceConnectMaterial,
                                                                  BaseProductCodeConfig.PropertyField_SourceConnectCode,
                                                                  BaseProductCodeConfig.PropertyField_SourceConnectName,
                                                                  BaseProductCodeConfig.PropertyField_MaterialLen,
                                                                  BaseProductCodeConfig.PropertyField_LReservedLen,
                                                                  BaseProductCodeConfig.PropertyField_RReservedLen,
                                                                  BaseProductCodeConfig.PropertyField_BuyLen);
                        }
                        else
                        {
                            // The same context parameters as in the first case; only the material
                            // code and the Vertical mode differ.
                            this.dgvHardwareConnect.SetSourceData(DoorDesignDirectory.GetProduceConnectRM().GetHardware(strMaterialCode,
                                                              enMaterialPutMode.Vertical,
                                                              DoorDesignDirectory.GetBelongConstructRM().GetBelongConstruct(proNode).WallConstructPara.Thickness,
                                                              proCode.Context.Search("SBType"),
                                                              proCode.Context.Search("HWSpace"),
                                                              proCode.Context.Search("SBHeight"),
                                                              proCode.Context.Search("SBWidth")),
                                                              HardwareInfo.Field.HardwareCode,
                                                              HardwareInfo.Field.HardwareName,
                                                              HardwareInfo.Field.MaterialLength,
                                                              HardwareInfo.Field.LeftReservedLength,
                                                              HardwareInfo.Field.RightReservedLength,
                                                              HardwareInfo.Field.QuotationLength);
                        }
                    }
                    //如果没有上提量，那么上导轨对应型材是铝制围护结构的特殊情况；
                    else
                    {
                        //读取标准铣上工位对应的材料编码
                        string strMaterialCode = FactorySeriesRepresentDirectory.TSFactorySeriesERP.GetItemsMaterialCode(FactorySeriesRepresentDirectory.TSFactorySeriesERP.GetOrNewItemGroup(this.m_lFactorySeriesID, connectInfo.SelfViewResult[0].ProNodeInfoDetailBase.ProNodeInfo.Name, eMaterialPutMode), ZalveZa.DoorDesign.Item.enApplyType.Produce, connectInfo.lSectionClassficationID, connectInfo.lProfileFamilyID, connectInfo.lWallConstructID, connectInfo.lProfileMaterialID, connectInfo.lSealMaterialID, eUpMode);
                        //读取同版本的所有五金信息对象集
                        HardwareInfoCollection hardwareInfoCollection = DoorDesignDirectory.GetProduceConnectRM().Values as HardwareInfoCollection;
                        // Without an up mode, the hardware infos of the connection RM are scanned
                        // in order and the first usable entry whose material code matches decides.
                        // If none does, this method sets no source on the hardware grid.
                        for (int i = 0; i < hardwareInfoCollection.Count; i++)
                        {
                            //五金对应物料为标准铣上工位且五金物料下料方式为标准双向
                            if (hardwareInfoCollection[i].MaterialCode.IsEqual(strMaterialCode) && hardwareInfoCollection[i].MaterialPutMode == enMaterialPutMode.Vertical)
                            {
                                // An entry already in Vertical mode uses the product code context
                                // parameters, as in the Up case.
                                this.dgvHardwareConnect.SetSourceData(DoorDesignDirectory.GetProduceConnectRM().GetHardware(strMaterialCode,
                                                                  enMaterialPutMode.Vertical,
                                                                  DoorDesignDirectory.GetBelongConstructRM().GetBelongConstruct(proNode).WallConstructPara.Thickness,
                                                                  proCode.Context.Search("SBType"),
                                                                  proCode.Context.Search("HWSpace"),
                                                                  proCode.Context.Search("SBHeight"),
                                                                  proCode.Context.Search("SBWidth")),
                                                                  HardwareInfo.Field.HardwareCode,
                                                                  HardwareInfo.Field.HardwareName,
                                                                  HardwareInfo.Field.MaterialLength,
                                                                  HardwareInfo.Field.LeftReservedLength,
                                                                  HardwareInfo.Field.RightReservedLength,
                                                                  HardwareInfo.Field.QuotationLength);
                                // The first usable match ends the scan.
                                break;
                            }
                            //五金对应物料为标准铣上工位但五金物料下料方式不一定是标准双向；
                            else if (hardwareInfoCollection[i].MaterialCode.IsEqual(strMaterialCode))
                            {
                                //五金物料下料方式改为标准双向
                                if (hardwareInfoCollection[i].BuyStockItemsOption == null ||
                                    hardwareInfoCollection[i].BuyStockItemsOption.Count <= 0 ||
                                    hardwareInfoCollection[i].BuyStockItemsOption[0] == null)
                                {
                                    // An entry in another put mode that has no first stock option
                                    // is skipped, and the scan goes on.
                                    continue;
                                }
                                // Otherwise that entry's first stock option supplies the overlap
                                // mode and the dovetail space, height and width in place of the
                                // context values, still in Vertical mode.
                                this.dgvHardwareConnect.SetSourceData(DoorDesignDirectory.GetProduceConnectRM().GetHardware(strMaterialCode,
                                                                  enMaterialPutMode.Vertical,
                                                                  DoorDesignDirectory.GetBelongConstructRM().GetBelongConstruct(proNode).WallConstructPara.Thickness,
                                                                  hardwareInfoCollection[i].BuyStockItemsOption[0].OverlapMode,
                                                                  hardwareInfoCollection[i].BuyStockItemsOption[0].DovetailSpace,
                                                                  hardwareInfoCollection[i].BuyStockItemsOption[0].DovetailHeight,
                                                                  hardwareInfoCollection[i].BuyStockItemsOption[0].DovetailWidth),
                                                                  HardwareInfo.Field.HardwareCode,
                                                                  HardwareInfo.Field.HardwareName,
                                                                  HardwareInfo.Field.MaterialLength,
                                                                  HardwareInfo.Field.LeftReservedLength,
                                                                  HardwareInfo.Field.RightReservedLength,
                                                                  HardwareInfo.Field.QuotationLength);
                                // This match also ends the scan.
                                break;
                            }
                        }
                    }
                }
                else
                {
                    //扣合式五金
                    this.dgvHardwareConnect.SetSourceData(dvHardwareProduceConnectMaterial,
                        BaseProductCodeConfig.PropertyField_SourceConnectCode,
                        BaseProductCodeConfig.PropertyField_SourceConnectName,
                        BaseProductCodeConfig.PropertyField_MaterialLen,
                        BaseProductCodeConfig.PropertyField_LReservedLen,
                        BaseProductCodeConfig.PropertyField_RReservedLen,
                        BaseProductCodeConfig.PropertyField_BuyLen);
                }
                // Runs on each grid after its source is set, including when the scan above set no
                // source.
                SetSpecialHardwareCode(this.dgvHardwareConnect);
                // GetHardwareMaterial replaces a null groove view with its placeholder, so the
                // groove grid is loaded with the series groove list or that single row.
                if (dvHardwareGrooveMaterial != null)
                {
                    this.dgvGroove.SetSourceData(dvHardwareGrooveMaterial,
                        BaseProductCodeConfig.PropertyField_SourceConnectCode,
                        BaseProductCodeConfig.PropertyField_SourceConnectName,
                        BaseProductCodeConfig.PropertyField_MaterialLen,
                        BaseProductCodeConfig.PropertyField_LReservedLen,
                        BaseProductCodeConfig.PropertyField_RReservedLen,
                        BaseProductCodeConfig.PropertyField_BuyLen);
                }
                SetSpecialHardwareCode(this.dgvGroove);
            }
            //清空dataGridView
            for (int i = this.dgvProfileConnect.Rows.Count; i >= 1; i--)
                this.dgvProfileConnect.Rows.Remove(this.dgvProfileConnect.Rows[i - 1]);
            //把此节点对应的生产连接码信息对象集的所有生成连接码信息逐个添加到dataGridView
            foreach (ProduceConnectInfo profileConnect in DoorDesignDirectory.GetProduceConnectRM().SelectProduceConnectsByPronode(proNode))
            {
                // The grid was emptied just above from the last row to the first, so removing a
                // row does not shift the rows still to be removed. Each connection the RM selects
                // for the node then becomes one row.
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.CreateCells(this.dgvProfileConnect);
                dataGridViewRow.Cells[this.clmProfileConnectAngle.Name].Value = profileConnect.ConnectAngle;
                // The type name comes from the connection's owning RM, cast to ProduceConnectRM.
                dataGridViewRow.Cells[this.clmProfileProduceConnectType.Name].Value = ((ProduceConnectRM)profileConnect.OwnerRM).GetProduceConnectTypeName(profileConnect.ProduceConnectType); ;
                dataGridViewRow.Cells[this.clmProfileRevolveAngle.Name].Value = profileConnect.RevolveAngle;
                dataGridViewRow.Cells[this.clmProfileConnectCode.Name].Value = profileConnect.ConnectCode;
                dataGridViewRow.Cells[this.clmProfileConnectAssistantCode.Name].Value = profileConnect.ConnectAssistantCode;
                dataGridViewRow.Cells[this.clmProfileMaterialNCode.Name].Value = profileConnect.ItemNCode;
                // Only slot and profile connections get a link, and clicking it opens the part
                // detail form; other rows hold null in that cell.
                LinkLabel clkProfileAccessNCode = GetProfileAccessNCode(profileConnect);
                if (clkProfileAccessNCode != null) clkProfileAccessNCode.Click += new EventHandler(OpenProEditNodeDetail);
                dataGridViewRow.Cells[this.clmProfileAccessNCode.Name].Value = clkProfileAccessNCode;
                // The row keeps its connection in Tag, which is how UpdateProNodeInfo finds the
                // rows to recompute.
                dataGridViewRow.Tag = profileConnect;
                this.dgvProfileConnect.Rows.Add(dataGridViewRow);
            }
        }

        /// <summary>
        /// 通过连接码信息对象给图形界面赋值
        /// </summary>
        /// <param name="connectInfo">连接码信息对象</param>
        public void SetDXF(ProduceConnectInfo connectInfo, TD.DxfViewControl dxfViewControl,long lFactorySeriesMaterialID, long lItemNCodeID, string strItemNCodeName)
        {
            //图形显示
            DataView dataView1;
            DataView dataView2;
            // GetConnectDxf fills the two views, which become the X and Y sources after
            // SetResourceID has set the item code ID and name, the series work found through the
            // connection's owning RM, the key "DxfOption" and the material ID. From the ID
            // overload, the item ID is the connection's own ID and the material is the horizontal
            // one.
            GetConnectDxf(connectInfo, out dataView1, out dataView2);
            dxfViewControl.SetResourceID(lItemNCodeID, strItemNCodeName, connectInfo.OwnerRM.Source.GetFactorySeriesWorkByLogicRMName(connectInfo.OwnerRM), "DxfOption", lFactorySeriesMaterialID);
            dxfViewControl.SetSourceData("X", dataView1);
            dxfViewControl.SetSourceData("Y", dataView2);
            // The viewer's parameters are cleared after the sources are set.
            dxfViewControl.Parameters.Clear();
        }

        /// <summary>
        /// 给硬件连接码界面元素赋值
        /// </summary>
        private void GetHardwareMaterial(long lFactorySeriesID, out DataView dvHardwareProduceConnectMaterial, out DataView dvHardwareGrooveMaterial)
        {
            // Both outputs start null and the series ERP call fills them; whichever is still null
            // afterwards is replaced below.
            dvHardwareProduceConnectMaterial = null;
            dvHardwareGrooveMaterial = null;

            FactorySeriesRepresentDirectory.TSFactorySeriesERP.GetHardwareMaterial(lFactorySeriesID, out dvHardwareProduceConnectMaterial, out dvHardwareGrooveMaterial);

            //连接五金集合
            {
                // With no connection hardware list, a one-row table takes its place, with the six
                // columns the hardware grid binds to: code and name as strings, and material, left
                // reserved, right reserved and buy lengths as doubles. Code and name hold
                // DefaultString and every length is 0.0.
                if (dvHardwareProduceConnectMaterial == null)
                {
                    dvHardwareProduceConnectMaterial = new DataView();
                    dvHardwareProduceConnectMaterial.Table = new DataTable("DefaultHardwareInfoTable");
                    dvHardwareProduceConnectMaterial.Table.Columns.Add(BaseProductCodeConfig.PropertyField_SourceConnectCode, typeof(String));
                    dvHardwareProduceConnectMaterial.Table.Columns.Add(BaseProductCodeConfig.PropertyField_SourceConnectName, typeof(String));
                    dvHardwareProduceConnectMaterial.Table.Columns.Add(BaseProductCodeConfig.PropertyField_MaterialLen, typeof(Double));
                    dvHardwareProduceConnectMaterial.Table.Columns.Add(BaseProductCodeConfig.PropertyField_LReservedLen, typeof(Double));
                    dvHardwareProduceConnectMaterial.Table.Columns.Add(BaseProductCodeConfig.PropertyField_RReservedLen, typeof(Double));
                    dvHardwareProduceConnectMaterial.Table.Columns.Add(BaseProductCodeConfig.PropertyField_BuyLen, typeof(Double));

                    DataRow dataRow = dvHardwareProduceConnectMaterial.Table.NewRow();
                    dataRow[BaseProductCodeConfig.PropertyField_SourceConnectCode] = DefaultString;
                    dataRow[BaseProductCodeConfig.PropertyField_SourceConnectName] = DefaultString;
                    dataRow[BaseProductCodeConfig.PropertyField_MaterialLen] = 0.0;
                    dataRow[BaseProductCodeConfig.PropertyField_LReservedLen] = 0.0;
                    dataRow[BaseProductCodeConfig.PropertyField_RReservedLen] = 0.0;
                    dataRow[BaseProductCodeConfig.PropertyField_BuyLen] = 0.0;
                    dvHardwareProduceConnectMaterial.Table.Rows.Add(dataRow);
                }
            }
            //槽位五金集合
            {
                // The groove list gets the same one-row placeholder, so callers receive two
                // non-null views.
                if (dvHardwareGrooveMaterial == null)
                {
                    dvHardwareGrooveMaterial = new DataView();
                    dvHardwareGrooveMaterial.Table = new DataTable("DefaultHardwareInfoTable");
                    dvHardwareGrooveMaterial.Table.Columns.Add(BaseProductCodeConfig.PropertyField_SourceConnectCode, typeof(String));
                    dvHardwareGrooveMaterial.Table.Columns.Add(BaseProductCodeConfig.PropertyField_SourceConnectName, typeof(String));
                    dvHardwareGrooveMaterial.Table.Columns.Add(BaseProductCodeConfig.PropertyField_MaterialLen, typeof(Double));
                    dvHardwareGrooveMaterial.Table.Columns.Add(BaseProductCodeConfig.PropertyField_LReservedLen, typeof(Double));
                    dvHardwareGrooveMaterial.Table.Columns.Add(BaseProductCodeConfig.PropertyField_RReservedLen, typeof(Double));
                    dvHardwareGrooveMaterial.Table.Columns.Add(BaseProductCodeConfig.PropertyField_BuyLen, typeof(Double));

                    DataRow dataRow = dvHardwareGrooveMaterial.Table.NewRow();
                    dataRow[BaseProductCodeConfig.PropertyField_SourceConnectCode] = DefaultString;
                    dataRow[BaseProductCodeConfig.PropertyField_SourceConnectName] = DefaultString;
                    dataRow[BaseProductCodeConfig.PropertyField_MaterialLen] = 0.0;
                    dataRow[BaseProductCodeConfig.PropertyField_LReservedLen] = 0.0;
                    dataRow[BaseProductCodeConfig.PropertyField_RReservedLen] = 0.0;
                    dataRow[BaseProductCodeConfig.PropertyField_BuyLen] = 0.0;
                    dvHardwareGrooveMaterial.Table.Rows.Add(dataRow);
                }
            }
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // No page-specific cleanup is done; disposal is left to the base page.
            base.Dispose(disposing);
        }

        #region 生产连接码列表部分

        /// <summary>
        /// 获取访问零件按钮
        /// </summary>
        /// <param name="profileConnect">生成连接码信息对象</param>
        /// <returns>访问零件按钮</returns>
        private LinkLabel GetProfileAccessNCode(ProduceConnectInfo profileConnect)
        {
            // Only a connection whose first view result's detail is a slot or a profile gets a
            // link; for any other, null is returned.
            if (profileConnect.SelfViewResult[0].ProNodeInfoDetailBase is ProNodeInfoSlot || profileConnect.SelfViewResult[0].ProNodeInfoDetailBase is ProNodeInfoProfile)
            {
                LinkLabel lkProfileAccessNCode = new LinkLabel();
                // The link is named after the connection ID and carries the connection in Tag,
                // which GetProNodeInfoDetailCode reads back on click.
                lkProfileAccessNCode.Name = profileConnect.lId.ToString();
                lkProfileAccessNCode.Tag = profileConnect;
                lkProfileAccessNCode.LinkVisited = true;
                // The link text comes from the client resource strings.
                lkProfileAccessNCode.Text = BaseClientResourceStringGetter.GetBaseClientResourceString(BaseClientResourceStringGetter.frmStandardizeOpen);
                return lkProfileAccessNCode;
            }
            return null;
        }

        /// <summary>
        /// 获取对应明细节点对象
        /// </summary>
        private ProNodeInfoDetailBase GetProNodeInfoDetailCode(LinkLabel link)
        {
            // The sender must be a link made by GetProfileAccessNCode, because its Tag is cast to
            // a connection and the first view result's detail is returned.
            return ((ProduceConnectInfo)link.Tag).SelfViewResult[0].ProNodeInfoDetailBase;
        }

        /// <summary>
        /// 查询配件主线
        /// </summary>
        private void OpenProEditNodeDetail(object sender, EventArgs e)
        {
            // A connection whose first view result has a null detail opens nothing.
            ProNodeInfoDetailBase proNodeInfoDetailCode = this.GetProNodeInfoDetailCode(sender as LinkLabel);
            if (proNodeInfoDetailCode == null)
            {
                return;
            }
            // The detail form opens for that detail, and its result is handled by
            // SetFormResultProfileAccees.
            this.FormManager.OpenForm(new frmPartNCodeNodeDetail(proNodeInfoDetailCode), null, this.SetFormResultProfileAccees);
        }

        /// <summary>
        /// 设置窗体返回带来的变化
        /// </summary>
        private void SetFormResultProfileAccees(object sender, UIOpenResultEventArgs e)
        {
            // Only a Cancel result is acted on, and only when its message collection is not empty
            // and holds the Update key; any other result leaves the connection rows as they are.
            FormResultState formResultState = e.GetResultState();
            if (formResultState == FormResultState.Cancel)
            {
                if (e.FormResultMessageCollection.Count > 0 && e.FormResultMessageCollection.Keys.Contains(ProfileEditMessage.Update))
                {
                    //获取changeRows节点码明细集合
                    ProNodeInfoDetailBase[] proNodeInfoDetailCollection = e.FormResultMessageCollection[ProfileEditMessage.Update] as ProNodeInfoDetailBase[];
                    // The message value is read as an array of changed details and handed on.
                    UpdateProNodeInfo(proNodeInfoDetailCollection);
                }
            }
        }

        /// <summary>
        /// For each changed detail, the first connection row whose view results contain the
        /// detail's item code has its figures recomputed, and the row search stops there; rows
        /// without a connection in Tag are passed over. All changes are written to the RM once at
        /// the end.
        /// </summary>
        private void UpdateProNodeInfo(ProNodeInfoDetailBase[] proNodeInfoDetailCollection)
        {
            foreach (ProNodeInfoDetailBase proNodeInfoDetailCode in proNodeInfoDetailCollection)
            {
                foreach (DataGridViewRow dr in this.dgvProfileConnect.Rows)
                {
                    if (dr.Tag is ProduceConnectInfo)
                    {
                        ProduceConnectInfo profileConnect = dr.Tag as ProduceConnectInfo;
                        // An index of -1 means the item code is absent; any index from 0 up counts
                        // as a match.
                        if (profileConnect.SelfViewResult.GetProNodeInfoDetailBaseIndexByNCode(proNodeInfoDetailCode.ProNodeInfo.ItemCode) > -1)
                        {
                            // The assistant code length is updated from the detail's length
                            // formula with a factor of 1000 divided by the number of profile
                            // namers, e.g. 250 for four namers.
                            TSGraduation.SubtractAndMultiplyResult(profileConnect.fConnectAssistantCodeLen, proNodeInfoDetailCode.CodeLenFormula, 1000 / profileConnect.ProduceProfileNamers.Count);
                            // The connect distance is derived from the namers and the connection's
                            // side type and narrowed to float.
                            profileConnect.fConnectDistance = (float)TSGraduation.GetDoubleGraduationResultBySide(profileConnect.ProduceProfileNamers, profileConnect.BroEnConnectSideType);
                            // Minimum height and minimum length both take the distance plus the
                            // assistant code length through the graduation maximum, so the two
                            // come out equal.
                            profileConnect.fConnectHightMin = (float)TSGraduation.GetMaxDoublePrecisionGraduationResult(TSGraduation.GetAddResult(profileConnect.fConnectDistance, profileConnect.fConnectAssistantCodeLen));
                            profileConnect.fConnectLenghtMin = (float)TSGraduation.GetMaxDoublePrecisionGraduationResult(TSGraduation.GetAddResult(profileConnect.fConnectDistance, profileConnect.fConnectAssistantCodeLen));
                            // Stops at the first matching row for this detail.
                            break;
                        }
                    }
                }
            }
            // One write of the in-process list after every detail is handled, even when the array
            // is empty.
            FactorySeriesRepresentDirectory.WriteInProcessListToRM();
        }
        #endregion
        #endregion
    }
}

/*
 * Supplies the base bill form with the types and objects behind an outer-order material detail
 * page: the edit page, field and button adapter types, and the child query and result objects for
 * each opened child. The child's business object ID picks the branch: 20033 gets the color-ratio
 * query and result, and any other ID gets the material-allocation ones. The material-allocation
 * query is seeded with a copy of the current material rows when there are any.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.PT.Adapter;
using ZalveZa.PT.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using Grids.OuterOrderDetail;

namespace ZalveZa.PT.OuterOrder
{
    public partial class PTOuterOrderDetail4Material_b : UIBill
    {
        //表示层对应编辑页面类型
        protected override Type PresentationEditType
        {
            get { return typeof(OuterOrderEdit.OuterOrderEditPage); }
        }

        //子窗体主适配器结果对象
        protected override IAdapterResult OnGetChildAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // Only ID 20033 takes the color-ratio path; every other ID falls through to the
            // material-allocation result.
            switch (e.BizObjID)
            {
                //颜色配比
                case 20033:
                    return new PTOuterOrderDetail4ColorConfig_Result(grdColorConfig, dvMeterials, cbPaperMeterNo, cbPaperType, tbPrice, cbColor, strMeterId);
                //物料分配编号
                default:
                    // Also passes the title-bar checkbox declared in the designer half of this
                    // class.
                    return new OuterOrderDetailGrid(grdChild, lblMaterialId, cbShowInStockQty);
            }
        }

        //获取适配器子结果的界面分组适配器类型
        protected override Type AdapterFieldType
        {
            get { return typeof(PTOuterOrderDetail4Material_Field); }
        }

        //获取子页面页面查询对象
        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationChild(ZalveZa.Presentation.UIOpenChildEventArgs e)
        {
            PTOuterOrderDetail4Material_Query materialChildQuery = null;
            DataTable Imports = null;
            switch (e.BizObjID)
            {
                //颜色配比配置
                case 20033:
                    PTOuterOrderDetail4ColorConfig_Query query = new PTOuterOrderDetail4ColorConfig_Query(RequestPage.ConvertArrayToDict(e.PageParms), this.Controls);
                    // The developer configuration menu is attached only when the application
                    // setting allows it.
                    if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                    {
                        query.CreateDevConfigMenu(new Control[] { grdColorConfig });
                    }
                    // Row copying is turned off whether or not the developer menu was added.
                    grdColorConfig.AllowUserToCopyRows = false;
                    return query;
                //物料分配编辑
                default:
                    materialChildQuery = new PTOuterOrderDetail4Material_Query(RequestPage.ConvertArrayToDict(e.PageParms), this.Controls);
                    // When mdvMeterials is null or empty, Imports stays null and dvImports is left
                    // unset. Otherwise ToTable copies the rows into a new table, so the query gets
                    // a snapshot rather than the live view.
                    if (mdvMeterials != null && mdvMeterials.Count > 0)
                    {
                        Imports = mdvMeterials.ToTable();
                        materialChildQuery.dvImports = new DataView(Imports);
                    }
                    if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                    {
                        materialChildQuery.CreateDevConfigMenu(new Control[] { grdChild });
                    }
                    grdChild.AllowUserToCopyRows = false;
                    return materialChildQuery;
            }
        }

        //获取子窗体的按钮事件
        protected override Type AdapterButtonType
        {
            get { return typeof(PTOuterOrderDetail4Material_Button); }
        }
    }
}

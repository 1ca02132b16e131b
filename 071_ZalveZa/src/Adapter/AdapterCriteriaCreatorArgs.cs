/*
 * Bundles the form controls of a query-scheme editor so they can be handed to layout code as one
 * object. A caller builds it once through one of the two constructors. After that, each property
 * only returns the reference stored at construction, because there are no setters and nothing else
 * writes the fields. The three-argument constructor fills only the query grid, the query panel and
 * the scheme list, leaving every other property null. The long constructor fills all thirty-four
 * fields. Neither constructor checks its arguments, so a null passed in comes straight back out of
 * the matching property.
 */
using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    /// <summary>
    /// 布局时调用的方法
    /// </summary>
    public class AdapterCriteriaCreatorArgs
    {
        /// <summary>
        /// Query-condition grid. Together with fieldsPanel and projectListView, it is one of only
        /// three fields that both constructors set, so it is the property callers can rely on
        /// whichever constructor was used.
        /// </summary>
        private TSDataGridViewExt criteriaDataGrid;
        /// <summary>
        /// Grid for the custom-query tab, set only by the long constructor. It is null when the
        /// three-argument constructor was used, so code that can receive either form should test it
        /// before use.
        /// </summary>
        private TSDataGridViewExt criteriaDataGrid4Define;
        /// <summary>
        /// Query panel, set by both constructors alongside criteriaDataGrid.
        /// </summary>
        private TSAutoPanel fieldsPanel;
        private TSAutoPanel fieldsPanel4Define;
        /// <summary>
        /// Scheme list view, the last of the three fields the short constructor fills.
        /// </summary>
        private ListView projectListView;
        /// <summary>
        /// The fields from lstOrderFields to btnOrderAdd, plus chkOrderUseDefault and the find
        /// controls, belong to the sort tab. They are set only by the long constructor.
        /// </summary>
        private ListBox lstOrderFields;
        private TSDataGridViewExt grdOrder;
        private Button btnOrderDelete;
        private Button btnOrderDown;
        private Button btnOrderUp;
        private Button btnOrderAdd;
        /// <summary>
        /// Display-column grid. It and the list buttons that follow belong to the result tab and
        /// stay null after the short constructor.
        /// </summary>
        private TSDataGridViewExt grdList;
        private Button btnListDown;
        private Button btnListUp;
        private Button btnListDefault;
        private Button btnListSetDft;
        /// <summary>
        /// Exposed through the property ClearSysDefault, which drops the Button suffix the other
        /// button properties use. Search for that name when tracing where this button is read.
        /// </summary>
        private Button btnClearSysDefault;
        private CheckBox chkOrderUseDefault;
        private CheckBox chkListUseDefault;
        /// <summary>
        /// Exposed as IsAutoUsedCheckBox. It is set only by the long constructor, where it is
        /// passed right after tbProject.
        /// </summary>
        private CheckBox chkIsAutoUsed;
        private TabPage tpQuery;
        private TabPage tpOrder;
        private TabPage tpResult;
        /// <summary>
        /// Tab for the custom query, paired with criteriaDataGrid4Define and fieldsPanel4Define.
        /// All three are passed together near the end of the long constructor's parameter list.
        /// </summary>
        private TabPage tpQuery4Define;
        private TabControl tbProject;
        /// <summary>
        /// Despite the txt prefix, this is a NumericUpDown. Readers of FrozenColCountTextBox should
        /// take the decimal Value, not Text.
        /// </summary>
        private NumericUpDown txtFrozenColCount;
        private CheckBox chkAutoClearQuickFilter;
        private CheckBox chkDisableQuickFilter;
        /// <summary>
        /// Holds the collection reference passed in, not a copy. Controls added to or removed from
        /// that collection later are visible through the Controls property.
        /// </summary>
        private Control.ControlCollection controls;
        /// <summary>
        /// txtFindSort and btnFindSort are passed between chkOrderUseDefault and grdList. In the
        /// parameter list they sit with the sort controls, though they are declared further down
        /// here.
        /// </summary>
        private TextBox txtFindSort;
        private Button btnFindSort;
        /// <summary>
        /// Also a NumericUpDown despite the txt prefix, exposed as MoveNumTextBox.
        /// </summary>
        private NumericUpDown txtMoveNum;
        /// <summary>
        /// A ToolTip, not a TabPage, even though tpQuery, tpOrder and tpResult share the tp prefix.
        /// It is exposed as MoveNumToolTip.
        /// </summary>
        private ToolTip tpMove;
        /// <summary>
        /// Last parameter of the long constructor, and null after the short one.
        /// </summary>
        private Panel pnlSupplierUserNode;

        /// <summary>
        /// 查询条件Grid
        /// </summary>
        public TSDataGridViewExt CriteriaDataGrid
        {
            // Returns the stored field with no null check or lazy creation; every getter in this
            // class works the same way.
            get
            {
                return criteriaDataGrid;
            }
        }

        /// <summary>
        /// 查询条件Grid
        /// </summary>
        public TSDataGridViewExt CriteriaDataGrid4Define
        {
            get
            {
                return criteriaDataGrid4Define;
            }
        }

        /// <summary>
        /// 查询面板
        /// </summary>
        public TSAutoPanel FieldsPanel
        {
            get
            {
                return fieldsPanel;
            }
        }

        /// <summary>
        /// 查询面板
        /// </summary>
        public TSAutoPanel FieldsPanel4Define
        {
            get
            {
                return fieldsPanel4Define;
            }
        }

        /// <summary>
        /// 方案列表
        /// </summary>
        public ListView ProjectListView
        {
            get
            {
                return projectListView;
            }
        }

        /// <summary>
        /// 排序字段选择控件
        /// </summary>
        public ListBox OrderFieldsListBox
        {
            get
            {
                return lstOrderFields;
            }
        }

        /// <summary>
        /// 排序情况DataGrid
        /// </summary>
        public TSDataGridViewExt OrderDataGrid
        {
            get
            {
                return grdOrder;
            }
        }


        /// <summary>
        /// 排序列表中的“删除列”按钮
        /// </summary>
        public Button OrderDeleteButton
        {
            get
            {
                return btnOrderDelete;
            }
        }

        /// <summary>
        /// 排序列表中的“下移按钮”
        /// </summary>
        public Button OrderDownButton
        {
            get
            {
                return btnOrderDown;
            }
        }

        /// <summary>
        /// 排序列表中的“上移按钮”
        /// </summary>
        public Button OrderUpButton
        {
            get
            {
                return btnOrderUp;
            }
        }


        /// <summary>
        /// 从排序字段选择控件中添加到对应的DataGrid中的“添加列”按钮
        /// </summary>
        public Button OrderAddButton
        {
            get
            {
                return btnOrderAdd;
            }
        }

        /// <summary>
        /// 显示列DataGrid
        /// </summary>
        public TSDataGridViewExt ListDataGrid
        {
            get
            {
                return grdList;
            }
        }


        /// <summary>
        /// 显示列表中下移字段的按钮，调整字段的位置
        /// </summary>
        public Button ListDownButton
        {
            get
            {
                return btnListDown;
            }
        }


        /// <summary>
        /// 显示列表中上移字段的按钮，调整字段的位置
        /// </summary>
        public Button ListUpButton
        {
            get
            {
                return btnListUp;
            }
        }


        /// <summary>
        /// 恢复的系统预设的方案
        /// </summary>
        public Button ListDefaultButton
        {
            get
            {
                return btnListDefault;
            }
        }


        /// <summary>
        /// 设置为默认方案
        /// </summary>
        public Button ListSetDftButton
        {
            get
            {
                return btnListSetDft;
            }
        }


        /// <summary>
        /// 改成为系统方案
        /// </summary>
        public Button ClearSysDefault
        {
            get
            {
                return btnClearSysDefault;
            }
        }


        /// <summary>
        /// 使用预设排序条件
        /// </summary>
        public CheckBox OrderUseDefaultCheckBox
        {
            get
            {
                return chkOrderUseDefault;
            }
        }


        /// <summary>
        /// 预设显示列情况
        /// </summary>
        public CheckBox ListUseDefaultCheckBox
        {
            get
            {
                return chkListUseDefault;
            }
        }


        /// <summary>
        /// The only property here without a summary. Like the others, it returns whatever the long
        /// constructor received, or null after the short one.
        /// </summary>
        public CheckBox IsAutoUsedCheckBox
        {
            get
            {
                return chkIsAutoUsed;
            }
        }
        /// <summary>
        /// 查询方案选项卡
        /// </summary>
        public TabPage TabPageQuery
        {
            get
            {
                return tpQuery;
            }
        }


        /// <summary>
        /// 排序方案选项卡
        /// </summary>
        public TabPage TabPageOrder
        {
            get
            {
                return tpOrder;
            }
        }


        /// <summary>
        /// 显示列方案选项卡
        /// </summary>
        public TabPage TabPageResult
        {
            get
            {
                return tpResult;
            }
        }
        /// <summary>
        /// 自定义查询方案选项卡
        /// </summary>
        public TabPage TabPageQuery4Define
        {
            get
            {
                return tpQuery4Define;
            }
        }


        /// <summary>
        /// 查询方案类别切换控件
        /// </summary>
        public TabControl TabControlProject
        {
            get
            {
                return tbProject;
            }
        }


        /// <summary>
        /// 冻结列列数控件
        /// </summary>
        public NumericUpDown FrozenColCountTextBox
        {
            get
            {
                return txtFrozenColCount;
            }
        }


        /// <summary>
        /// 自动清除快速过滤复选框
        /// </summary>
        public CheckBox AutoClearQuickFilterCheckBox
        {
            get
            {
                return chkAutoClearQuickFilter;
            }
        }


        /// <summary>
        /// 快速过滤复选框
        /// </summary>
        public CheckBox DisableQuickFilterCheckBox
        {
            get
            {
                return chkDisableQuickFilter;
            }
        }


        /// <summary>
        ///  按钮控制
        /// </summary>
        public Control.ControlCollection Controls
        {
            get
            {
                // Returns the same collection instance the constructor was given. A caller that
                // adds or removes items through it changes the children of that collection's
                // owning control.
                return controls;
            }
        }


        /// <summary>
        /// 排序字段查找控件
        /// </summary>
        public TextBox OrderFindTextBox
        {
            get
            {
                return txtFindSort;
            }
        }


        /// <summary>
        /// 排序字段查找按钮
        /// </summary>
        public Button OrderFindButton
        {
            get
            {
                return btnFindSort;
            }
        }

        /// <summary>
        /// 显示列-移动字段个数
        /// </summary>
        public NumericUpDown MoveNumTextBox
        {
            get
            {
                return txtMoveNum;
            }
        }

        /// <summary>
        /// 显示列移动提示用控件
        /// </summary>
        public ToolTip MoveNumToolTip
        {
            get
            {
                return tpMove;
            }
        }

        /// <summary>
        /// 供应商用户节点
        /// </summary>
        public Panel SupplierUserNode
        {
            get
            {
                return pnlSupplierUserNode;
            }
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="criteriaDataGrid">查询条件Grid</param>
        /// <param name="fieldsPanel">查询面板</param>
        /// <param name="projectListView">方案列表</param>
        public AdapterCriteriaCreatorArgs(TSDataGridViewExt criteriaDataGrid,
                                          TSAutoPanel fieldsPanel,
                                          ListView projectListView)
        {
            // The short form sets only these three fields. The other thirty-one keep their default
            // null, so every other property returns null for an object built this way, e.g.
            // OrderDataGrid or TabControlProject.
            this.criteriaDataGrid = criteriaDataGrid;
            this.fieldsPanel = fieldsPanel;
            this.projectListView = projectListView;
        }

        /// <summary>
        /// 构造
        /// </summary>
        public AdapterCriteriaCreatorArgs(

            #region 传入参数

            TSDataGridViewExt criteriaDataGrid,
            TSAutoPanel fieldsPanel,
            ListView projectListView,
            ListBox lstOrderFields,
            TSDataGridViewExt grdOrder,
            Button btnOrderDelete,
            Button btnOrderDown,
            Button btnOrderUp,
            Button btnOrderAdd,
            CheckBox chkOrderUseDefault,
            TextBox txtFindSort,
            Button btnFindSort,
            TSDataGridViewExt grdList,
            Button btnListDown,
            Button btnListUp,
            Button btnListDefault,
            Button btnListSetDft,
            Button btnClearSysDefault,
            CheckBox chkListUseDefault,
            NumericUpDown txtFrozenColCount,
            TabPage tpQuery,
            TabPage tpOrder,
            TabPage tpResult,
            TabControl tbProject,
            CheckBox chkIsAutoUsed,
            CheckBox chkAutoClearQuickFilter,
            CheckBox chkDisableQuickFilter,
            Control.ControlCollection controls,
            TSDataGridViewExt criteriaDataGrid4Define,
            TSAutoPanel fieldsPanel4Define,
            TabPage tpQuery4Define,
            NumericUpDown txtMoveNum,
            ToolTip tpMove,
            Panel pnlSupplierUserNode

            #endregion
            )
        {
            //查询条件Grid
            this.criteriaDataGrid = criteriaDataGrid;

            //查询面板
            this.fieldsPanel = fieldsPanel;

            //方案列表
            this.projectListView = projectListView;

            //排序字段选择控件
            this.lstOrderFields = lstOrderFields;

            //排序情况DataGrid
            this.grdOrder = grdOrder;

            //排序列表中的“删除列”按钮
            this.btnOrderDelete = btnOrderDelete;

            //排序列表中的“下移按钮”
            this.btnOrderDown = btnOrderDown;

            //排序列表中的“上移按钮”
            this.btnOrderUp = btnOrderUp;

            //从排序字段选择控件中添加到对应的DataGrid中的“添加列”按钮
            this.btnOrderAdd = btnOrderAdd;

            //使用预设
            this.chkOrderUseDefault = chkOrderUseDefault;

            //排序字段查找控件
            this.txtFindSort = txtFindSort;
            //排序字段查找按钮
            this.btnFindSort = btnFindSort;

            //显示列DataGrid
            this.grdList = grdList;

            //显示列表中下移字段的按钮，调整字段的位置
            this.btnListDown = btnListDown;

            //显示列表中上移字段的按钮，调整字段的位置
            this.btnListUp = btnListUp;

            //恢复的系统预设的方案
            this.btnListDefault = btnListDefault;

            //设置为默认方案
            this.btnListSetDft = btnListSetDft;


            // Arguments are positional and many neighbours share a type, such as the five list
            // buttons from btnListDown to btnClearSysDefault. A caller that swaps two of them
            // still compiles but wires the wrong button to the wrong property.
            this.btnClearSysDefault = btnClearSysDefault;

            //预设显示列情况
            this.chkListUseDefault = chkListUseDefault;

            //冻结列列数控件
            this.txtFrozenColCount = txtFrozenColCount;

            //查询方案选项卡
            this.tpQuery = tpQuery;

            //排序方案选项卡
            this.tpOrder = tpOrder;

            //显示列方案选项卡
            this.tpResult = tpResult;

            //查询方案类别切换控件
            this.tbProject = tbProject;
            
            // Passed between tbProject and chkAutoClearQuickFilter in the parameter list, so the
            // argument order differs from the field declaration order above. Match callers against
            // the parameter list, not the fields.
            this.chkIsAutoUsed = chkIsAutoUsed;
            //自动清除快速过滤复选框
            this.chkAutoClearQuickFilter = chkAutoClearQuickFilter;
            
            //快速过滤复选框
            this.chkDisableQuickFilter = chkDisableQuickFilter;
            
            //按钮控制
            this.controls = controls;

            //自定义查询条件Grid
            this.criteriaDataGrid4Define = criteriaDataGrid4Define;

            //自定义查询面板
            this.fieldsPanel4Define = fieldsPanel4Define;

            //自定义查询方案选项卡
            this.tpQuery4Define = tpQuery4Define;

            //移动字段个数
            this.txtMoveNum = txtMoveNum;

            //移动字段个数提示
            this.tpMove = tpMove;

            //供应商用户节点
            this.pnlSupplierUserNode = pnlSupplierUserNode;
        }
    }
}

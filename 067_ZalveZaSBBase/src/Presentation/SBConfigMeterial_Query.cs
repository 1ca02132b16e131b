/*
 * Adds a leaf-node condition to every grid query and handles two custom toolbar actions for
 * material configuration. OnPerformQuery rebuilds the query event arguments with the extra
 * condition and passes them to the base query. CustomAction lets the base class act first. On
 * "btnSave" it submits the cached SBConfigMeterial_Result. On "btnBatchUpdate" it shows a modal
 * batch dialog and, only if that was confirmed, applies the dialog's three output values to the
 * result's cells.
 */
using ZalveZa.SBBase.Adapter;
using ZalveZa.Presentation;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.StyleResource;

namespace ZalveZa.SBBase.Presentation
{
    /// <summary>
    /// 单板配置耗材权限表
    /// </summary>
    public partial class SBConfigMeterial_Query : PresentationQuery
    {
        #region 成员变量

        /// <summary>
        /// 耗材配置结果集
        /// </summary>
        private SBConfigMeterial_Result configMeterialResult;

        #endregion

        #region 成员方法

        /// <summary>
        /// 响应表现层查询器的执行查询动作
        /// </summary>
        /// <param name="e">执行查询的事件实参</param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            //添加特定查询条件
            string strFieldsCriteria = (string)e.FieldsCriteria;
            string strGridCriteria = (string)e.GridCriteria;
            // The text is appended as is to the incoming grid criteria; with empty criteria the
            // grid filter becomes just NCodeIsLeaf = 1, while field criteria and paging flags pass
            // through unchanged.
            strGridCriteria = strGridCriteria + "NCodeIsLeaf = 1";

            //查询逻辑
            PerformQueryEventArgs eArg = new PerformQueryEventArgs(
                                            strFieldsCriteria,
                                            strGridCriteria,
                                            e.ToPageIndex,
                                            e.ToFirstPage,
                                            e.ToLastPage);

            //直接调用基类的执行查询方法，输入新构造的事件实参
            base.OnPerformQuery(eArg);
            return;
        }

        /// <summary>
        /// 自定义动作
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            //取当前结果集
            if (this.configMeterialResult == null)
            {
                // Cached on the first action; a null from the as cast would make both action
                // branches below throw.
                this.configMeterialResult = base.AdapterResult as SBConfigMeterial_Result;
            }

            //调用基类的自定义动作
            base.CustomAction(strAction);

            //点击保存按钮时的响应动作
            if (strAction == "btnSave")
            {
                this.configMeterialResult.SubmitData4PutMeterialConfig();
                return;
            }

            //点击批量设置按钮时的响应动作
            if (strAction == "btnBatchUpdate")
            {
                //新建对应的Page
                SBConfigMeterialBatchUpdate_d uiSBConfigMBatchUpdate = new SBConfigMeterialBatchUpdate_d();
                // Blocks until the dialog closes; IsSubmit then tells a confirmed batch setting
                // from a cancel.
                RequestPage.ShowDialogPage(uiSBConfigMBatchUpdate);
                //检查是否已确认批量设置
                if (!uiSBConfigMBatchUpdate.IsSubmit)
                {
                    // A cancelled dialog leaves every cell untouched.
                    return;
                }

                // The dialog's length, range and gap values are written in one pass; saving them is
                // left to the save button.
                this.configMeterialResult.BatchRetSetCellsValue(
                                                    uiSBConfigMBatchUpdate.OutputLength,
                                                    uiSBConfigMBatchUpdate.OutputRange,
                                                    uiSBConfigMBatchUpdate.OutputLeave);
                return;
            }
        }
        #endregion
    }
}

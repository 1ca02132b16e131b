/*
 * Applies the result of a reference page to this edit form and provides two overridable hooks
 * around that reference. The target field configuration is used to build a detail table, whose
 * rows are filled from the referenced data. That table is imported into the child adapter at
 * `DetailIndex`, where old detail rows are cleared unless a setting keeps them. The main row's
 * values are then copied into the form editors, and configured main fields are locked. Last,
 * column formulas are recalculated, so they see both the imported details and the new main values.
 */
using System;
using System.Runtime.CompilerServices;
using ZalveZa.UIControl;
using System.Data;
using ZalveZa.IAdapter;
using ZalveZa.AppConfig;
using ZalveZa.Helper;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// 表现层编辑窗体关联
    /// </summary>
    public partial class PresentationEdit
    {
        #region 事件定义

        /// <summary>
        /// 处理引用返回事件
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnUIRefPageReturn(UIRefPageReturnArgs e)
        {
            //主表字段的引用配置
            DataView dvMainSet = (DataView)e.MainConfig;

            //读取引用到窗体中来的配置
            DataView dvTargetSet = (DataView)e.EntityConfig;

            //引用生成的明细数据
            DataTable dtRefSet = new DataTable();

            int i, j, iTargetCount;
            DataRowView drv;
            string strSourceFieldName;
            string strTargetFieldName;
            string strDataType;

            IAdapterResult iAdapterResult = null;

            ITSEditor iTSEditor;

            //按配置建立明细结构
            iTargetCount = dvTargetSet.Count;
            // Each target config row adds one column, named by `TargetFieldName` and typed through
            // `Type.GetType(DataType)`. The type names must therefore resolve at run time, for
            // example `System.Decimal`.
            for (i = 0; i < iTargetCount; i++)
            {
                drv = dvTargetSet[i];
                strTargetFieldName = drv["TargetFieldName"].ToString().Trim();
                strDataType = drv["DataType"].ToString().Trim();
                dtRefSet.Columns.Add(strTargetFieldName, Type.GetType(strDataType));
            }

            //读取引用目标窗体中的数据
            DataTable dtTargetBill = (DataTable)e.EntityRead;
            // When the referenced table is null, no rows are added, but the empty table is still
            // imported further down.
            if (dtTargetBill != null)
            {
                int iPageCount = dtTargetBill.Rows.Count;
                for (i = 0; i < iPageCount; i++)
                {
                    //源数据行
                    DataRow drSource = dtTargetBill.Rows[i];
                    DataRow drNew = dtRefSet.NewRow();

                    iTargetCount = dvTargetSet.Count;
                    for (j = 0; j < iTargetCount; j++)
                    {
                        drv = dvTargetSet[j];
                        strSourceFieldName = drv["SourceFieldName"].ToString().Trim();
                        strTargetFieldName = drv["TargetFieldName"].ToString().Trim();

                        // A source wrapped in braces is an expression. For example, `{'ABC'}` is
                        // stripped to `'ABC'` and evaluated by `WinFunction.eur`. If that yields
                        // null, a quoted text gives `ABC`, and anything else is parsed as a
                        // decimal, so `{5}` gives 5 and non-numeric text throws.
                        if (strSourceFieldName.StartsWith("{"))
                        {
                            //表达式
                            strSourceFieldName = strSourceFieldName.Substring(1, strSourceFieldName.Length - 2);
                            object objValue = null;
                            WinFunction.eur(strSourceFieldName, ref objValue);
                            if (objValue != null)
                                drNew[strTargetFieldName] = objValue;
                            else if (strSourceFieldName.StartsWith("'"))
                                drNew[strTargetFieldName] = strSourceFieldName.Substring(1, strSourceFieldName.Length - 2);
                            else
                                drNew[strTargetFieldName] = Convert.ToDecimal(strSourceFieldName);
                        }
                        else if (strSourceFieldName == "")
                        {
                            // An empty source name gives the target column no value (`DBNull`).
                            drNew[strTargetFieldName] = DBNull.Value;
                        }
                        else
                        {
                            // A plain source name copies the same-named column of the referenced
                            // row and throws if that column is absent.
                            drNew[strTargetFieldName] = drSource[strSourceFieldName];
                        }
                    }
                    dtRefSet.Rows.Add(drNew);
                }
            }

            int iDetailIndex = e.DetailIndex;
            // An index beyond the child list leaves the adapter null, which skips the import.
            if (PresentationChildren.Count > iDetailIndex)
                iAdapterResult = (IAdapterResult)this.PresentationChildren[iDetailIndex].ControlLinkItem;
            if (iAdapterResult != null)
            {
                //引用后保留原明细数据
                string strRefKeepOldDetail = "";
                // The value "1" or "true" (in any letter case) keeps the existing detail rows and
                // appends the new ones. Any other value deletes the existing rows first.
                AppConfig.Settings.GetConfigValue("TSBillRefKeepOldDetail", ref strRefKeepOldDetail);
                bool bRefKeepOldDetail = strRefKeepOldDetail == "1" || strRefKeepOldDetail.ToLower() == "true";
                //如果不保留
                if (!bRefKeepOldDetail)
                {
                    //将原明细数据先清除
                    iAdapterResult.DeleteAllRows();
                }
                iAdapterResult.ImportMultiInputData(dtRefSet);
            }

            //将主表数据写入当前窗体
            foreach (DataColumn dc in e.MainRow.Table.Columns)
            {
                // Every column of the returned main row is written to the editor of the same name.
                // `RefreshValue` is called only on editors that implement `ITSEditor`.
                _AdapterField.SetEditorValue(dc.ColumnName, e.MainRow[dc]);
                iTSEditor = (ITSEditor)_AdapterField.GetEditor(dc.ColumnName);
                if (iTSEditor != null)
                {
                    iTSEditor.RefreshValue();
                }
            }

            //置为只读
            dvMainSet.RowFilter = "ReturnTargetSetReadOnly<>0";
            iTargetCount = dvMainSet.Count;
            for (i = 0; i < iTargetCount; i++)
            {
                strTargetFieldName = dvMainSet[i]["TargetFieldName"].ToString().Trim();
                _AdapterField.SetEditorReadOnly(strTargetFieldName, true);
            }

            // The adapter is looked up again because formulas run only when a detail adapter
            // exists. Without one, the method ends here, after the main fields are set.
            if (PresentationChildren.Count <= iDetailIndex)
                return;
            iAdapterResult = (IAdapterResult)this.PresentationChildren[iDetailIndex].ControlLinkItem;
            if (iAdapterResult == null)
                return;

            //执行公式
            iTargetCount = dvTargetSet.Count;
            for (i = 0; i < iTargetCount; i++)
            {
                drv = dvTargetSet[i];
                strTargetFieldName = drv["TargetFieldName"].ToString().Trim();
                // `FireExpressionCopmute` must convert to a boolean. A `DBNull` value here throws
                // instead of being treated as false.
                if (Convert.ToBoolean(drv["FireExpressionCopmute"]))
                {
                    iAdapterResult.CalColumnExpressionAllRows(strTargetFieldName);
                }
            }
        }

        /// <summary>
        /// 表现层中的引用目标窗体的参数需求
        /// 在该事件当中，用户可对引用目标窗体需要的参数进行设置
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnRefTargetPageParmsNeed(BillGenTargetParmNeedArgs e)
        {
            // The plugin is optional. Without one, the arguments are left as received.
            if (_Plugin != null)
            {
                _Plugin.OnTargetParmsNeed(e);
            }
        }

        /// <summary>
        /// 表现层中的引用目标窗体的配置
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnRefTargetPageConfig(UIRefPageReturnArgs e)
        {

        }

        /// <summary>
        /// 表现层中的引用目标窗体时，是否需要插入明细的判断
        /// 在该事件当中，用户可根据自己需求，返回
        /// 判断是否可以参入目标窗体
        /// </summary>
        /// <param name="drDetail"></param>
        /// <param name="bCanAdd"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnRefTargetPageGetDetail(DataRow drDetail, out bool bCanAdd)
        {
            // By default every detail row is accepted. Overrides decide per row by setting
            // `bCanAdd`.
            bCanAdd = true;
        }
        #endregion
    }
}

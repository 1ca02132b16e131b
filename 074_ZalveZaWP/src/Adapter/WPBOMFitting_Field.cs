/*
 * Field panel adapter for fittings that keeps a linked CtlFittingChose in step with the hot-side
 * and cold-side ticket-number fields. When field values are read from or written to the client
 * data, it checks each side's status column. An IntNull value clears that side's editor suffix and
 * left image. Any other value copies the suffix from the DatabaseStruct suffix, shows an image and
 * stores the integer on the chooser's HotSide or ColdSide. When a prompt search object is created,
 * the search gets its extra data according to the chooser's mode. FittingChose must be set before
 * fields are read or set, because both overrides write to the chooser.
 */
using System;
using System.Data;
using System.Linq;
using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using CYSAREX.DataOpt.BusinessData.Proxy;
using ZalveZa.StyleResource;
using ZalveZa.WP.Controls.WPNewFitting;
using ZalveZa.WP.Controls.DoorAlgorithmConst;
using ZalveZa.Controls;
using CYSAREX.Data;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 配件
    /// </summary>
    public partial class WPBOMFitting_Field : AdapterFieldPanel
    {
        /// <summary>
        /// Assigned only through FittingChose; read by the prompt handler and by both field-value
        /// overrides.
        /// </summary>
        private CtlFittingChose _FittingChose = null;

        /// <summary>
        /// Write-only: the panel receives the chooser but exposes no getter.
        /// </summary>
        public CtlFittingChose FittingChose
        {
            set { this._FittingChose = value; }
        }

        #region 绘制完成时事件处理

        /// <summary>
        /// 绘制编辑器事件处理
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
        }

        #endregion 绘制完成时事件处理

        #region 配件多条件查询

        private void ShowData_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
        }

        private void ShowData_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            // Does nothing unless the event, its search object and the chooser are all present.
            if (e != null && e.PromptPalyingSearch != null && this._FittingChose != null)
            {
                // This business object serves the 修改 branch and supplies the sensitive-row table
                // at the end.
                var BizObject = this._FittingChose.GetUseBizObject();
                // In 新增 mode the search receives the data set held by
                // GetPromptFlashExistBizClientDataSet. When the business object is non-null, the
                // sensitive-row assignment after the mode branches replaces it.
                if (this._FittingChose.FittingMode == enWPFittingMode.新增)
                {
                    (e.PromptPalyingSearch as AdapterPalyingSearch).ReceiveOtherPalyingDataViewTable = this.GetPromptFlashExistBizClientDataSet();
                }
                else if (this._FittingChose.FittingMode == enWPFittingMode.修改)
                {
                    BizObject.HasTruncateDataTable = false;//这里没有主键,不能用默认的删除方式
                    // The clone is stored before the hot-side and cold-side fields are attached in
                    // the next two lines. It is taken with HasTruncateDataTable already turned
                    // off.
                    this.SetPromptFlashExistBizClientDataSet(BizObject.Clone() as IBizClientDataSet);
                    // Both ticket-number fields are attached to the business object, hot side
                    // first, then cold side.
                    BizObject.AddedOtherBizObject(this.WPUsedFitting_HotSideTickNo);
                    BizObject.AddedOtherBizObject(this.WPUsedFitting_ColdSideTickNo);
                }
                //敏感行,添加配件可用值
                if (BizObject != null)
                {
                    (e.PromptPalyingSearch as AdapterPalyingSearch).ReceiveOtherPalyingDataViewTable = BizObject.GetTableByTableName("WPUsedFitting_SensitiveRow");
                }
            }
        }

        #endregion 配件多条件查询

        #region 条件时编号左边添加小正方形,编辑后清除,再次编辑时重新添加

        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            // The base read runs first. Both sides are then reset to null, so a side keeps a value
            // only if its status column is present and not IntNull.
            base.OnReadFieldsValue(e);
            //冷热源侧
            this._FittingChose.HotSide = null;
            this._FittingChose.ColdSide = null;
            // Only client-suffix reads that have a result view update the editors; any other read
            // leaves both sides null.
            if (e.Suffix == enDataValueNameSuffix.Client && e.ResultDataView != null)
            {
                // Each status value is taken from the first row of this table.
                DataTable dtResult = e.ResultDataView.Table;

                // The field's editor is expected as its first child control, and it must be an
                // AspNetTextEdit, or the hot side is skipped.
                if (this.WPUsedFitting_HotSideTickNo != null && this.WPUsedFitting_HotSideTickNo.Controls.Count > 0 && this.WPUsedFitting_HotSideTickNo.Controls[0] is AspNetTextEdit)
                {
                    AspNetTextEdit aspTextBox = this.WPUsedFitting_HotSideTickNo.Controls[0] as AspNetTextEdit;
                    if (aspTextBox.Suffixes != null)
                    {
                        // If the column is missing, the editor is left as it is and HotSide stays
                        // null.
                        if (dtResult.Columns.Contains("热源侧使用状态"))
                        {
                            // Worked case: a status equal to IntNull clears the suffix and image
                            // and leaves HotSide null; a status of 2 copies the DatabaseStruct
                            // suffix, sets the image and gives HotSide = 2.
                            if (AdapterFieldHelper.IntNull.Equals(dtResult.Rows[0]["热源侧使用状态"]))
                            {
                                //清除掉数字和编号
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).ValueSuffixAppend = null;
                                // Both the suffix and the image are cleared before the refresh, so
                                // the refresh draws neither.
                                aspTextBox.CtlTextLeft.SuffixsOperationImageProvider = null;
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).RefreshDataValueNameSuffix();
                            }
                            else
                            {
                                //添加掉数字和编号
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).ValueSuffixAppend = aspTextBox.Suffixes.Item(enDataValueNameSuffix.DatabaseStruct).ValueSuffixAppend;
                                // The image provider is set alongside the suffix, so the marker
                                // appears together with the copied suffix.
                                aspTextBox.CtlTextLeft.SuffixsOperationImageProvider = FormStyleResource.ResultsNoTicketImageProvider;
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).RefreshDataValueNameSuffix();
                                // Only this branch sets HotSide, so the chooser sees a value only
                                // when the status is not IntNull.
                                this._FittingChose.HotSide = AuxIntValueConvert.ToInt(dtResult.Rows[0]["热源侧使用状态"]);
                            }
                        }
                    }
                }
                // The cold side follows the same steps with the 冷源侧使用状态 column and ColdSide.
                if (this.WPUsedFitting_ColdSideTickNo != null && this.WPUsedFitting_ColdSideTickNo.Controls.Count > 0 && this.WPUsedFitting_ColdSideTickNo.Controls[0] is AspNetTextEdit)
                {
                    AspNetTextEdit aspTextBox = this.WPUsedFitting_ColdSideTickNo.Controls[0] as AspNetTextEdit;
                    if (aspTextBox.Suffixes != null)
                    {
                        if (dtResult.Columns.Contains("冷源侧使用状态"))
                        {
                            if (AdapterFieldHelper.IntNull.Equals(dtResult.Rows[0]["冷源侧使用状态"]))
                            {
                                //清除掉数字和编号
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).ValueSuffixAppend = null;
                                aspTextBox.CtlTextLeft.SuffixsOperationImageProvider = null;
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).RefreshDataValueNameSuffix();
                            }
                            else
                            {
                                //添加掉数字和编号
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).ValueSuffixAppend = aspTextBox.Suffixes.Item(enDataValueNameSuffix.DatabaseStruct).ValueSuffixAppend;
                                aspTextBox.CtlTextLeft.SuffixsOperationImageProvider = FormStyleResource.ResultsNoTicketImageProvider;
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).RefreshDataValueNameSuffix();
                                // Only this branch sets ColdSide; an IntNull status leaves it null
                                // from the reset above.
                                this._FittingChose.ColdSide = AuxIntValueConvert.ToInt(dtResult.Rows[0]["冷源侧使用状态"]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is the same logic as the read override, but the status comes from the row being
        /// written. The chooser and editors are updated before the base write runs.
        /// </summary>
        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            //冷热源侧
            this._FittingChose.HotSide = null;
            this._FittingChose.ColdSide = null;
            // It needs the client suffix, a target view and the new row; otherwise both sides stay
            // null.
            if (e.Suffix == enDataValueNameSuffix.Client && e.SetDataView != null && e.NewRow != null)
            {
                if (this.WPUsedFitting_HotSideTickNo != null && this.WPUsedFitting_HotSideTickNo.Controls.Count > 0 && this.WPUsedFitting_HotSideTickNo.Controls[0] is AspNetTextEdit)
                {
                    AspNetTextEdit aspTextBox = this.WPUsedFitting_HotSideTickNo.Controls[0] as AspNetTextEdit;
                    if (aspTextBox.Suffixes != null)
                    {
                        // The status column is looked up on the new row's own table, not on the
                        // target view.
                        if (e.NewRow.Table.Columns.Contains("热源侧使用状态"))
                        {
                            if (AdapterFieldHelper.IntNull.Equals(e.NewRow["热源侧使用状态"]))
                            {
                                //清除掉数字和编号
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).ValueSuffixAppend = null;
                                aspTextBox.CtlTextLeft.SuffixsOperationImageProvider = null;
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).RefreshDataValueNameSuffix();
                            }
                            else
                            {
                                //添加掉数字和编号
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).ValueSuffixAppend = aspTextBox.Suffixes.Item(enDataValueNameSuffix.DatabaseStruct).ValueSuffixAppend;
                                aspTextBox.CtlTextLeft.SuffixsOperationImageProvider = FormStyleResource.ResultsNoTicketImageProvider;
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).RefreshDataValueNameSuffix();
                                this._FittingChose.HotSide = AuxIntValueConvert.ToInt(e.NewRow["热源侧使用状态"]);
                            }
                        }
                    }
                }
                // The cold side follows the same steps as the hot side, using 冷源侧使用状态 and
                // ColdSide.
                if (this.WPUsedFitting_ColdSideTickNo != null && this.WPUsedFitting_ColdSideTickNo.Controls.Count > 0 && this.WPUsedFitting_ColdSideTickNo.Controls[0] is AspNetTextEdit)
                {
                    AspNetTextEdit aspTextBox = this.WPUsedFitting_ColdSideTickNo.Controls[0] as AspNetTextEdit;
                    if (aspTextBox.Suffixes != null)
                    {
                        if (e.NewRow.Table.Columns.Contains("冷源侧使用状态"))
                        {
                            if (AdapterFieldHelper.IntNull.Equals(e.NewRow["冷源侧使用状态"]))
                            {
                                //清除掉数字和编号
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).ValueSuffixAppend = null;
                                aspTextBox.CtlTextLeft.SuffixsOperationImageProvider = null;
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).RefreshDataValueNameSuffix();
                            }
                            else
                            {
                                //添加掉数字和编号
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).ValueSuffixAppend = aspTextBox.Suffixes.Item(enDataValueNameSuffix.DatabaseStruct).ValueSuffixAppend;
                                aspTextBox.CtlTextLeft.SuffixsOperationImageProvider = FormStyleResource.ResultsNoTicketImageProvider;
                                aspTextBox.Suffixes.Item(enDataValueNameSuffix.Client).RefreshDataValueNameSuffix();
                                this._FittingChose.ColdSide = AuxIntValueConvert.ToInt(e.NewRow["冷源侧使用状态"]);
                            }
                        }
                    }
                }
            }
            // The base write is called last, after both editors and chooser sides are updated.
            base.OnSetFieldsValue(e);
        }

        #endregion 条件时编号左边添加小正方形,编辑后清除,再次编辑时重新添加

        /// <summary>
        /// 配件
        /// </summary>
        internal DataView GetPromptData(long inWPUsedFitting_SerialNo)
        {
            return null;
        }
    }
}

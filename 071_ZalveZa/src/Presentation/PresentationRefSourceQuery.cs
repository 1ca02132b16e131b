/*
 * A query page for choosing rows from a source bill. Before each query it adds conditions to the
 * grid criteria, built from the page parameters. When "btnSelect" is pressed, it collects the
 * selected rows and checks that the exclusive source fields agree across them. It then maps the
 * relation's fields into a single return row, raises the prompt-return event with that row and the
 * detail rows, and closes the page. SourceRelations, or SetRelationSrcHeaderData, must be set
 * before a selection, because BuildReturnDataRow reads that view and overwrites its RowFilter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using ZalveZa.IAdapter;
using ZalveZa.UIControl;
using ZalveZa.Helper;

namespace ZalveZa.Presentation
{
    public class PresentationRefSourceQuery : PresentationQuery
    {
        /// <summary>
        /// Backing field shared by SourceRelations and SetRelationSrcHeaderData. After a selection,
        /// BuildReturnDataRow leaves its RowFilter as "IsReturnToTarget&lt;&gt;0".
        /// </summary>
        private DataView dvRelationSrcHeaderData = null;

        /// <summary>The bill relation's source fields (SourceFieldName, SourceFieldCaption, IsExclusive) the caller sets.</summary>
        public DataView SourceRelations
        {
            get { return dvRelationSrcHeaderData; }
            set { dvRelationSrcHeaderData = value; }
        }

        public PresentationRefSourceQuery(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Appends the page-parameter conditions to the grid criteria, joined with "and", and hands
        /// the paging values through unchanged. For example, grid "A=1" with _SourceBillFilter
        /// "B&gt;2" becomes "A=1 and  ( B&gt;2 ) ".
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            String strFieldsCriteria = e.FieldsCriteria;
            String strWhere = e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            String sSourceBillFilter = "";
            if (PageParms.ContainsKey("_SourceBillFilter"))
                sSourceBillFilter = ((String)PageParms["_SourceBillFilter"]).TrimEnd(null);

            if (sSourceBillFilter != "")
            {
                if (strWhere != "")
                    strWhere += " and ";

                strWhere += " ( " + sSourceBillFilter + " ) ";
            }

            String sFieldName = "";
            if (PageParms.ContainsKey("_FiltSourceFields"))
                sFieldName = ((String)PageParms["_FiltSourceFields"]).TrimEnd(null);

            if (sFieldName != "")
            {
                // _FiltSourceFields is a comma-separated list of parameter names. A name that is
                // absent from the page parameters, or whose value is empty, adds no condition.
                String[] arrField = sFieldName.Split(',');
                int iLength = arrField.Length;

                for (int i = 0; i < iLength; i++)
                {
                    String sTmp = arrField[i].Trim();
                    if (PageParms.ContainsKey(sTmp))
                    {
                        String sValue = PageParms[sTmp];
                        if (sValue != "")
                        {
                            if (strWhere != "")
                                strWhere += " and ";

                            // Only BillDate is quoted, with single quotes doubled, so a value of
                            // O'K becomes 'O''K'. Every other value is inserted as written.
                            if (sTmp == "BillDate")
                            {
                                strWhere += " ( " + sTmp + "='" + sValue.Replace("'", "''") + "' ) ";
                            }
                            else
                            {
                                strWhere += " ( " + sTmp + "=" + sValue + " ) ";
                            }
                        }
                    }
                }
            }

            base.OnPerformQuery(
                new PerformQueryEventArgs(
                    strFieldsCriteria,
                    strWhere,
                    toPageIndex,
                    toFirstPage,
                    toLastPage)
            );
        }
        public void SetRelationSrcHeaderData(DataView dvRelationSrcHeader)
        {
            dvRelationSrcHeaderData = dvRelationSrcHeader;
        }

        /// <summary>
        /// The base runs for every action; the selection handling below runs only for "btnSelect".
        /// </summary>
        protected override void CustomAction(String strAction)
        {
            base.CustomAction(strAction);

            if (strAction != "btnSelect")
                return;

            IAdapterResult ResultSet = this.AdapterResult;
            List<DataRow> lstSelected;
            DataTable dtSourceSelectedData;
            bool hasRowType;
            int iSelectedCount;
            PromptReturnArgs oArgs;

            if (ResultSet == null)
                return;
            lstSelected = ResultSet.ReadSelectedLine();

            // The hook receives the raw selection, even when it is empty and before any "9999"
            // rows are removed.
            OnRefSelectResult(lstSelected);

            if (lstSelected.Count == 0)
                return;

            // Clone copies only the schema; the loop below then imports the rows that are kept.
            dtSourceSelectedData = ((DataTable)lstSelected[0].Table).Clone();
            hasRowType = dtSourceSelectedData.Columns.Contains("_RowType");

            iSelectedCount = lstSelected.Count;

            for (int j = 0; j < iSelectedCount; j++)
            {
                // Rows whose _RowType is "9999" are left out of the returned detail data.
                if (hasRowType && lstSelected[j]["_RowType"].ToString().Equals("9999"))
                {
                    continue;
                }
                dtSourceSelectedData.ImportRow(lstSelected[j]);
            }

            // Throws when every selected row was filtered out.
            if (dtSourceSelectedData == null || dtSourceSelectedData.Rows.Count <= 0)
            {
                throw new Exception("没有选择需要添加的明细行。");
            }

            oArgs = new PromptReturnArgs(BuildReturnDataRow(dtSourceSelectedData), dtSourceSelectedData);

            OnUIPromptReturn(oArgs);
            // The return event is raised before the page closes.
            CloseUIPage();
        }


        /// <summary>
        /// Empty override point; the base does nothing with the selection.
        /// </summary>
        protected virtual void OnRefSelectResult(List<DataRow> lstSelected)
        {
        }

        /// <summary>
        /// Builds a one-row table in two passes over the relation view. First, each exclusive field
        /// must have one value across the kept rows; otherwise the exception names its caption.
        /// Second, each field marked IsReturnToTarget becomes a column named TargetFieldName, with
        /// the type from DataType.
        /// </summary>
        private DataRow BuildReturnDataRow(DataTable dtSourceData)
        {
            DataTable dtReturn = new DataTable();
            DataRow nRw = dtReturn.NewRow();
            dtReturn.Rows.Add(nRw);

            bool haveGroup = dtSourceData.Columns.Contains("_RowType");

            DataView dv = new DataView(dtSourceData);
            try
            {
                dvRelationSrcHeaderData.RowFilter = "IsExclusive<>0";
                int iExclusiveCount = dvRelationSrcHeaderData.Count;

                for (int i = 0; i < iExclusiveCount; i++)
                {
                    String sourceFieldName = dvRelationSrcHeaderData[i]["SourceFieldName"].ToString().TrimEnd(null);
                    string sBillCaption = dvRelationSrcHeaderData[i]["SourceFieldCaption"].ToString().TrimEnd(null);

                    dv.Sort = sourceFieldName;

                    String sLastValue = "";
                    int iResultRowCount = dtSourceData.Rows.Count;

                    for (int j = 0; j < iResultRowCount; j++)
                    {
                        String sValue = dtSourceData.Rows[j][sourceFieldName].ToString().TrimEnd(null);

                        if (haveGroup && dtSourceData.Rows[j]["_RowType"].ToString().Trim() == "9999")
                        {
                            continue;
                        }

                        // Example: trimmed values "A", "A", "B" pass the first two rows and throw
                        // at "B".
                        if (sLastValue != "" && sLastValue != sValue)
                        {
                            throw new Exception(
                                string.Format(FoundationTypeResource.StrPSaltorCaptionErrorFormat, sBillCaption)
                                );
                        }
                        sLastValue = sValue;
                    }
                }

                dvRelationSrcHeaderData.RowFilter = "IsReturnToTarget<>0";
                int iReturnToTarget = dvRelationSrcHeaderData.Count;

                for (int i = 0; i < iReturnToTarget; i++)
                {
                    String fieldValue = dvRelationSrcHeaderData[i]["SourceFieldName"].ToString().TrimEnd(null);
                    String sDestFieldName = dvRelationSrcHeaderData[i]["TargetFieldName"].ToString().TrimEnd(null);
                    String sDataType = dvRelationSrcHeaderData[i]["DataType"].ToString().TrimEnd(null);

                    dtReturn.Columns.Add(sDestFieldName, CYSAREX.Data.Contants.DbType.GetSystemType(sDataType));

                    if (dtSourceData.Columns.Contains(fieldValue))
                    {
                        // The value comes from row 0, which is the first kept row, since "9999"
                        // rows were never imported.
                        nRw[sDestFieldName] = dtSourceData.Rows[0][fieldValue];
                    }
                    else if (fieldValue.StartsWith("{"))
                    {
                        // A "{...}" source strips its outer characters and evaluates what is left.
                        // If that yields null, a quoted text becomes the string between its
                        // quotes, so "{'X'}" gives X; anything else is parsed as a decimal, so
                        // "{5}" gives 5.
                        fieldValue = fieldValue.Substring(1, fieldValue.Length - 2);

                        object oFieldValue = null;
                        WinFunction.GetExpressionValue(fieldValue, ref oFieldValue);

                        if (oFieldValue != null)
                        {
                            nRw[sDestFieldName] = oFieldValue;
                        }
                        else if (fieldValue.StartsWith("'"))
                        {
                            fieldValue = fieldValue.Substring(1, fieldValue.Length - 2);
                            nRw[sDestFieldName] = fieldValue;
                        }
                        else
                        {
                            nRw[sDestFieldName] = Convert.ToDecimal(fieldValue);
                        }
                    }
                }
            }
            finally
            {
                // Disposes the sorted view whether the checks pass or throw.
                if (dv != null)
                    dv.Dispose();
            }
            return nRw;
        }

    }
}

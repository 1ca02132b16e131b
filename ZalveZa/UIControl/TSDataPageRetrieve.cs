// The scroll-paging retriever of a query page (071 PresentationQuery, mode "scroll bar paging"): it keeps the
// rows loaded so far and asks its owner, through the callbacks the owner sets, for the table's structure, the
// first page, further pages, all rows, more fields of the selected rows and a column's reference data.
// Written from its callers; the retrieve arguments are the owner's own object, handed back as each event's Tag.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace ZalveZa.UIControl
{
    public partial class TSDataPageRetrieve
    {
        private int m_RowsPerPage;
        private readonly string[] m_KeyFields;
        private object m_RetrieveArgs;
        private DataTable m_SourceTable;
        private DataTable m_FooterTable;
        private enPageStatus m_PageStatus = enPageStatus.NoPage;
        private int m_PageSeq;

        public TSGetDataEventHandler GetData;
        public TSGetOverviewDataEventHandler GetByOverview;
        public TSGetPageDataEventHandler GetPageData;
        public TSGetDataEventHandler GetTotalData;
        public TSGetDataMoreFieldsEventHandler GetPageDataWithMoreFields;
        public TSGetColumnDataEventHandler GetColumn;

        public TSDataPageRetrieve(int rowsPerPage, string[] keyFields)
        {
            m_RowsPerPage = rowsPerPage;
            m_KeyFields = keyFields ?? new string[0];
        }

        /// <summary>The arguments of the last Retrieve; null before the first.</summary>
        public object RetrieveArgs { get { return m_RetrieveArgs; } }

        public object CreateIDataRetrieveArgs()
        {
            return m_RetrieveArgs;
        }

        /// <summary>Set with the footer rows; the owner aggregates every later load when it is on.</summary>
        public bool ShowAggregateRow { get; set; }

        /// <summary>
        /// Starts a new retrieve: the table's structure (GetData), the first page's rows (GetByOverview) and their data (GetPageData). Later pages
        /// come through SetTimePageSeq. Returns the loaded rows, or null when the owner gave none.
        /// </summary>
        public DataTable Retrieve(object retrieveArgs)
        {
            m_RetrieveArgs = retrieveArgs;
            m_SourceTable = null;
            m_PageSeq = 0;
            m_PageStatus = enPageStatus.NoPage;

            DataTable schema = null;
            if (GetData != null)
            {
                TSGetDataEventArgs schemaArgs = new TSGetDataEventArgs(retrieveArgs);
                GetData(this, schemaArgs);
                schema = schemaArgs.ReturnTable;
            }
            DataTable first = null;
            if (GetByOverview != null)
            {
                TSGetOverviewDataEventArgs overviewArgs = new TSGetOverviewDataEventArgs(retrieveArgs);
                overviewArgs.SchemaDataTable = schema;
                GetByOverview(this, overviewArgs);
                first = overviewArgs.ReturnTable;
            }
            // The overview names the rows; the rows shown are read as a page (GetPageData, by their keys) into the
            // structure's table, as every later page is, so the owner's page handler sees them too.
            if (first != null && first.Rows.Count > 0 && schema != null && GetPageData != null)
            {
                TSGetPageDataEventArgs pageArgs = new TSGetPageDataEventArgs(KeyCriteria(new List<DataRow>(first.Select())), first.Rows.Count, retrieveArgs);
                GetPageData(this, pageArgs);
                if (pageArgs.PageTable != null)
                {
                    first = schema.Clone();
                    first.Merge(pageArgs.PageTable, false, MissingSchemaAction.Ignore);
                }
            }
            m_SourceTable = first ?? (schema == null ? null : schema.Clone());
            if (m_SourceTable != null)
            {
                m_PageSeq = 1;
                SetStatusByLoaded(first == null ? 0 : first.Rows.Count);
            }
            return m_SourceTable;
        }

        public enPageStatus GetTimePageStatus()
        {
            return m_PageStatus;
        }

        /// <summary>Loads the pages after the ones loaded so far, up to pageSeq, while more rows remain.</summary>
        public void SetTimePageSeq(int pageSeq)
        {
            while (m_SourceTable != null && m_PageStatus == enPageStatus.disPageRetrieve && m_PageSeq < pageSeq && GetPageData != null)
            {
                TSGetPageDataEventArgs pageArgs = new TSGetPageDataEventArgs("", m_RowsPerPage, m_RetrieveArgs);
                pageArgs.PageIndex = m_PageSeq + 1;
                GetPageData(this, pageArgs);
                m_PageSeq++;
                int count = pageArgs.PageTable == null ? 0 : pageArgs.PageTable.Rows.Count;
                if (count > 0)
                {
                    m_SourceTable.Merge(pageArgs.PageTable, false, MissingSchemaAction.Ignore);
                }
                SetStatusByLoaded(count);
            }
        }

        public void SetTimePageRetrieveRange(int rowsOfPage, int pageSeq)
        {
            if (rowsOfPage > 0)
            {
                m_RowsPerPage = rowsOfPage;
            }
            SetTimePageSeq(pageSeq);
        }

        /// <summary>Replaces the loaded rows by every row of the query (GetTotalData).</summary>
        public void RetrieveAllData(List<string> reportNeedFields)
        {
            if (m_SourceTable == null || GetTotalData == null)
            {
                return;
            }
            TSGetDataEventArgs allArgs = new TSGetDataEventArgs(m_RetrieveArgs);
            GetTotalData(this, allArgs);
            if (allArgs.ReturnTable != null)
            {
                m_SourceTable.Clear();
                m_SourceTable.Merge(allArgs.ReturnTable, false, MissingSchemaAction.Add);
                m_PageStatus = enPageStatus.All;
            }
        }

        /// <summary>
        /// Fetches the given fields for the loaded rows whose selectColumn is checked (GetPageDataWithMoreFields)
        /// and writes them into those rows, matched by the key fields.
        /// </summary>
        public void RetrieveSelectedData(string selectColumn, List<string> reportNeedFields)
        {
            if (m_SourceTable == null || GetPageDataWithMoreFields == null || !m_SourceTable.Columns.Contains(selectColumn))
            {
                return;
            }
            List<DataRow> selected = new List<DataRow>();
            foreach (DataRow row in m_SourceTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row[selectColumn] != DBNull.Value && Convert.ToBoolean(row[selectColumn]))
                {
                    selected.Add(row);
                }
            }
            if (selected.Count == 0)
            {
                return;
            }
            string fields = reportNeedFields == null ? "" : string.Join(",", reportNeedFields.ToArray());
            TSGetDataMoreFieldsEventArgs moreArgs = new TSGetDataMoreFieldsEventArgs(m_RetrieveArgs, KeyCriteria(selected), fields);
            GetPageDataWithMoreFields(this, moreArgs);
            if (moreArgs.ReturnTable == null)
            {
                return;
            }
            foreach (DataColumn col in moreArgs.ReturnTable.Columns)
            {
                if (!m_SourceTable.Columns.Contains(col.ColumnName))
                {
                    m_SourceTable.Columns.Add(col.ColumnName, col.DataType);
                }
            }
            foreach (DataRow target in selected)
            {
                foreach (DataRow source in moreArgs.ReturnTable.Rows)
                {
                    if (SameKey(target, source))
                    {
                        foreach (DataColumn col in moreArgs.ReturnTable.Columns)
                        {
                            target[col.ColumnName] = source[col];
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// columnValues gets the criteria naming the loaded rows. With isCallTime the owner is asked (GetColumn) for
        /// the reference data of column propName; needRefFormat is set while that fetch is still running.
        /// </summary>
        public DataTable RetrieveColumnData(string propName, bool isCallTime, ref string columnValues, ref bool needRefFormat)
        {
            columnValues = GetColumnCriteria();
            if (!isCallTime || string.IsNullOrEmpty(propName) || GetColumn == null)
            {
                return null;
            }
            TSGetColumnDataEventArgs columnArgs = new TSGetColumnDataEventArgs(columnValues, propName, m_RetrieveArgs);
            GetColumn(this, columnArgs);
            needRefFormat = columnArgs.IsRunning;
            return columnArgs.ColumnTable;
        }

        public void SetfooterInfos(DataTable footerTable, bool showAggregateRow)
        {
            m_FooterTable = footerTable;
            ShowAggregateRow = showAggregateRow;
        }

        /// <summary>Takes table as the loaded rows; allLoaded marks that no further page remains.</summary>
        public void UpdateSourceTable(DataTable table, bool allLoaded)
        {
            m_SourceTable = table;
            if (table == null)
            {
                m_PageStatus = enPageStatus.NoPage;
            }
            else if (allLoaded)
            {
                m_PageStatus = enPageStatus.All;
            }
        }

        private void SetStatusByLoaded(int lastCount)
        {
            m_PageStatus = (m_RowsPerPage > 0 && lastCount >= m_RowsPerPage) ? enPageStatus.disPageRetrieve : enPageStatus.All;
        }

        private string GetColumnCriteria()
        {
            if (m_SourceTable == null)
            {
                return "";
            }
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in m_SourceTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted) rows.Add(row);
            }
            return KeyCriteria(rows);
        }

        /// <summary>The rows named by their key fields: (K1='a' and K2='b') or ..., quotes doubled.</summary>
        private string KeyCriteria(List<DataRow> rows)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in rows)
            {
                StringBuilder one = new StringBuilder();
                foreach (string key in m_KeyFields)
                {
                    if (!row.Table.Columns.Contains(key)) continue;
                    if (one.Length > 0) one.Append(" and ");
                    one.Append(key).Append("='").Append(Convert.ToString(row[key]).Replace("'", "''")).Append("'");
                }
                if (one.Length == 0) continue;
                if (sb.Length > 0) sb.Append(" or ");
                sb.Append('(').Append(one).Append(')');
            }
            return sb.ToString();
        }

        private bool SameKey(DataRow a, DataRow b)
        {
            bool any = false;
            foreach (string key in m_KeyFields)
            {
                if (!a.Table.Columns.Contains(key) || !b.Table.Columns.Contains(key)) continue;
                if (Convert.ToString(a[key]) != Convert.ToString(b[key])) return false;
                any = true;
            }
            return any;
        }
    }
}

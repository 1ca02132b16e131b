/*
 * Bundles a list of DataRow objects with an action string; the list instance itself is kept, so
 * rows added or removed later by either side show through lstSelectedLine.
 */
using System.Data;
using System.Collections.Generic;

namespace ZalveZa.Presentation
{
    public class SAGetRowsArgs
    {
        List<DataRow> _lstSelectedLine;
        private string _strAction;

        public SAGetRowsArgs(List<DataRow> lstRows, string _strAction)
        {
            _lstSelectedLine = lstRows;
            this._strAction = _strAction;
        }

        public List<DataRow> lstSelectedLine
        {
            get
            {
                return this._lstSelectedLine;
            }
        }

        public string strAction
        {
            get
            {
                return this._strAction;
            }
        }
    }
}

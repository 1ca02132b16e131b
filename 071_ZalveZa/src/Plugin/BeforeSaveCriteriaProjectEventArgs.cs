/*
 * Hands a handler two DataTables: the selection temp data and the summary data to save. The
 * references are fixed at construction, but rows and columns can still be edited through them.
 */
using System.Data;

namespace ZalveZa.Plugin
{
    public class BeforeSaveCriteriaProjectEventArgs
    {
        private DataTable fSPINData;
        private DataTable fSubmitData;

        public DataTable SPINData //存储选择方案的临时表的数据,存储此临时表数据, 最后再和方案汇总表中的数据合并
        {
            get
            {
                return fSPINData;
            }
        }

        public DataTable SubmitData //要存储的方案汇总表的数据
        {
            get
            {
                return fSubmitData;
            }
        }

        public BeforeSaveCriteriaProjectEventArgs(DataTable dtSPIN, DataTable dtSubmit)
        {
            fSPINData = dtSPIN;
            fSubmitData = dtSubmit;
        }
    }
}

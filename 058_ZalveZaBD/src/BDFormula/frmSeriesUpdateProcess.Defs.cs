/*
 * Holds the state one import run shares between its constructor, the background worker and the UI
 * timer: the caller's inputs, the lookup row returned by the common import step, and the progress
 * count and status text that the worker writes and the timer shows.
 */
using System.Collections.Generic;
using System.Data;
using ZalveZa.UIBase;

namespace ZalveZa.BD.BDFormula
{
    public partial class frmSeriesUpdateProcess : UIPageBase
    {
        public bool mbIsFinish = false;
        private DataTable mdtUpdateInfo = null;
        private List<string> mLstNCodeItemIDs;
        private List<string> mLstFactorySeriesIDs;
        private Dictionary<string, string> mDicFactorySeriesID = new Dictionary<string, string>();
        private DataSet mdsSingleBOMDoor;
        private DataSet mdsAllBOMInfo;
        private DataSet mdsBDNCode;
        private string mstrALLNCodeItemIDs = "";
        private string mstrALLNCodeClassIDs = "";
        private string mstrItemTypes = "2";
        private string mstrFactoryShortName = "";
        private long mlgFactoryID;
        private int miDotCount = 0;
        private int miProcessValue;
        private string mstrProcessMessage = "";
    }
}

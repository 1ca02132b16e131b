using System.ComponentModel;



using System.Windows.Forms;

using ZalveZa.UIBase;

using ZalveZa.UIControl;

using  ZENROVIO.WCF;

using  CYSAREX.TH.ContractData;

using  ZalveZa.BaseType;

using CYSAREX.DWPUB.Contants;

namespace ZalveZa.WP
{
    public partial class frmSearchFactorySeries
    {
        private IContainer components = null;

        private TSListView olvDoorOpenMode;

        private OLVColumn2 olvColGroup;

        private OLVColumn2 olvColSeriesCode;

        private OLVColumn2 olvColFactoryCode;

        private OLVColumn2 olvColFactoryName;
    }
}

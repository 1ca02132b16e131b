using System.Reflection;
using ZENROVIO.IDALIM;

namespace ZENROVIO.BLLIM
{
    /// <summary>
    /// The fiscal periods' stock close and unclose (32104, 32105): BLLFDFiscalPeriod over 044's DALFDFiscalPeriodClose,
    /// which runs DALFDFiscalPeriod's close statements without the procedures in no file; created by name from the
    /// IM data part, as DALFactoryIM creates its objects.
    /// </summary>
    public class BLLFDFiscalPeriodClose : BLLFDFiscalPeriod
    {
        public BLLFDFiscalPeriodClose()
        {
            mFDFiscalPeriod = (IDALFDFiscalPeriod)Assembly.Load("ZENROVIO.DALMSSQLIM").CreateInstance("ZENROVIO.DALMSSQLIM.DALFDFiscalPeriodClose");
        }
    }
}

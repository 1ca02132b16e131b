/*
 * Declares a single save call that stores a factory series' suite colour names as one text value.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALWP
{
    public interface IDALWPWindowSuiteColor
    {
        void WPWindowSuiteColor_Save(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FactorySeriesID, t_BigDesc SuiteColorNames);
    }
}

using System;
using System.Web;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using System.IO;

namespace ZENROVIO.BLLWP.Factory
{
    /// <summary>
    /// 装配件1
    /// </summary>
    public class AssemblyStart
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AssemblyStart()
        {
            //必须的，调用几个DAL里面的静态构造函数，不然他们不会被用到
            DBEasyUIWP.DBHelper.Init();
            // The handler is attached once per AssemblyStart instance. Creating a second instance
            // subscribes again, but the BLLObject null check in the handler keeps repeat calls
            // from replacing an object that is already set.
            BLLHelper.GetBLLObjectEvent += new GetBLLObjectEventHandler(AssemblyStart_GetBLLObjectEvent);
            // The settings are read after the handler is attached. An exception while reading the
            // file therefore propagates out of the constructor with the subscription already in
            // place.
            setIni();
        }
        /// <summary>
        /// Supplies the business-logic object for a record type code. Codes are matched one by one,
        /// not by range, so a new code needs its own case line even when its neighbours are already
        /// handled. A code that is listed nowhere leaves e.BLLObject null for the caller to deal
        /// with.
        /// </summary>
        void AssemblyStart_GetBLLObjectEvent(GetBLLObjectEventArgs e)
        {
            // A zero code, or an event whose object was already set by another subscriber, is left
            // alone. This lets several assemblies share the same event without overwriting each
            // other's answer.
            if (e.SPType == 0 || e.BLLObject != null)
            {
                return;
            }
            // Each case creates a new object on every request, so callers never share state
            // through these objects. A code may appear only once in this switch, because C#
            // rejects duplicate case labels at compile time.
            switch (e.SPType)
            {
                case 1220100:
                case 1220101:
                case 1220102:
                    e.BLLObject = new BLLWPPreSubject();
                    break;
                case 1220200:
                case 1220201:
                case 1220202:
                    e.BLLObject = new BLLWPPreParm();
                    break;
                case 1220300:
                case 1220301:
                case 1220302:
                case 1220303:
                case 1220304:
                case 1220305:
                case 1220306:
                case 1220307:
                case 1220308:
                case 1220309:
                case 1220310:
                    e.BLLObject = new BLLWPProgram();
                    break;
                case 1220400:
                case 1220401:
                case 1220402:
                    e.BLLObject = new BLLWPProgramSubject();
                    break;
                case 1220500:
                case 1220501:
                case 1220502:
                    e.BLLObject = new BLLWPProgramParm();
                    break;
                case 1220600:
                case 1220601:
                case 1220602:
                    e.BLLObject = new BLLWPProgramItem();
                    break;
                case 1220700:
                case 1220701:
                case 1220702:
                case 1220703:
                    e.BLLObject = new BLLWPProgramFormula();
                    break;
                case 1220900:
                case 1220901:
                case 1220902:
                case 1220903:
                case 1221000:
                case 1221001:
                case 1221002:
                case 1221003:
                case 1221004:
                case 1221005:
                case 1221006:
                case 1221007:
                    // This group spans two neighbouring blocks, 12209xx and 12210xx, that both map
                    // to the same handler.
#if WP_BLL_PENDING // BLLSMInvoiceDetailWPSubject is not built yet (build/pending/ZENROVIO.BLLWP.txt)
                    e.BLLObject = new BLLSMInvoiceDetailWPSubject();
#endif
                    break;
                case 1221501:
                case 1221502:
                case 1221503:
                case 1221504:
                    // This block starts at 1221501, so 1221500 is not handled here.
                    e.BLLObject = new BLLSMInvoiceDetailWPSubjectFact();
                    break;
                case 1221600:
                case 1221601:
                case 1221602:
                case 1221605:
                case 1221606:
                case 1221607:
                case 1221608:
                case 1221609:
                case 1221611:
                case 1221613:
                case 1221614:
                case 1221615:
                case 1221616:
                case 1221617:
                case 1221618:
                case 1221619:
                case 1221620:
                case 1221621:
                    // This block has gaps at 1221603, 1221604, 1221610 and 1221612. Those codes go
                    // to the more specific handlers just below, so moving one of them into this
                    // list would reroute it.
                    e.BLLObject = new BLLWPFormula();
                    break;
                case 1221603:
                case 1221630:
                    e.BLLObject = new BLLWPFormulaSingleCondition();
                    break;
                case 1221604:
                    e.BLLObject = new BLLWPFormulaMoreCondition();
                    break;
                case 1221610:
                    e.BLLObject = new BLLWPFormulaMoreVariableDetail();
                    break;
                case 1221612:
                    e.BLLObject = new BLLWPFormulaCal();
                    break;
                case 1221901:
                    e.BLLObject = new BLLWPProgramCodeType();
                    break;
                case 1222301:
                case 1222302:
                case 1222303:
                case 1222304:
                    e.BLLObject = new BLLWPLatticeFormula();
                    break;
                case 1222401:
                case 1222402:
                case 1222403:
                case 1222404:
                case 1222405:
                case 1222406:
                case 1222407:
                case 1222408:
                case 1222409:
                    e.BLLObject = new BLLWPLatticeFitting();
                    break;
                case 1222501:
                case 1222502:
                case 1222503:
                    e.BLLObject = new BLLWPLatticeLineSeries();
                    break;
                case 1230100:
                case 1230101:
                case 1230102:
                case 1230103:
                case 1230104:
                    e.BLLObject = new BLLWPConstParm();
                    break;
                case 1230200:
                case 1230201:
                case 1230202:
                    e.BLLObject = new BLLWPUnitFormula();
                    break;
                case 1230500:
                case 1230501:
                case 1230502:
                case 1230503:
                case 1230505:
                    // 1230504 is left out of this block on purpose because it maps to
                    // BLLWPUnitProgramCustomer below.
                    e.BLLObject = new BLLWPUnitProgram();
                    break;
                case 1230504:
                    e.BLLObject = new BLLWPUnitProgramCustomer();
                    break;
                case 1230600:
                case 1230601:
                case 1230602:
                case 1230603:
                case 1230604:
                case 1230605:
                case 1230606:
                case 1230607:
                    e.BLLObject = new BLLWPDoorStructSeries();
                    break;
                case 1230700:
                case 1230701:
                case 1230702:
                    e.BLLObject = new BLLWPBOMDoorStructConfig();
                    break;
                case 1230800:
                case 1230801:
                case 1230802:
                    e.BLLObject = new BLLWPDoorStructSeriesFormula();
                    break;
                case 1231000:
                case 1231001:
                    e.BLLObject = new BLLWPFactorySeriesParmValue();
                    break;
                case 1231100:
                case 1231101:
                case 1231102:
                    e.BLLObject = new BLLWPDoorStructSeriesRefUnit();
                    break;
                case 1231200:
                case 1231201:
                case 1231202:
                case 1231203:
                case 1231204:
                case 1231206:
                case 1231210:
                case 1231211:
                case 1231220:
                case 1231221:
                case 1231222:
                case 1231223:
                case 1231224:
                case 1231225:
                case 1231226:
                case 1231228:
                case 1231229:
                case 1231230:
                case 1231231:
                case 1231232:
                case 1231233:
                case 1231234:
                case 1231235:
                case 1231236:
                case 1231237:
                case 1231238:
                case 1231239:
                case 1231240:
                case 1231241:
                case 1231242:
                case 1231243:
                case 1231244:
                case 1231245:
                case 1231255:
                case 1231256:
                    // The 12312xx block is divided among several handlers. The codes 1231207 to
                    // 1231209 and 1231254 go to BLLWPFactorySeriesLevel, and 1231280 to 1231289 go
                    // to the window suite handlers, so only the codes listed here reach
                    // BLLWPFactorySeries.
                    e.BLLObject = new BLLWPFactorySeries();
                    break;
                case 1231207:
                case 1231208:
                case 1231209:
                case 1231254:
                    e.BLLObject = new BLLWPFactorySeriesLevel();
                    break;
                case 1231280:
                case 1231281:
                case 1231282:
                case 1231283:
                case 1231284:
                    e.BLLObject = new BLLWPWindowSuiteLeaf();
                    break;
                case 1231289:
#if WP_BLL_PENDING // BLLWPWindowSuiteColor is not built yet (build/pending/ZENROVIO.BLLWP.txt)
                    e.BLLObject = new BLLWPWindowSuiteColor();
#endif
                    break;
                case 1231300:
                case 1231301:
                case 1231302:
                    e.BLLObject = new BLLWPDisconnectItem();
                    break;
                case 1231400:
                case 1231401:
                case 1231402:
                case 1231403:
                case 1231404:
                case 1231405:
                case 1231406:
                case 1231407:
                case 1231408:
                case 1231409:
                case 1231410:
                case 1231411:
                case 1231412:
                case 1231460:
                    e.BLLObject = new BLLWPFactorySeriesMaterial();
                    break;
                case 1231501:
                case 1231502:
                case 1231503:
                case 1231504:
                case 1231505:
                case 1231506:
                case 1231507:
                    e.BLLObject = new BLLWPFactorySeriesValidateWindow();
                    break;
                case 1231600:
                case 1231601:
                case 1231602:
                case 1231603:
                case 1231610:
                case 1231611:
                case 1231612:
                case 1231613:
#if WP_BLL_PENDING // BLLWPWindowHeader is not built yet (build/pending/ZENROVIO.BLLWP.txt)
                    e.BLLObject = new BLLWPWindowHeader();
#endif
                    break;
                case 1231700:
                case 1231701:
                case 1231702:
                case 1231703:
                    e.BLLObject = new BLLWPFactorySeriesDefaultStruct();
                    break;
                case 1231800:
                case 1231801:
                case 1231802:
                case 1231803:
                case 1231804:
                case 1241301:
                    // 1241301 sits outside the 12318xx block but still maps to BLLWPMaterialType.
                    e.BLLObject = new BLLWPMaterialType();
                    break;
                case 1231900:
                case 1231901:
                case 1231902:
#if WP_BLL_PENDING // BLLWPMaterialParm is not built yet (build/pending/ZENROVIO.BLLWP.txt)
                    e.BLLObject = new BLLWPMaterialParm();
#endif
                    break;
                case 1232000:
                case 1232001:
                case 1232002:
                case 1232003:
                case 1232004:
                    e.BLLObject = new BLLWPMaterialStruct();
                    break;
                case 1232300:
                    e.BLLObject = new BLLWPBOMDoorStructRefNCode();
                    break;
                case 1232700:
                case 1232701:
                    e.BLLObject = new BLLWPUnitProgramDefaultConnect();
                    break;
                case 1232800:
                case 1232801:
                case 1232802:
                case 1232803:
                case 1243100:
                case 1243107:
                case 1243108:
                case 1243109:
                case 1243200:
                case 1243201:
                case 1243202:
                    // This list takes codes from three blocks: 12328xx, 12431xx and 12432xx. The
                    // other 12431xx codes, from 1243101 to 1243106 and 1243110, go to
                    // BLLWPDoorAgainstLineProgram, so both lists must be kept in step when a
                    // 12431xx code is added.
                    e.BLLObject = new BLLWPFactorySeriesFitting();
                    break;
                case 1233000:
                case 1233001:
                case 1233002:
                case 1233003:
                    e.BLLObject = new BLLWPFactorySeriesBindDetail();
                    break;
                case 1233300:
                case 1233301:
                case 1233302:
                    e.BLLObject = new BLLWPFittingType();
                    break;
                case 1233400:
                case 1233401:
                case 1233402:
                    e.BLLObject = new BLLWPFittingPutMode();
                    break;
                case 1233410:
                case 1233411:
                case 1233412:
                    e.BLLObject = new BLLWPFittingPutModePicture();
                    break;
                case 1233500:
                case 1233501:
                case 1233502:
                    e.BLLObject = new BLLWPFittingPutModePlace();
                    break;
                case 1233700:
                case 1233701:
                case 1233702:
                    e.BLLObject = new BLLWPFittingTypeItem();
                    break;
                case 1233800:
                case 1233801:
                case 1233802:
                case 1233803:
                case 1233804:
                    e.BLLObject = new BLLWPFittingPackageProject();
                    break;
                case 1233900:
                case 1233901:
                case 1233902:
                    e.BLLObject = new BLLWPFittingPackageVariableItem();
                    break;
                case 1234000:
                case 1234001:
                case 1234002:
                    e.BLLObject = new BLLWPFittingPackageFixedItem();
                    break;
                case 1234300:
                case 1234301:
                case 1234302:
                    e.BLLObject = new BLLWPFactorySeriesFittingPackage();
                    break;
                case 1234500:
                case 1234501:
                case 1234502:
                case 1234503:
                    e.BLLObject = new BLLWPFactorySeriesGemelFitting();
                    break;
                case 1234600:
                case 1234601:
                case 1234602:
                case 1234603:
                    e.BLLObject = new BLLWPFactorySeriesHingeFitting();
                    break;
                case 1234900:
                case 1234910:
                    e.BLLObject = new BLLWPFactoryProductSetting();
                    break;
                case 1235000:
                case 1235001:
                case 1235002:
                case 1235003:
                case 1235010:
                case 1235011:
                case 1235012:
                    e.BLLObject = new BLLWPDoorWaistProgram();
                    break;
                case 1235100:
                case 1235101:
                case 1235102:
                    e.BLLObject = new BLLWPUnitProgramCustomDetail();
                    break;
                case 1235500:
                case 1235501:
                case 1235502:
                case 1235503:
                case 1235504:
                    e.BLLObject = new BLLWPUnitProgramCustom();
                    break;
                case 1235700:
                case 1235701:
                case 1235702:
                    e.BLLObject = new BLLWPFactoryProduceType();
                    break;
                case 1235800:
                case 1235801:
                case 1235802:
                    e.BLLObject = new BLLWPFactoryProduceCode();
                    break;
                case 1236000:
                case 1236001:
                case 1236002:
                case 1236010:
                case 1236011:
                case 1236012:
                    e.BLLObject = new BLLWPProduceConnectInfo();
                    break;
                case 1236200:
                case 1236201:
                case 1236202:
                    e.BLLObject = new BLLWPProduceLockCode();
                    break;
                case 1236300:
                    e.BLLObject = new BLLWPFactorySeriesStructPushDxf();
                    break;
                case 1240000:
                case 1240001:
                    e.BLLObject = new BLLWPMaterialMoreSetting();
                    break;
                case 1240101:
                case 1240102:
                case 1240103:
                case 1240104:
                    e.BLLObject = new BLLWPFactoryGlassFormula();
                    break;
                case 1240400:
                case 1240401:
                case 1240402:
                case 1240403:
                case 1240405:
                case 1240406:
                    // 1240404 and 1240407 are taken out of this block and go to
                    // BLLWPItemWindowSetting.
                    e.BLLObject = new BLLWPItemWindowHeader();
                    break;
                case 1240404:
                case 1240407:
                    e.BLLObject = new BLLWPItemWindowSetting();
                    break;
                case 1240500:
                case 1240501:
                case 1240502:
                case 1240503:
                    e.BLLObject = new BLLWPFittingItemBase();
                    break;
                case 1240900:
                case 1240901:
                case 1240902:
                    e.BLLObject = new BLLWPExtendConfig();
                    break;
                case 1241100:
                case 1241101:
                case 1241102:
                    e.BLLObject = new BLLWPFittingCommonLimit();
                    break;
                case 1241200:
                case 1241201:
                case 1241202:
                case 1241203:
                    e.BLLObject = new BLLWPFittingPackageLimit();
                    break;
                case 1241600:
                case 1241601:
                case 1241602:
                    e.BLLObject = new BLLMMItemDXF();
                    break;
                case 1241700:
                case 1241701:
                case 1241702:
                    e.BLLObject = new BLLWPFactorySeriesConnectInfo();
                    break;
                case 1241800:
                case 1241801:
                    e.BLLObject = new BLLWPFactorySeriesDrainConfig();
                    break;
                case 1241900:
                case 1241901:
                case 1241902:
                    e.BLLObject = new BLLWPFactorySeriesDrainPCode();
                    break;
                case 1242100:
                case 1242101:
                case 1242102:
                    e.BLLObject = new BLLWPFactorySeriesLockConfig();
                    break;
                case 1242600:
                case 1242601:
                case 1242602:
                    e.BLLObject = new BLLWPDevice();
                    break;
                case 1242700:
                    e.BLLObject = new BLLWPFactorySeriesProduceCode();
                    break;
                case 1242800:
                case 1242801:
                case 1242802:
                case 1242803:
                case 1242804:
                case 1242805:
                case 1242806:
                    e.BLLObject = new BLLDeviceInterface();
                    break;
                case 1242901:
                case 1242902:
                case 1242903:
                case 1242904:
                case 1242905:
                case 1242906:
                    e.BLLObject = new BLLWPDoorStructChart();
                    break;
                case 1243001:
                case 1243002:
                case 1243003:
                case 1243004:
                case 1243005:
                case 1243006:
                case 1243007:
                case 1243008:
                case 1243009:
                case 1243010:
                    e.BLLObject = new BLLWPDoorStructSeriesVerify();
                    break;
                case 1243101:
                case 1243102:
                case 1243103:
                case 1243104:
                case 1243105:
                case 1243106:
                case 1243110:
                    e.BLLObject = new BLLWPDoorAgainstLineProgram();
                    break;
                case 1243300:
                case 1243301:
                case 1243302:
                case 1243303:
                case 1243400:
                case 1243401:
                case 1243402:
                    e.BLLObject = new BLLWPProduceHinge();
                    break;
                case 1243800:
                case 1243801:
                case 1243802:
                    e.BLLObject = new BLLWPProduceKnife();
                    break;
                case 1243900:
                case 1243901:
                case 1243902:
                    e.BLLObject = new BLLWPProduceLockLapCode();
                    break;
                case 1244100:
                case 1244101:
                case 1244102:
                    e.BLLObject = new BLLWPProduceItemLockCode();
                    break;
                case 1244200:
                case 1244201:
                case 1244202:
                    e.BLLObject = new BLLWPNotDisconnectColourLacquer();
                    break;
                case 1244801:
                case 1244802:
                case 1244803:
                case 1244804:
                    e.BLLObject = new BLLWPWindowSuiteFrame();
                    break;
                case 1990200:
                case 1990201:
                case 1990202:
                    e.BLLObject = new BLLWPLatticeStyleLevel();
                    break;
                case 1990300:
                case 1990301:
                case 1990302:
                    e.BLLObject = new BLLWPLatticeStyle();
                    break;
                case 1990500:
                case 1990501:
                case 1990502:
                    e.BLLObject = new BLLWPLatticeMaterial();
                    break;
                case 1990600:
                case 1990601:
                case 1990602:
                    e.BLLObject = new BLLWPLatticeMaterialBind();
                    break;
                case 1990700:
                    e.BLLObject = new BLLWPLatticeParmConfigValue();
                    break;
                case 1990800:
                case 1990801:
                case 1990802:
                    e.BLLObject = new BLLWPLatticeFittingHeader();
                    break;
                case 1990900:
                case 1990901:
                case 1990902:
                    e.BLLObject = new BLLWPLatticeFittingDetail();
                    break;
                case 1991000:
                case 1991001:
                case 1991002:
                    e.BLLObject = new BLLWPLatticeGlass();
                    break;
                case 1991400:
                case 1991401:
                case 1991402:
                    e.BLLObject = new BLLWPFrameLockSetting();
                    break;
                case 1991600:
                case 1991601:
                case 1991602:
                case 1991603:
                case 1991604:
                case 1991605:
                case 1991606:
                    e.BLLObject = new BLLSMInvoiceDetailWindResult();
                    break;
                case 1991700:
                case 1991701:
                case 1991702:
                case 1991703:
                case 1991704:
                case 1991705:
                case 1991706:
                    e.BLLObject = new BLLWPVerticalViewLockSettingProgram();
                    break;
                case 1991801:
                case 1991802:
                case 1991803:
                    e.BLLObject = new BLLWPSingleFrameConnecterConstraint();
                    break;
                case 1991901:
                case 1991902:
                case 1991903:
                    e.BLLObject = new BLLWPSyncTableData();
                    break;
                case 1992001:
                case 1992002:
                case 1992003:
                    e.BLLObject = new BLLWPExtendSetting();
                    break;
                // Unknown codes fall through without an exception, so another subscriber can still
                // supply an object for them.
                default:
                    break;
            }
        }

        /// <summary>
        /// Webserviceurl地址存储
        /// </summary>
        private static void setIni()
        {
            // This uses the location of this assembly, not the host's working directory, so the
            // settings folder sits beside this DLL wherever it is loaded from.
            string fileproject = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // The folder that holds this assembly, then its ServerPlg folder; the result ends in a
            // separator, so the file name can be appended directly.
            fileproject = Path.GetDirectoryName(fileproject);
            fileproject = Path.Combine(fileproject, "ServerPlg") + Path.DirectorySeparatorChar;
            // The ServerPlg folder is created even though nothing is written to it here. When it
            // did not exist, the settings file cannot exist either, so the method returns at the
            // file check.
            if (!Directory.Exists(fileproject))
            {
                Directory.CreateDirectory(fileproject);
            }
            string ini = fileproject + "WebLink.ini";
            if (!File.Exists(ini))
            {
                // A missing WebLink.ini is not an error. The method returns and whatever
                // WebServiceURL already holds stays in effect.
                return;
            }
            // The file is read with the gb2312 code page, so a settings file saved in another
            // encoding may yield a different address string. Every line, including blank ones,
            // counts toward the four-line check below.
            string[] url = File.ReadAllLines(ini, System.Text.Encoding.GetEncoding("gb2312"));
            string _temp;
            // The check is for exactly four lines, not at least four. A trailing extra line or a
            // missing line makes the whole file be ignored without any error.
            if (url.Length == 4)
            {
                _temp = url[3];
                BLLSetting.WebServiceURL = _temp + (_temp.EndsWith("/") ? "" : "/") + "WebInterFace_WP.asmx";
            }
        }
    }
}

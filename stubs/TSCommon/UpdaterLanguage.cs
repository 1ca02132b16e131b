// A stand-in for TSCommon's UpdaterLanguage: the language codes the update client sends with a check
// (the members UpdateCom's UpdaterHelper maps its LanguageType to).
namespace TSCommon
{
    public enum UpdaterLanguage
    {
        enUS,
        ar,
        deDE,
        esES,
        frFR,
        jaJP,
        ptBR,
        ruRU,
        zhCN,
        zhTw,
        itIT,
        koKR,
        nlNL,
        hiIN,
        id,
        trTR,
        th,
    }
}

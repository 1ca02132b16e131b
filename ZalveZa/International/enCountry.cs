// Languages of the translation resources (062 LanguageRes loads the resource named after the member); None loads nothing.
namespace ZalveZa.International
{
    public enum enCountry
    {
        None,
        zh_CH,
        zh_En,
        zh_TW
    }
}

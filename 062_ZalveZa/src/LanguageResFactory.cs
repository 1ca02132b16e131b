/*
 * Caches one LanguageRes for the most recently requested country, and builds a new one only when
 * the requested country differs from the previous call's.
 */
namespace ZalveZa
{
    public class LanguageResFactory
    {
        //一个简易的工厂，用来成产语言资源， 避免重复解析XML文件。
        private static ZalveZa.International.enCountry m_enCountryPrevious = ZalveZa.International.enCountry.None;
        private static ZalveZa.International.LanguageRes m_LanguageRes = null;

        public static ZalveZa.International.LanguageRes CreateLanguageRes(ZalveZa.International.enCountry country)
        {
            bool countryIsDifferent = m_enCountryPrevious == country ? false : true;
            // Only one instance is kept, so requesting countries A, B, then A builds three
            // objects. Requesting None first returns null, because the cache starts as None with
            // no resource.
            if (countryIsDifferent)
            {
                m_enCountryPrevious = country;
                m_LanguageRes = new ZalveZa.International.LanguageRes(country);
            }

            return m_LanguageRes;
        }
    }
}

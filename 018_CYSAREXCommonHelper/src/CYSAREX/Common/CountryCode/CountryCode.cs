/*
 * Turns a two-letter country code or a three-digit mobile country code into an international
 * dialing prefix such as "+86", and strips such a prefix, together with anything in front of its
 * plus sign, from a phone number. The three static methods share no state and do not call one
 * another, so they can be called in any order. The prefix knowledge lives in nested switch
 * statements that look at one character per level. Both lookups return an empty string for any
 * input they do not recognise. EraseArea gives back its result by reassigning the caller's string
 * through ref.
 */
using System;

namespace CYSAREX.Common.CountryCode
{
    /// <summary>
    /// Holds only static methods and no fields, so a call never depends on an earlier one. The same
    /// prefix values appear in Country2Area and MCC2Area but are written out separately in each
    /// method. Changing a prefix in one table does not change it in the other, and it does not
    /// change the prefix lengths that EraseArea recognises.
    /// </summary>
    public class CountryCode
    {
        /// <summary>
        /// 国家代码转移动电话区号
        /// </summary>
        /// <param name="country">国家代码</param>
        /// <returns>移动电话区号，例如+86</returns>
        public static string Country2Area(string country)
        {
            // ToUpperInvariant ignores the current culture. A null country throws NullReferenceException here,
            // before the length check.
            country = country.ToUpperInvariant();
            // An empty or one-letter code returns "" here. Longer strings are not rejected: only
            // the first two characters are read. So "CHN" is looked up as 'C','H' and returns
            // "+41", not the entry for "CN". Lower case works because of the upper-casing above,
            // so "cn" returns "+86".
            if (country.Length < 2)
                return "";
            // The outer switch picks a group by the first letter and the inner switch picks the
            // entry by the second. Each inner switch ends with a break rather than a return, so a
            // second letter with no case drops to the final return "". No group exists for 'X' or
            // for non-letters, so "XK" or "1A" also return "".
            switch (country[0])
            {
                // The mapping is many-to-one and cannot be inverted. "AN" here, "BQ" and "CW" all
                // return "+599", and "AX" shares "+358" with "FI". Code that turns a prefix back
                // into a country code cannot rely on this table.
                case 'A':
                    switch (country[1])
                    {
                        case 'D': return "+376";
                        case 'E': return "+971";
                        case 'F': return "+93";
                        case 'G': return "+1268";
                        case 'I': return "+1264";
                        case 'L': return "+355";
                        case 'M': return "+374";
                        case 'N': return "+599";
                        case 'O': return "+244";
                        case 'Q': return "+672";
                        case 'R': return "+54";
                        case 'S': return "+684";
                        case 'T': return "+43";
                        case 'U': return "+61";
                        case 'W': return "+297";
                        case 'X': return "+358";
                        case 'Z': return "+994";
                    }
                    // Reached when the first letter is 'A' but the second matches no case, for
                    // example "AA". Control leaves the outer switch and the method returns "".
                    break;
                // Several entries in this group share a prefix with another group. "BL" gives
                // "+590" like "GP", and "BQ" gives "+599" like "AN" and "CW".
                case 'B':
                    switch (country[1])
                    {
                        case 'A': return "+387";
                        case 'B': return "+1246";
                        case 'D': return "+880";
                        case 'E': return "+32";
                        case 'F': return "+226";
                        case 'G': return "+359";
                        case 'H': return "+973";
                        case 'I': return "+257";
                        case 'J': return "+229";
                        case 'L': return "+590";
                        case 'M': return "+1441";
                        case 'N': return "+673";
                        case 'O': return "+591";
                        case 'Q': return "+599";
                        case 'R': return "+55";
                        case 'S': return "+1242";
                        case 'T': return "+975";
                        case 'W': return "+267";
                        case 'Y': return "+375";
                        case 'Z': return "+501";
                    }
                    break;
                // "CA" returns "+1", the same value as "US" under 'U', so a "+1" result does not
                // identify one country. "CC" and "CX" return "+672", which "AQ" and "NF" also
                // return.
                case 'C':
                    switch (country[1])
                    {
                        case 'A': return "+1";
                        case 'C': return "+672";
                        case 'D': return "+243";
                        case 'F': return "+236";
                        case 'G': return "+242";
                        case 'H': return "+41";
                        case 'I': return "+225";
                        case 'K': return "+682";
                        case 'L': return "+56";
                        case 'M': return "+237";
                        // Worked trace: "cn" is upper-cased to "CN", passes the length check,
                        // country[0] 'C' selects this group and country[1] 'N' returns "+86".
                        case 'N': return "+86";
                        case 'O': return "+57";
                        case 'R': return "+506";
                        case 'U': return "+53";
                        case 'V': return "+238";
                        case 'W': return "+599";
                        case 'X': return "+672";
                        case 'Y': return "+357";
                        case 'Z': return "+420";
                    }
                    break;
                // Only six second letters are handled under 'D'. Any other, such as "DA", breaks
                // out and yields "".
                case 'D':
                    switch (country[1])
                    {
                        case 'E': return "+49";
                        case 'J': return "+253";
                        case 'K': return "+45";
                        case 'M': return "+1767";
                        case 'O': return "+1809";
                        case 'Z': return "+213";
                    }
                    break;
                // Seven entries. An unlisted code such as "EA" returns "".
                case 'E':
                    switch (country[1])
                    {
                        case 'C': return "+593";
                        case 'E': return "+372";
                        case 'G': return "+20";
                        case 'H': return "+210";
                        case 'R': return "+291";
                        case 'S': return "+34";
                        case 'T': return "+251";
                    }
                    break;
                // "FI" returns "+358", the same value returned for "AX" in the 'A' group.
                case 'F':
                    switch (country[1])
                    {
                        case 'I': return "+358";
                        case 'J': return "+679";
                        case 'K': return "+500";
                        case 'M': return "+691";
                        case 'O': return "+298";
                        case 'R': return "+33";
                    }
                    break;
                // "GB" returns "+44", and "JE" in the 'J' group returns the same value. "GP"
                // shares "+590" with "BL".
                case 'G':
                    switch (country[1])
                    {
                        case 'A': return "+241";
                        case 'B': return "+44";
                        case 'D': return "+1473";
                        case 'E': return "+995";
                        case 'F': return "+594";
                        case 'G': return "+1481";
                        case 'H': return "+233";
                        case 'I': return "+350";
                        case 'L': return "+299";
                        case 'M': return "+220";
                        case 'N': return "+224";
                        case 'P': return "+590";
                        case 'Q': return "+240";
                        case 'R': return "+30";
                        case 'T': return "+502";
                        case 'U': return "+1671";
                        case 'W': return "+245";
                        case 'Y': return "+592";
                    }
                    break;
                // Five entries. Any other 'H' code returns "".
                case 'H':
                    switch (country[1])
                    {
                        case 'K': return "+852";
                        case 'N': return "+504";
                        case 'R': return "+385";
                        case 'T': return "+509";
                        case 'U': return "+36";
                    }
                    break;
                // Nine entries. An 'I' code not listed, such as "IA", falls through to "".
                case 'I':
                    switch (country[1])
                    {
                        case 'D': return "+62";
                        case 'E': return "+353";
                        case 'L': return "+972";
                        case 'N': return "+91";
                        case 'O': return "+246";
                        case 'Q': return "+964";
                        case 'R': return "+98";
                        case 'S': return "+354";
                        case 'T': return "+39";
                    }
                    break;
                // "JE" returns "+44", the same as "GB".
                case 'J':
                    switch (country[1])
                    {
                        case 'E': return "+44";
                        case 'M': return "+1876";
                        case 'O': return "+962";
                        case 'P': return "+81";
                    }
                    break;
                // "KZ" returns "+7", as "RU" does in the 'R' group. "KM" returns "+269", which
                // "YT" also returns.
                case 'K':
                    switch (country[1])
                    {
                        case 'E': return "+254";
                        case 'G': return "+996";
                        case 'H': return "+855";
                        case 'I': return "+686";
                        case 'M': return "+269";
                        case 'N': return "+1869";
                        case 'P': return "+850";
                        case 'R': return "+82";
                        case 'W': return "+965";
                        case 'Y': return "+1345";
                        case 'Z': return "+7";
                    }
                    break;
                // Eleven entries, all distinct from one another within this group.
                case 'L':
                    switch (country[1])
                    {
                        case 'A': return "+856";
                        case 'B': return "+961";
                        case 'C': return "+1758";
                        case 'I': return "+423";
                        case 'K': return "+94";
                        case 'R': return "+231";
                        case 'S': return "+266";
                        case 'T': return "+370";
                        case 'U': return "+352";
                        case 'V': return "+371";
                        case 'Y': return "+218";
                    }
                    break;
                // The largest group, with 22 second letters. "MX" returns "+52" and "MY" returns
                // "+60". A miss such as "MB" still falls to "".
                case 'M':
                    switch (country[1])
                    {
                        case 'A': return "+212";
                        case 'C': return "+377";
                        case 'D': return "+373";
                        case 'E': return "+382";
                        case 'G': return "+261";
                        case 'H': return "+692";
                        case 'K': return "+389";
                        case 'L': return "+223";
                        case 'M': return "+95";
                        case 'N': return "+976";
                        case 'O': return "+853";
                        case 'P': return "+1670";
                        case 'Q': return "+596";
                        case 'R': return "+222";
                        case 'S': return "+1664";
                        case 'T': return "+356";
                        case 'U': return "+230";
                        case 'V': return "+960";
                        case 'W': return "+265";
                        case 'X': return "+52";
                        case 'Y': return "+60";
                        case 'Z': return "+258";
                    }
                    break;
                // "NZ" returns "+64", the same as "PN" in the 'P' group. "NF" returns "+672" like
                // "AQ", "CC" and "CX".
                case 'N':
                    switch (country[1])
                    {
                        case 'A': return "+264";
                        case 'C': return "+687";
                        case 'E': return "+227";
                        case 'F': return "+672";
                        case 'G': return "+234";
                        case 'I': return "+505";
                        case 'L': return "+31";
                        case 'O': return "+47";
                        case 'P': return "+977";
                        case 'R': return "+674";
                        case 'U': return "+683";
                        case 'Z': return "+64";
                    }
                    break;
                // Only "OM" is known here. Every other code starting with 'O' returns "".
                case 'O':
                    switch (country[1])
                    {
                        case 'M': return "+968";
                    }
                    break;
                // Fourteen entries. "PN" duplicates the "+64" of "NZ".
                case 'P':
                    switch (country[1])
                    {
                        case 'A': return "+507";
                        case 'E': return "+51";
                        case 'F': return "+689";
                        case 'G': return "+675";
                        case 'H': return "+63";
                        case 'K': return "+92";
                        case 'L': return "+48";
                        case 'M': return "+508";
                        case 'N': return "+64";
                        case 'R': return "+1787";
                        case 'S': return "+970";
                        case 'T': return "+351";
                        case 'W': return "+680";
                        case 'Y': return "+595";
                    }
                    break;
                // Only "QA" is handled. Any other 'Q' code returns "".
                case 'Q':
                    switch (country[1])
                    {
                        case 'A': return "+974";
                    }
                    break;
                // "RU" returns "+7", identical to "KZ".
                case 'R':
                    switch (country[1])
                    {
                        case 'E': return "+262";
                        case 'O': return "+40";
                        case 'S': return "+381";
                        case 'U': return "+7";
                        case 'W': return "+250";
                    }
                    break;
                // "SJ" returns "+47", the same value as "NO".
                case 'S':
                    switch (country[1])
                    {
                        case 'A': return "+966";
                        case 'B': return "+677";
                        case 'C': return "+248";
                        case 'D': return "+249";
                        case 'E': return "+46";
                        case 'G': return "+65";
                        case 'H': return "+290";
                        case 'I': return "+386";
                        case 'J': return "+47";
                        case 'K': return "+421";
                        case 'L': return "+232";
                        case 'M': return "+378";
                        case 'N': return "+221";
                        case 'O': return "+252";
                        case 'R': return "+597";
                        case 'S': return "+211";
                        case 'T': return "+239";
                        case 'V': return "+503";
                        case 'Y': return "+963";
                        case 'Z': return "+268";
                    }
                    break;
                // Fifteen entries, among them several four-digit prefixes such as "TC" giving
                // "+1649".
                case 'T':
                    switch (country[1])
                    {
                        case 'C': return "+1649";
                        case 'D': return "+235";
                        case 'G': return "+228";
                        case 'H': return "+66";
                        case 'J': return "+992";
                        case 'K': return "+690";
                        case 'L': return "+670";
                        case 'M': return "+993";
                        case 'N': return "+216";
                        case 'O': return "+676";
                        case 'R': return "+90";
                        case 'T': return "+1868";
                        case 'V': return "+688";
                        case 'W': return "+886";
                        case 'Z': return "+255";
                    }
                    break;
                // "US" returns "+1", shared with "CA".
                case 'U':
                    switch (country[1])
                    {
                        case 'A': return "+380";
                        case 'G': return "+256";
                        case 'S': return "+1";
                        case 'Y': return "+598";
                        case 'Z': return "+998";
                    }
                    break;
                // Seven entries. "VG" and "VI" return the four-digit prefixes "+1284" and "+1340".
                case 'V':
                    switch (country[1])
                    {
                        case 'A': return "+379";
                        case 'C': return "+1784";
                        case 'E': return "+58";
                        case 'G': return "+1284";
                        case 'I': return "+1340";
                        case 'N': return "+84";
                        case 'U': return "+678";
                    }
                    break;
                // Only "WF" and "WS" are handled under 'W'.
                case 'W':
                    switch (country[1])
                    {
                        case 'F': return "+681";
                        case 'S': return "+685";
                    }
                    break;
                // "YT" returns "+269", the same as "KM". Only two 'Y' codes are known.
                case 'Y':
                    switch (country[1])
                    {
                        case 'E': return "+967";
                        case 'T': return "+269";
                    }
                    break;
                // Three entries. "ZA" returns "+27", one of the two-digit prefixes.
                case 'Z':
                    switch (country[1])
                    {
                        case 'A': return "+27";
                        case 'M': return "+260";
                        case 'W': return "+263";
                    }
                    break;
            }
            // Common exit for every miss: a first letter with no group, or a second letter with no
            // case. An empty string therefore means "not found" and is never a real prefix.
            return "";
        }
        /// <summary>
        /// 从MCC获取手机号前缀
        /// </summary>
        /// <param name="mcc">mcc</param>
        /// <returns>手机号前缀</returns>
        public static string MCC2Area(string mcc)
        {
            // A null mcc throws NullReferenceException on this Length read. Shorter than three
            // characters returns "". Longer strings are accepted and only the first three
            // characters are compared, so "46001" is read as '4','6','0' and returns "+86". No
            // trimming is done, so " 460" starts with a space and returns "".
            if (mcc.Length < 3)
                return "";
            // Three nested switches compare the first, second and third character as chars, with
            // no numeric parsing. Top-level cases exist only for '2' to '7'. An MCC beginning with
            // '0', '1', '8', '9' or any non-digit returns "".
            switch (mcc[0])
            {
                // Worked trace: "208" has mcc[0] '2', which selects this block. mcc[1] '0' selects
                // the first inner case, and mcc[2] '8' returns "+33".
                case '2':
                    switch (mcc[1])
                    {
                        case '0':
                            switch (mcc[2])
                            {
                                case '2': return "+30";
                                case '4': return "+31";
                                case '6': return "+32";
                                case '8': return "+33";
                            }
                            // Each inner break skips the remaining cases of that level and reaches
                            // the outer break, so "201" ends at the final return "".
                            break;
                        case '1':
                            switch (mcc[2])
                            {
                                case '2': return "+377";
                                case '3': return "+376";
                                case '4': return "+34";
                                case '6': return "+36";
                                case '8': return "+387";
                                case '9': return "+385";
                            }
                            break;
                        case '2':
                            switch (mcc[2])
                            {
                                case '0': return "+381";
                                case '2': return "+39";
                                case '5': return "+379";
                                case '6': return "+40";
                                case '8': return "+41";
                            }
                            break;
                        case '3':
                            switch (mcc[2])
                            {
                                case '0': return "+420";
                                case '1': return "+421";
                                case '2': return "+43";
                                // Stacked case labels fall through, so "234" and "235" both return
                                // "+44".
                                case '4':
                                case '5': return "+44";
                                case '8': return "+45";
                            }
                            break;
                        case '4':
                            switch (mcc[2])
                            {
                                case '0': return "+46";
                                case '2': return "+47";
                                case '4': return "+358";
                                case '6': return "+370";
                                case '7': return "+371";
                                case '8': return "+372";
                            }
                            break;
                        case '5':
                            switch (mcc[2])
                            {
                                // "250" returns "+7", and "401" in the '4' block also returns
                                // "+7". Different MCCs can give the same prefix.
                                case '0': return "+7";
                                case '5': return "+380";
                                case '7': return "+375";
                                case '9': return "+373";
                            }
                            break;
                        case '6':
                            switch (mcc[2])
                            {
                                case '0': return "+48";
                                case '2': return "+49";
                                case '6': return "+350";
                                case '8': return "+351";
                            }
                            break;
                        case '7':
                            switch (mcc[2])
                            {
                                case '0': return "+352";
                                case '2': return "+353";
                                case '4': return "+354";
                                case '6': return "+355";
                                case '8': return "+356";
                            }
                            break;
                        case '8':
                            switch (mcc[2])
                            {
                                case '0': return "+357";
                                case '2': return "+995";
                                case '3': return "+374";
                                case '4': return "+359";
                                case '6': return "+90";
                                case '8': return "+298";
                            }
                            break;
                        case '9':
                            switch (mcc[2])
                            {
                                case '0': return "+299";
                                case '2': return "+378";
                                case '3': return "+386";
                                case '4': return "+389";
                                case '5': return "+423";
                                case '7': return "+382";
                            }
                            break;
                    }
                    break;
                // North American MCCs. "302" and "310" to "316" all give "+1", while the Caribbean
                // ones in 33x to 37x give four-digit "+1xxx" prefixes.
                case '3':
                    switch (mcc[1])
                    {
                        case '0':
                            switch (mcc[2])
                            {
                                case '2': return "+1";
                                case '8': return "+508";
                            }
                            break;
                        case '1':
                            switch (mcc[2])
                            {
                                // The seven labels '0' to '6' share one return, so any of "310" to
                                // "316" returns "+1". "317" to "319" match nothing and return "".
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                    return "+1";
                            }
                            break;
                        case '3':
                            switch (mcc[2])
                            {
                                case '0': return "+1787";
                                case '2': return "+1340";
                                case '4': return "+52";
                                case '8': return "+1876";
                            }
                            break;
                        case '4':
                            switch (mcc[2])
                            {
                                case '0': return "+590";
                                case '2': return "+1246";
                                case '4': return "+1268";
                                case '6': return "+1345";
                                case '8': return "+1284";
                            }
                            break;
                        case '5':
                            switch (mcc[2])
                            {
                                case '0': return "+1441";
                                case '2': return "+1473";
                                case '4': return "+1664";
                                case '6': return "+1869";
                                case '8': return "+1758";
                            }
                            break;
                        case '6':
                            switch (mcc[2])
                            {
                                case '0': return "+1784";
                                // "362" returns "+599", the same value that Country2Area returns
                                // for "AN", "BQ" and "CW".
                                case '2': return "+599";
                                case '3': return "+297";
                                case '4': return "+1242";
                                case '5': return "+1264";
                                case '6': return "+1767";
                                case '8': return "+53";
                            }
                            break;
                        case '7':
                            switch (mcc[2])
                            {
                                case '0': return "+1809";
                                case '2': return "+509";
                                case '4': return "+1868";
                                case '6': return "+1649";
                            }
                            break;
                    }
                    break;
                // Asian and Middle-East MCCs. The groups are not contiguous: for example "403" has
                // no case and returns "".
                case '4':
                    switch (mcc[1])
                    {
                        case '0':
                            switch (mcc[2])
                            {
                                case '0': return "+994";
                                case '1': return "+7";
                                case '2': return "+975";
                                // "404", "405" and "406" fall through to the same "+91"; "403" is
                                // skipped and returns "".
                                case '4':
                                case '5':
                                case '6': return "+91";
                            }
                            break;
                        case '1':
                            switch (mcc[2])
                            {
                                case '0': return "+92";
                                case '2': return "+93";
                                case '3': return "+94";
                                case '4': return "+95";
                                case '5': return "+961";
                                case '6': return "+962";
                                case '7': return "+963";
                                case '8': return "+964";
                                case '9': return "+965";
                            }
                            break;
                        // "424" returns "+971" here, and "430" and "431" below return the same
                        // value, so three MCCs map to one prefix.
                        case '2':
                            switch (mcc[2])
                            {
                                case '0': return "+966";
                                case '1': return "+967";
                                case '2': return "+968";
                                case '4': return "+971";
                                case '5': return "+972";
                                case '6': return "+973";
                                case '7': return "+974";
                                case '8': return "+976";
                                case '9': return "+977";

                            }
                            break;
                        case '3':
                            switch (mcc[2])
                            {
                                case '0': return "+971";
                                case '1': return "+971";
                                case '2': return "+98";
                                case '4': return "+998";
                                case '6': return "+992";
                                case '7': return "+996";
                                case '8': return "+993";
                            }
                            break;
                        case '4':
                            switch (mcc[2])
                            {
                                // Both "440" and "441" return "+81" through the stacked labels.
                                case '0':
                                case '1':
                                    return "+81";
                            }
                            break;
                        case '5':
                            switch (mcc[2])
                            {
                                case '0': return "+82";
                                case '2': return "+84";
                                case '4': return "+852";
                                case '5': return "+853";
                                case '6': return "+855";
                                case '7': return "+856";
                            }
                            break;
                        case '6':
                            switch (mcc[2])
                            {
                                // Worked trace: "460" reaches here with mcc[1] '6' and mcc[2] '0'
                                // and falls through to "+86". "461" gives the same value, and
                                // "462" matches nothing, giving "".
                                case '0':
                                case '1':
                                    return "+86";
                                case '6': return "+886";
                                case '7': return "+850";
                            }
                            break;
                        case '7':
                            switch (mcc[2])
                            {
                                case '0': return "+880";
                                case '2': return "+960";
                            }
                            break;
                    }
                    break;
                // Oceania and South-East Asia. "502" returns "+60" and "505" returns "+61".
                case '5':
                    switch (mcc[1])
                    {
                        case '0':
                            switch (mcc[2])
                            {
                                case '2': return "+60";
                                case '5': return "+61";
                            }
                            break;
                        case '1':
                            switch (mcc[2])
                            {
                                case '0': return "+62";
                                case '4': return "+670";
                                case '5': return "+63";
                            }
                            break;
                        case '2':
                            switch (mcc[2])
                            {
                                case '0': return "+66";
                                case '5': return "+65";
                                case '8': return "+673";
                            }
                            break;
                        case '3':
                            switch (mcc[2])
                            {
                                case '0': return "+64";
                                // "534" and "535" return the four-digit prefixes "+1670" and
                                // "+1671", although their MCCs start with '5'.
                                case '4': return "+1670";
                                case '5': return "+1671";
                                case '6': return "+674";
                                case '7': return "+675";
                                case '9': return "+676";
                            }
                            break;
                        case '4':
                            switch (mcc[2])
                            {
                                case '0': return "+677";
                                case '1': return "+678";
                                case '2': return "+679";
                                case '3': return "+681";
                                case '4': return "+684";
                                case '5': return "+686";
                                case '6': return "+687";
                                case '7': return "+689";
                                case '8': return "+682";
                                case '9': return "+685";
                            }
                            break;
                        case '5':
                            switch (mcc[2])
                            {
                                case '0': return "+691";
                                case '1': return "+692";
                                case '2': return "+680";
                                case '5': return "+683";
                            }
                            break;
                    }
                    break;
                // African MCCs. In most blocks the third digit counts up while the prefix also
                // rises, but "633" jumps to "+248" and "655" returns the two-digit "+27".
                case '6':
                    switch (mcc[1])
                    {
                        case '0':
                            switch (mcc[2])
                            {
                                case '2': return "+20";
                                case '3': return "+213";
                                case '4': return "+212";
                                case '5': return "+216";
                                case '6': return "+218";
                                case '7': return "+220";
                                case '8': return "+221";
                                case '9': return "+222";
                            }
                            break;
                        case '1':
                            switch (mcc[2])
                            {
                                case '0': return "+223";
                                case '1': return "+224";
                                case '2': return "+225";
                                case '3': return "+226";
                                case '4': return "+227";
                                case '5': return "+228";
                                case '6': return "+229";
                                case '7': return "+230";
                                case '8': return "+231";
                                case '9': return "+232";
                            }
                            break;
                        case '2':
                            switch (mcc[2])
                            {
                                case '0': return "+233";
                                case '1': return "+234";
                                case '2': return "+235";
                                case '3': return "+236";
                                case '4': return "+237";
                                case '5': return "+238";
                                case '6': return "+239";
                                case '7': return "+240";
                                case '8': return "+241";
                                case '9': return "+242";
                            }
                            break;
                        case '3':
                            switch (mcc[2])
                            {
                                case '0': return "+243";
                                case '1': return "+244";
                                case '2': return "+245";
                                case '3': return "+248";
                                case '4': return "+249";
                                case '5': return "+250";
                                case '6': return "+251";
                                case '7': return "+252";
                                case '8': return "+253";
                                case '9': return "+254";
                            }
                            break;
                        // No case for '4' here, so "644" returns "".
                        case '4':
                            switch (mcc[2])
                            {
                                case '0': return "+255";
                                case '1': return "+256";
                                case '2': return "+257";
                                case '3': return "+258";
                                case '5': return "+260";
                                case '6': return "+261";
                                case '7': return "+262";
                                case '8': return "+263";
                                case '9': return "+264";
                            }
                            break;
                        case '5':
                            switch (mcc[2])
                            {
                                case '0': return "+265";
                                case '1': return "+266";
                                case '2': return "+267";
                                case '3': return "+268";
                                case '4': return "+269";
                                case '5': return "+27";
                                case '7': return "+291";
                            }
                            break;
                    }
                    break;
                // Central and South American MCCs, mostly with even third digits.
                case '7':
                    switch (mcc[1])
                    {
                        case '0':
                            switch (mcc[2])
                            {
                                case '2': return "+501";
                                case '4': return "+502";
                                case '6': return "+503";
                                case '8': return "+504";
                            }
                            break;
                        case '1':
                            switch (mcc[2])
                            {
                                case '0': return "+505";
                                case '2': return "+506";
                                case '4': return "+507";
                                case '6': return "+51";
                            }
                            break;
                        case '2':
                            switch (mcc[2])
                            {
                                case '2': return "+54";
                                case '4': return "+55";
                            }
                            break;
                        case '3':
                            switch (mcc[2])
                            {
                                case '0': return "+56";
                                case '2': return "+57";
                                case '4': return "+58";
                                case '6': return "+591";
                                case '8': return "+592";
                            }
                            break;
                        case '4':
                            switch (mcc[2])
                            {
                                case '0': return "+593";
                                case '2': return "+594";
                                case '4': return "+595";
                                case '6': return "+597";
                                case '8': return "+598";
                            }
                            break;
                        case '5':
                            switch (mcc[2])
                            {
                                // Only "750" is known in the 75x range. Any other third digit
                                // returns "".
                                case '0': return "+500";
                            }
                            break;
                    }
                    break;
            }
            // Shared exit for every unmatched MCC. An empty string means no prefix was found.
            return "";
        }
        /// <summary>
        /// 清除电话号码中所可能存在的xxy+xx,zz之类的错误前缀
        /// </summary>
        /// <param name="phone">待处理的电话号码</param>
        public static void EraseArea(ref string phone)
        {
            // Number of characters after the '+' to treat as a dialing prefix: 0 means none found,
            // otherwise 1 to 4. It is set once before the loop and not reset for each '+'. A value
            // set in the '1' branch survives a later exception and carries into the next '+'
            // examined or to the end.
            int insideCase = 0;
            // Index of the first character after the most recently examined '+'. Everything before
            // begin + insideCase is dropped at the end, including any text in front of the '+'.
            int begin = 0;
            // Scans for '+' characters from the left. Because of the break after the try block,
            // the first '+' whose digits can be read without running off the end decides the
            // result, and later '+' signs are ignored. A null phone throws NullReferenceException
            // on the Length read.
            for (int n = 0; n < phone.Length; ++ n)
            {
                if ('+' != phone[n])
                    continue;
                // A '+' as the last character ends the scan. begin and insideCase keep whatever
                // earlier iterations left.
                if (n + 1 >= phone.Length)
                    break;
                // tmp is the text after this '+'. Reading tmp[1], tmp[2] or tmp[3] beyond its end
                // throws IndexOutOfRangeException, and the catch below turns that into "try the
                // next '+'".
                string tmp = phone.Substring(n + 1);
                // begin moves forward before any digit is checked, so even a '+' that later throws
                // or matches nothing updates it.
                begin = n + 1;

                try
                {
                    // Decides the prefix length from the leading digits: 1 or 4 for '1', 1 for
                    // '7', and 2 or 3 for '2' to '6', '8' and '9'. A '0' or a non-digit after the
                    // '+' matches no case. insideCase is left as it was, and the break after the
                    // try ends the scan.
                    switch (tmp[0])
                    {
                        // insideCase is set to 1 before tmp[1] is read, so "+1" followed by too
                        // few characters keeps 1 even if the read throws. Example "+15551234567":
                        // tmp[1] '5' has no case, insideCase stays 1 and the phone becomes
                        // "5551234567".
                        case '1':
                            insideCase = 1;
                            switch (tmp[1])
                            {
                                case '2':
                                    switch (tmp[2])
                                    {
                                        // Worked trace: "+12425551234" gives tmp "12425551234".
                                        // '1','2','4' lead here and tmp[3] '2' sets 4. begin is 1,
                                        // so the phone becomes Substring(5), "5551234".
                                        case '4': { if ('2' == tmp[3] || '6' == tmp[3]) insideCase = 4; } break;
                                        case '6': { if ('4' == tmp[3] || '8' == tmp[3]) insideCase = 4; } break;
                                        case '8': if ('4' == tmp[3]) insideCase = 4; break;
                                    }
                                    break;
                                // "+1340" and "+1345" give 4. For "+134" followed by other digits,
                                // insideCase stays 1 and only "+1" is removed.
                                case '3': if ('4' == tmp[2]) { if ('0' == tmp[3] || '5' == tmp[3]) insideCase = 4; } break;
                                case '4':
                                    switch (tmp[2])
                                    {
                                        // The four-digit matches here are "+1441", "+1473" and
                                        // "+1481". Any other "+14xx" keeps insideCase 1.
                                        case '4': if ('1' == tmp[3]) insideCase = 4; break;
                                        case '7': if ('3' == tmp[3]) insideCase = 4; break;
                                        case '8': if ('1' == tmp[3]) insideCase = 4; break;
                                    }
                                    break;
                                case '6':
                                    switch (tmp[2])
                                    {
                                        // Matches "+1649", "+1664", "+1670" and "+1671", the same
                                        // four-digit values MCC2Area returns for several 3xx and
                                        // 53x codes.
                                        case '4': if ('9' == tmp[3]) insideCase = 4; break;
                                        case '6': if ('4' == tmp[3]) insideCase = 4; break;
                                        case '7': { if ('0' == tmp[3] || '1' == tmp[3]) insideCase = 4; } break;
                                    }
                                    break;
                                case '7':
                                    switch (tmp[2])
                                    {
                                        // Matches "+1758", "+1767", "+1784" and "+1787". Note that
                                        // tmp[3] is read here, so "+175" with nothing after it
                                        // throws and leaves insideCase at 1.
                                        case '5': if ('8' == tmp[3]) insideCase = 4; break;
                                        case '6': if ('7' == tmp[3]) insideCase = 4; break;
                                        case '8': { if ('4' == tmp[3] || '7' == tmp[3]) insideCase = 4; } break;
                                    }
                                    break;
                                case '8':
                                    switch (tmp[2])
                                    {
                                        // Matches "+1809", "+1868", "+1869" and "+1876". This is
                                        // the last four-digit group under '1'.
                                        case '0': if ('9' == tmp[3]) insideCase = 4; break;
                                        case '6': { if ('8' == tmp[3] || '9' == tmp[3]) insideCase = 4; } break;
                                        case '7': if ('6' == tmp[3]) insideCase = 4; break;
                                    }
                                    break;
                            }
                            break;
                        // After '2', a second digit of '0' or '7' means a two-digit prefix ("+20",
                        // "+27"). '1' to '6' and '9' need a listed third digit for a three-digit
                        // prefix. There is no case for '8', so "+28..." leaves insideCase
                        // unchanged and nothing is cut unless an earlier '+' set it.
                        case '2':
                            switch (tmp[1])
                            {
                                // "+20" takes 2 characters without reading tmp[2], so "+20"
                                // followed by digits is cut after the "20".
                                case '0': insideCase = 2; break;
                                // Only 210, 211, 212, 213, 216 and 218 count as three-digit
                                // prefixes. "+214" matches nothing and, after the break, leaves
                                // the phone unchanged.
                                case '1':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                    }
                                    break;
                                case '2':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                        case '9': insideCase = 3; break;
                                    }
                                    break;
                                case '3':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                        case '9': insideCase = 3; break;
                                    }
                                    break;
                                // Every third digit except '7' gives 3, so "+247" is left uncut.
                                case '4':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                        case '9': insideCase = 3; break;
                                    }
                                    break;
                                // Third digits '0' to '8' give 3. "+259" matches nothing.
                                case '5':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                    }
                                    break;
                                case '6':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                        case '9': insideCase = 3; break;
                                    }
                                    break;
                                // "+27" takes two characters, matching the "+27" that Country2Area
                                // returns for "ZA".
                                case '7': insideCase = 2; break;
                                // Only 290, 291, 297, 298 and 299 are three-digit here.
                                case '9':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                        case '9': insideCase = 3; break;
                                    }
                                    break;
                            }
                            break;
                        // Under '3', second digits 0 to 4, 6 and 9 give two-digit prefixes. 35x
                        // and 37x accept any third digit, and 38x accepts the listed ones.
                        case '3':
                            switch (tmp[1])
                            {
                                case '0': insideCase = 2; break;
                                case '1': insideCase = 2; break;
                                case '2': insideCase = 2; break;
                                case '3': insideCase = 2; break;
                                case '4': insideCase = 2; break;
                                // Worked trace: "+358401234567" gives tmp[0] '3', tmp[1] '5' and
                                // tmp[2] '8', so insideCase is 3, begin is 1 and the phone becomes
                                // "401234567".
                                case '5':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                        case '9': insideCase = 3; break;
                                    }
                                    break;
                                case '6': insideCase = 2; break;
                                case '7':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                        case '9': insideCase = 3; break;
                                    }
                                    break;
                                // Third digits 3, 4 and 8 are missing, so "+383..." is left
                                // unchanged.
                                case '8':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '9': insideCase = 3; break;
                                    }
                                    break;
                                case '9': insideCase = 2; break;
                            }
                            break;
                        // Everything under '4' is two-digit except 42x. There only 420, 421 and
                        // 423 are three-digit, and "+422" keeps insideCase 0.
                        case '4':
                            switch (tmp[1])
                            {
                                case '0': insideCase = 2; break;
                                case '1': insideCase = 2; break;
                                case '2':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                    }
                                    break;
                                case '3': insideCase = 2; break;
                                case '4': insideCase = 2; break;
                                case '5': insideCase = 2; break;
                                case '6': insideCase = 2; break;
                                case '7': insideCase = 2; break;
                                case '8': insideCase = 2; break;
                                case '9': insideCase = 2; break;
                            }
                            break;
                        // 50x and 59x are three-digit for any third digit. 51 to 58 are two-digit
                        // and read only tmp[1].
                        case '5':
                            switch (tmp[1])
                            {
                                case '0':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                        case '9': insideCase = 3; break;
                                    }
                                    break;
                                case '1': insideCase = 2; break;
                                case '2': insideCase = 2; break;
                                case '3': insideCase = 2; break;
                                case '4': insideCase = 2; break;
                                case '5': insideCase = 2; break;
                                case '6': insideCase = 2; break;
                                case '7': insideCase = 2; break;
                                case '8': insideCase = 2; break;
                                case '9':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                        case '9': insideCase = 3; break;
                                    }
                                    break;
                            }
                            break;
                        // 60 to 66 are two-digit. 67x (except 671), 68x and 690 to 692 are
                        // three-digit. "+693" matches nothing.
                        case '6':
                            switch (tmp[1])
                            {
                                case '0': insideCase = 2; break;
                                case '1': insideCase = 2; break;
                                case '2': insideCase = 2; break;
                                case '3': insideCase = 2; break;
                                case '4': insideCase = 2; break;
                                case '5': insideCase = 2; break;
                                case '6': insideCase = 2; break;
                                case '7':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                        case '9': insideCase = 3; break;
                                    }
                                    break;
                                case '8':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                        case '9': insideCase = 3; break;
                                    }
                                    break;
                                case '9':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                    }
                                    break;
                            }
                            break;
                        // A leading '7' always means a one-character prefix, and no further
                        // character is read. So "+79161234567" becomes "9161234567" and "+7" alone
                        // becomes no change, because begin + 1 equals the length.
                        case '7': insideCase = 1; break;
                        // Under '8', second digits 0, 3, 7 and 9 have no case, so "+80..." or
                        // "+87..." leave insideCase as it was.
                        case '8':
                            switch (tmp[1])
                            {
                                // Worked trace: "+8613800138000" has tmp[0] '8' and tmp[1] '6',
                                // giving 2 (the '6' case below). begin is 1, 1 + 2 = 3 is less
                                // than 14, and the phone becomes "13800138000".
                                case '1': insideCase = 2; break;
                                case '2': insideCase = 2; break;
                                case '4': insideCase = 2; break;
                                // Only 850, 852, 853, 855 and 856 are three-digit here. For
                                // example, "+851" keeps 0.
                                case '5':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                    }
                                    break;
                                case '6': insideCase = 2; break;
                                // Only "+880" and "+886" are recognised. Any other "+88x" keeps 0.
                                case '8':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                    }
                                    break;
                            }
                            break;
                        // 90 to 95 and 98 are two-digit. 96x (0 to 8), 97x (0 to 7) and 99x (2 to
                        // 6, 8) are three-digit.
                        case '9':
                            switch (tmp[1])
                            {
                                case '0': insideCase = 2; break;
                                case '1': insideCase = 2; break;
                                case '2': insideCase = 2; break;
                                case '3': insideCase = 2; break;
                                case '4': insideCase = 2; break;
                                case '5': insideCase = 2; break;
                                case '6':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                    }
                                    break;
                                case '7':
                                    switch (tmp[2])
                                    {
                                        case '0': insideCase = 3; break;
                                        case '1': insideCase = 3; break;
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '7': insideCase = 3; break;
                                    }
                                    break;
                                case '8': insideCase = 2; break;
                                // Third digits 0, 1, 7 and 9 are not listed, so "+997..." is left
                                // uncut.
                                case '9':
                                    switch (tmp[2])
                                    {
                                        case '2': insideCase = 3; break;
                                        case '3': insideCase = 3; break;
                                        case '4': insideCase = 3; break;
                                        case '5': insideCase = 3; break;
                                        case '6': insideCase = 3; break;
                                        case '8': insideCase = 3; break;
                                    }
                                    break;
                            }
                            break;
                    }
                }
                catch (System.IndexOutOfRangeException)
                {
                    // A too-short tail skips to the next '+' instead of ending the scan. Example
                    // "+12": '1' sets 1, then tmp[2] throws, the loop ends, begin is 1, and 1 + 1
                    // is less than 3, so the phone becomes "2".
                    continue;
                }
                // Reached once a '+' has been read without an exception, whether or not a prefix
                // matched. Any later '+' in the string is never examined.
                break;
            }
            // No prefix recognised: the caller's string is left exactly as it was.
            if (0 == insideCase)
                return;
            // The strict comparison keeps the phone unchanged when the prefix would consume all
            // remaining characters, so "+86" stays "+86" because 1 + 2 equals its length 3.
            if (begin + insideCase < phone.Length)
            {
                // Drops the leading text, the '+' and the prefix digits in one step. Worked trace:
                // "00+8613800138000" has its '+' at index 2, so begin is 3 and insideCase is 2.
                // Substring(5) gives "13800138000". A new string is assigned to the ref parameter,
                // so the caller's variable now holds it.
                phone = phone.Substring(begin + insideCase);
            }
        }
    }
}

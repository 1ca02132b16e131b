/*
 * Rewrites a semicolon-separated list of "key-number" connection entries, replacing some entries
 * with new numbers from a lookup table chosen by program ID. GetUnitConnectDesc splits the input,
 * gets the table from GetDefaultValues and joins the rewritten entries back together with
 * semicolons. Most tables come from ZeroDefaults, which maps "X-0" entries to 5 or 4.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ZENROVIO.BLLWP.Function
{
    public class FNCommonHelper
    {
        /// <summary>
        /// 获取机组适配描述
        /// </summary>
        public static String GetUnitConnectDesc(long lUnitProgramID, String strUnitConnectCode)
        {
            StringBuilder unitDesc = new StringBuilder();

            // Empty segments, such as one left by a trailing ';', are skipped inside the loop.
            string[] strConnects = strUnitConnectCode.Split(';');

            Dictionary<string, int> defaultValues = GetDefaultValues(lUnitProgramID);
            // A program ID with no table gives an empty string, not the input unchanged.
            if (defaultValues == null)
                return unitDesc.ToString();

            for (int i = 0; i < strConnects.Length; i++)
            {
                string strConnect = strConnects[i];
                if (strConnect == "")
                    continue;

                string[] strParam = strConnect.Split('-');
                // Each entry needs a '-' followed by a number: without the '-', strParam[1]
                // throws, and Convert.ToInt16 throws on non-numeric or out-of-range text. Parsing
                // also normalizes the number, so "A-03" is looked up and written as "A-3".
                int nValue = Convert.ToInt16(strParam[1]);

                int nDefault;
                // Traced for program 8: "A-0" matches and becomes "A-5", "B-0" becomes "B-4", and
                // "A-2" has no key, so it stays as it is.
                if (defaultValues.TryGetValue(strParam[0] + "-" + nValue, out nDefault))
                    nValue = nDefault;

                // A separator goes in only once something has been written, so the output has no
                // leading ';'.
                if (unitDesc.ToString() != "")
                    unitDesc.Append(";");
                unitDesc.Append(strParam[0] + "-" + nValue);
            }
            return unitDesc.ToString();
        }

        private static Dictionary<string, int> GetDefaultValues(long lUnitProgramID)
        {
            switch (lUnitProgramID)
            {
                case 8:
                case 22:
                case 23:
                case 24:
                case 151:
                case 152:
                case 163:
                case 164:
                case 165:
                case 166:
                case 167:
                case 172:
                case 173:
                case 174:
                case 175:
                case 187:
                case 188:
                case 214:
                case 238:
                case 239:
                case 240:
                    return ZeroDefaults("AC", "BD");
                case 21:
                case 108:
                case 222:
                case 223:
                case 225:
                case 226:
                    return ZeroDefaults("A", "B");
                case 86:
                case 87:
                case 116:
                case 117:
                case 144:
                    // This table is written out by hand because it also remaps a non-zero value:
                    // "A-3" becomes "A-8".
                    return new Dictionary<string, int> { { "A-0", 4 }, { "A-3", 8 } };
                case 25:
                    return ZeroDefaults("AE", "BCDF");
                case 26:
                    return ZeroDefaults("ABCE", "DF");
                case 88:
                    return ZeroDefaults("ACDE", "BF");
                case 89:
                    return ZeroDefaults("AC", "BDEF");
                case 121:
                    return ZeroDefaults("ADEG", "BCFH");
                case 153:
                case 162:
                case 176:
                    return ZeroDefaults("ABD", "CE");
                case 154:
                case 177:
                    return ZeroDefaults("AD", "BCE");
                case 155:
                case 178:
                    return ZeroDefaults("AC", "BDE");
                case 156:
                case 179:
                    return ZeroDefaults("ACD", "BE");
                case 157:
                case 161:
                    return ZeroDefaults("AB", "C");
                case 158:
                    return ZeroDefaults("B", "AC");
                case 159:
                    return ZeroDefaults("A", "BC");
                case 160:
                    return ZeroDefaults("AC", "B");
                case 168:
                    return ZeroDefaults("ABE", "CDF");
                case 206:
                    return ZeroDefaults("B", "A");
                // Null tells the caller that this program has no table.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds keys from single characters, so ZeroDefaults("AC", "BD") gives A-0 and C-0 mapped
        /// to 5, and B-0 and D-0 mapped to 4. A letter in both strings ends up as 4, because the
        /// second loop runs later and overwrites it.
        /// </summary>
        private static Dictionary<string, int> ZeroDefaults(string strKeysTo5, string strKeysTo4)
        {
            Dictionary<string, int> defaultValues = new Dictionary<string, int>();
            foreach (char key in strKeysTo5)
                defaultValues[key + "-0"] = 5;
            foreach (char key in strKeysTo4)
                defaultValues[key + "-0"] = 4;
            return defaultValues;
        }

    }
}

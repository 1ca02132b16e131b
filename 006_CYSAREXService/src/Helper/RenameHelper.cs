/*
 * Builds a "next" name from an existing one. The text after the last separator is treated as a
 * counter: a numeric tail is incremented, and otherwise 1 is appended.
 */
using System;

namespace CYSAREX.Service.Helper
{
    public class RenameHelper
    {
        /// <summary>
        /// Returns false, with newName left equal to oldName, only for null or whitespace input;
        /// every other input returns true. Examples with '_': "abc_3" gives "abc_4", "abc" gives
        /// "abc_1", and "abc_" gives "abc_1" because the empty last part does not parse as a
        /// number.
        /// </summary>
        public static bool IncrementNameNumber(string oldName, out string newName,char separator='_')
        {
            bool bRes = false;
            newName = oldName;
            if (string.IsNullOrWhiteSpace(oldName))
                return bRes;

            // Empty parts are dropped when rejoining, and parts are rejoined with the given
            // separator.
            string[] oldNames = oldName.Split(separator);
            if (null == oldNames || oldNames.Length < 1)
                return bRes;

            newName = string.Empty;

            int number;
            // A numeric last part with nothing non-blank before it, as in "5" or "_5", leaves
            // newName empty even though the method still returns true.
            if (int.TryParse(oldNames[oldNames.Length - 1],out number))
            {
                number++;
                for (int i = 0; i < oldNames.Length-1; i++)
                {
                    if (!string.IsNullOrWhiteSpace(oldNames[i]))
                    {
                        if (string.IsNullOrWhiteSpace(newName))
                        {
                            newName = oldNames[i];
                        }
                        else
                        {
                            newName = $@"{newName + separator + oldNames[i]}";
                        }
                    }
                   
                }

                if (!string.IsNullOrWhiteSpace(newName))
                {
                    newName = $@"{string.Format("{0}{1}{2}",newName,separator,number)}";
                }

                
            }
            else
            {
                // The tail is not a number, so every part, the last one included, is kept before
                // the counter 1 is added.
                for (int i = 0; i < oldNames.Length; i++)
                {
                    if (!string.IsNullOrWhiteSpace(oldNames[i]))
                    {
                        if (string.IsNullOrWhiteSpace(newName))
                        {
                            newName = oldNames[i];
                        }
                        else
                        {
                            newName = $@"{newName + separator + oldNames[i]}";
                        }
                    }
                   
                }

                if (!string.IsNullOrWhiteSpace(newName))
                {
                    newName = $@"{newName + separator + 1}";
                }


            }

            bRes = true;

            return bRes;
        }

        /// <summary>
        /// Calls the method with sample names but does not check any of the results.
        /// </summary>
        public static void TestIncrementNameNumber()
        {
            string newName = string.Empty;

            string oldName = "iCareFone";
            string oldName1 = "iCareFone_1";
            string oldName2 = "iCareFone_s";
            string oldName3 = "iCareFone_";
            string oldName4 = "iCareFone_iCareFone_1";

            IncrementNameNumber(oldName, out newName);
            IncrementNameNumber(oldName1, out newName);
            IncrementNameNumber(oldName2, out newName);
            IncrementNameNumber(oldName3, out newName);
            IncrementNameNumber(oldName4, out newName);
        }
      
    }
}

/*
 * Carries a height and a width as strings, both set through the constructor.
 */
namespace ZalveZa.SM.Controls
{
    public class ParamValueEventArgs
    {
        public string ParmHeightValue;
        public string ParmWidthValue;
        /// <summary>
        /// Both arguments are stored as given, so either may be null or non-numeric.
        /// </summary>
        public ParamValueEventArgs(string strParmHeightValue, string strParmWidthValue) {
            ParmHeightValue = strParmHeightValue;
            ParmWidthValue = strParmWidthValue;
        }
      }

}

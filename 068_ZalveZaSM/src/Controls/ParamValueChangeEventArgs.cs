/*
 * Groups one parameter's value, code and name strings with two integers as public fields, all left
 * at defaults until set.
 */
namespace ZalveZa.SM.Controls
{
    public class ParamValueChangeEventArgs
    {
        public string ParmValue;
        public int ParmCodeContent;
        public string ParmCode;
        public string ParmName;
        public int NCodeClassID;

    }
}

// The log text a plugin hands back (LogMoreInfo) under the name the query presentation reads it.
namespace ZalveZa.Plugin
{
    public partial class GetMultiInputLogMoreInfoEventArgs
    {
        public string MoreInfo
        {
            get { return LogMoreInfo; }
            set { LogMoreInfo = value; }
        }
    }
}

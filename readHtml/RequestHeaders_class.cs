namespace readHtml
{
    /// <summary>Request headers for HTTP.GetUrlHtml and HttpReadFile; a null field is not sent.</summary>
    public class RequestHeaders_class
    {
        public string _Referer;
        public string _UserAgent;
        public string _Host;
        public string _Accept;
        public string _ContentType;
    }
}

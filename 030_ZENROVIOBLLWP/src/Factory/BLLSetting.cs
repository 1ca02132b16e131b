/*
 * Holds one process-wide web service address in a static field, shared by every caller through a
 * static get/set property.
 */
namespace ZENROVIO.BLLWP.Factory
{
    public class BLLSetting
    {
        /// <summary>
        /// Starts empty, so reads before any assignment return an empty string rather than null.
        /// </summary>
        private static string m_WebServiceURL = "";

        /// <summary>
        /// 服务器路径
        /// </summary>
        public static string WebServiceURL
        {
            get
            {
                return BLLSetting.m_WebServiceURL;
            }
            set
            {
                BLLSetting.m_WebServiceURL = value;
            }
        }
    }
}

/*
 * Holds a version string and the list of ProductParse device entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CYSAREX.Common.iOSUtil.Data
{
    internal class DeviceInfoConfig
    {
        public string version { get; set; }
        public List<ProductParse> DeviceInfo { get; set; }
    }
}

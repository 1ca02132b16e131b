/*
 * Plain settable holder for the fields of one web log entry, with no behaviour of its own.
 */
using System;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service
{
    public class WebLogInfo
    {
        public string Category { get; set; }
        public string Action { get; set; }
        public string Label { get; set; }
        public string DeviceId { get; set; }
    }
}

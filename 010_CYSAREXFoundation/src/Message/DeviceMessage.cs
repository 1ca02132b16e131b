/*
 * Base event-argument type whose single property holds a device identifier string.
 */
using System;

namespace CYSAREX.Foundation.Message
{
    public class DeviceMessage : EventArgs
    {
        public string DeviceID { get; set; }
    }
}

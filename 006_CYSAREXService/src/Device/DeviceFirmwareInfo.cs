/*
 * Carries four firmware strings: build version, product version, download URL and SHA1 hash, with
 * no checks.
 */
namespace CYSAREX.Service.Device
{
    public class DeviceFirmwareInfo
    {
        public string BuildVersion { get; set; }

        public string ProductVersion { get; set; }

        public string FirmwareURL { get; set; }

        public string FirmwareSHA1 { get; set; }
    }
}

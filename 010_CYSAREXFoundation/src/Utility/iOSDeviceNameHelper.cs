// Written from its caller in 006 (DeviceService.ProductTypeToModel); the project's file that held it is missing.
namespace CYSAREX.Foundation.Utility
{
    /// <summary>Turns a device product type ("iPhone10,3", "iPad7,5", "iPod9,1") into the device family name
    /// shown to the user; a product type it does not know comes back as given.</summary>
    public static class iOSDeviceNameHelper
    {
        public static string GetDeviceName(string productType)
        {
            if (string.IsNullOrEmpty(productType)) return productType;
            int i = 0;
            while (i < productType.Length && char.IsLetter(productType[i])) i++;
            switch (productType.Substring(0, i))
            {
                case "iPhone": return "iPhone";
                case "iPad": return "iPad";
                case "iPod": return "iPod touch";
                case "Watch": return "Apple Watch";
                case "AppleTV": return "Apple TV";
                default: return productType;
            }
        }
    }
}

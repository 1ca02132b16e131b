// The type and status of a production link (生产关联) that ProduceConnectInfo carries, written from their callers:
// the produce connect code page sets profile face-to-face and end-to-edge links; no file names a status value.
namespace ZalveZa.WP.TSEnum
{
    public enum enProduceConnectType
    {
        ProfileFaceToFace,
        ProfileEndToEdge
    }

    public enum enProduceConnectStatus
    {
    }
}

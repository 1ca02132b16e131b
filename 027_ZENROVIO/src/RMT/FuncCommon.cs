// The message line the server's background jobs show on its console (ZENROVIO.RMT.FuncCommon.SendMsgToUI),
// written from BLLMTSStatistics' call.
namespace ZENROVIO.RMT
{
    internal static class FuncCommon
    {
        internal static void SendMsgToUI(string message)
        {
            System.Console.WriteLine(message);
        }
    }
}

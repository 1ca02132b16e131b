namespace ZENROVIO.BLLCommon
{
    /// <summary>The request for the BLL object that serves one SP code; a handler fills BLLObject.</summary>
    public class GetBLLObjectEventArgs
    {
        public GetBLLObjectEventArgs(int spType) { SPType = spType; }

        public int SPType { get; private set; }
        public object BLLObject { get; set; }
    }

    public delegate void GetBLLObjectEventHandler(GetBLLObjectEventArgs e);

    /// <summary>
    /// The registry of BLL objects by SP code: each BLL part's AssemblyStart subscribes a handler that
    /// creates the object for the codes it knows. Handlers run in the order they subscribed; one that finds
    /// BLLObject already set leaves it, so the first to answer wins.
    /// </summary>
    public static class BLLHelper
    {
        public static event GetBLLObjectEventHandler GetBLLObjectEvent;

        /// <summary>A new BLL object for the code, or null when no handler knows it.</summary>
        public static object RaiseGetBLLObjectEvent(int spType)
        {
            GetBLLObjectEventArgs e = new GetBLLObjectEventArgs(spType);
            GetBLLObjectEventHandler handler = GetBLLObjectEvent;
            if (handler != null) handler(e);
            return e.BLLObject;
        }
    }
}

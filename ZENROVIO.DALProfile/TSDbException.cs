using System;

namespace ZENROVIO.DALProfile
{
    /// <summary>A business error found in the data layer, by its error number and the values it names.</summary>
    public class TSDbException : Exception
    {
        public TSDbException(int errorCode) : this(errorCode, new object[0]) { }

        public TSDbException(int errorCode, params object[] args)
            : base("Error " + errorCode + (args.Length > 0 ? ": " + string.Join(", ", args) : ""))
        {
            ErrorCode = errorCode;
            Args = args;
        }

        public int ErrorCode { get; private set; }
        public object[] Args { get; private set; }
    }
}

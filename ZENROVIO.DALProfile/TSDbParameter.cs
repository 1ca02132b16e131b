using System.Collections;
using System.Collections.Generic;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALProfile
{
    /// <summary>
    /// A named value for an @Name placeholder of the SQL text. An output parameter gets the value the SQL
    /// leaves in it (set @X = scope_identity() ...) back, in Value and in the wrapped ITSDbType.
    /// </summary>
    public class TSDbParameter
    {
        public TSDbParameter(string parameterName, ITSDbType value) : this(parameterName, value, false) { }

        public TSDbParameter(string parameterName, ITSDbType value, bool isOutput)
        {
            ParameterName = parameterName;
            TSValue = value;
            IsOutput = isOutput;
        }

        /// <summary>Output or InputOutput reads the value back, as isOutput does.</summary>
        public TSDbParameter(string parameterName, ITSDbType value, System.Data.ParameterDirection direction)
            : this(parameterName, value, direction != System.Data.ParameterDirection.Input) { }

        public string ParameterName { get; private set; }
        public ITSDbType TSValue { get; private set; }
        public bool IsOutput { get; private set; }

        /// <summary>The value (DBNull for none); for an output parameter, after the call, the value read back.</summary>
        public object Value
        {
            get { return TSValue != null ? TSValue.DbValue : System.DBNull.Value; }
        }

        /// <summary>The name without the leading @.</summary>
        internal string Key { get { return TrimName(ParameterName); } }

        internal static string TrimName(string name)
        {
            return (name ?? "").Trim().TrimStart('@');
        }
    }

    public class TSDbParameterCollection : IEnumerable<TSDbParameter>
    {
        private readonly List<TSDbParameter> items = new List<TSDbParameter>();

        public void Add(TSDbParameter parameter) { items.Add(parameter); }

        public int Count { get { return items.Count; } }

        /// <summary>The parameter of that name, given with or without @; null when there is none.</summary>
        public TSDbParameter this[string parameterName]
        {
            get { return FindByName(parameterName); }
        }

        public TSDbParameter FindByName(string parameterName)
        {
            string key = TSDbParameter.TrimName(parameterName);
            return items.Find(p => string.Equals(p.Key, key, System.StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<TSDbParameter> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }
}

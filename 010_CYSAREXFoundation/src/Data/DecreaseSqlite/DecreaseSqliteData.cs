// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.DecreaseSqlite
{
    public class DecreaseDbFileBeginMessage
    {
    }
    public class DecreaseDbFileExecuteEndMessage
    {
    }
    public class DecreaseDbFileExecuteMessage
    {
    }
    public class DecreaseDbFileFailedMessage
    {
    }
    public class DecreaseDbFileProcessIdMessage
    {
        public long ProcessId { get; set; }
    }
    public class DecreaseDbFileSucceedMessage
    {
    }
    public class DecreaseSqliteMessageBase
    {
    }
    public class DecreaseSqliteProgressMessage : DecreaseSqliteMessageBase
    {
        public ulong CurrentSize { get; set; }
        public ulong currentTotalSize { get; set; }
    }
    public enum enumDecreaseType
    {
        MEIDA,
        PHOTOS,
        UNKNOWN,
    }
    public interface IDecreaseDbService
    {
    }
    public interface IToolBoxManager
    {
    }
    public enum NamedPipeTSFoundation
    {
        ActiveDevice,
        Instance,
    }
    /// <summary>Reads the PointF values of the photo and album traversal messages whether the helper wrote them as
    /// {"X":..,"Y":..}, as [x, y] or as "x, y"; writes {"X":..,"Y":..}.</summary>
    public class PointFJsonConverter : global::Newtonsoft.Json.JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(global::System.Drawing.PointF) || objectType == typeof(global::System.Drawing.PointF?);
        }

        public override object ReadJson(global::Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, global::Newtonsoft.Json.JsonSerializer serializer)
        {
            var token = global::Newtonsoft.Json.Linq.JToken.Load(reader);
            switch (token.Type)
            {
                case global::Newtonsoft.Json.Linq.JTokenType.Null:
                    return objectType == typeof(global::System.Drawing.PointF) ? (object)global::System.Drawing.PointF.Empty : null;
                case global::Newtonsoft.Json.Linq.JTokenType.Array:
                    return new global::System.Drawing.PointF((float)token[0], (float)token[1]);
                case global::Newtonsoft.Json.Linq.JTokenType.String:
                    var parts = ((string)token).Trim('{', '}', ' ').Split(',');
                    return new global::System.Drawing.PointF(ParseCoordinate(parts[0]), ParseCoordinate(parts[1]));
                default:
                    var o = (global::Newtonsoft.Json.Linq.JObject)token;
                    var x = o.GetValue("X", StringComparison.OrdinalIgnoreCase);
                    var y = o.GetValue("Y", StringComparison.OrdinalIgnoreCase);
                    return new global::System.Drawing.PointF(x == null ? 0 : (float)x, y == null ? 0 : (float)y);
            }
        }

        private static float ParseCoordinate(string text)
        {
            text = text.Trim();
            int eq = text.IndexOf('=');
            return float.Parse(eq >= 0 ? text.Substring(eq + 1) : text, global::System.Globalization.CultureInfo.InvariantCulture);
        }

        public override void WriteJson(global::Newtonsoft.Json.JsonWriter writer, object value, global::Newtonsoft.Json.JsonSerializer serializer)
        {
            var p = (global::System.Drawing.PointF)value;
            writer.WriteStartObject();
            writer.WritePropertyName("X");
            writer.WriteValue(p.X);
            writer.WritePropertyName("Y");
            writer.WriteValue(p.Y);
            writer.WriteEndObject();
        }
    }
    public class PullDbFileBeginMessage
    {
    }
    public class PullDbFileProgressMessage
    {
    }
    public class PullDbFileSuccessMessage
    {
    }
    public class PullDbFillFailedMessage
    {
    }
    public class PushDbFileBeginMessage
    {
    }
    public class PushDbFileFailedMessage
    {
    }
    public class PushDbFileProgressMessage
    {
    }
    public class PushDbFileSucceedMessage
    {
    }
}

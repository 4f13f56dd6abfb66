// Small replacement for SimpleJSON, written for this project: only the members the operator
// scripts call. Parsing is Newtonsoft.Json's; a missing key or index gives an empty node.
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text) =>
            new JSONNode(JToken.ReadFrom(new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None }));
    }

    public class JSONNode
    {
        readonly JToken token;
        internal JSONNode(JToken token) { this.token = token; }

        public JSONNode this[string key] => new JSONNode((token as JObject)?[key]);
        public JSONNode this[int i] => new JSONNode(token is JArray a && i >= 0 && i < a.Count ? a[i] : null);
        public int Count => token is JContainer c ? c.Count : 0;

        // The text of a value ("2" for both 2 and "2"); "" for null, missing, objects and arrays.
        public string Value => token is JValue v && v.Type != JTokenType.Null
            ? (v.Type == JTokenType.String ? (string)v : v.ToString(Formatting.None)) : "";

        public int AsInt => double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? (int)d : 0;

        public override string ToString() => token?.ToString(Formatting.None) ?? "";
    }
}

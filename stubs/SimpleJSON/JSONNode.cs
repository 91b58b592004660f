// A small working replacement of SimpleJSON's JSONNode and JSONArray, written from this project's callers
// and built on System.Text.Json. A missing key or index gives an empty node: Value "", AsInt 0, AsFloat 0,
// AsArray an empty array.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        static readonly JsonSerializerOptions plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        protected readonly JsonNode node;

        protected JSONNode(JsonNode node) { this.node = node; }

        public static JSONNode Parse(string aJSON) { return new JSONNode(JsonNode.Parse(aJSON)); }

        public JSONNode this[string aKey]
        {
            get { return new JSONNode(node is JsonObject o && o.ContainsKey(aKey) ? o[aKey] : null); }
        }

        public JSONNode this[int aIndex]
        {
            get { return new JSONNode(node is JsonArray a && aIndex >= 0 && aIndex < a.Count ? a[aIndex] : null); }
        }

        // A string gives its text, a number or true/false its JSON text; anything else "".
        public string Value
        {
            get
            {
                if (!(node is JsonValue v)) return "";
                string s;
                return v.TryGetValue(out s) ? s : v.GetValueKind() == JsonValueKind.Null ? "" : v.ToJsonString();
            }
        }

        public int AsInt { get { return (int)AsDouble; } }
        public float AsFloat { get { return (float)AsDouble; } }

        double AsDouble
        {
            get { double d; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0; }
        }

        public JSONArray AsArray { get { return new JSONArray(node as JsonArray ?? new JsonArray()); } }

        public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }

        // JSON text of the node (a string comes quoted); "" for a missing node.
        public override string ToString() { return node == null ? "" : node.ToJsonString(plain); }
    }

    public class JSONArray : JSONNode
    {
        internal JSONArray(JsonArray array) : base(array) { }

        public int Count { get { return ((JsonArray)node).Count; } }

        public IEnumerable<JSONNode> Childs
        {
            get { return Enumerable.Range(0, Count).Select(i => this[i]); }
        }
    }
}

// A small working replacement of the SmartFox client library's data objects (ISFSObject, SFSObject,
// SFSDataWrapper, SFSDataType), written from this project's callers. Values keep the type they were put
// with; ToJsonNode/FromJsonNode give the wire form {"key": ["TYPE_NAME", value], ...}.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Sfs2X.Entities.Data
{
    // Order matters to the callers: the types between UTF_STRING and SFS_OBJECT are the collections.
    public enum SFSDataType
    {
        NULL, BOOL, BYTE, SHORT, INT, LONG, FLOAT, DOUBLE, UTF_STRING,
        BOOL_ARRAY, BYTE_ARRAY, SHORT_ARRAY, INT_ARRAY, LONG_ARRAY, FLOAT_ARRAY, DOUBLE_ARRAY, UTF_STRING_ARRAY,
        SFS_ARRAY, SFS_OBJECT
    }

    public class SFSDataWrapper
    {
        public SFSDataWrapper(int type, object data) { Type = type; Data = data; }
        public int Type { get; private set; }
        public object Data { get; private set; }
    }

    /// <summary>
    /// Much narrower than SmartFox's ISFSObject, which also has byte, short, float and SFSArray
    /// getters and putters, IsNull, Size and RemoveElement; here a key cannot be removed once put.
    /// </summary>
    public interface ISFSObject
    {
        bool ContainsKey(string key);
        string[] GetKeys();
        SFSDataWrapper GetData(string key);
        string GetDump();
        JsonObject ToJsonNode();
        bool GetBool(string key);
        int GetInt(string key);
        long GetLong(string key);
        double GetDouble(string key);
        string GetUtfString(string key);
        bool[] GetBoolArray(string key);
        int[] GetIntArray(string key);
        long[] GetLongArray(string key);
        double[] GetDoubleArray(string key);
        string[] GetUtfStringArray(string key);
        ISFSObject GetSFSObject(string key);
        void PutBool(string key, bool val);
        void PutInt(string key, int val);
        void PutLong(string key, long val);
        void PutDouble(string key, double val);
        void PutUtfString(string key, string val);
        void PutBoolArray(string key, bool[] val);
        void PutIntArray(string key, int[] val);
        void PutLongArray(string key, long[] val);
        void PutDoubleArray(string key, double[] val);
        void PutUtfStringArray(string key, string[] val);
        void PutSFSObject(string key, ISFSObject val);
    }

    public class SFSObject : ISFSObject
    {
        /// <summary>
        /// Together with SFS_OBJECT, these are the only types FromJsonNode can read back. A BYTE,
        /// SHORT or FLOAT value, their arrays and SFS_ARRAY throw NotSupportedException in this
        /// stub, while SmartFox's SFSObject supports all of them.
        /// </summary>
        static readonly Dictionary<SFSDataType, Type> clrTypes = new Dictionary<SFSDataType, Type>
        {
            { SFSDataType.BOOL, typeof(bool) }, { SFSDataType.INT, typeof(int) }, { SFSDataType.LONG, typeof(long) },
            { SFSDataType.DOUBLE, typeof(double) }, { SFSDataType.UTF_STRING, typeof(string) },
            { SFSDataType.BOOL_ARRAY, typeof(bool[]) }, { SFSDataType.INT_ARRAY, typeof(int[]) },
            { SFSDataType.LONG_ARRAY, typeof(long[]) }, { SFSDataType.DOUBLE_ARRAY, typeof(double[]) },
            { SFSDataType.UTF_STRING_ARRAY, typeof(string[]) }
        };

        readonly Dictionary<string, SFSDataWrapper> data = new Dictionary<string, SFSDataWrapper>();

        public static SFSObject NewInstance() { return new SFSObject(); }

        public bool ContainsKey(string key) { return data.ContainsKey(key); }
        public string[] GetKeys() { return data.Keys.ToArray(); }
        public SFSDataWrapper GetData(string key) { SFSDataWrapper w; return data.TryGetValue(key, out w) ? w : null; }

        // A value-type getter throws on a missing key; the others give null. Any getter throws on a key of another type.
        T Get<T>(string key, SFSDataType type)
        {
            SFSDataWrapper w;
            if (!data.TryGetValue(key, out w))
            {
                if (default(T) != null) throw new KeyNotFoundException("SFSObject has no key '" + key + "'");
                return default(T);
            }
            if (w.Type != (int)type)
                throw new InvalidCastException("SFSObject key '" + key + "' is " + (SFSDataType)w.Type + ", not " + type);
            return (T)w.Data;
        }

        void Put(string key, SFSDataType type, object val) { data[key] = new SFSDataWrapper((int)type, val); }

        public bool GetBool(string key) { return Get<bool>(key, SFSDataType.BOOL); }
        public int GetInt(string key) { return Get<int>(key, SFSDataType.INT); }
        public long GetLong(string key) { return Get<long>(key, SFSDataType.LONG); }
        public double GetDouble(string key) { return Get<double>(key, SFSDataType.DOUBLE); }
        public string GetUtfString(string key) { return Get<string>(key, SFSDataType.UTF_STRING); }
        public bool[] GetBoolArray(string key) { return Get<bool[]>(key, SFSDataType.BOOL_ARRAY); }
        public int[] GetIntArray(string key) { return Get<int[]>(key, SFSDataType.INT_ARRAY); }
        public long[] GetLongArray(string key) { return Get<long[]>(key, SFSDataType.LONG_ARRAY); }
        public double[] GetDoubleArray(string key) { return Get<double[]>(key, SFSDataType.DOUBLE_ARRAY); }
        public string[] GetUtfStringArray(string key) { return Get<string[]>(key, SFSDataType.UTF_STRING_ARRAY); }
        public ISFSObject GetSFSObject(string key) { return Get<ISFSObject>(key, SFSDataType.SFS_OBJECT); }

        public void PutBool(string key, bool val) { Put(key, SFSDataType.BOOL, val); }
        public void PutInt(string key, int val) { Put(key, SFSDataType.INT, val); }
        public void PutLong(string key, long val) { Put(key, SFSDataType.LONG, val); }
        public void PutDouble(string key, double val) { Put(key, SFSDataType.DOUBLE, val); }
        public void PutUtfString(string key, string val) { Put(key, SFSDataType.UTF_STRING, val); }
        public void PutBoolArray(string key, bool[] val) { Put(key, SFSDataType.BOOL_ARRAY, val); }
        public void PutIntArray(string key, int[] val) { Put(key, SFSDataType.INT_ARRAY, val); }
        public void PutLongArray(string key, long[] val) { Put(key, SFSDataType.LONG_ARRAY, val); }
        public void PutDoubleArray(string key, double[] val) { Put(key, SFSDataType.DOUBLE_ARRAY, val); }
        public void PutUtfStringArray(string key, string[] val) { Put(key, SFSDataType.UTF_STRING_ARRAY, val); }
        public void PutSFSObject(string key, ISFSObject val) { Put(key, SFSDataType.SFS_OBJECT, val); }

        public string GetDump() { return Dump(""); }

        string Dump(string indent)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, SFSDataWrapper> kv in data)
            {
                object v = kv.Value.Data;
                string text = v is SFSObject o ? "\n" + o.Dump(indent + "\t")
                    : v is Array a ? "[" + string.Join(", ", a.Cast<object>()) + "]"
                    : v == null ? "null" : v.ToString();
                sb.Append(indent).Append('(').Append(((SFSDataType)kv.Value.Type).ToString().ToLower()).Append(") ")
                    .Append(kv.Key).Append(": ").Append(text).Append('\n');
            }
            return sb.ToString();
        }

        public JsonObject ToJsonNode()
        {
            JsonObject o = new JsonObject();
            foreach (KeyValuePair<string, SFSDataWrapper> kv in data)
            {
                object v = kv.Value.Data;
                JsonNode value = v == null ? null : v is ISFSObject s ? s.ToJsonNode() : JsonSerializer.SerializeToNode(v, v.GetType());
                o[kv.Key] = new JsonArray(JsonValue.Create(((SFSDataType)kv.Value.Type).ToString()), value);
            }
            return o;
        }

        public static SFSObject FromJsonNode(JsonObject o)
        {
            SFSObject s = new SFSObject();
            foreach (KeyValuePair<string, JsonNode> kv in o)
            {
                JsonArray pair = kv.Value.AsArray();
                SFSDataType type = Enum.Parse<SFSDataType>((string)pair[0]);
                JsonNode v = pair[1];
                object val;
                if (v == null) val = null;
                else if (type == SFSDataType.SFS_OBJECT) val = FromJsonNode(v.AsObject());
                else if (clrTypes.ContainsKey(type)) val = v.Deserialize(clrTypes[type]);
                else throw new NotSupportedException("SFSObject type " + type);
                s.Put(kv.Key, type, val);
            }
            return s;
        }
    }
}

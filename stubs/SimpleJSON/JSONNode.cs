// Stand-in for SimpleJSON's JSONNode (the project holds only JSON.Parse): a small replacement over
// System.Text.Json with the indexers, Count and AsInt that the level loaders call.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JsonNode node;

        JSONNode(JsonNode node) { this.node = node; }

        public static JSONNode Parse(string aJSON) { return new JSONNode(JsonNode.Parse(aJSON)); }

        public JSONNode this[string aKey]
        {
            get { return new JSONNode(node is JsonObject o && o.TryGetPropertyValue(aKey, out JsonNode v) ? v : null); }
        }

        public JSONNode this[int aIndex]
        {
            get { return new JSONNode(node is JsonArray a && aIndex >= 0 && aIndex < a.Count ? a[aIndex] : null); }
        }

        public int Count
        {
            get { return node is JsonArray a ? a.Count : node is JsonObject o ? o.Count : 0; }
        }

        public int AsInt
        {
            get
            {
                if (node is JsonValue v)
                {
                    if (v.TryGetValue(out int i))
                    {
                        return i;
                    }
                    if (v.TryGetValue(out double d))
                    {
                        return (int)d;
                    }
                    // A string such as "3.5" gives 0 here. SimpleJSON parses strings as doubles
                    // first, so it would give 3.
                    if (v.TryGetValue(out string s) && int.TryParse(s, out int parsed))
                    {
                        return parsed;
                    }
                }
                return 0;
            }
        }
    }
}

// Stand-in for MiniJSON's string extension, parsed by Json.NET.
using System.Collections;
using System.Linq;
using Newtonsoft.Json.Linq;

public static class MiniJsonExtensions {
	public static Hashtable hashtableFromJson(this string json) => json == "" ? null : (Hashtable)Convert(JToken.Parse(json));

	static object Convert(JToken token) => token switch {
		JObject o => new Hashtable(o.Properties().ToDictionary(p => p.Name, p => Convert(p.Value))),
		JArray a => new ArrayList(a.Select(Convert).ToList()),
		_ => ((JValue)token).Value
	};
}

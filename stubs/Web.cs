// Stand-in for the web that the game reaches, served from stubs/web/.
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;

public static class Web {
	public static byte[] Get(string url) {
		var path = new Uri(url).AbsolutePath;
		var root = AppContext.BaseDirectory + "web";
		if (path.StartsWith("/webadmin/webservice/getList/")) {
			var apps = JArray.Parse(File.ReadAllText(root + "/apps.json"));
			return Encoding.UTF8.GetBytes((apps.Count > 0 ? new JObject { ["errorcode"] = 0, ["data"] = apps } : new JObject { ["errorcode"] = 1 }).ToString());
		}
		var file = root + path + (path.EndsWith('/') ? "index.html" : "");
		return File.Exists(file) ? File.ReadAllBytes(file) : null;
	}
}

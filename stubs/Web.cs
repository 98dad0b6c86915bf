// Stand-in for the web that the game reaches, served from stubs/web/.
using System;
using System.IO;

public static class Web {
	public static byte[] Get(string url) {
		var path = new Uri(url).AbsolutePath;
		var root = AppContext.BaseDirectory + "web";
		var file = root + path + (path.EndsWith('/') ? "index.html" : "");
		return File.Exists(file) ? File.ReadAllBytes(file) : null;
	}
}

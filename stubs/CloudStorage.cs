// Stand-in for the cloud save service: no server here. Saves are kept in a file by name, as the
// server would keep them.
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class CloudStorage
{
	/// <summary>The file that plays the server's storage; tests point it at their own.</summary>
	public static string path = "CloudSave.txt";

	static Dictionary<string, string> Read()
	{
		Dictionary<string, string> saves = new Dictionary<string, string>();
		if (File.Exists(path))
			foreach (string line in File.ReadAllLines(path))
			{
				int tab = line.IndexOf('\t');
				if (tab > 0) saves[line.Substring(0, tab)] = System.Uri.UnescapeDataString(line.Substring(tab + 1));
			}
		return saves;
	}

	public static void Save(string name, string data)
	{
		Dictionary<string, string> saves = Read();
		saves[name] = data;
		File.WriteAllLines(path, saves.Select(p => p.Key + "\t" + System.Uri.EscapeDataString(p.Value)));
	}

	/// <summary>The save kept under that name, or null when there is none.</summary>
	public static string Load(string name)
	{
		string data;
		return Read().TryGetValue(name, out data) ? data : null;
	}
}

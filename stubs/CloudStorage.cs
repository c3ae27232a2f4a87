// Stand-in for the cloud save service: no server here. Saves are kept in a file by name, as the
// server would keep them.
using System.Collections.Generic;
using UnityEngine;

public static class CloudStorage
{
	/// <summary>The file that plays the server's storage; tests point it at their own.</summary>
	public static string path = "CloudSave.txt";

	public static void Save(string name, string data)
	{
		Dictionary<string, string> saves = PlayerPrefs.ReadFile(path);
		saves[name] = data;
		PlayerPrefs.WriteFile(path, saves);
	}

	/// <summary>The save kept under that name, or null when there is none.</summary>
	public static string Load(string name)
	{
		string data;
		return PlayerPrefs.ReadFile(path).TryGetValue(name, out data) ? data : null;
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Logs debug lines, and keeps them for the screen while printToScreen is on.
/// </summary>
public class DebugMessages : MonoBehaviour
{
	public static bool printToScreen;
	static List<string> lines = new List<string>();
	const int maxLines = 20;

	public static void Write(string message)
	{
		Debug.Log(message);
		if (printToScreen)
		{
			lines.Add(message);
			if (lines.Count > maxLines)
				lines.RemoveAt(0);
		}
	}

	void OnGUI()
	{
		for (int i = 0; i < lines.Count; i++)
		{
			GUI.Label(new Rect(10, 10 + i * 20, Screen.width - 20, 20), lines[i]);
		}
	}
}

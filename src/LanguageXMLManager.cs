using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The text sheet: one row per text id, with a column for each supported language.
/// </summary>
public class LanguageXMLManager : ScriptableObject
{
	public List<LanguageItem> SavedItems = new List<LanguageItem>();

	/// <summary>
	/// Reads the XML text asset of that name from Resources; null when there is none.
	/// </summary>
	public static LanguageXMLManager Load(string name)
	{
		TextAsset asset = Resources.Load<TextAsset>(name);
		if (asset == null)
		{
			Debug.LogError("Text file " + name + " not found in Resources");
			return null;
		}
		XmlSerializer serializer = new XmlSerializer(typeof(LanguageXMLManager));
		using (StringReader reader = new StringReader(asset.text))
		{
			return serializer.Deserialize(reader) as LanguageXMLManager;
		}
	}
}

public class LanguageItem
{
	public string StringID;
	public string EN;
	public string FR;
	public string ES;
	public string DE;
	public string IT;
	public string RU;
	public string JA;
	public string KO;
	public string ZH;
}

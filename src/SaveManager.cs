using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

/// <summary>
/// Keeps the whole save in PlayerPrefs under one key, as XML written by the DataContractSerializer.
/// </summary>
public class SaveManager : ISave<SavedProperties>
{
	public const string saveKey = "SavedProperties";

	public event LoadingDone onLoadingDone;

	public void TriggerLoadingDoneEvent(LoadMessages errorMessage)
	{
		if (onLoadingDone != null)
		{
			onLoadingDone(errorMessage);
		}
	}

	public void Save(SavedProperties dataToSave)
	{
		PlayerPrefs.SetString(saveKey, Serialize(dataToSave));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// A new game when nothing is stored; a new game and ERROR when the stored text can't be read.
	/// </summary>
	public SavedProperties Load()
	{
		SavedProperties savedProperties = new SavedProperties();
		LoadMessages result = LoadMessages.SUCCESS;
		if (PlayerPrefs.HasKey(saveKey))
		{
			SavedProperties stored = Deserialize(PlayerPrefs.GetString(saveKey));
			if (stored != null)
				savedProperties = stored;
			else
				result = LoadMessages.ERROR;
		}
		TriggerLoadingDoneEvent(result);
		return savedProperties;
	}

	public static string Serialize(SavedProperties dataToSave)
	{
		DataContractSerializer serializer = new DataContractSerializer(typeof(SavedProperties));
		using (StringWriter text = new StringWriter())
		{
			using (XmlWriter writer = XmlWriter.Create(text))
			{
				serializer.WriteObject(writer, dataToSave);
			}
			return text.ToString();
		}
	}

	/// <summary>
	/// Null when the text is not a save.
	/// </summary>
	public static SavedProperties Deserialize(string data)
	{
		try
		{
			DataContractSerializer serializer = new DataContractSerializer(typeof(SavedProperties));
			using (XmlReader reader = XmlReader.Create(new StringReader(data)))
			{
				return serializer.ReadObject(reader) as SavedProperties;
			}
		}
		catch (Exception e)
		{
			Debug.LogWarning("Save can't be read: " + e.Message);
			return null;
		}
	}
}

public partial class CloudSaveManager : ICloudSave<SavedProperties> {

	public event CloudLoadingDone onCloudLoadingDone;

	/// <summary>
	/// The argument is reported even when loading succeeded; listeners interpret it.
	/// </summary>
	public void TriggerCloudLoadingDoneEvent(LoadMessages errorMessage){
		if(onCloudLoadingDone != null){
			onCloudLoadingDone(errorMessage);
		}
	}

	public void CloudSave(SavedProperties dataToSave){
		CloudStorage.Save(SaveManager.saveKey, SaveManager.Serialize(dataToSave));
	}

	/// <summary>
	/// Null and ERROR when the cloud holds no save or one that can't be read.
	/// </summary>
	public SavedProperties CloudLoad(){
		string data = CloudStorage.Load(SaveManager.saveKey);
		SavedProperties savedProperties = data == null ? null : SaveManager.Deserialize(data);
		TriggerCloudLoadingDoneEvent(savedProperties == null ? LoadMessages.ERROR : LoadMessages.SUCCESS);
		return savedProperties;
	}
}

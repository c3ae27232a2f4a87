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
}

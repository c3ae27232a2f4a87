/*
 * Cloud save and load of T. GameStatus calls CloudSave only when a manager exists.
 */
using UnityEngine;

public interface ICloudSave<T>
{

	event CloudLoadingDone onCloudLoadingDone;

	void TriggerCloudLoadingDoneEvent(LoadMessages errorMessage);

	void CloudSave(T dataToSave);
	T CloudLoad();

}

/*
 * Saves and loads T and announces load completion with a LoadMessages result.
 */
using UnityEngine;

public interface ISave<T>
{
	event LoadingDone onLoadingDone;

	void TriggerLoadingDoneEvent(LoadMessages errorMessage);
	
	void Save(T dataToSave);
	T Load();

}

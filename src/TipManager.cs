/*
 * Counts a tip down by one every updateTime seconds in a coroutine, raising onTipChanged(1) at
 * each step; initialization first raises 0.
 */
using UnityEngine;
using System.Collections;

public class TipManager : MonoBehaviour {

	private int tip;
	private float updateTime;
	
	public event TipChanged onTipChanged;
	public delegate void TipChanged(int tip);
	
	public void TriggerTipChangedEvent(int tip){
		if(onTipChanged != null){
			onTipChanged(tip);
		}
	}
	
	public void InitializeTipManager(int _tip, float _updateTime = 1){
		Debug.Log("Initialize");
		TriggerTipChangedEvent(0);
		
		tip = _tip;
		updateTime = _updateTime;
		// Started by name so that StopTipManager can stop it by name.
		StartCoroutine("DecreaseTip");
	}
	
	private IEnumerator DecreaseTip(){
		while(tip > 0){
			yield return new WaitForSeconds(updateTime);
			tip --;
			TriggerTipChangedEvent(1);
			
		}
	}
	
	public void StopTipManager(){
		Debug.Log("Stop");
		StopCoroutine("DecreaseTip");
	}
}

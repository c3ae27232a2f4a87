/*
 * Vehicle with an engine sound whose volume and pitch follow speed. A coroutine polls for the
 * sound manager, registers the sound and reads fxVolume once. A flag then lets FixedUpdate adjust
 * the sound. StopEngineSound clears the flag before destroying the sound.
 */
using UnityEngine;
using System.Collections;

public class Van : Motorcicle {
	///////////////////////////////////////////////engine sound
	private SpecialSounds carEngine;
	private ISound soundManager;
	
	private bool carInitialized = false;
	private float fxVolume;
	////////////////////////////////////////////////engine sound
	
	public override void Start (){
		base.Start ();
		StartCoroutine (InitializeVan());
	}
	
	
	
	//////////////////////////////////////////////////////////////////init
	private IEnumerator InitializeVan() {
		
		soundManager = Singleton<GameManager>.Instance.GetSoundManager();
		while(soundManager == null)
		{
			soundManager = Singleton<GameManager>.Instance.GetSoundManager();           //waits for initialization
			yield return null;
		}
		
		carEngine = new SpecialSounds("Car2");
		soundManager.AddSpecialSound(carEngine);
		fxVolume = soundManager.GetFxVolume ();
		carInitialized = true;
	}
	/////////////////////////////////////////////////////////////////end init	
	
	
	
	
	
	
	
	
	public override void FixedUpdate (){
		base.FixedUpdate ();
		
		
		if (carInitialized) {
			// With fxVolume 0.8 and a speed of 30 of 30, volume is 0.8 and pitch is 1.0. At rest
			// they are 0.4 and 0.8.
			carEngine.audioSource.volume = fxVolume/2+curentSpeed/maxSpeed/2*fxVolume;
			carEngine.audioSource.pitch = 0.8f+curentSpeed/maxSpeed/5;
		}
	}
	
	public override void StopEngineSound(){
		carInitialized = false;
		base.StopEngineSound ();
		soundManager.DestroySpecialSound(carEngine);
	}
}

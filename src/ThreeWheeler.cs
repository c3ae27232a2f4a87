/*
 * Vehicle with an engine sound whose volume and pitch follow speed. A coroutine waits for the
 * sound manager, registers the sound, and sets a flag that gates FixedUpdate. StopEngineSound
 * clears the flag before destroying the sound.
 */
using UnityEngine;
using System.Collections;

public class ThreeWheeler : Motorcicle {

	private SpecialSounds carEngine;
	private ISound soundManager;
	
	private bool carInitialized = false;
	private float fxVolume;


	public override void Start (){
		base.Start ();
		StartCoroutine (InitializeThreeWheeler());
	}

	
	
//////////////////////////////////////////////////////////////////init
	private IEnumerator InitializeThreeWheeler() {
		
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
			carEngine.audioSource.volume = fxVolume/2+curentSpeed/maxSpeed/2*fxVolume;
			// Volume goes from half of fxVolume to full at maxSpeed. Pitch goes from 0.8 to 1.0;
			// at a speed of 15 of 30 it is 0.9.
			carEngine.audioSource.pitch = 0.8f+curentSpeed/maxSpeed/5;
		}
	}
	
	public override void StopEngineSound(){
		carInitialized = false;
		base.StopEngineSound ();
		soundManager.DestroySpecialSound(carEngine);
	}
}

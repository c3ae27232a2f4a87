/*
 * Scooter vehicle that adds a turning handlebar and back piece driven by wheels[1]'s steer angle.
 * It also adds an engine sound whose volume and pitch follow speed. The sound is set up by a
 * coroutine once the sound manager exists, and a flag keeps FixedUpdate off it until then.
 */
using UnityEngine;
using System.Collections;

public class Scooter : Motorcicle {
	public Transform handleBar;
	public Transform back;
	private SpecialSounds carEngine;
	private ISound soundManager;
	private bool carInitialized = false;
	private float fxVolume;

	public override void Start (){
		base.Start ();
		StartCoroutine (InitializeScooter());
	}



//////////////////////////////////////////////////////////////////init
	private IEnumerator InitializeScooter() {
		
		soundManager = Singleton<GameManager>.Instance.GetSoundManager();
		// The manager may not exist yet at Start, so it is polled once per frame.
		while(soundManager == null)
		{
			soundManager = Singleton<GameManager>.Instance.GetSoundManager();           //waits for initialization
			yield return null;
		}
		
		carEngine = new SpecialSounds("Car1");
		soundManager.AddSpecialSound(carEngine);
		fxVolume = soundManager.GetFxVolume ();
		carInitialized = true;
	}
/////////////////////////////////////////////////////////////////end init	







	public override void FixedUpdate (){
		base.FixedUpdate ();
		//rotation visual only
		handleBar.transform.localEulerAngles = new Vector3(handleBar.transform.localEulerAngles.x,  handleBar.transform.localEulerAngles.y,wheels[1].collider.steerAngle / 2);		//back steering is different - it's default
		// Requires at least two wheels.
		back.transform.localEulerAngles = new Vector3(back.transform.localEulerAngles.x,  back.transform.localEulerAngles.y,-wheels[1].collider.steerAngle);

    	if (carInitialized) {
    		// Volume runs from half of fxVolume at rest to full at maxSpeed. With fxVolume 1, a
    		// speed of 15 of 30 gives 0.75. Pitch runs from 0.8 to 1.05.
    		carEngine.audioSource.volume = fxVolume/2+curentSpeed/maxSpeed/2*fxVolume;
    		carEngine.audioSource.pitch = 0.8f+curentSpeed/maxSpeed/4;
    	}
	}

	public override void StopEngineSound(){
		// The flag is cleared before destroying the sound so FixedUpdate stops using it.
		carInitialized = false;
		base.StopEngineSound ();
		soundManager.DestroySpecialSound(carEngine);
	}
}

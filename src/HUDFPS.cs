using UnityEngine;

/// <summary>
/// Averages instantaneous FPS over updateInterval seconds and publishes it through a static string.
/// </summary>
public class HUDFPS : MonoBehaviour {
	
	public  float updateInterval = 0.5f;       // How often should the number update?
	public static string displayFPS;
	float accum   = 0; 	// FPS accumulated over the interval
	int   frames  = 0; 	// Frames drawn over the interval
	float timeleft;

	void Start(){
		timeleft = updateInterval;
	}

	void  Update ()
	{
		timeleft -= Time.unscaledDeltaTime;
		// Unscaled time gives real-time FPS even when the game is slowed or paused in scale.
		accum += 1/Time.unscaledDeltaTime;
		++frames;
		// Interval ended - update the displayed text and start new interval
		if (timeleft <= 0.0) {
			float fps = accum/frames;
			displayFPS = string.Format("{0:F2} FPS",fps);
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}

/*
 * Adds the TitleScreenView component, then runs the base controller start-up.
 */
using UnityEngine;

public class TitleScreenController : GenericInterfaceController {
	
	public override void Start ()
	{
		gameObject.AddComponent<TitleScreenView> ();
		
		base.Start ();
	}
}

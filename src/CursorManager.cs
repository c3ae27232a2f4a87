/*
 * Switches the mouse cursor between a default and a hover texture, both with the hotspot at the
 * top-left corner.
 */
using UnityEngine;

public class CursorManager : MonoBehaviour,ICursor {


	public Texture2D defaultCursor;
	public Texture2D hoverCursor;

	private bool hoverCursorActive = false;
	private bool defaultCursorActive = false;

	// Use this for initialization
	void Start () {
		SetDefaultCursor();
	}

	public void SetDefaultCursor(){
		// The flags skip Cursor.SetCursor when that texture is already shown.
		if(!defaultCursorActive){
			Cursor.SetCursor(defaultCursor,Vector2.zero,CursorMode.Auto);
			defaultCursorActive = true;
			hoverCursorActive = false;
		}
	}

	public void SetHoverCursor(){
		if(!hoverCursorActive){
			Cursor.SetCursor(hoverCursor,Vector2.zero,CursorMode.Auto);
			hoverCursorActive = true;
			defaultCursorActive = false;
		}
	}
}

using UnityEngine;

public class SortLayer : MonoBehaviour {
    public int orderInLayer;
    public string sortingLayerName = string.Empty;

	// Use this for initialization
	void Start () 
    {
        // An empty layer name leaves the renderer's sorting untouched, order included.
        if (sortingLayerName != string.Empty)
        {
            renderer.sortingLayerName = sortingLayerName;
            renderer.sortingOrder = orderInLayer;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

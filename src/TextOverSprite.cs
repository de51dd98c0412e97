using UnityEngine;

/// <summary>
/// Runs in the editor too, so sorting shows while editing.
/// </summary>
[ExecuteInEditMode]
public class TextOverSprite : MonoBehaviour {

    public int order = 4;

	// Update is called once per frame
	void Update () {

        // Needs a Renderer on this object.
        GetComponent<Renderer>().sortingLayerName = "UI";
        GetComponent<Renderer>().sortingOrder = order;
	}
}

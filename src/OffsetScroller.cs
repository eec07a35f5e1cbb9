using UnityEngine;

public class OffsetScroller : MonoBehaviour {

	public float scrollSpeed;
	private Vector2 savedOffset;

	// Use this for initialization
	void Start () {
		// Saved from the shared material so OnDisable can restore the asset's offset.
		savedOffset = renderer.sharedMaterial.GetTextureOffset ("_MainTex");
	}
	
	// Update is called once per frame
	void Update () {
		float x = Time.time * scrollSpeed;
		Vector2 offset = new Vector2 (x, 0);

		// renderer.material is this renderer's own instance, so the shared material keeps its
		// offset.
		renderer.material.SetTextureOffset ("_MainTex", offset);
	}

	void OnDisable () {
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
	}
}

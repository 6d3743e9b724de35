/*
 * Scrolls the renderer's main texture horizontally, its offset growing by scrollSpeed each second
 * of play.
 */
using UnityEngine;

public class WaterMove : MonoBehaviour {
	public float scrollSpeed = 1.0f;
	
	void Update () {
		var offset = Time.time * scrollSpeed;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset, 0);
	}
}

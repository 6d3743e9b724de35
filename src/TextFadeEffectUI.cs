/*
 * Pulses the alpha of the attached UI Text's material between 0 and 1; direction 1 fades out and
 * -1 fades in.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextFadeEffectUI : MonoBehaviour {

	private Material textMat;
	public float speed = 1.0f;
	private float direction = 1.0f;
	// Use this for initialization
	void Start () {
		textMat = GetComponent<Text>().material;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// At speed 1 and 60 frames per second, each frame moves alpha by about 0.017, so one full
		// fade takes about a second.
		float alpha = textMat.color.a - Time.deltaTime * speed * direction;
		
		if (alpha < 0.0f)
			direction = -1.0f;
		else if (alpha > 1.0f)
			direction = 1.0f;
		
		Color newColor = textMat.color;
		newColor.a = alpha;
		textMat.color = newColor;
	}
}

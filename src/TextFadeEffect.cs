/*
 * Pulses the TextMesh alpha between 0 and 1 at speed per second, reversing at each bound.
 */
using UnityEngine;

public class TextFadeEffect : MonoBehaviour
{
	private TextMesh textMesh;
	private float speed = 1.0f;
	private float direction = 1.0f;

	void Start () 
	{
		textMesh = GetComponent<TextMesh>();
	}
	
	void Update ()
	{
		float alpha = textMesh.color.a - Time.deltaTime * speed * direction;

		// Alpha can step just past 0 or 1 for one frame before the direction flips.
		if (alpha < 0.0f)
			direction = -1.0f;
		else if (alpha > 1.0f)
			direction = 1.0f;
		
		Color newColor = textMesh.color;
		newColor.a = alpha;
		textMesh.color = newColor;
	}
}

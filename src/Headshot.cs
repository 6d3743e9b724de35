/*
 * Shows a floating text label that rises toward a point yPosMax above where it spawned and fades
 * out. Once its alpha reaches zero the object destroys itself.
 */
using UnityEngine;

public class Headshot : MonoBehaviour {

	public float yPosMax = 3.0f;
	public float speed = 0.004f;

	private Vector3 finalPos;
	private TextMesh textMesh;

	// Use this for initialization
	void Start () 
	{
		finalPos = this.transform.position;
		this.finalPos.y += this.yPosMax;
		textMesh = gameObject.GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (textMesh.color.a > 0) 
		{
			float step = this.yPosMax * Time.deltaTime;
			this.transform.position = Vector3.MoveTowards(this.transform.position, finalPos, step);
			float alphaStep = this.speed * Time.deltaTime;
			Color col = textMesh.color;
			// Alpha drops by speed*255 per second. With speed 0.004 that is about 1.02 per second,
			// so a fully opaque label fades out in roughly one second.
			col.a -= alphaStep*255;
			textMesh.color = col;
		} 
		else 
		{
			Destroy(gameObject);
		}
	}
}

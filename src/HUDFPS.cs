/*
 * Shows the average frames per second on a TextMesh every updateInterval seconds, coloured by the
 * rate.
 */
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	private float accum;
	private int frames;
	private float timeleft;
	private TextMesh textMesh;
	
	public float updateInterval = 0.5f;
	
	void Start()
	{
		textMesh = GetComponent<TextMesh>();
		timeleft = updateInterval;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if (timeleft <= 0.0)
		{
			float fps = accum/frames;
			string format = System.String.Format("{0:F2}",fps);
			textMesh.text = format;
			// Bands: under 10 red, 10 up to 30 yellow, 30 and above green; for example 25.00 shows
			// yellow.
			if(fps<10)
			{
				textMesh.color = Color.red;
			}
			else if(fps<30)
			{
				textMesh.color = Color.yellow;
			}
			else
			{
				textMesh.color = Color.green;
			}
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}

/*
 * Shows the average frames per second on a UI Text, refreshed every updateInterval seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSScript : MonoBehaviour
{
	private float accum;
	private int frames;
	private float timeleft;
	private Text text;

	public float updateInterval = 2.0f;

	void Start()
	{
		text = GetComponent<Text>();
		timeleft = updateInterval;
	}

	void Update()
	{
		timeleft -= Time.deltaTime;
		// Sums per-frame rates; at timeScale 1, three frames of 0.02 s each add 150, and dividing
		// by 3 gives 50.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if (timeleft <= 0.0)
		{
			float fps = accum/frames;

			string format = System.String.Format("{0:F2}",fps);
			text.text = format + " FPS";
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}

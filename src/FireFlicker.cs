/*
 * Each frame sets the attached Light's intensity between minIntensity and maxIntensity from Perlin
 * noise sampled along Time.time.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class FireFlicker : MonoBehaviour
{
	public float minIntensity = 0.5f;
	public float maxIntensity = 1.0f;
	public float changeSpeed = 1000;

	void Update()
	{
		float noise = Mathf.PerlinNoise(changeSpeed, Time.time);
		GetComponent<Light>().intensity = Mathf.Lerp(minIntensity, maxIntensity , noise);
	}
}

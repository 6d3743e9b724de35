/*
 * Animates an object open and closed by scaling it: opening grows width, then height, up to
 * finalScale; closing shrinks height, then width, to 0.01 and deactivates the object. Update steps
 * the scale by openSpeed per second while doAnim is set, and opened chooses the direction.
 */
using UnityEngine;

public class ScaleShow : MonoBehaviour
{
	public float finalScale = 0.8f;
	public float openSpeed = 3.0f;
	private float initScales = 0.01f;
	private bool doAnim = false;
	private bool opened = false;
	private float targetScale = 0;

	void Update()
	{
		if(doAnim)
		{
			var offset = Time.deltaTime * openSpeed;
			Vector3 scales = transform.localScale;
			if(!opened)
			{
				//aumenta x
				if(scales.x < finalScale)
				{
					// Clamps on overshoot; at x 0.75 with a 0.06 step, x becomes 0.8 rather than
					// 0.81.
					if(scales.x + offset >= finalScale)
					{
						setScales(finalScale, -1);
					}
					else
					{
						setScales(scales.x + offset, -1);
					}
				}
				//aumenta y
				else if(scales.y < finalScale)
				{
					if(scales.y + offset >= finalScale)
					{
						setScales(-1, finalScale);
					}
					else
					{
						setScales(-1, scales.y + offset);
					}
				}
				//acaba a animação
				else
				{
					doAnim = false;
					opened = true;
				}
			}
			//diminui
			else
			{
				//diminui y
				if(scales.y > initScales)
				{
					if(scales.y - offset <= initScales)
					{
						setScales(-1, initScales);
					}
					else
					{
						setScales(-1, scales.y - offset);
					}
				}
				//diminui x
				else if(scales.x > initScales)
				{
					if(scales.x - offset <= initScales)
					{
						setScales(initScales, -1);
					}
					else
					{
						setScales(scales.x - offset, -1);
					}
				}
				//acaba a animação
				else
				{
					doAnim = false;
					opened = false;
					gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// -1 marks an axis to keep unchanged, so -1 itself can never be set as a scale.
	/// </summary>
	private void setScales(float x, float y)
	{
		Vector3 scales = this.transform.localScale;
		if(x != -1)
		{
			scales.x = x;
		}
		if(y != -1)
		{
			scales.y = y;
		}
		this.transform.localScale = scales;
	}

	public void open()
	{
		setScales(initScales, initScales);
		doAnim = true;
		opened = false;
		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// Reverses only once opening has finished; before that, setting doAnim just lets the growth
	/// continue.
	/// </summary>
	public void close()
	{

		doAnim = true;

	}
}

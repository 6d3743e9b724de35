// Stand-in for the Cardboard SDK for Unity (a device SDK): the Cardboard component, which holds the
// VR mode and raises OnTrigger when the host reports a trigger pull, and CardboardAudioSource.
using System;
using UnityEngine;

public class Cardboard : MonoBehaviour
{
	/// <summary>The live Cardboard of the loaded scene.</summary>
	public static Cardboard SDK;
	public bool VRModeEnabled;
	public event Action OnTrigger;

	private void Awake()
	{
		SDK = this;
	}

	public void PullTrigger()
	{
		OnTrigger?.Invoke();
	}
}

public class CardboardAudioSource : AudioSource
{
}

/*
 * Highlights a menu object by setting the emission colour of its listed materials, and supplies
 * the object's code and its two texts as a MainMenuLookedTexts pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class IsLookedAt : MonoBehaviour 
{
	public List<Material> materials;
	public Color lookedAtColor;
	public Color notLookedAtColor;
	public LookTypes type = LookTypes.Normal;

	public string code = string.Empty;

	public string mainText = string.Empty;
	public string secondText = string.Empty;
	public bool isEnabled = true;
	void Start () 
	{
		// Starts in the not-looked-at colour so every listed material begins unhighlighted.
		notLookedAt();
	}

	public MainMenuLookedTexts lookedAt()
	{
		foreach(Material mat in materials)
		{
			mat.SetColor("_EmissionColor",lookedAtColor);
		}

		return getTextOnly();
	}

	public void notLookedAt()
	{
		foreach(Material mat in materials)
		{
			mat.SetColor("_EmissionColor",notLookedAtColor);
		}
	}

	/// <summary>
	/// Gives the texts without changing any colour; lookedAt returns the same pair after
	/// highlighting.
	/// </summary>
	public MainMenuLookedTexts getTextOnly()
	{
		return new MainMenuLookedTexts(mainText,secondText);
	}

	public string getCode()
	{
		return code;
	}

	public enum LookTypes
	{
		Normal, Difficulty, Stats, 
	}

}

/// <summary>
/// Pair of texts returned by IsLookedAt; both fields are set once in the constructor and only read
/// afterwards.
/// </summary>
public class MainMenuLookedTexts
{
	private string mainText = string.Empty;
	private string secondText = string.Empty;
	
	public MainMenuLookedTexts(string mainText, string secondText)
	{
		this.mainText = mainText;
		this.secondText = secondText;
	}

	public string getMainText()
	{
		return mainText;
	}

	public string getSecondText()
	{
		return secondText;
	}
}

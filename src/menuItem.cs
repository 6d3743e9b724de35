/*
 * An in-game menu item that recolors its materials on gaze and runs one scene-controller action
 * chosen by clickedFunctionCode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuItem : MonoBehaviour 
{
	public Color lookedAtColor;
	public Color notLookedAtColor;
	public int clickedFunctionCode;
	
	private MeshRenderer mRenderer;
	
	void Start () 
	{
		this.mRenderer = GetComponent<MeshRenderer> ();
	}

	public void lookedAt()
	{
		// Renderer.materials returns this renderer's own material instances, so only this item
		// changes color.
		foreach(Material mat in this.mRenderer.materials)
		{
			mat.SetColor("_Color", this.lookedAtColor);
		}
	}

	public void notLookedAt()
	{
		foreach(Material mat in this.mRenderer.materials)
		{
			mat.SetColor("_Color", this.notLookedAtColor);
		}
	}

	public void clicked()
	{
		// 1 pauses, 2 forfeits, and 3 shows loading and loads MainMenu asynchronously. Any other
		// code does nothing.
		switch(this.clickedFunctionCode)
		{
		case 1:
			DockSceneControl.control.pauseGame();
			break;
		case 2:
			DockSceneControl.control.forfeitGame();
			break;
		case 3:
			DockSceneControl.control.showLoading();
			SceneManager.LoadSceneAsync("MainMenu");
			break;
		}
	}
}

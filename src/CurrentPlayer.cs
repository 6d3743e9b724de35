/*
 * Keeps a single scene-surviving instance that picks the active player record from saved
 * preferences.
 */
using UnityEngine;

public class CurrentPlayer : MonoBehaviour 
{
	public static CurrentPlayer control;
	public PlayerData playerData ;
	public GamePlayersData gamePlayerData;
	void Awake()
	{

		// The first instance to wake persists; any later copy destroys its whole object, so only
		// one stays.
		if(control == null)
		{
			DontDestroyOnLoad(gameObject);
			control = this;
		}
		else if(control !=this)
		{
			Destroy(gameObject);
		}
	}


	//Escolhe o jogador que é para carregar dos dados
	public void ChoosePlayer()
	{

		string playerId = PrefCodes.DEFAULTPLAYERID;
		if(PlayerPrefs.HasKey(PrefCodes.USERID))
		{
			playerId = PlayerPrefs.GetString(PrefCodes.USERID);
		}
			
		// The lookup returns the default record, or a new one, when the id is not found.
		playerData = gamePlayerData.getPlayerData(playerId);
	}
}

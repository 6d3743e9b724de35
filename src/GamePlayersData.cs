using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;


[Serializable]
public class GamePlayersData 
{
	private List<PlayerData> gamePlayers = new List<PlayerData>();
	
	//Carrega os dados dos jogadores do ficheiro
	//Se existir o ficheiro do gameScore.dat então significa que é da primeira versão e é necessário passar para a nova 
	public void loadPlayerData()
	{
		// A legacy gameScore.dat takes priority and becomes the default player; it is deleted only
		// after the new file saves, so a failed save retries next load.
		if(File.Exists(Application.persistentDataPath + "/gameScore.dat"))
		{
			ScoreData scoreData = new ScoreData();
			scoreData.loadScoreData();
			PlayerData defaultPlayer = scoreData.createPlayerData();
			gamePlayers.Add(defaultPlayer);
			if(savePlayerData())
			{
				File.Delete(Application.persistentDataPath + "/gameScore.dat");
			}
		}
		
		else if (File.Exists(Application.persistentDataPath + "/gamePlayers.dat"))
		{
			
			BinaryFormatter bf = new BinaryFormatter();
			using FileStream file = File.Open(Application.persistentDataPath + "/gamePlayers.dat",FileMode.Open);
			GamePlayersData data = (GamePlayersData)bf.Deserialize(file);
			file.Close();
			
			// The loaded list replaces the current one instead of merging with it.
			gamePlayers =data.getPlayersData();
			
		}
	}

	//grava os dados no ficheiro e diz se conseguiu
	public bool savePlayerData()
	{
		// Any exception while creating or writing the file is reported as false.
		try
		{
			BinaryFormatter bf = new BinaryFormatter();
			using FileStream file = File.Create(Application.persistentDataPath + "/gamePlayers.dat");
			bf.Serialize(file, this);
			file.Close();
			return true;
		}
		catch(Exception)
		{
			return false;
		}
		
	}

	//devolve os objetos todos
	public List<PlayerData> getPlayersData()
	{
		return gamePlayers;
	}

	//devolve o objeto de um dado jogador
	public PlayerData getPlayerData(string playerId)
	{
		PlayerData defaultData = null;
		// An exact id match wins even after the default player is seen; with neither, a new
		// PlayerData is added but not saved.
		foreach (PlayerData playerData  in gamePlayers)
		{
			if(playerData.getPlayerId()==playerId)
			{
				
				return playerData;
			}else if(playerData.getPlayerId()==PrefCodes.DEFAULTPLAYERID)
			{
				defaultData= playerData;
			}
		}

		if(defaultData!=null)
		{
			return defaultData;
		
		}

		PlayerData newDefault = new PlayerData();
		gamePlayers.Add(newDefault);
		return newDefault;

	}

	//Atualiza o jogador, substituindo o objeto guardado com o mesmo id
	public void updatePlayerData(PlayerData playerData)
	{
		// Removing every entry with this id first leaves one entry per id.
		gamePlayers.RemoveAll(pData => pData.getPlayerId()==playerData.getPlayerId());
		gamePlayers.Add(playerData);
		savePlayerData();
	}
}

using UnityEngine;


using System.Collections.Generic;

using System;

using System.IO;


using System.Runtime.Serialization.Formatters.Binary;

using System.Linq;



[Serializable]

public class ScoreData

{



    /// <summary>
    /// The whole list is serialized with this object into one file.
    /// </summary>
    private List<GameScore> gameScores = new List<GameScore>();



    public ScoreData() { }



    /**

     * An overloaded method to add a new game score with an existing "GameScore" object

     */

    public void addGameData(GameScore score)

    {

        gameScores.Add(score);

    }



    /**

     * An overloaded method to add a new game score, further constructs "GameScore" object and adds it to score data

     */

    public void addGameData(int reachedLevel, int score, int zombiesKilled, int zombieManKilled, int zombieWomanKilled, int zombieNurseKilled, int zombieWorkerKilled,

        int shots, int hits, int headshots, DateTime recorded, string player)

    {

        GameScore newScore = new GameScore(reachedLevel, score, zombiesKilled, zombieManKilled, zombieWomanKilled, 

            zombieNurseKilled, zombieWorkerKilled, shots, hits, headshots, recorded, player);

        gameScores.Add(newScore);

    }



    /**

     * loads score data from persistent storage

     */

    public void loadScoreData()

    {

        // When the file is absent the in-memory list stays as it is, so the first run starts
        // empty.
        if (File.Exists(Application.persistentDataPath + "/gameScore.dat"))

        {

            BinaryFormatter bf = new BinaryFormatter();

            using FileStream file = File.Open(Application.persistentDataPath + "/gameScore.dat", FileMode.Open);

            ScoreData data = (ScoreData)bf.Deserialize(file);

            file.Close();

            gameScores = data.getGameScores();

        }

    }



    /**

     * save score data to persistent storage

     */

    public void saveScoreData()

    {

        BinaryFormatter bf = new BinaryFormatter();

        using FileStream file = File.Create(Application.persistentDataPath + "/gameScore.dat");

        // Create truncates the file, so each save replaces all earlier scores with the current
        // list.
        bf.Serialize(file, this);

        file.Close();

    }



    public List<GameScore> getGameScores()

    {

        return gameScores;

    }



    /**

     * sorts the scores by their descending value and returns

     */

    public List<GameScore> getSortedByScore()

    {

        return gameScores.OrderByDescending(gs => gs.getScore()).ToList();

    }



    /**

     * summarizes a player's data from score data

     */

    [Obsolete("Method is obsolete!!!")]

    public PlayerData getPlayerData(string player)

    {

        return new PlayerData(gameScores, player);

    }



    /// <summary>
    /// Rebuilds totals by replaying every stored game; each replay also checks achievements and
    /// saves player data again.
    /// </summary>
    public PlayerData createPlayerData() {

        PlayerData pd = new PlayerData();

        foreach (GameScore gs in gameScores) {

            float accuracy = 0;
            // Zero shots leave accuracy 0, which avoids dividing by zero; 8 hits of 10 shots gives
            // 0.8.
            if (gs.getShots() != 0) accuracy = (float)gs.getHits() / gs.getShots();

            pd.updatePlayerDataFinal(gs.getScore());
            // Real night and no-hit are passed as false, so replay only raises the normal and
            // sniper levels.
            pd.updatePlayerDataLevel(gs.getZombieManKilled(), gs.getZombieWomanKilled(), gs.getZmbieNurseKilled(), gs.getZmbieWorkerKilled(), 
                gs.getReachedLevel(), false, accuracy, false);
        }
        return pd;
    }



}

/*
 * Holds one player's running totals, best level per game mode and the bonuses earned from
 * achievements. Gameplay feeds it through updatePlayerDataLevel and updatePlayerDataFinal. Both
 * end in updatePlayerDataFinalize, which stamps the time, reports newly reached thresholds through
 * Unity's Social API and calls savePlayerData on CurrentPlayer.control.gamePlayerData. An
 * achievement is recorded only in a success callback, through storeAchievement, which adds each
 * known id once and grants its bonus. connectPlayer also loads completed achievements back from
 * the service and passes them through the same path, and the getters expose the values to menus
 * and gameplay.
 */
using UnityEngine;

using System;


using System.Runtime.Serialization.Formatters.Binary;



using System.Collections.Generic;



using UnityEngine.SocialPlatforms;



/// <summary>
/// Marked serializable so binary serialization can write every private field, including the
/// achievement list.
/// </summary>
[Serializable]

public class PlayerData

{

    /// <summary>
    /// Set only by the obsolete constructor that summarises saved games; the default constructor
    /// leaves it empty.
    /// </summary>
    private string player = string.Empty;

    private string playerId = string.Empty;

    private string playerName = string.Empty;

    /// <summary>
    /// Sum of every score passed to updatePlayerDataFinal; the obsolete constructor never fills it.
    /// </summary>
    private int totalScore = 0;

    /// <summary>
    /// Largest single score seen; checkAchievements compares it with the 500, 1500 and 3000
    /// thresholds.
    /// </summary>
    private int highestScore = 0;

    /// <summary>
    /// Kept equal to the sum of the four per-type counts by updatePlayerDataLevel; for example,
    /// kills of 3, 2, 1 and 0 add 6 here.
    /// </summary>
    private int totalKillCount = 0;

    private int totalZMKillCount = 0;

    private int totalZWKillCount = 0;

    private int totalZNKillCount = 0;

    private int totalZCKillCount = 0;

    /// <summary>
    /// Raised on every level update whatever the mode flags are, so it is never below any of the
    /// mode-specific maxima that follow.
    /// </summary>
    private int highestLevel = 0;                //Highest level reached by the player



    private int highestLevelRealNight = 0;       //Highest level reached by the player on Real Night Game version



    private int highestLevelNoHit = 0;           //Highest level reached by palyer on No Hits Game version



    private int highestLevelSniper = 0;          //Highest level reached by the player on Sniper(accuracy above 80%) Game version



    /// <summary>
    /// Holds the default DateTime value until updatePlayerDataFinalize first runs.
    /// </summary>
    private DateTime lastSaved;



    /// <summary>
    /// The bonus fields change only in storeAchievement. With every achievement stored, this
    /// reaches 3+1+5+2+3+1+5 = 20.
    /// </summary>
    private int killBonus = 0;                      //Gained bonus



    /// <summary>
    /// With every achievement stored this reaches 1+1+5+2+1 = 10; Shot adds it to the magazine
    /// size.
    /// </summary>
    private int ammunitionBonus = 0;                //Gained bonus



    /// <summary>
    /// Two kill achievements add 0.25 each, so the value tops out at 0.5, which the stats menu
    /// shows as +50%.
    /// </summary>
    private float fireSpeedBonus = 0;               //Gained bonus



    /// <summary>
    /// The level 10 and level 5 sniper achievements add 0.25 each, so the value tops out at 0.5.
    /// </summary>
    private float reloadSpeedBonus = 0;             //Gained bonus



    /// <summary>
    /// These four flags are set when their kill-count achievement is stored, and nothing in this
    /// class clears them.
    /// </summary>
    private bool manKillBonus = false;              //Gained bonus



    private bool womanKillBonus = false;            //Gained bonus



    private bool nurseKillBonus = false;            //Gained bonus



    private bool workerKillBonus = false;           //Gained bonus



    /// <summary>
    /// Ids of granted achievements. storeAchievement adds only ids it recognises and skips ids
    /// already present, so each bonus is applied once per id.
    /// </summary>
    private List<string> achievements = new List<string>();        //Learned achievements





    /// <summary>
    /// Builds a summary from saved games. Only entries whose player string equals playerName count
    /// toward the highest score and the kill totals. totalScore, the level maxima and playerId stay
    /// at their defaults.
    /// </summary>
    [Obsolete("Constructor is obsolete!!!")]

	public PlayerData(List<GameScore> scoreData, string playerName)

    {

        player = playerName;



        foreach(GameScore gs in scoreData)

        {

            
            if (gs.getPlayer() == playerName)
            {
                if (highestScore < gs.getScore()) highestScore = gs.getScore();

                totalKillCount += gs.getZombieKilled();
                totalZMKillCount += gs.getZombieManKilled();
                totalZWKillCount += gs.getZombieWomanKilled();
                totalZNKillCount += gs.getZmbieNurseKilled();
                totalZCKillCount += gs.getZmbieWorkerKilled();
            }
        }
    }



    /// <summary>
    /// Fresh record for an unregistered player: the id comes from PrefCodes.DEFAULTPLAYERID, the
    /// name is "Player", and every counter starts at zero.
    /// </summary>
    public PlayerData()

    {

        playerId = PrefCodes.DEFAULTPLAYERID;

        playerName = "Player";

    }



    /// <summary>
    /// Replaces the id and name and saves at once, before starting the achievement sync; that sync
    /// saves again only if the service returns any achievements.
    /// </summary>
    public void connectPlayer(string playerId, string playerName)

    {

        this.playerId = playerId;

        this.playerName = playerName;

        CurrentPlayer.control.gamePlayerData.savePlayerData();   // save the registered player data



        synchAchievements();                // check and store achievements of player

    }



    // updates player data with latest game result

    public void updatePlayerDataFinal(int score)

    {

        // record highest score at single "Play" operation

        if (score > highestScore) highestScore = score;



        // Totals add up every game, while highestScore keeps only the maximum; games of 400 and
        // 700 give a total of 1100 and a highest score of 700.
        totalScore += score;

        // Runs after highestScore is updated, so checkAchievements already sees the new best
        // score.
        updatePlayerDataFinalize();



        // Reports the best score so far, not this game's score, and the success flag passed to the
        // callback is ignored.
        Social.ReportScore(highestScore, "LEADERBOARD_ID_HIGHEST", success =>

        {

            return;

        });

    }



    // update player data with lastest level info

    public void updatePlayerDataLevel(int ZMKills, int ZWKills, int ZNKills, int ZCKills, int level, bool realNight, float accuracy, bool noHit)

    {

        // The per-level counts are added to the running totals, and the overall total grows by
        // their sum.
        totalKillCount += ZMKills + ZWKills + ZNKills + ZCKills;
        totalZMKillCount += ZMKills;
        totalZWKillCount += ZWKills;
        totalZNKillCount += ZNKills;
        totalZCKillCount += ZCKills;



        // level is higher than the previous
        if (level > highestLevel) highestLevel = level;

        // A mode maximum moves only when its flag is set. One level can raise several maxima at
        // once, for example a real-night level played without hits.
        if (realNight && (level > highestLevelRealNight)) highestLevelRealNight = level;     // real night gamemode version



        if (noHit && (level > highestLevelNoHit)) highestLevelNoHit = level;    // no hit gamemode version



        // Keeps the maximum as the other modes do. Example: accuracy 0.85 at level 1 does not
        // qualify, at level 3 it does; accuracy 1 qualifies at any level.
        if ((accuracy == 1 || ( level >= 2 && accuracy >= 0.8)) && level > highestLevelSniper) highestLevelSniper = level;    // Sniper gamemode version



        // Each level update saves and rechecks achievements by itself, so a game that also calls
        // updatePlayerDataFinal triggers a second save.
        updatePlayerDataFinalize();

    }



    // common actions performed AFTER both levels and game run data updated as a result of gameplay

    public void updatePlayerDataFinalize()

    {

        // Local time of this update, as returned by DateTime.Now.
        lastSaved = DateTime.Now;

        // Achievements reported here are stored inside their success callbacks. The save below
        // includes such a change only if the callback has already run; otherwise a later save
        // persists it.
        checkAchievements();  // update achievements of player if any



        CurrentPlayer.control.gamePlayerData.savePlayerData();   // save updated player data

    }



    /// <summary>

    /// save previous achievements

    /// </summary>

    private void synchAchievements()

    {

        // The callback receives the service's list of achievements; with an empty list nothing is
        // stored and nothing is saved.
        Social.LoadAchievements(loadedAchievements =>

        {

            if (loadedAchievements.Length > 0)

            {

                foreach (IAchievement achiev in loadedAchievements)

                {

                    // Only completed achievements grant bonuses; partial progress is ignored.
                    if (achiev.completed)

                    {

                        storeAchievement(achiev.id);

                    }

                }

                // One save after the loop covers every achievement stored during it.
                CurrentPlayer.control.gamePlayerData.savePlayerData();  // save the player data

            }

            return;

        });

    }



    /// <summary>
    /// Grants the bonus tied to one achievement id and records the id. An id already in the list,
    /// or one that no branch matches, changes nothing, so repeated success callbacks or repeated
    /// syncs cannot stack bonuses.
    /// </summary>
    private void storeAchievement(string achievId)

    {

        if (!achievements.Contains(achievId))

        {

            // Each branch adds exactly the id it matched; storing LVL_EASY_10 and then LVL_EASY_5
            // leaves killBonus at 4.
            if (achievId.Equals("ACHIEVEMENT_ID_LVL_EASY_10"))

            {

                killBonus += 3;

                achievements.Add("ACHIEVEMENT_ID_LVL_EASY_10");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_LVL_EASY_5"))

            {

                killBonus += 1;

                achievements.Add("ACHIEVEMENT_ID_LVL_EASY_5");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_LVL_EASY_1"))

            {

                achievements.Add("ACHIEVEMENT_ID_LVL_EASY_1");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_LVL_RN_10"))

            {

                killBonus += 5;

                achievements.Add("ACHIEVEMENT_ID_LVL_RN_10");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_LVL_RN_5"))

            {

                killBonus += 2;

                achievements.Add("ACHIEVEMENT_ID_LVL_RN_5");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_LVL_RN_1"))

            {

                achievements.Add("ACHIEVEMENT_ID_LVL_RN_1");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_LVL_0_10"))
            {
                killBonus += 3;
                achievements.Add("ACHIEVEMENT_ID_LVL_0_10");
            }

            else if (achievId.Equals("ACHIEVEMENT_ID_LVL_0_5"))
            {
                killBonus += 1;
                achievements.Add("ACHIEVEMENT_ID_LVL_0_5");
            }

            else if (achievId.Equals("ACHIEVEMENT_ID_LVL_0_1"))
            {
                achievements.Add("ACHIEVEMENT_ID_LVL_0_1");
            }

            else if (achievId.Equals("ACHIEVEMENT_ID_LVL_SN_10"))

            {

                // The sniper tiers for levels 10 and 5 raise reload speed, while the tier for
                // level 1 raises ammunition instead.
                reloadSpeedBonus += 0.25f;

                achievements.Add("ACHIEVEMENT_ID_LVL_SN_10");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_LVL_SN_5"))

            {

                reloadSpeedBonus += 0.25f;

                achievements.Add("ACHIEVEMENT_ID_LVL_SN_5");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_LVL_SN_1"))

            {

                ammunitionBonus += 1;

                achievements.Add("ACHIEVEMENT_ID_LVL_SN_1");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_KILL_4000"))

            {

                fireSpeedBonus += 0.25f;

                achievements.Add("ACHIEVEMENT_ID_KILL_4000");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_KILL_2000"))

            {

                fireSpeedBonus += 0.25f;

                achievements.Add("ACHIEVEMENT_ID_KILL_2000");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_KILL_500"))

            {

                ammunitionBonus += 1;

                achievements.Add("ACHIEVEMENT_ID_KILL_500");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_SCORE_3000"))

            {

                ammunitionBonus += 5;

                achievements.Add("ACHIEVEMENT_ID_SCORE_3000");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_SCORE_1500"))

            {

                ammunitionBonus += 2;

                achievements.Add("ACHIEVEMENT_ID_SCORE_1500");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_SCORE_500"))

            {

                ammunitionBonus += 1;

                achievements.Add("ACHIEVEMENT_ID_SCORE_500");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_ZMK_200"))

            {

                // The kill-type achievements only set a flag, so the bonus is the same however
                // often the id arrives.
                manKillBonus = true;

                achievements.Add("ACHIEVEMENT_ID_ZMK_200");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_ZWK_200"))

            {

                womanKillBonus = true;

                achievements.Add("ACHIEVEMENT_ID_ZWK_200");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_ZNK_100"))

            {

                nurseKillBonus = true;

                achievements.Add("ACHIEVEMENT_ID_ZNK_100");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_ZCK_100"))

            {

                workerKillBonus = true;

                achievements.Add("ACHIEVEMENT_ID_ZCK_100");

            }

            else if (achievId.Equals("ACHIEVEMENT_ID_GRAND"))

            {

                // GRAND adds to the same killBonus that the level achievements raise.
                killBonus += 5;

                achievements.Add("ACHIEVEMENT_ID_GRAND");

            }

        }

    }



    /// <summary>

    /// report achievements progress to Google Play

    /// </summary>

    public void checkAchievements()

    {

        // The top tier needs the maximum to equal exactly 10, while the lower tiers use at-least
        // comparisons. Each tier is tested on its own, so a first update at level 10 reports the
        // 10, 5 and 1 tiers together.
        if (!achievements.Contains("ACHIEVEMENT_ID_LVL_EASY_10") && highestLevel == 10)

        {

            // Progress 100.0 marks the achievement complete. The id is stored only on success, so
            // a failed report leaves it out of the list and it is reported again at the next
            // finalize.
            Social.ReportProgress("ACHIEVEMENT_ID_LVL_EASY_10", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_LVL_EASY_10");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_LVL_EASY_5") && highestLevel >= 5)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_LVL_EASY_5", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_LVL_EASY_5");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_LVL_EASY_1") && highestLevel >= 1)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_LVL_EASY_1", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_LVL_EASY_1");

            });

        }

        // The real-night tiers read highestLevelRealNight, which only levels played with the
        // realNight flag raise.
        if (!achievements.Contains("ACHIEVEMENT_ID_LVL_RN_10") && highestLevelRealNight == 10)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_LVL_RN_10", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_LVL_RN_10");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_LVL_RN_5") && highestLevelRealNight >= 5)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_LVL_RN_5", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_LVL_RN_5");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_LVL_RN_1") && highestLevelRealNight >= 1)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_LVL_RN_1", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_LVL_RN_1");

            });

        }

        // The no-hit tiers read highestLevelNoHit, which only levels flagged noHit raise.
        if (!achievements.Contains("ACHIEVEMENT_ID_LVL_0_10") && highestLevelNoHit == 10)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_LVL_0_10", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_LVL_0_10");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_LVL_0_5") && highestLevelNoHit >= 5)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_LVL_0_5", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_LVL_0_5");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_LVL_0_1") && highestLevelNoHit >= 1)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_LVL_0_1", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_LVL_0_1");

            });

        }

        // The sniper tiers read highestLevelSniper, which moves only on levels with qualifying
        // accuracy.
        if (!achievements.Contains("ACHIEVEMENT_ID_LVL_SN_10") && highestLevelSniper == 10)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_LVL_SN_10", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_LVL_SN_10");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_LVL_SN_5") && highestLevelSniper >= 5)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_LVL_SN_5", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_LVL_SN_5");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_LVL_SN_1") && highestLevelSniper >= 1)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_LVL_SN_1", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_LVL_SN_1");

            });

        }

        // The kill tiers check the overall total, which counts every zombie type.
        if (!achievements.Contains("ACHIEVEMENT_ID_KILL_4000") && totalKillCount >= 4000)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_KILL_4000", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_KILL_4000");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_KILL_2000") && totalKillCount >= 2000)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_KILL_2000", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_KILL_2000");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_KILL_500") && totalKillCount >= 500)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_KILL_500", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_KILL_500");

            });

        }

        // The score tiers compare the best single score, not totalScore; three games of 1000 each
        // do not reach 1500.
        if (!achievements.Contains("ACHIEVEMENT_ID_SCORE_3000") && highestScore >= 3000)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_SCORE_3000", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_SCORE_3000");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_SCORE_1500") && highestScore >= 1500)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_SCORE_1500", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_SCORE_1500");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_SCORE_500") && highestScore >= 500)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_SCORE_500", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_SCORE_500");

            });

        }

        // Per-type thresholds are 200 for man and woman kills and 100 for nurse and worker kills.
        if (!achievements.Contains("ACHIEVEMENT_ID_ZMK_200") && totalZMKillCount >= 200)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_ZMK_200", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_ZMK_200");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_ZWK_200") && totalZWKillCount >= 200)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_ZWK_200", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_ZWK_200");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_ZNK_100") && totalZNKillCount >= 100)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_ZNK_100", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_ZNK_100");

            });

        }

        if (!achievements.Contains("ACHIEVEMENT_ID_ZCK_100") && totalZCKillCount >= 100)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_ZCK_100", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_ZCK_100");

            });

        }

        // Requires all four level maxima at exactly 10, the top kill and score thresholds, and the
        // nurse and worker counts at 100 or more; the man and woman counts are not part of the
        // test.
        if (!achievements.Contains("ACHIEVEMENT_ID_GRAND") && highestLevel == 10 && highestLevelNoHit == 10 && highestLevelSniper == 10 &&

            highestLevelRealNight == 10 && totalKillCount >= 4000 && highestScore >= 3000 && totalZNKillCount >= 100 && totalZCKillCount >= 100)

        {

            Social.ReportProgress("ACHIEVEMENT_ID_GRAND", 100.0, success =>

            {

                if (success) storeAchievement("ACHIEVEMENT_ID_GRAND");

            });

        }

    }



    /// <summary>
    /// Returns the value set only by the obsolete constructor, and an empty string otherwise.
    /// </summary>
    public string getPlayer()

    {

        return player;

    }



    public string getPlayerId()

    {

        return playerId;

    }



    public string getPlayerName()

    {

        return playerName;

    }



    public int getHighestScore()

    {

        return highestScore;

    }



    public int getTotalScore()

    {

        return totalScore;

    }



    public int getTotalKillCount()

    {

        return totalKillCount;

    }



    public int getTotalZMKillCount()
    {

        return totalZMKillCount;
    }



    public int getTotalZWKillCount()
    {

        return totalZWKillCount;
    }



    public int getTotalZNKillCount()
    {

        return totalZNKillCount;
    }



    public int getTotalZCKillCount()
    {

        return totalZCKillCount;
    }



    // Level accessors

    public int getLevel()

    {

        // Highest level in any mode, because highestLevel rises on every level update.
        return highestLevel;

    }



    // Real night level accessor

    public int getLevelRealNight()

    {

        return highestLevelRealNight;

    }



    // No Hit level accessor

    public int getLevelNoHit()

    {

        return highestLevelNoHit;

    }



    // Sniper level accessor

    public int getLevelSniper()

    {

        return highestLevelSniper;

    }



    public DateTime getLastSaved()

    {

        return lastSaved;

    }



    public int getKillBonus()

    {

        // Bonus getters return totals that only stored achievements have raised; Shot reads the
        // ammunition bonus and the stats menu reads all of them.
        return killBonus;

    }



    public int getAmmunitionBonus()

    {

        return ammunitionBonus;

    }



    public float getFireSpeedBonus()

    {

        return fireSpeedBonus;

    }



    public float getReloadSpeedBonus()

    {

        return reloadSpeedBonus;

    }



    public bool getManKillBonus()
    {
        return manKillBonus;
    }



    public bool getWomanKillBonus()
    {
        return womanKillBonus;
    }



    public bool getNurseKillBonus()
    {
        return nurseKillBonus;
    }



    public bool getWorkerKillBonus()
    {
        return workerKillBonus;
    }

}

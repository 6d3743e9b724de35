/*
 * Fills a stats panel from CurrentPlayer.control.playerData. updateFields writes each value into
 * the TextMesh of an assigned scene object, and loadStats runs it before activating the panel and
 * opening it through ScaleShow. Each assigned object needs a TextMesh, because otherwise
 * GetComponent returns null and the text assignment throws.
 */
using UnityEngine;



public class PlayerStats : MonoBehaviour

{

    /// <summary>
    /// Scene objects set in the inspector; the code uses them only as TextMesh holders.
    /// </summary>
    public GameObject playerName;

    public GameObject highestScore;

    public GameObject maxLevel;

    public GameObject totalKills;
    public GameObject totalZMKills;
    public GameObject totalZWKills;
    public GameObject totalZNKills;
    public GameObject totalZCKills;

    public GameObject bonus;



    public void loadStats()

    {

        // Fills the text before the object is activated and opened, so the panel already shows
        // current values when it appears.
        updateFields();

        transform.gameObject.SetActive(true);

        GetComponent<ScaleShow>().open();

    }



    /**

     * update menu elements to display player stats

     */

    public void updateFields()

    {

        playerName.GetComponent<TextMesh>().text = CurrentPlayer.control.playerData.getPlayerName();

        highestScore.GetComponent<TextMesh>().text = "Highest score: "

            + CurrentPlayer.control.playerData.getHighestScore().ToString();

        maxLevel.GetComponent<TextMesh>().text = "Max level reached: "

            + CurrentPlayer.control.playerData.getLevel().ToString();

        totalKills.GetComponent<TextMesh>().text = "Total zombie kills: "

            + CurrentPlayer.control.playerData.getTotalKillCount().ToString();

        totalZMKills.GetComponent<TextMesh>().text = "Zombie Man killed: "

            + CurrentPlayer.control.playerData.getTotalZMKillCount().ToString();

        totalZWKills.GetComponent<TextMesh>().text = "Zombie Woman killed: "

            + CurrentPlayer.control.playerData.getTotalZWKillCount().ToString();

        totalZNKills.GetComponent<TextMesh>().text = "Zombie Nurse killed: "

            + CurrentPlayer.control.playerData.getTotalZNKillCount().ToString();

        totalZCKills.GetComponent<TextMesh>().text = "Zombie Worker killed: "

            + CurrentPlayer.control.playerData.getTotalZCKillCount().ToString();

        // Built as a single string, with "\n" plus spaces starting each indented continuation
        // line.
        string bonusInfo = "Bonus: ";

        // Adding more if achievements are acquired

        {

            bonusInfo += "+" + CurrentPlayer.control.playerData.getKillBonus().ToString() + " kill score, ";

            bonusInfo += "+" + CurrentPlayer.control.playerData.getAmmunitionBonus().ToString() + " ammunition, ";

            bonusInfo += "\n        ";

            // Fractions are shown as percentages: a value of 0.5 becomes "+50% fire speed". The
            // reload entry keeps its trailing comma even when no flag lines follow.
            bonusInfo += "+" + (CurrentPlayer.control.playerData.getFireSpeedBonus() * 100).ToString() + "% fire speed, " ;

            bonusInfo += "+" + (CurrentPlayer.control.playerData.getReloadSpeedBonus() * 100).ToString() + "% reload speed, " ;

            // Each line shows when its own bonus is held; man and woman bonuses are never listed.
            if (CurrentPlayer.control.playerData.getNurseKillBonus())
            {
                bonusInfo += "\n        ";
                bonusInfo += "1 headshot to kill Zombie nurse";
            }

            if (CurrentPlayer.control.playerData.getWorkerKillBonus())
            {
                bonusInfo += "\n        ";
                bonusInfo += "2 headshots to kill Zombie worker";
            }
            
        }

        bonus.GetComponent<TextMesh>().text = bonusInfo;

    }

}

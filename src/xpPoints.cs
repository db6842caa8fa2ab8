/*
 * Turns run distance into percent progress toward a level target, saved in PlayerPrefs. Update
 * takes score as csTempleRun's distance times five. setXp adds the score as a percent of the
 * current level's target, and on reaching 100 it saves the next level with xp pinned at 100.
 */
using UnityEngine;

public class xpPoints : MonoBehaviour
{
    
    float     score;
    float xp;
    int   nextLevel = 2000;
    int   level;
    int   currentLevel;
    float gotXP;


    void Start()
    {
        level = PlayerPrefs.GetInt("xpLevel");
        xp    = PlayerPrefs.GetFloat("xpPoints");
        // A saved 100 is the level already reached, left for the game-over screen to clear.
        if (xp >= 100) xp = 0;

    }

    void Update()
    {
        score = gameObject.GetComponent<csTempleRun>().m_distanceRun * 5;
    }

    public void setXp()
    {
        if (level==0 )
        {
            PlayerPrefs.SetInt("xpLevel",1);
            level=1;
        }
        if (level==1)
        {
            currentLevel =4000;
            // For example, a score of 1000 at level 1 gives 1000*100/4000 = 25.
            gotXP        = (score * 100 / currentLevel);

            if (gotXP + xp >= 100)
            {
                PlayerPrefs.SetInt("xpLevel", level+1);
                PlayerPrefs.SetFloat("xpPoints", 100);
            }
            else
            {
                PlayerPrefs.SetFloat("xpPoints", gotXP + xp);
            }
        }
        else
        {
            // The target grows by 2000 per level: level 2 needs 6000 and level 3 needs 8000.
            currentLevel = (level * nextLevel)+nextLevel;
            gotXP = (score * 100 / currentLevel);

            if (gotXP + xp >= 100)
            {
                PlayerPrefs.SetInt("xpLevel", level + 1);
                PlayerPrefs.SetFloat("xpPoints", 100);
            }
            else
            {
                PlayerPrefs.SetFloat("xpPoints", gotXP + xp);
            }
        }
        xp = PlayerPrefs.GetFloat("xpPoints");
    }
}

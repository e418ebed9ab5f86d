/*
 * Shows one level's unlocked or locked state when enabled, and for unlocked levels turns on as
 * many stars as the count saved under "Nivel" plus the level.
 */
using UnityEngine;

public class UiLevelStars : MonoBehaviour
{
    public int level;
    public GameObject onObj;
    public GameObject offObj;

    public GameObject[] stars = new GameObject[3];

	private void Awake()
    {
        for (int a = 0; a < stars.Length; a++)
        {
            stars[a].SetActive(false);
        }
    }

    void OnEnable()
    {
        if(level <= GeneralVars.nProgreso)
        {
            int num = PlayerPrefs.GetInt("Nivel" + level);

            onObj.SetActive(true);
            offObj.SetActive(false);

            // The saved count must be at most stars.Length. Stars are only switched on here, so
            // ones shown by an earlier enable stay on.
            for (int a = 0; a < num; a++)
            {
                stars[a].SetActive(true);
            }
        }
        else
        {
            onObj.SetActive(false);
            offObj.SetActive(true);
        }

    }
}

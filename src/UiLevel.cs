/*
 * Drives a level-select screen of four zones with five level buttons each, where level index =
 * button + zone * 5. Awake reads saved star counts, and OnEnable opens the zone holding the
 * furthest unlocked level. NextZone and PreviousZone cycle the zones, and ChangeZone redraws the
 * backgrounds, locks, labels and stars. PlayGame passes unlocked picks to UiMainMenu.LoadLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiLevel : MonoBehaviour
{
    public UiMainMenu menu;
    /// <summary>
    /// Zone currently shown, 0 to backImage.Length - 1; PlayGame uses it to turn a button index
    /// into a level index.
    /// </summary>
    private int pos;
    public Text[] levelNum = new Text[5];
    public GameObject[] lockImage = new GameObject[5];
    public GameObject[] backImage = new GameObject[4];
    /// <summary>
    /// Star counts for levels 0 to 19, enough for zones 0 to 3. They are read only in Awake, so
    /// counts saved later appear only after a new Awake.
    /// </summary>
    private int[] starsCount = new int[20];
    public Stars[] starsArray = new Stars[5];

    [System.Serializable]
    public class Stars
    {
        public Image[] starsImage;
    }

    private void Awake()
    {
        for (int a = 0; a < starsCount.Length; a++) {
            starsCount[a] = PlayerPrefs.GetInt("Nivel" + a);
        }

        for(int a = 0; a < starsArray.Length; a++)
        {
            starsArray[a].starsImage[0].color = Color.black;
            starsArray[a].starsImage[1].color = Color.black;
            starsArray[a].starsImage[2].color = Color.black;
        }
    }

    void OnEnable()
    {
        if (UiMusic.music)
        {
            UiMusic.music.MenuSlow();
        }

        // Opens the zone holding nProgreso. For example, nProgreso 7 lies in 5 to 9, so zone 1 is
        // shown.
        if (GeneralVars.nProgreso < 5)
        {
            ChangeZone(0);
            pos = 0;
        }
        else if (GeneralVars.nProgreso < 10)
        {
            ChangeZone(1);
            pos = 1;
        }
        else if (GeneralVars.nProgreso < 15)
        {
            ChangeZone(2);
            pos = 2;
        }
        else
        {
            ChangeZone(3);
            pos = 3;
        }
    }

    public void NextZone()
    {
        // Wraps from the last zone back to 0; PreviousZone wraps the other way.
        if (pos < backImage.Length - 1)
        {
            pos++;
        }
        else
        {
            pos = 0;
        }

        ChangeZone(pos);
    }

    public void PreviousZone()
    {
        if (pos > 0)
        {
            pos--;
        }
        else
        {
            pos = backImage.Length - 1;
        }

        ChangeZone(pos);
    }

    private void ChangeZone(int num)
    {
        for(int a = 0; a < backImage.Length; a++)
        {
            if(a == num)
            {
                backImage[a].SetActive(true);
            }
            else
            {
                backImage[a].SetActive(false);
            }
        }

        for(int a = 0; a < starsArray.Length; a++)
        {
            // With num 1 and nProgreso 7, buttons 0 to 2 (levels 5 to 7) unlock and show 6, 7 and
            // 8, since labels are one-based. Buttons 3 and 4 stay locked.
            if (a + num * 5 <= GeneralVars.nProgreso)
            {
                lockImage[a].SetActive(false);
                levelNum[a].gameObject.SetActive(true);
                levelNum[a].text = (a + num * 5 + 1).ToString();
            }
            else
            {
                levelNum[a].gameObject.SetActive(false);
                lockImage[a].SetActive(true);
            }

            // Counts 0 to 3 light that many stars yellow. Any other value leaves the colors drawn
            // for the previous zone.
            if(starsCount[a + num * 5] == 0)
            {
                starsArray[a].starsImage[0].color = Color.black;
                starsArray[a].starsImage[1].color = Color.black;
                starsArray[a].starsImage[2].color = Color.black;
            }
            else if(starsCount[a + num * 5] == 1)
            {
                starsArray[a].starsImage[0].color = Color.yellow;
                starsArray[a].starsImage[1].color = Color.black;
                starsArray[a].starsImage[2].color = Color.black;
            }
            else if (starsCount[a + num * 5] == 2)
            {
                starsArray[a].starsImage[0].color = Color.yellow;
                starsArray[a].starsImage[1].color = Color.yellow;
                starsArray[a].starsImage[2].color = Color.black;
            }
            else if (starsCount[a + num * 5] == 3)
            {
                starsArray[a].starsImage[0].color = Color.yellow;
                starsArray[a].starsImage[1].color = Color.yellow;
                starsArray[a].starsImage[2].color = Color.yellow;
            }
        }
    }

    public void PlayGame(int button)
    {
        // Same unlock test as ChangeZone; LoadLevel repeats it before loading.
        if(button + pos * 5 <= GeneralVars.nProgreso)
        {
            UiAudioFx.audioFX.PlayButton();
            menu.LoadLevel(button + pos * 5);
        }
        else
        {
            UiAudioFx.audioFX.PlayError();
        }
    }
}

/*
 * Runs the main menu by showing one panel at a time through Fade. Start picks the first panel from
 * the saved language and character. PlayerSelect loads a character's saved stats into GeneralVars
 * and spawns its model. The Options methods snapshot, save or restore settings, and LoadLevel and
 * Exit show a transition object before loading a scene. Every panel needs a CanvasGroup, because
 * Fade switches input through it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System.Collections;
using System.Collections.Generic;

public class UiMainMenu : MonoBehaviour
{
    public Transform posHome;
    public Transform posStats;
    public Text pjNameHome;
    private GameObject player;

    /// <summary>
    /// The calls here use panel indexes 0 to 7 (7 comes from LoadExit), so the assigned array needs
    /// at least eight entries.
    /// </summary>
    public GameObject[] menu = new GameObject[6];
    /// <summary>
    /// Settings snapshot taken in Options and restored by CloseOptions.
    /// </summary>
    private float musicP;
    private float fxP;
    private float camP;
    private int aiming = 1;
    private CanvasGroup[] canvasGroup; 

    private GameObject transition;

    private void Awake()
    {
        canvasGroup = new CanvasGroup[menu.Length];

        // Caches each panel's CanvasGroup and hides every panel with input off, so the panel Start
        // picks is the only one shown.
        for (int a = 0; a < menu.Length; a++)
        {
            canvasGroup[a] = menu[a].GetComponent<CanvasGroup>();
            canvasGroup[a].blocksRaycasts = false;
            menu[a].SetActive(false);
        }

        transition = GameObject.FindGameObjectWithTag("Transition");
    }

    void Start()
    {
        // Languages 0 to 5 count as set. With a stored character, the model loads and panel 2
        // opens; with none, panel 1 opens. Any other language value opens panel 0.
        if (GeneralVars.nLanguage == 0 || GeneralVars.nLanguage == 1 || GeneralVars.nLanguage == 2 || GeneralVars.nLanguage == 3 || GeneralVars.nLanguage == 4 || GeneralVars.nLanguage == 5)
        {
            if (GeneralVars.nPersonaje != string.Empty)
            {
                InstantiatePj();
                StartCoroutine(Fade(2));
            }
            else
            {
                StartCoroutine(Fade(1));
            }

        }
        else
        {
            StartCoroutine(Fade(0));
        }

        if (transition)
        {
            transition.SetActive(false);
        }
    }

    public void InstantiatePj()
    {
        if (player)
        {
            // Instantiate names copies with a "(Clone)" suffix, so a model of the same character
            // is kept and one of a different character is destroyed and reloaded.
            if (player.name != GeneralVars.nPersonaje + "(Clone)")
            {
                Destroy(player);

                LoadPjMenu();
            }
        }
        else
        {
            LoadPjMenu();
        }
    }

    public void LoadPjMenu()
    {
        pjNameHome.text = GeneralVars.nPersonaje;
        // Loads the model from Resources/PlayerMenus by character name and places it at x = -100,
        // the same spot PlayerOff uses to hide it.
        player = Instantiate(Resources.Load("PlayerMenus/" + GeneralVars.nPersonaje), new Vector3(-100f, 0f, 0f), Quaternion.identity) as GameObject;

        if (player)
        {
            player.transform.localScale = new Vector3(4f, 4f, 4f);
            player.transform.eulerAngles = new Vector3(0f, -200f, 0f);
            player.GetComponent<UiPlayerWeapon>().SetWeapon();
        }
    }

    public void PlayerOnHome()
    {
        if (player)
        {
            player.transform.position = posHome.position;
        }
    }

    public void PlayerOnStats()
    {
        if (player)
        {
            player.transform.position = posStats.position;
        }
    }

    public void PlayerOff()
    {
        player.transform.position = new Vector3(-100f, 0f, 0f);
    }

    public void SetLanguage(int language)
    {
        // Stores the language and reloads the MainMenu scene, so Start runs again and picks panels
        // for the new language.
        GeneralVars.nLanguage = language;

        PlayerPrefs.SetInt("sLanguage", GeneralVars.nLanguage);

        if (transition)
        {
            transition.SetActive(true);
        }

        SceneManager.LoadScene("MainMenu");
    }

    public void PlayerSelect(string name)
    {
        GeneralVars.nPersonaje = name;

        PlayerPrefs.SetString("sPersonaje", GeneralVars.nPersonaje);

        // Each value is read from a key prefixed with the character name. Missing keys default to
        // 0 for stats, "Gun" for weapon 0, empty for weapon 1 and 0 for XP.
        if (PlayerPrefs.HasKey(GeneralVars.nPersonaje + "Level"))
        {
            GeneralVars.nLevel = PlayerPrefs.GetInt(GeneralVars.nPersonaje + "Level");
        }
        else
        {
            GeneralVars.nLevel = 0;
        }

        if (PlayerPrefs.HasKey(GeneralVars.nPersonaje + "Points"))
        {
            GeneralVars.nPoints = PlayerPrefs.GetInt(GeneralVars.nPersonaje + "Points");
        }
        else
        {
            GeneralVars.nPoints = 0;
        }

        if (PlayerPrefs.HasKey(GeneralVars.nPersonaje + "Health"))
        {
            GeneralVars.nHealth = PlayerPrefs.GetInt(GeneralVars.nPersonaje + "Health");
        }
        else
        {
            GeneralVars.nHealth = 0;
        }

        if (PlayerPrefs.HasKey(GeneralVars.nPersonaje + "Armor"))
        {
            GeneralVars.nArmor = PlayerPrefs.GetInt(GeneralVars.nPersonaje + "Armor");
        }
        else
        {
            GeneralVars.nArmor = 0;
        }

        if (PlayerPrefs.HasKey(GeneralVars.nPersonaje + "Damage"))
        {
            GeneralVars.nDamage = PlayerPrefs.GetInt(GeneralVars.nPersonaje + "Damage");
        }
        else
        {
            GeneralVars.nDamage = 0;
        }

        if (PlayerPrefs.HasKey(GeneralVars.nPersonaje + "Speed"))
        {
            GeneralVars.nSpeed = PlayerPrefs.GetInt(GeneralVars.nPersonaje + "Speed");
        }
        else
        {
            GeneralVars.nSpeed = 0;
        }

        if (PlayerPrefs.HasKey(GeneralVars.nPersonaje + "Weapon0"))
        {
            GeneralVars.nWeapon0 = PlayerPrefs.GetString(GeneralVars.nPersonaje + "Weapon0");
        }
        else
        {
            GeneralVars.nWeapon0 = "Gun";
        }

        if (PlayerPrefs.HasKey(GeneralVars.nPersonaje + "Weapon1"))
        {
            GeneralVars.nWeapon1 = PlayerPrefs.GetString(GeneralVars.nPersonaje + "Weapon1");
        }
        else
        {
            GeneralVars.nWeapon1 = string.Empty;
        }

        if (PlayerPrefs.HasKey(GeneralVars.nPersonaje + "XP"))
        {
            GeneralVars.nXP = PlayerPrefs.GetFloat(GeneralVars.nPersonaje + "XP");
        }
        else
        {
            GeneralVars.nXP = 0f;
        }

        // Rebuilds the model for the new character, then opens panel 2 after one second through
        // Wait.
        InstantiatePj();

        StartCoroutine(Wait(1, 2, 1f));
    }

    public void SelectLanguage()
    {
        StartCoroutine(Fade(0));
    }

    public void LoadPj()
    {
        StartCoroutine(Fade(1));
    }

    public void Armory()
    {
        StartCoroutine(Fade(3));
    }

    public void BackArmory()
    {
        // Saves points and the four stats for the current character; level, XP and weapons are not
        // written here.
        PlayerPrefs.SetInt(GeneralVars.nPersonaje + "Points", GeneralVars.nPoints);
        PlayerPrefs.SetInt(GeneralVars.nPersonaje + "Health", GeneralVars.nHealth);
        PlayerPrefs.SetInt(GeneralVars.nPersonaje + "Armor", GeneralVars.nArmor);
        PlayerPrefs.SetInt(GeneralVars.nPersonaje + "Damage", GeneralVars.nDamage);
        PlayerPrefs.SetInt(GeneralVars.nPersonaje + "Speed", GeneralVars.nSpeed);
        StartCoroutine(Fade(2));
    }

    public void SelectLevel()
    {
        StartCoroutine(Fade(4));
    }

    public void BackLevel()
    {
        StartCoroutine(Fade(2));
    }

    public void ShowAchievements()
    {
        StartCoroutine(PressAchievements());
    }

    /// <summary>
    /// Waits 0.1 s, then shows the achievements screen, signing in first when needed. A failed
    /// sign-in shows nothing.
    /// </summary>
    IEnumerator PressAchievements()
    {
        yield return new WaitForSeconds(0.1f);

        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    Social.ShowAchievementsUI();
                }
            });
        }
    }

    public void ShowLeaderboards()
    {
        StartCoroutine(PressLeaderboards());
    }

    IEnumerator PressLeaderboards()
    {
        // Same flow as PressAchievements, but for the leaderboard screen.
        yield return new WaitForSeconds(0.1f);

        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    Social.ShowLeaderboardUI();
                }
            });
        }
    }

    IEnumerator Wait(int off, int on, float time)
    {
        yield return new WaitForSeconds(time);

        StartCoroutine(Fade(on));
    }

    /// <summary>
    /// Hides every panel with input off, shows an interstitial ad when the ad object exists, and
    /// then shows panel num. Input on the new panel turns on only after 0.15 s, so it ignores
    /// clicks during that gap.
    /// </summary>
    IEnumerator Fade(int num)
    {
        for (int a = 0; a < menu.Length; a++)
        {
            menu[a].SetActive(false);
            canvasGroup[a].blocksRaycasts = false;
        }

        if (AdmobIniBanner.AIB)
        {
            AdmobIniBanner.AIB.InterstitialShow();
        }

        menu[num].SetActive(true);

        yield return new WaitForSeconds(0.15f);

        canvasGroup[num].blocksRaycasts = true;
    }

    public void Options()
    {
        StartCoroutine(Fade(5));
        // Snapshot of the settings, so that CloseOptions can undo any live slider edits.
        musicP = GeneralVars.nMusic;
        fxP = GeneralVars.nFx;
        camP = GeneralVars.nCamDistace;
        aiming = GeneralVars.nAiming;
    }

    public void SaveOptions()
    {
        // Writes the current settings to PlayerPrefs; the option sliders themselves change only
        // GeneralVars.
        PlayerPrefs.SetFloat("sCamDis", GeneralVars.nCamDistace);
        PlayerPrefs.SetFloat("sMusic", GeneralVars.nMusic);
        PlayerPrefs.SetFloat("sFx", GeneralVars.nFx);
        PlayerPrefs.SetInt("sAiming", GeneralVars.nAiming);
        StartCoroutine(Fade(2));
    }

    public void CloseOptions()
    {
        // Restores the snapshot from Options and reapplies both volumes, dropping unsaved changes.
        GeneralVars.nMusic = musicP;
        GeneralVars.nFx = fxP;
        GeneralVars.nCamDistace = camP;
        GeneralVars.nAiming = aiming;

        if (UiMusic.music)
        {
            UiMusic.music.VolumeMusic();
        }

        if (UiAudioFx.audioFX)
        {
            UiAudioFx.audioFX.ChangeVol();
        }

        StartCoroutine(Fade(2));
    }

    public void Credits()
    {
        StartCoroutine(Fade(6));
    }

    public void BackCredits()
    {
        StartCoroutine(Fade(2));
    }

    public void LoadLevel(int num)
    {
        // Locked levels play the error sound. An unlocked level sets nPantalla and loads its
        // scene; level 3, for example, loads "Nivel3".
        if(num <= GeneralVars.nProgreso)
        {
            GeneralVars.nPantalla = num;
            StartCoroutine(LoadL("Nivel" + num.ToString()));
        }
        else
        {
            UiAudioFx.audioFX.PlayError();
        }
    }

    public void LoadExit()
    {
        StartCoroutine(Fade(7));
    }

    IEnumerator LoadL(string name)
    {
        // Shows the transition object, then waits one second before the scene load.
        if (transition)
        {
            transition.SetActive(true);
        }

        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(name);
    }
    
    public void Salir()
    {
        StartCoroutine(Exit());
    }

    IEnumerator Exit()
    {
        // Closes the ads and signs out of Google Play Games. The cast needs that platform to be
        // the active Social implementation. The Exit scene loads one second after the transition
        // appears.
        AdmobIniBanner.AIB.Exit();
        ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();

        if (transition)
        {
            transition.SetActive(true);
        }

        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("Exit");
    }
}

/*
 * Runs a level's interface: it switches between the panels held in menu, pauses and resumes play,
 * and at the end of a level plays an animated tally that turns aliens killed, remaining time and
 * collected coins into XP, stars and saved progress. Awake resets the static per-level counters
 * and publishes the instance through uiZona. ShowPoints then reads those counters step by step.
 * Whenever XP crosses the current threshold it calls LevelUp and LogroLvlUp. It finishes by
 * writing to PlayerPrefs. Continue and ContinueVideo resume a run through PlayerMovement.pj0, and
 * Salir returns to the MainMenu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UiZona : MonoBehaviour
{
    public GameObject transition;

    /// <summary>
    /// Panels toggled by index through ChangeMenu. The code uses 0 during the end wait and on exit,
    /// 1 on start and resume, 2 for pause, and 3 for the end-of-level tally, whose AudioSource
    /// plays while the counters run.
    /// </summary>
    public GameObject[] menu = new GameObject[6];
    public Slider xp;
    public static float aliensToKill;
    public static float timeStart;
    public Text alienT;
    public Text timeT;
    public Text coinsT;

    public Image star0;
    public Image star1;
    public Image star2;

    public GameObject LvlUp;

    public static float aliensKilled;
    public static float timeEnd;
    public static float coinsPossible = 0;

    public   Button buttonNext;

    public static int alienRayLM;
    public static UiZona uiZona;

    private float nTime;

    void Awake()
    {
        // Stars start unlit. ShowPoints colours them yellow one at a time, always filling star0
        // first, then star1, then star2.
        star0.color = Color.black;
        star1.color = Color.black;
        star2.color = Color.black;
        // Static fields survive scene loads, so the per-level counters are zeroed here before play
        // starts.
        coinsPossible = 0;
        aliensToKill = 0;
        aliensKilled = 0;
        timeEnd = 0;
        // Stays disabled until ShowPoints has finished saving the results.
        buttonNext.interactable = false;
        uiZona = this;
        // Sets bits 10, 13 and 22. The next line inverts the value, so every bit except those
        // three ends up set.
        alienRayLM = 1 << 10 | 1 << 13 | 1 << 22;
        alienRayLM = ~alienRayLM;
        GeneralVars.nAliensKilled = 0;
        // The transition overlay starts visible, and Initialize hides it half a second later.
        transition.SetActive(true);
    }


    void Start()
    {

        UnityEngine.Analytics.Analytics.CustomEvent("Pantalla", new System.Collections.Generic.Dictionary<string, object>
        {
            { "Name", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name }
        });

        // While this flag stays true, later Start calls skip the season achievements, so they are
        // incremented only once.
        if (!GeneralVars.nSeasonStarted)
        {
            GeneralVars.nSeasonStarted = true;
            if (Social.localUser.authenticated)
            {
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_SEASON_1", 1, (bool success) => {
                });
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_SEASON_2", 1, (bool success) => {
                });
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_SEASON_3", 1, (bool success) => {
                });
            }
        }

        StartCoroutine(Initialize());
		ChangeMenu(1);

    }
  
    IEnumerator Initialize()
    {
        yield return new WaitForSeconds(0.5f);
        transition.SetActive(false);
    }

    public void Pause()
    {
        // A tiny positive scale rather than zero, which slows scaled time almost to a stop.
        Time.timeScale = 0.000001f;
        ChangeMenu(2);
    }

    /// <summary>
    /// Besides writing the three settings, this is the way out of the pause set by Pause: it
    /// restores normal time and shows panel 1.
    /// </summary>
    public void SaveOptions()
    {
        PlayerPrefs.SetFloat("sCamDis", GeneralVars.nCamDistace);
        PlayerPrefs.SetFloat("sMusic", GeneralVars.nMusic);
        PlayerPrefs.SetFloat("sFx", GeneralVars.nFx);
        Time.timeScale = 1;
        ChangeMenu(1);
    }

    public void ChangeMenu(int num)
    {
        // Exactly one panel ends up active, the one at index num. A num outside the array, such as
        // -1, hides every panel.
        for (int i = 0; i < menu.Length; i++)
        {
            if (i == num)
            {
                menu[i].SetActive(true);

            }
            else
            {
                menu[i].SetActive(false);
            }
        }
    }



    void End()
    {

        StartCoroutine(ShowPoints());
    }
    // Suma los puntos al final de la partida
    IEnumerator ShowPoints()
    {
        // Enemies left in the scene are removed before the win sequence and the five-second wait
        // that follows.
        GameObject[] enemyDestroy = GameObject.FindGameObjectsWithTag("Enemigo");
        for (int i = 0; i < enemyDestroy.Length; i++)
        {
            Destroy(enemyDestroy[i]);
        }
        ChangeMenu(0);
        UiMusic.music.LevelComplet();
        PlayerMovement.pj0.Win();
        yield return new WaitForSeconds(5f);
        ChangeMenu(3);
        int stars = 0;
        star0.color = Color.black;
        star1.color = Color.black;
        star2.color = Color.black;
        LvlUp.SetActive(false);
        timeEnd = UiBars.bars.levelTime;
        // XP needed for the next level is (coins + aliens) plus a third of that, times the level,
        // or times 0.7 at level 0. Example: 30 coins and 15 aliens give 45 + 15 = 60, so 42 at
        // level 0 and 120 at level 2.
        float totalPosible= 0;
        if (GeneralVars.nLevel == 0) {
            totalPosible = ((coinsPossible + aliensToKill + ((coinsPossible + aliensToKill) / 3)) * 0.7f);
        }
        else
            totalPosible = ((coinsPossible + aliensToKill + ((coinsPossible + aliensToKill) / 3)) * GeneralVars.nLevel );

        // The slider shows the fraction of that threshold already earned.
        xp.value = GeneralVars.nXP / totalPosible;
        alienT.text = "0/" + aliensToKill.ToString();

        //Tiempo
        if (timeEnd >= 1)
        {
            timeT.color = Color.white;
            timeT.text = timeEnd.ToString() + "/s";
        }
        else
        {
            timeT.color = Color.red;
            timeT.text = "0/s";
        }
        coinsT.text = "0/" + coinsPossible.ToString();

        yield return new WaitForSeconds(0.5f);
        menu[3].GetComponent<AudioSource>().Play();
        // XP por Aliens eliminados
        float timeStep = 1.5f / aliensToKill;
        // Adds one XP per iteration over aliensKilled + 1 iterations. Waiting 1.5 / aliensToKill
        // seconds between steps spreads the count over roughly 1.5 seconds.
        if (aliensKilled > 0)
            for (int i = 0; i < aliensKilled + 1; i++)
            {
                GeneralVars.nXP++;
                if (GeneralVars.nXP < totalPosible)
                {
                    alienT.text = i + "/" + aliensToKill.ToString();
                    xp.value = GeneralVars.nXP / totalPosible;
                    yield return new WaitForSeconds(timeStep);
                }
                else
                {
                    // Threshold reached: LevelUp restarts XP at zero and returns the larger
                    // threshold for the new level. This iteration skips the wait, so the count
                    // carries on at once.
                    totalPosible = LevelUp();
                    LogroLvlUp();
                }
            }


        if (Social.localUser.authenticated)
        {
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_ALIENS_1", GeneralVars.nAliensKilled, (bool success) => {});
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_ALIENS_2", GeneralVars.nAliensKilled, (bool success) => {});
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_ALIENS_3", GeneralVars.nAliensKilled, (bool success) => {});
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_ALIENS_4", GeneralVars.nAliensKilled, (bool success) => {});
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_ALIENS_5", GeneralVars.nAliensKilled, (bool success) => {});
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_ALIENS_6", GeneralVars.nAliensKilled, (bool success) => {});
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_ALIENS_7", GeneralVars.nAliensKilled, (bool success) => {});
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_ALIENS_8", GeneralVars.nAliensKilled, (bool success) => {});
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_ALIENS_9", GeneralVars.nAliensKilled, (bool success) => {});
        }
        menu[3].GetComponent<AudioSource>().Stop();
        // Alien star needs more than 80% of aliensToKill. For example, 13 of 15 (0.87) qualifies,
        // but 12 of 15 (0.8) does not.
        if ((aliensKilled / aliensToKill) > 0.8f)
        {
            star0.color = Color.yellow;
            star0.GetComponent<Animator>().SetTrigger("Play");
            stars = 1;
            UiAudioFx.audioFX.PlayDrop();
        }
        yield return new WaitForSeconds(0.5f);


        //Tiempo
        menu[3].GetComponent<AudioSource>().Play();
        // Spreads the time countdown over about 1.5 seconds.
        timeStep = 1.5f / timeEnd;
        // Each remaining second adds 0.1 XP. The loop runs while i < timeEnd + 1, so 12.5 seconds
        // gives 14 steps, with the text counting down from 12.5.
        for (int i = 0; i < timeEnd + 1; i++)
        {
            timeT.text = (timeEnd - i).ToString() + "/s";
            // With no time left the loop still runs once to update the text, but grants no XP.
            if (timeEnd > 0)
            {
                GeneralVars.nXP += 0.1f;
                if (GeneralVars.nXP < totalPosible)
                {
                    xp.value = GeneralVars.nXP / totalPosible;
                    yield return new WaitForSeconds(timeStep);

                }
                else
                {
                    totalPosible = LevelUp();
                    LogroLvlUp();
                }
            }
        }

        menu[3].GetComponent<AudioSource>().Stop();
        // Time star is awarded whenever any time remains. It goes to star1 if the alien star was
        // earned, otherwise to star0.
        if (timeEnd > 0)
        {
            if (stars == 1)
            {
                star1.color = Color.yellow;
                star1.GetComponent<Animator>().SetTrigger("Play");
                stars = 2;
            }
            else
            {
                star0.color = Color.yellow;
                star0.GetComponent<Animator>().SetTrigger("Play");
                stars = 1;
            }

            UiAudioFx.audioFX.PlayDrop();
        }
        yield return new WaitForSeconds(0.5f);

        // Diamantes y Monedas
        menu[3].GetComponent<AudioSource>().Play();
        // Same pattern for this run's coins: one XP per step over about 1.5 seconds, skipped
        // entirely when none were collected.
        timeStep = 1.5f / GeneralVars.nCoins;
        if (GeneralVars.nCoins > 0)
            for (int i = 0; i < GeneralVars.nCoins + 1; i++)
            {
                GeneralVars.nXP++;
                if (GeneralVars.nXP < totalPosible)
                {
                    coinsT.text = i + "/" + coinsPossible.ToString();
                    xp.value = GeneralVars.nXP / totalPosible;
                    yield return new WaitForSeconds(timeStep);

                }
                else
                {
                    totalPosible = LevelUp();
                    LogroLvlUp();
                }
            }

        if (Social.localUser.authenticated)
        {
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_COINS_1", GeneralVars.nCoins, (bool success) => { });
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_COINS_2", GeneralVars.nCoins, (bool success) => { });
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_COINS_3",GeneralVars.nCoins , (bool success) => { });
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_COINS_4", GeneralVars.nCoins, (bool success) => { });
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_COINS_5", GeneralVars.nCoins, (bool success) => { });
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).IncrementAchievement("ACHIEVEMENT_ID_COINS_6", GeneralVars.nCoins, (bool success) => { });
            // Reported before nCoins is merged into nCoinsTotal below, so the sum is the new
            // total. Reversing the order would count this run twice.
            Social.ReportScore(GeneralVars.nCoins + GeneralVars.nCoinsTotal, "LEADERBOARD_ID_COINS", (bool success) => { });
            Social.ReportScore(GeneralVars.nDiamonds + GeneralVars.nDiamondsTotal, "LEADERBOARD_ID_DIAMONDS", (bool success) => { });
        }
        menu[3].GetComponent<AudioSource>().Stop();
        // Coin star needs more than 80% of coinsPossible and lands on the next unlit star. The
        // final star count therefore equals the number of criteria met.
        if ((GeneralVars.nCoins / coinsPossible) > 0.8)
        {
            if (stars == 2)
            {
                star2.color = Color.yellow;
                star2.GetComponent<Animator>().SetTrigger("Play");
                stars = 3;
            }
            else if (stars == 1)
            {
                star1.color = Color.yellow;
                star1.GetComponent<Animator>().SetTrigger("Play");
                stars = 2;
            }
            else
            {
                star0.color = Color.yellow;
                star0.GetComponent<Animator>().SetTrigger("Play");
                stars = 1;
            }

            UiAudioFx.audioFX.PlayDrop();

        }

        //Guarda datos

        //Progreso
        if (GeneralVars.nProgreso <= GeneralVars.nPantalla && GeneralVars.nProgreso < 19)
        {
            // The next screen is unlocked only when the one just finished is at or beyond the
            // saved progress, and never past 19. Example: progress 4 after finishing screen 4
            // becomes 5, while replaying screen 2 leaves it at 4.
            GeneralVars.nProgreso++;
            PlayerPrefs.SetInt("sProgreso", GeneralVars.nProgreso);
        }
        // Level and XP are stored per character, keyed by the nPersonaje prefix.
        PlayerPrefs.SetInt(GeneralVars.nPersonaje + "Level", GeneralVars.nLevel);
        PlayerPrefs.SetFloat(GeneralVars.nPersonaje +"XP", GeneralVars.nXP);
        // GetInt returns 0 when nothing is stored, so a first clear always saves. Later clears
        // overwrite only with a higher star count.
        int starsSaved = PlayerPrefs.GetInt("Nivel" + GeneralVars.nPantalla);
        if (starsSaved < stars)
        {
            PlayerPrefs.SetInt("Nivel" + GeneralVars.nPantalla, stars);
        }

        //Monedas
        GeneralVars.nCoinsTotal += GeneralVars.nCoins;
        PlayerPrefs.SetInt("sCoinsTotal", GeneralVars.nCoinsTotal);
        GeneralVars.nDiamondsTotal += GeneralVars.nDiamonds;
        PlayerPrefs.SetInt("sDiamondsTotal", GeneralVars.nDiamondsTotal);
        // Zeroed after merging, so this run's coins and diamonds are not added to the totals
        // again.
        GeneralVars.nCoins = 0;
        GeneralVars.nDiamonds = 0;


        // Results are saved, so the next button can now be used.
        buttonNext.interactable = true;

    }
    /// <summary>
    /// The tally loops call this when XP reaches the threshold. It grants and saves 3 points,
    /// raises the level, restarts XP at zero, and returns the new threshold from the ShowPoints
    /// formula without the level-0 factor.
    /// </summary>
    float LevelUp()
    {
        //XP por exceso
        LvlUp.SetActive(true);
        UiAudioFx.audioFX.PlayDrop();

        GeneralVars.nPoints += 3;
        PlayerPrefs.SetInt(GeneralVars.nPersonaje + "Points", GeneralVars.nPoints);
        GeneralVars.nLevel++;
        GeneralVars.nXP = 0;
        xp.value = 0;
        return  ((coinsPossible + aliensToKill + ((coinsPossible + aliensToKill) / 3)) * GeneralVars.nLevel );
    }
    /// <summary>
    /// Reports level achievements for the current level. Level 1 reports only LEVEL_1, while a
    /// level n of 2 or more reports LEVEL_2 through LEVEL_n; level 4, for example, reports 2, 3 and
    /// 4.
    /// </summary>
    void LogroLvlUp() {
        if (Social.localUser.authenticated)
        {
            if (GeneralVars.nLevel == 1)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_1", 100.0f, (bool success) => { });
            }

            if (GeneralVars.nLevel>=2)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_2", 100.0f, (bool success) => { });
            }
            if (GeneralVars.nLevel >= 3)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_3", 100.0f, (bool success) => { });
            }
            if (GeneralVars.nLevel >= 4)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_4", 100.0f, (bool success) => { });
            }
            if (GeneralVars.nLevel >= 5)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_5", 100.0f, (bool success) => { });
            }
            if (GeneralVars.nLevel >= 6)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_6", 100.0f, (bool success) => { });
            }
            if (GeneralVars.nLevel >= 7)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_7", 100.0f, (bool success) => { });
            }
            if (GeneralVars.nLevel >= 8)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_8", 100.0f, (bool success) => { });
            }
            if (GeneralVars.nLevel >= 9)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_9", 100.0f, (bool success) => { });
            }
            if (GeneralVars.nLevel >= 10)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_10", 100.0f, (bool success) => { });
            }
        }

    }

    /// <summary>
    /// Resumes the run for one diamond, taken first from those collected this run and only then
    /// from the saved total. With neither available it plays the error sound and the current panel
    /// stays.
    /// </summary>
    public void Continue()
    {
        if (GeneralVars.nDiamonds > 0)
        {
            GeneralVars.nDiamonds--;
            ChangeMenu(1);
            PlayerMovement.pj0.Reload();
            UiBars.bars.SetDiamonds();
            UiAudioFx.audioFX.PlayDrop();
        }
        else if (GeneralVars.nDiamondsTotal > 0)
        {
            GeneralVars.nDiamondsTotal--;
            ChangeMenu(1);
            PlayerMovement.pj0.Reload();
            UiAudioFx.audioFX.PlayDrop();
        }
        else
            UiAudioFx.audioFX.PlayError();
    }
    /// <summary>
    /// Resumes the run for free after a rewarded video in the rewardedVideoZone placement. Resuming
    /// happens in the result callback only when the video finished. A failed video plays the error
    /// sound, and a skipped one leaves the current panel as it is.
    /// </summary>
    public void ContinueVideo()
    {

        if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideoZone"))
        {
            var options = new UnityEngine.Advertisements.ShowOptions();
            options.resultCallback = result =>
            {
                switch (result)
                {
                    case UnityEngine.Advertisements.ShowResult.Finished:
                        ChangeMenu(1);
                        PlayerMovement.pj0.Reload();
                        UiAudioFx.audioFX.PlayDrop();
                        break;
                    case UnityEngine.Advertisements.ShowResult.Failed:
                        UiAudioFx.audioFX.PlayError();
                        break;
                    case UnityEngine.Advertisements.ShowResult.Skipped:
                    break;
                }
            };
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideoZone", options);
        }
        else
            UiAudioFx.audioFX.PlayError();
    }

    public void Salir()
    {
        // WaitForSeconds in Exit uses scaled time, so leaving from the near-zero pause scale
        // without this reset would stall the one-second wait.
        Time.timeScale = 1;
        StartCoroutine(Exit());
    }
    IEnumerator Exit()
    {
        ChangeMenu(0);
        if (AdmobIniBanner.AIB)
        {
            AdmobIniBanner.AIB.VideoShow();
        }
        transition.SetActive(true);
        yield return new WaitForSeconds(1f);
        GeneralVars.nPause = false;
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
    }
}

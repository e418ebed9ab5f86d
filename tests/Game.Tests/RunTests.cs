/*
 * Covers a run from damage to the level's end. The tests check damage against armor and the limit
 * on the pain voice, losing a life, and game over with continue by crystal or video. They also
 * check pause with its options and the end-of-level tally with saving and unlocking. They hit the
 * hero with DecrementaSalud and set GeneralVars and UiBars fields to reach a case quickly. Then
 * they advance time with wait and read printed sounds and scenes, button colors, texts and
 * PlayerPrefs. The green and red colors mark a continue option as usable or refused.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Damage, lives, game over and continue, pause, and the end-of-level tally.</summary>
public class RunTests : Play
{
    static readonly Color green = new Color32(135, 255, 0, 255), red = new Color32(255, 0, 0, 255);

    [Fact]
    public void DamageLessArmorLowersHealthWithAtMostOnePainVoiceInFourSeconds()
    {
        // With no armor saved, a 20-point hit leaves 80.1. This matches the 0.005 armor seen after
        // a power-up ends: 20 less 0.5% is 19.9. The health bar shows health over 100, so 0.801.
        EnterLevel("POMY", ("POMYArmor", 0));
        Hero.DecrementaSalud(20);
        Assert.Equal(80.1f, Hero.health, 3);
        Assert.Equal(0.801f, Get<Slider>("HealthBar").value, 3);
        output.Clear();
        // Twenty hits in a row, all within four seconds, print the pain voice at most once.
        for (int i = 0; i < 20; i++) Hero.DecrementaSalud(1);
        Assert.True(output.Count(l => l.StartsWith("sound: pjSound")) <= 1);
    }

    [Fact]
    public void AtZeroHealthALifeGoesAndHealthComesBack()
    {
        EnterLevel();
        // A 500-point hit kills: the death voice plays and Dead is set. The second hit while dead
        // costs nothing more, since 2.1 s later lives go from 5 to only 4 and health is back to
        // 100.
        Hero.DecrementaSalud(500);
        Assert.Contains("sound: pjSound3", output);
        Assert.True(Get<Animator>("POMY").GetBool("Dead"));
        Hero.DecrementaSalud(500);
        Run("wait 2.1");
        Assert.Equal((4, "4", 100f), (GeneralVars.nVidas, TextOf("Lives"), Hero.health));
        Assert.False(Get<Animator>("POMY").GetBool("Dead"));
    }

    [Fact]
    public void WithNoLivesLeftTheGameIsOver()
    {
        EnterLevel();
        GeneralVars.nVidas = 0;
        Hero.DecrementaSalud(500);
        // The game-over panel appears between 1.9 and 2.1 s after death and pauses the game; the
        // lose sound follows within 1.5 s.
        Run("wait 1.9");
        Assert.False(Shown("GameOverPanel"));
        Run("wait 0.2");
        Assert.True(Shown("GameOverPanel"));
        Assert.True(GeneralVars.nPause);
        Assert.Contains("sound: lose", Run("wait 1.5"));
    }

    [Fact]
    public void ContinueSpendsTheRunsCrystalAndRestoresTheHero()
    {
        // Two crystals are saved and one is earned this run. Continuing spends the run's crystal,
        // leaves the total at 2 and unpauses. 0.6 s later lives are 5 and health and energy are
        // full.
        EnterLevel("POMY", ("sDiamondsTotal", 2));
        GeneralVars.nDiamonds = 1;
        GeneralVars.nVidas = 0;
        UiBars.bars.energy[0] = 10;
        Hero.DecrementaSalud(500);
        Run("wait 2.1");
        Assert.Equal(green, Get<Button>("ContinueButton").colors.normalColor);
        Assert.Equal(red, Get<Button>("VideoButton").colors.normalColor);
        Run("click ContinueButton");
        Assert.Equal((0, 2, false), (GeneralVars.nDiamonds, GeneralVars.nDiamondsTotal, GeneralVars.nPause));
        Assert.True(Shown("HUD"));
        Run("wait 0.6");
        Assert.Equal((5, 100f), (GeneralVars.nVidas, Hero.health));
        Assert.True(UiBars.bars.energy[0] >= 100);
    }

    [Fact]
    public void ContinueWithSavedCrystalsSpendsThemOnlyInMemory()
    {
        // With no crystal earned this run, continue takes a saved one: GeneralVars drops to 1
        // while PlayerPrefs still holds 2.
        EnterLevel("POMY", ("sDiamondsTotal", 2));
        GeneralVars.nVidas = 0;
        Hero.DecrementaSalud(500);
        Run("wait 2.1", "click ContinueButton", "wait 0.6");
        Assert.Equal((1, 2), (GeneralVars.nDiamondsTotal, PlayerPrefs.GetInt("sDiamondsTotal")));
        Assert.Equal(100f, Hero.health);
    }

    [Fact]
    public void WithoutCrystalsOrVideoContinueRefusesAndSkipLeaves()
    {
        EnterLevel();
        // With neither crystals nor a video, both buttons sound an error and the hero stays dead.
        // Skip loads GameOver, and a new play of the level from the menu must still work: six
        // seconds at (16, 3) take health.
        GeneralVars.nVidas = 0;
        Hero.DecrementaSalud(500);
        Run("wait 2.1");
        Assert.Equal(red, Get<Button>("ContinueButton").colors.normalColor);
        Assert.Contains("sound: audioError", Run("click ContinueButton"));
        Assert.Contains("sound: audioError", Run("click VideoButton"));
        Assert.True(Shown("GameOverPanel"));
        Assert.Equal(0f, Hero.health);
        Assert.Contains("scene: GameOver", Run("click SkipButton"));
        Run("click Menu");
        PlayFirstLevel();
        Teleport(16, 3);
        Run("wait 6");
        Assert.True(Hero.health < 100);
    }

    [Fact]
    public void PauseFreezesTimeAndItsOptionsApplyResetAndSave()
    {
        EnterLevel();
        // Pause stops the level timer, but sliders still apply at once and Reset puts music and
        // camera back to 1. SaveOptions stores fx, restores time scale 1 and shows the HUD.
        // Leaving from pause reaches MainMenu with time running and nPause cleared.
        Run("click Zona Pause");
        Assert.True(Shown("Pause"));
        float time = UiBars.bars.levelTime;
        Run("wait 2");
        Assert.Equal(time, UiBars.bars.levelTime);
        Run("set MusicSlider 0.2", "set CamSlider 1.3");
        Assert.Equal(0.2f, Get<AudioSource>("Music").volume, 3);
        Assert.Equal(1.3f, GeneralVars.nCamDistace);
        Run("click Options Reset");
        Assert.Equal((1f, 1f), (GeneralVars.nMusic, GeneralVars.nCamDistace));
        Assert.Equal(1f, Get<AudioSource>("Music").volume, 3);
        Run("set FxSlider 0.5", "click Zona SaveOptions");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("sFx"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("HUD"));
        Run("click Zona Pause");
        Assert.Contains("scene: MainMenu", Run("click Zona Salir", "wait 1.1"));
        Assert.Equal((1f, false), (Time.timeScale, GeneralVars.nPause));
    }

    [Fact]
    public void LevelEndTalliesSavesAndUnlocksTheNextLevel()
    {
        // With ten coins saved, the walk takes the first coin and the two aliens near (35, 0) are
        // killed. Every active dropped coin is then walked to and taken before the hero goes to
        // the end at (120, 0).
        EnterLevel("POMY", ("sCoinsTotal", 10));
        Run("axis HorizontalMove 1", "wait 1", "axis HorizontalMove 0");
        Teleport(35, 0);
        Run("wait 1.6");
        Get<AlienHealt>("Beamer").DecrementaSalud(100);
        Get<AlienHealt>("SmallAlien").DecrementaSalud(100);
        Run("wait 5.5");
        foreach (var coin in Engine.AllObjects().Where(g => g.activeInHierarchy && g.GetComponent<DropCoin>() != null).ToList())
        {
            Teleport(coin.transform.position.x, coin.transform.position.z);
            Run("wait 0.1");
        }
        Teleport(120, 0);
        // Within 4.9 s no enemies remain and the win sound and animation play. The score panel
        // shows only later, and nothing social is printed in those 20 s.
        string ended = Run("wait 4.9");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemigo"));
        Assert.Contains("sound: win", ended);
        Assert.True(Get<Animator>("POMY").GetBool("Win"));
        Assert.False(Shown("Score"));
        Assert.DoesNotContain("social:", ended + Run("wait 20"));
        Assert.True(Shown("Score"));
        Assert.True(Get<Button>("Next").interactable);
        Assert.Equal(Color.yellow, Get<Image>("Star2").color);
        Assert.True(Shown("LevelUp"));
        // Points equal 3 × level. Progress 1 unlocks the next level and Nivel0 saves 3 stars. The
        // saved coin total equals the one in memory and is at least 13: the 10 saved plus at least
        // 3 picked up.
        Assert.Equal(3 * GeneralVars.nLevel, GeneralVars.nPoints);
        Assert.Equal((1, 3, GeneralVars.nCoinsTotal), (PlayerPrefs.GetInt("sProgreso"), PlayerPrefs.GetInt("Nivel0"), PlayerPrefs.GetInt("sCoinsTotal")));
        Assert.True(GeneralVars.nCoinsTotal >= 13);
        Assert.Equal((GeneralVars.nLevel, GeneralVars.nPoints), (PlayerPrefs.GetInt("POMYLevel"), PlayerPrefs.GetInt("POMYPoints")));
        // After 30 s more the win music plays at full volume. Next returns to MainMenu, where slot
        // 1 reads 2 and the first slot's Star2 is lit.
        Run("wait 30");
        var music = Get<AudioSource>("Music");
        Assert.Equal(("win", true, 1f), (music.clip.name, music.isPlaying, music.volume));
        Assert.Contains("scene: MainMenu", Run("click Next", "wait 1.1"));
        Run("wait 0.2", "click Menu SelectLevel", "wait 0.2");
        Assert.Equal("2", TextOf("LevelNum1"));
        Assert.Equal(Color.yellow, Get<Image>("Slot0Star2").color);
    }

    [Fact]
    public void LevelEndReachedTwiceEndsOnceAndAPoorerReplayKeepsTheBestStars()
    {
        // Three stars and progress 19 are saved. Leaving the end for (110, 0) and coming back must
        // not end the level twice: win plays once. The poorer run lights fewer stars on screen,
        // while the saved 3 stars and progress 19 stay.
        EnterLevel("POMY", ("Nivel0", 3), ("sProgreso", 19));
        Teleport(120, 0);
        string all = Run("wait 1");
        Teleport(110, 0);
        all += "\n" + Run("wait 0.5");
        Teleport(120, 0);
        all += "\n" + Run("wait 25");
        Assert.Single(all.Split('\n'), l => l == "sound: win");
        Assert.Equal(Color.black, Get<Image>("Star1").color);
        Assert.Equal((3, 19), (PlayerPrefs.GetInt("Nivel0"), PlayerPrefs.GetInt("sProgreso")));
    }
}

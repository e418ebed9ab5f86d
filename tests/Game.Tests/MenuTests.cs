/*
 * Walks the main menu as a player does. It covers the first-start language choice, the hero
 * picker, the armory, the weapon preview, the robot shop and store, and level select with locks
 * and stars. It also covers options, panel fades, social sign-in and exit. Each test seeds
 * PlayerPrefs through Start, or through StartHome, which also saves a language and hero so home
 * opens directly. It then runs click, set and wait commands and checks the printed scene, sound
 * and social lines together with shown objects, texts and saved values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu jobs, run from the host's MainMenu scene as a player does.</summary>
public class MenuTests : Play
{
    [Fact]
    public void FirstStartOpensLanguageThenHeroPanel()
    {
        // With nothing saved the language panel opens first. Choosing language 1 saves it as
        // sLanguage and moves on to the hero panel while staying in the MainMenu scene.
        Start();
        Assert.Contains("Language: panel", Run("screen"));
        string shown = Run("click Menu SetLanguage 1", "wait 0.5", "screen");
        Assert.Contains("scene: MainMenu", shown);
        Assert.Contains("Heroes: panel", shown);
        Assert.DoesNotContain("Language: panel", shown);
        Assert.Equal(1, PlayerPrefs.GetInt("sLanguage"));
    }

    [Fact]
    public void SavedHeroOpensHomeWithPreviewAndRobotTextsInThatLanguage()
    {
        // Language 0 gives the Spanish robot description, and the home preview holds only the Gun
        // in its hand.
        StartHome("GALA", ("sLanguage", 0));
        Run("wait 0.2", "click RobotsButton");
        Assert.True(Shown("Home"));
        Assert.Equal("GALA", TextOf("HeroName"));
        Assert.Equal(new[] { "Gun(Clone)" }, Children("Hand"));
        Assert.Equal("Vega te escolta y ayuda a matar a todos los enemigos.", TextOf("RobotDescription"));
    }

    [Fact]
    public void ChoosingAHeroLoadsItsStatsAndOpensHome()
    {
        // JOU at level 3 with a pistol saved; its hero button only shows after 0.3 s.
        Start(("sLanguage", 1), ("JOULevel", 3), ("JOUWeapon1", "Pistol"));
        Assert.False(Shown("JOU"));
        Run("wait 0.3");
        Assert.True(Shown("JOU"));
        Run("click JOU");
        // The Heroes panel stops taking taps at once. After 1.1 s the choice is saved and JOU's
        // stats are in GeneralVars, with points 0 and the Gun in the first slot since neither was
        // saved. A preview clone then replaces the button.
        Assert.False(Obj("Heroes").GetComponent<CanvasGroup>().blocksRaycasts);
        Run("wait 1.1");
        Assert.Equal("JOU", PlayerPrefs.GetString("sPersonaje"));
        Assert.Equal((3, 0, "Gun", "Pistol"), (GeneralVars.nLevel, GeneralVars.nPoints, GeneralVars.nWeapon0, GeneralVars.nWeapon1));
        Assert.False(Shown("JOU"));
        Assert.Equal("JOU", TextOf("HeroName"));
        Assert.True(Shown("JOU(Clone)"));
    }

    [Fact]
    public void ChoosingAHeroTwiceKeepsOnePreview()
    {
        Start(("sLanguage", 1));
        // Picking POMY twice must replace the first preview rather than add a second one with its
        // own Gun.
        Run("wait 0.3", "click Menu PlayerSelect POMY", "click Menu PlayerSelect POMY", "wait 0.1");
        Assert.Equal(1, Count("POMY(Clone)"));
        Assert.Equal(1, Count("Gun(Clone)"));
    }

    [Fact]
    public void ArmorySpendsPointsOnlyWhileThereAreAny()
    {
        // Level 2 with one point saved: the point buys one health, and armor, clicked with none
        // left, stays at 0.
        StartHome("POMY", ("POMYLevel", 2), ("POMYPoints", 1));
        Run("wait 0.2", "click Menu Armory", "wait 0.2");
        Assert.Equal("Lvl : 2", TextOf("Level"));
        Run("click Plus", "click Stats PlusHealth", "click Stats PlusArmor");
        Assert.Equal(("0", "1", "0"), (TextOf("Points"), TextOf("Health"), TextOf("Armor")));
        // The reset returns spent points and gives 6 for a level-2 hero, three per level as the
        // level-end tally also uses. Damage and speed then cost one each, and leaving the armory
        // saves 4 points with the stats.
        Run("click Stats ReloadPoints");
        Assert.Equal(("6", "0"), (TextOf("Points"), TextOf("Health")));
        Run("click Stats PlusDamage", "click Stats PlusSpeed", "click Menu BackArmory", "wait 0.2");
        Assert.Equal((4, 1, 1, 0), (PlayerPrefs.GetInt("POMYPoints"), PlayerPrefs.GetInt("POMYDamage"), PlayerPrefs.GetInt("POMYSpeed"), PlayerPrefs.GetInt("POMYHealth")));
        Assert.True(Shown("Home"));
    }

    [Fact]
    public void PlusMarkerHiddenWithoutPoints()
    {
        StartHome();
        Run("wait 0.2", "click Menu Armory");
        Assert.False(Shown("Plus"));
    }

    [Fact]
    public void WeaponPreviewLeavesTheSavedWeapon()
    {
        StartHome("POMY", ("POMYWeapon0", "Pistol"));
        // Trying on the Tesla swaps only the model in the hand; the first weapon stays the pistol
        // in both GeneralVars and PlayerPrefs.
        Run("wait 0.2", "click POMY(Clone) SetBuyWeapon Tesla", "wait 0.1");
        Assert.Equal(new[] { "Tesla(Clone)" }, Children("Hand"));
        Assert.Equal("Pistol", GeneralVars.nWeapon0);
        Assert.Equal("Pistol", PlayerPrefs.GetString("POMYWeapon0"));
    }

    [Fact]
    public void RobotShopWrapsAndTheStoreRefusesPurchases()
    {
        StartHome();
        // Going back from the robot the shop opens on wraps to EPSILON, and forward returns to
        // VEGA. Vega is not owned, so Buy shows and Select hides. The store refuses the buy,
        // nothing is saved and the price text is empty.
        Run("wait 0.2", "click RobotsButton", "click Robots BackRobot");
        Assert.Equal("EPSILON", TextOf("RobotName"));
        Run("click Robots NextRobot");
        Assert.Equal("VEGA", TextOf("RobotName"));
        Assert.True(Shown("BuyRobot"));
        Assert.False(Shown("SelectRobot"));
        Assert.Contains("refused", Run("click BuyRobot", "wait 0.5"));
        Assert.False(PlayerPrefs.HasKey("sVegaRobot"));
        Assert.False(PlayerPrefs.HasKey("sRobotActive"));
        Assert.Equal("", TextOf("RobotPrice"));
    }

    [Fact]
    public void BoughtRobotCanBeSelectedAsThePet()
    {
        // Epsilon is saved as owned, so its Select button shows, and choosing it saves it as
        // sRobotActive.
        StartHome("POMY", ("sEpsilonRobot", 1));
        Run("wait 0.2", "click RobotsButton", "click Robots NextRobot");
        Assert.True(Shown("SelectRobot"));
        Run("click SelectRobot");
        Assert.Equal("EpsilonRobot", PlayerPrefs.GetString("sRobotActive"));
        Assert.True(Shown("ActiveRobot"));
    }

    [Fact]
    public void LevelSelectShowsLocksAndStarsAndPlaysUnlockedLevels()
    {
        // Progress 7 opens zone 1, whose first slot reads 6 from index 5. That slot matches the
        // two stars saved under Nivel5: Star1 is yellow and Star2 black, counting stars from 0.
        StartHome("POMY", ("sProgreso", 7), ("Nivel5", 2), ("Nivel6", 3));
        Run("wait 0.2", "click Menu SelectLevel", "wait 0.2");
        Assert.True(Shown("Zone1"));
        Assert.Equal("6", TextOf("LevelNum0"));
        Assert.False(Shown("Lock2"));
        Assert.True(Shown("Lock3"));
        Assert.Equal(Color.yellow, Obj("Slot0Star1").GetComponent<Image>().color);
        Assert.Equal(Color.black, Obj("Slot0Star2").GetComponent<Image>().color);
        Assert.True(Shown("Star6_2"));
        // Zone 1 starts at index 5, so slot 2 is Nivel7 (open under progress 7) and slot 3 is
        // locked. The locked slot sounds an error and the Levels panel stays. The open one sounds
        // a button press and loads Nivel7 only after more than 0.9 s.
        Assert.Contains("sound: audioError", Run("click Levels PlayGame 3", "wait 1.1"));
        Assert.True(Shown("Levels"));
        string played = Run("click Levels PlayGame 2", "wait 0.9");
        Assert.Contains("sound: audioButton", played);
        Assert.DoesNotContain("scene:", played);
        Assert.Contains("scene: Nivel7", Run("wait 0.2"));
    }

    [Fact]
    public void LevelZonesWrapBothWays()
    {
        StartHome();
        // Previous from zone 0 wraps to zone 3, whose first slot is locked with no progress saved;
        // Next wraps back to zone 0.
        Run("wait 0.2", "click Menu SelectLevel", "click Levels PreviousZone");
        Assert.True(Shown("Zone3"));
        Assert.True(Shown("Lock0"));
        Run("click Levels NextZone");
        Assert.True(Shown("Zone0"));
    }

    [Fact]
    public void OptionsApplyAtOnceAndSaveOrRestore()
    {
        StartHome();
        // Sliders apply before saving. Music 0.3 sets both the Music and Audio2D sources to 0.3,
        // while camera distance and aim go straight into GeneralVars. Save then writes all four
        // values.
        Run("wait 0.2", "click Menu Options", "set MusicSlider 0.3", "set FxSlider 0.4", "set CamSlider 1.2", "set AimToggle off");
        Assert.Equal(0.3f, Obj("Music").GetComponent<AudioSource>().volume, 3);
        Assert.Equal(0.3f, Obj("Audio2D").GetComponent<AudioSource>().volume, 3);
        Assert.Equal((1.2f, 0), (GeneralVars.nCamDistace, GeneralVars.nAiming));
        Run("click Menu SaveOptions", "wait 0.2");
        Assert.Equal((0.3f, 0.4f, 1.2f, 0), (PlayerPrefs.GetFloat("sMusic"), PlayerPrefs.GetFloat("sFx"), PlayerPrefs.GetFloat("sCamDis"), PlayerPrefs.GetInt("sAiming")));
        Assert.True(Shown("Home"));

        // Closing without saving restores the saved 0.3 music and aim off, undoing the 0.9 slider
        // and the toggle.
        Run("click Menu Options", "set MusicSlider 0.9", "set AimToggle on", "click Menu CloseOptions");
        Assert.Equal((0.3f, 0), (GeneralVars.nMusic, GeneralVars.nAiming));
        Assert.Equal(0.3f, Obj("Music").GetComponent<AudioSource>().volume, 3);
    }

    [Fact]
    public void PanelsOpenAloneAndTakeTapsAfterAMoment()
    {
        StartHome();
        Run("wait 0.2");
        // Opening Credits plays menuSlow and hides Home; the panel only takes taps about 0.2 s
        // later.
        Assert.Contains("sound: menuSlow", Run("click Menu Credits"));
        Assert.False(Shown("Home"));
        Assert.False(Obj("Credits").GetComponent<CanvasGroup>().blocksRaycasts);
        Run("wait 0.2");
        Assert.True(Obj("Credits").GetComponent<CanvasGroup>().blocksRaycasts);
    }

    [Fact]
    public void AchievementsTrySignInAndOpenNothingWhenRefused()
    {
        StartHome();
        // The social sign-in is refused, so neither achievements nor leaderboards print a shown
        // line.
        string said = Run("click Menu ShowAchievements", "wait 0.2", "click Menu ShowLeaderboards", "wait 0.2");
        Assert.Contains("social: sign-in refused", said);
        Assert.DoesNotContain("shown", said);
    }

    [Fact]
    public void ExitShowsAGameOpensItsAddressAndEnds()
    {
        StartHome();
        Run("wait 0.2", "click Menu LoadExit");
        // Exactly one of the two game adverts is shown. Its address opens only between 0.4 and 0.6
        // s after GO.
        Assert.NotEqual(Shown("Game0"), Shown("Game1"));
        string url = Shown("Game0") ? "other.game.zero" : "other.game.one";
        Assert.DoesNotContain("open url", Run("click Exit GO", "wait 0.4"));
        Assert.Contains(url, Run("wait 0.2"));
        // Quitting signs out of the social service, loads the Exit scene and ends the host.
        string said = Run("click Menu Salir", "wait 1.1");
        Assert.Contains("social: signed out", said);
        Assert.Contains("scene: Exit", said);
        Assert.True(Host.Exited);
    }
}

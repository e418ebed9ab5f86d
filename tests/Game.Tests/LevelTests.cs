/*
 * Plays the first level as a player would, through axis, press, release and click commands. The
 * tests check that the level starts from the saved hero, weapons and pet, and that aiming or the
 * direction axes turn the hero. They also check that every weapon fires and costs energy, and that
 * weapon swaps depend on the hero being alive. Saved values are seeded before the host starts,
 * through EnterLevel or through Start followed by PlayFirstLevel.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The level jobs, run from the host's level scene as a player does.</summary>
public class LevelTests : Play
{
    [Fact]
    public void LevelStartsWithTheSavedHeroWeaponsHudAndPet()
    {
        // JOU with a pistol in the second slot and Vega as pet. The hero starts at the origin
        // holding the Gun, while the single pistol clone exists but stays hidden.
        EnterLevel("JOU", ("JOUWeapon1", "Pistol"), ("sVegaRobot", 1), ("sRobotActive", "VegaRobot"));
        Assert.Equal(Vector3.zero, Obj("JOU").transform.position);
        Assert.True(Shown("Gun(Clone)"));
        Assert.Equal(1, Count("Pistol(Clone)"));
        Assert.False(Shown("Pistol(Clone)"));
        // The HUD opens at five lives, no coins and no crystals, and the time shown is already
        // under 180.
        Assert.Equal(("5", "0", "0"), (TextOf("Lives"), TextOf("Coins"), TextOf("Cristals")));
        Assert.True(int.Parse(TextOf("Time")) < 180);
        Assert.Equal("iconBulletSmall", Get<Image>("EnergyIcon").sprite.name);
        Assert.True(Get<Button>("WeaponButton").interactable);
        Assert.True(Shown("HUD"));
        Assert.False(Shown("Transition"));
        // Vega appears at (4, 0, 4). One second of walking right must carry the camera past x 9.
        Assert.Equal(new Vector3(4, 0, 4), Obj("VegaRobot(Clone)").transform.position);
        Run("axis HorizontalMove 1", "wait 1", "axis HorizontalMove 0", "wait 0.5");
        Assert.True(Obj("Camera").transform.position.x > 9);
    }

    [Fact]
    public void WithoutAHeroSavedPomyPlays()
    {
        // Only a language is saved, so with no hero stored POMY is the one that plays.
        Start(("sLanguage", 1));
        PlayFirstLevel();
        Assert.True(Shown("POMY"));
        Assert.Equal("pomyAOE", Get<Image>("AreaAttack").sprite.name);
    }

    [Fact]
    public void AimingTurnsTheHeroToTheNearestTargetAndMovesTheMarker()
    {
        EnterLevel();
        Run("axis HorizontalMove 1", "wait 0.5");
        // Half a second of full right input sets the Vel parameter to 1.
        Assert.Equal(1f, (float)Get<Animator>("POMY").parameters["Vel"]);
        Run("axis HorizontalMove 0", "wait 1");
        // At (18, 0) with no input, the Target marker must sit on the Crate, the nearest target,
        // and the hero must face 90 degrees.
        Teleport(18, 0);
        Run("wait 1");
        Assert.Equal(Obj("Crate").transform.position, Obj("Target").transform.position);
        Assert.Equal(90, Hero.thisT.eulerAngles.y, 0);
    }

    [Fact]
    public void WithoutAimingTheDirectionAxesTurnTheHero()
    {
        // With aiming off, the Target marker is hidden and the fire stick shows instead.
        EnterLevel("POMY", ("sAiming", 0));
        Assert.False(Shown("Target"));
        Assert.True(Shown("FireStick"));
        // Left on the direction axis turns the hero to 270 degrees, and forward movement carries
        // it past z 5. Dir reads 1 and Angle 90, and Dir stays 1 for the second set of inputs.
        Run("axis HorizontalDir -1", "axis VerticalMove 1", "wait 1");
        Assert.Equal(270, Hero.thisT.eulerAngles.y, 0);
        Assert.True(Hero.thisT.position.z > 5);
        Assert.Equal(1, (int)Get<Animator>("POMY").parameters["Dir"]);
        Assert.Equal(90, (float)Get<Animator>("POMY").parameters["Angle"], 1);
        Run("axis HorizontalDir 0", "axis VerticalDir 1", "axis VerticalMove 0", "axis HorizontalMove 1", "wait 1");
        Assert.Equal(1, (int)Get<Animator>("POMY").parameters["Dir"]);
    }

    [Theory]
    [InlineData("Gun"), InlineData("Pistol"), InlineData("LaserRifle"), InlineData("ShotGun"), InlineData("GrenadeLauncher"), InlineData("RifleBeam")]
    [InlineData("GunMachine"), InlineData("Flamethrower"), InlineData("RoketLauncher"), InlineData("BeamCannon"), InlineData("Tesla")]
    public void EachWeaponFiresAndHurtsAnAlien(string weapon)
    {
        // The weapon under test goes in the first slot. From (16, 3), holding Fire for two seconds
        // must hurt the Spitter and drop slot 0's energy below 100.
        EnterLevel("POMY", ("POMYWeapon0", weapon));
        Teleport(16, 3);
        Run("wait 1");
        var alien = Get<AlienHealt>("Spitter");
        Run("press Fire", "wait 2", "release Fire");
        Assert.True(alien.Salud < alien.Health, weapon + " left the alien whole");
        Assert.True(UiBars.bars.energy[0] < 100);
    }

    [Fact]
    public void ShotsBreakPropsIntoTheirDrop()
    {
        EnterLevel();
        Teleport(22, 0);
        // Firing from (22, 0) breaks the crate. Its drop is found by layer and position, not by
        // name.
        Assert.Contains("sound: audioCrate", Run("press Fire", "wait 2", "release Fire"));
        Assert.False(Shown("Crate"));
        Assert.Contains(Engine.AllObjects(), g => g.activeInHierarchy && g.layer == 22 && g.transform.position == new Vector3(30, 0, 0));
    }

    [Fact]
    public void NoFireWithTooLittleEnergyAndEnergyRefills()
    {
        EnterLevel();
        // Half a point of energy is too little for a shot, so no weapon sound prints. One second
        // later the bar has refilled past 4 and a shot goes out.
        UiBars.bars.energy[0] = 0.5f;
        Assert.DoesNotContain("sound: sound", Run("press Fire", "wait 0.1", "release Fire"));
        Run("wait 1");
        Assert.True(UiBars.bars.energy[0] > 4);
        Assert.Contains("sound: sound", Run("press Fire", "wait 0.1", "release Fire"));
    }

    [Fact]
    public void WeaponSwapChangesWeaponAndArtOnlyWhileAlive()
    {
        EnterLevel("POMY", ("POMYWeapon1", "Tesla"));
        // The swap moves to slot 1, shows the Tesla in place of the Gun and turns the energy fill
        // blue.
        Run("click WeaponButton");
        Assert.Equal(1, Hero.weapon);
        Assert.True(Shown("Tesla(Clone)"));
        Assert.False(Shown("Gun(Clone)"));
        Assert.Equal(Color.blue, Get<Image>("EnergyFill").color);
        // At zero health neither the swap button nor Fire acts: the weapon stays 1 and no shot
        // sound prints.
        Hero.health = 0;
        Assert.DoesNotContain("sound: sound", Run("click WeaponButton", "press Fire", "wait 0.5", "release Fire"));
        Assert.Equal(1, Hero.weapon);
    }
}

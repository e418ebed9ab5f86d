/*
 * Checks the level's hazards and props through the shared Play helpers. Each test enters the first
 * level, places the hero with Teleport and lets time pass with wait commands. It then reads
 * health, renderer colors, animator flags, which objects are shown and the printed sound lines.
 * RunBreak clears the captured output first, so its text holds only the lines printed by one heavy
 * hit on a prop, apart from earlier sounds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Traps, props, gates, pets and the area attack, in the host's level scene.</summary>
public class CourseTests : Play
{
    [Theory]
    [InlineData("FireTrap", 55), InlineData("LaserTrap", 60), InlineData("PoisonTrap", 65), InlineData("SpikeTrap", 70)]
    public void EachTrapHurtsTheHero(string trap, float x)
    {
        EnterLevel();
        Teleport(x, 0);
        // Three seconds at the trap's x gives it time to act; 100 is the starting health that
        // other tests also treat as full.
        Run("wait 3");
        Assert.True(Hero.health < 100, trap + " did no harm");
    }

    [Fact]
    public void SpikesSnapTheHeroOntoThem()
    {
        EnterLevel();
        // Half a unit off the spike at (70, 0) on each axis: after 0.1 s the hero must sit exactly
        // on it. Health must be at most 80.1, about what a 20-point hit leaves in RunTests.
        Teleport(70.5f, 0.5f);
        Run("wait 0.1");
        Assert.Equal(new Vector3(70, 0, 0), Hero.thisT.position);
        Assert.True(Hero.health <= 80.1f);
    }

    [Fact]
    public void PropsFlashThenBreak()
    {
        EnterLevel();
        var crate = Get<ObjDestroy>("Crate");
        // Four points is below what breaks the crate, so it only flashes red and is white again
        // 0.2 s later. The 10-point hit in RunBreak then breaks it, leaving CrateBroken shown in
        // its place.
        crate.DecrementaSalud(4);
        Assert.Equal(Color.red, Get<Renderer>("Crate").material.color);
        Run("wait 0.2");
        Assert.Equal(Color.white, Get<Renderer>("Crate").material.color);
        Assert.Contains("sound: audioCrate", RunBreak(crate));
        Assert.False(Shown("Crate"));
        Assert.True(Shown("CrateBroken"));
    }

    string RunBreak(ObjDestroy prop)
    {
        // Clearing first keeps earlier lines out of the returned text, so the sound check sees
        // only what this hit printed.
        output.Clear();
        prop.DecrementaSalud(10);
        return string.Join("\n", output);
    }

    [Fact]
    public void BarrelExplosionHurtsAliensAndProps()
    {
        EnterLevel();
        Teleport(15, 0);
        Run("wait 0.1");
        var alien = Get<AlienHealt>("Spitter");
        // The hero waits 0.1 s at (15, 0) first, then the Spitter is moved to (33, 0, 5), where
        // the check expects the barrel's blast to reach.
        alien.transform.position = new Vector3(33, 0, 5);
        Assert.Contains("sound: audioExplosion", RunBreak(Get<ObjDestroy>("Barrel")));
        Run("wait 0.1");
        Assert.True(alien.Salud < alien.Health);
    }

    [Fact]
    public void PoisonBarrelReleasesItsGas()
    {
        EnterLevel();
        RunBreak(Get<ObjDestroy>("PoisonBarrel"));
        Assert.True(Shown("PoisonCloud"));
        // At (32, -4) the hero stands in the cloud and loses health within one second; 2.5 s later
        // the cloud is gone.
        Teleport(32, -4);
        Run("wait 1");
        Assert.True(Hero.health < 100);
        Run("wait 2.5");
        Assert.False(Shown("PoisonCloud"));
    }

    [Fact]
    public void GatesOpenWhileTheHeroIsNearAndCloseAfter()
    {
        EnterLevel();
        var door = Get<Animator>("GateDoor");
        Teleport(75, 0);
        // Standing at (75, 0) opens the gate with its sound. From (50, 8) it is still open after
        // 0.2 s but closed after a further 1.5 s, so closing waits a delay. Reaching (82, 0)
        // prints the laser door sound instead.
        Assert.Contains("sound: audioDoor", Run("wait 0.2"));
        Assert.True(door.GetBool("Open"));
        Teleport(50, 8);
        Run("wait 0.2");
        Assert.True(door.GetBool("Open"));
        Run("wait 1.5");
        Assert.False(door.GetBool("Open"));
        Teleport(82, 0);
        Assert.Contains("sound: audioDoorLaser", Run("wait 0.2"));
    }

    [Fact]
    public void VegaFollowsAndShootsAliensInRange()
    {
        // The saved values own Vega and make it the active pet. Four seconds after the hero moves
        // to (15, 0), Vega must be within 15 units of it and have hurt the Spitter.
        EnterLevel("POMY", ("sVegaRobot", 1), ("sRobotActive", "VegaRobot"));
        Teleport(15, 0);
        Run("wait 4");
        var vega = Obj("VegaRobot(Clone)").transform.position;
        Assert.True(Vector3.Distance(vega, Hero.thisT.position) < 15);
        var alien = Get<AlienHealt>("Spitter");
        Assert.True(alien.Salud < alien.Health);
    }

    [Fact]
    public void EpsilonHealsOnePointASecondUpToFull()
    {
        // From 90 health, three seconds of healing land between 92 and 94, about one point a
        // second with slack for timing. Ten more seconds reach exactly 100 and no further.
        EnterLevel("POMY", ("sEpsilonRobot", 1), ("sRobotActive", "EpsilonRobot"));
        Hero.health = 90;
        Run("wait 3");
        Assert.InRange(Hero.health, 92, 94);
        Run("wait 10");
        Assert.Equal(100f, Hero.health);
        Teleport(20, 0);
        Run("wait 5");
        Assert.True(Vector3.Distance(Obj("EpsilonRobot(Clone)").transform.position, Hero.thisT.position) < 15);
    }

    [Theory]
    [InlineData("POMY"), InlineData("JOU"), InlineData("GALA")]
    public void AreaAttackHitsNearbyAliensThenCoolsDown(string hero)
    {
        EnterLevel(hero);
        // The button art is the hero name in lower case plus AOE, so GALA gives galaAOE.
        Assert.Equal(hero.ToLower() + "AOE", Get<Image>("AreaAttack").sprite.name);
        Teleport(35, 0);
        Run("wait 1.6");
        var near = Get<AlienHealt>("SmallAlien");
        var far = Get<AlienHealt>("Beamer");
        // At (60, 0, 8) the Beamer is out of reach of the hero at (35, 0) and must stay whole
        // while the near alien drops to zero.
        far.transform.position = new Vector3(60, 0, 8);
        Run("click AreaAttack AOElaunch", "wait 0.1");
        Assert.Equal(0f, near.Salud);
        Assert.Equal(far.Health, far.Salud);
        // The fill is nearly empty right after use. Ten seconds later the second click leaves the
        // now close Beamer at (40, 0, 0) untouched and the fill reads 0.22, so the cooldown lasts
        // longer than ten seconds.
        Assert.True(Get<Image>("AreaAttack").fillAmount < 0.05f);
        far.transform.position = new Vector3(40, 0, 0);
        Run("wait 10", "click AreaAttack AOElaunch", "wait 0.1");
        Assert.Equal(far.Health, far.Salud);
        Assert.Equal(0.22f, Get<Image>("AreaAttack").fillAmount, 2);
    }
}

/*
 * Drives the level scene through the Play helpers: each test calls EnterLevel, moves the hero with
 * Teleport, advances time with Run commands such as "wait 0.1" or a click, and then checks visible
 * objects, the alien counters, the log lines in the output, camera and door state. The waits add
 * up, so the later assertions in a test depend on the total time since its last Teleport.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Aliens waking, attacking, taking damage and dying, in the host's level scene.</summary>
public class AlienTests : Play
{
    /// <summary>
    /// The hero first steps to x=15, which wakes two aliens and sets the counter to 2. At x=35, a
    /// portal sound plays and a portal appears at (48, 0, 0). Leaving to x=38 and coming back to 35
    /// must not play the sound again. The portal's aliens only show after about 1.6 s in all, which
    /// brings the counter to 4.
    /// </summary>
    [Fact]
    public void ZonesWakeTheirGroupsDirectlyOrThroughPortals()
    {
        EnterLevel();
        Teleport(15, 0);
        Run("wait 0.1");
        Assert.True(Shown("Spitter") && Shown("EggAlien"));
        Assert.False(Shown("WakeZone"));
        Assert.Equal(2, UiZona.aliensToKill);
        Teleport(35, 0);
        Assert.Contains("sound: audioAlienPortal", Run("wait 0.1"));
        Assert.Contains(Engine.AllObjects(), g => g.name == "Portal(Clone)" && g.activeSelf && g.transform.position == new Vector3(48, 0, 0));
        Teleport(38, 0);
        Run("wait 0.1");
        Teleport(35, 0);
        Assert.DoesNotContain("sound: audioAlienPortal", Run("wait 0.1"));
        Assert.False(Shown("Beamer"));
        Run("wait 1.5");
        Assert.True(Shown("Beamer") && Shown("SmallAlien"));
        Assert.Equal(4, UiZona.aliensToKill);
    }

    /// <summary>
    /// The timeline from the Teleport to x=95 is: at 0.1 s the event camera is on and the HUD is
    /// hidden; at 1.7 s the door is still closed; by 6.2 s three enemies tagged "Enemigo" exist; at
    /// 7.7 s the camera and HUD are back. The door stays shut 5 s after the area attack and is open
    /// by 7.5 s. The arena is gone 2 s after that.
    /// </summary>
    [Fact]
    public void ArenaLocksBringsAliensAndOpensOnceAllAreDead()
    {
        EnterLevel();
        var door = Get<Animator>("ArenaDoor");
        Teleport(95, 0);
        Run("wait 0.1");
        Assert.True(SmothFollow.camT.eventCam);
        Assert.False(Shown("HUD"));
        Run("wait 1.6");
        Assert.False(door.GetBool("Open"));
        Run("wait 4.5");
        Assert.Equal(3, UiZona.aliensToKill);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemigo").Length);
        Run("wait 1.5");
        Assert.False(SmothFollow.camT.eventCam);
        Assert.True(Shown("HUD"));
        Run("click AreaAttack AOElaunch", "wait 5");
        Assert.False(door.GetBool("Open"));
        Run("wait 2.5");
        Assert.True(door.GetBool("Open"));
        Run("wait 2");
        Assert.False(Shown("Arena"));
        Assert.False(SmothFollow.camT.eventCam);
    }

    /// <summary>
    /// Six seconds near the Spitter at (16, 3) is enough for it to hurt the hero and leave an
    /// active puddle clone.
    /// </summary>
    [Fact]
    public void SpitterPuddlesHurtTheHero()
    {
        EnterLevel();
        Teleport(16, 3);
        Run("wait 6");
        Assert.True(Hero.health < 100);
        Assert.Contains(Engine.AllObjects(), g => g.name == "BabasCharco(Clone)" && g.activeSelf);
    }

    /// <summary>
    /// The health is read after 1.6 s, so the 20 point loss must come within the next 1.5 s, the
    /// same span in which the beam sound plays.
    /// </summary>
    [Fact]
    public void BeamAlienHurtsWithItsBeam()
    {
        EnterLevel();
        Teleport(35, 0);
        Run("wait 1.6");
        float before = Hero.health;
        Assert.Contains("sound: beamOn", Run("wait 1.5"));
        Assert.True(Hero.health <= before - 20);
    }

    /// <summary>
    /// Passing x=88 turns the zone's collider off. Standing away at (60, 8) for 20 s must turn it
    /// back on.
    /// </summary>
    [Fact]
    public void SpawnerSleepsTwentySecondsAfterTheHeroPasses()
    {
        EnterLevel();
        Teleport(88, 0);
        Run("wait 0.1");
        var zone = Get<Collider>("Spawner");
        Assert.False(zone.enabled);
        Teleport(60, 8);
        Run("wait 20");
        Assert.True(zone.enabled);
    }

    /// <summary>
    /// The first hit sets the glow to one colour, and 0.2 s later it is back to another. The second
    /// 100-point hit lands on an already dead alien, so each counter must still read 1 and the
    /// death sound must appear once in the cleared output. The puddle and an active object on layer
    /// 22 must both sit at (25, 0, 3).
    /// </summary>
    [Fact]
    public void HitsFlashAndAKillCountsOnceThenLeavesAPuddleAndADrop()
    {
        EnterLevel();
        Teleport(15, 0);
        Run("wait 0.1");
        var alien = Get<AlienHealt>("Spitter");
        alien.DecrementaSalud(1);
        // Casting to Color32Like compares rounded bytes. The float colour itself might not equal a
        // byte-built one exactly, while, for example, 170/255 × 255 rounds back to 170.
        Assert.Equal(new Color32(170, 0, 0, 200), (Color32Like)alien.glowR.material.colors["_Color"]);
        Run("wait 0.2");
        Assert.Equal(new Color32(145, 255, 0, 60), (Color32Like)alien.glowR.material.colors["_Color"]);
        output.Clear();
        alien.DecrementaSalud(100);
        alien.DecrementaSalud(100);
        Assert.Equal((1f, 1), (UiZona.aliensKilled, GeneralVars.nAliensKilled));
        Assert.Single(output, "sound: audioAlienDead");
        Run("wait 0.3");
        Assert.Contains(Engine.AllObjects(), g => g.name == "BabasCharco(Clone)" && g.activeSelf && g.transform.position == new Vector3(25, 0, 3));
        Run("wait 5");
        Assert.False(Shown("Spitter"));
        Assert.Contains(Engine.AllObjects(), g => g.activeInHierarchy && g.layer == 22 && g.transform.position == new Vector3(25, 0, 3));
    }

    /// <summary>
    /// The number of released clones is random, from 0 to 3. So the test reads that number and
    /// expects the counter to be the two woken aliens plus it.
    /// </summary>
    [Fact]
    public void EggAlienOpensAndReleasesUpToThreeSmallAliens()
    {
        EnterLevel();
        Teleport(15, 0);
        Run("wait 0.1");
        Get<AlienHealt>("EggAlien").DecrementaSalud(100);
        int released = Engine.AllObjects().Count(g => g.name == "marciano6(Clone)" && g.activeSelf);
        Assert.InRange(released, 0, 3);
        Assert.Equal(2 + released, UiZona.aliensToKill);
        Assert.False(Shown("EggAlien"));
        Assert.Contains("sound: audioAlienBabas", string.Join("\n", output));
    }
}

/// <summary>A colour compared as the bytes it was made from.</summary>
public struct Color32Like
{
    /// <summary>
    /// These are plain byte fields, so Assert.Equal compares two values field by field through the
    /// default struct equality.
    /// </summary>
    public byte r, g, b, a;
    /// <summary>
    /// Each channel is scaled by 255 and rounded, so for example 0.5686275 × 255 ≈ 145.0000 gives
    /// 145 rather than a truncated 144.
    /// </summary>
    public static explicit operator Color32Like(Color c) => new Color32Like { r = (byte)System.Math.Round(c.r * 255), g = (byte)System.Math.Round(c.g * 255), b = (byte)System.Math.Round(c.b * 255), a = (byte)System.Math.Round(c.a * 255) };
    public static implicit operator Color32Like(Color32 c) => new Color32Like { r = c.r, g = c.g, b = c.b, a = c.a };
}

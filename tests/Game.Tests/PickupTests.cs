/*
 * Checks pickups in the first level: placed coins, coins dropped from UiPool, the crystal, the
 * 1-up from a breakable crate and the power-up button. Drop places a pooled object and activates
 * it, then the tests wait briefly for the hero to touch it or read the counters in GeneralVars and
 * UiZona. The power-up theory sets nAdd and the button directly, checks each power's effect, and
 * expects nAdd back at -1 after use.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Coins, crystals, the 1-up and the power-ups, in the host's level scene.</summary>
public class PickupTests : Play
{
    /// <summary>Brings out a drop from the pool at that spot, as UiPool.InstantiateDrop does.</summary>
    static void Drop(Transform drop, Vector3 at)
    {
        // Placing it before SetActive means the drop only becomes active at the new spot.
        drop.position = at;
        drop.gameObject.SetActive(true);
    }

    [Fact]
    public void CoinsCountAndFlyToTheScore()
    {
        EnterLevel();
        // Walking right from the start for 0.4 s reaches the first coin; coinsPossible reads 3 at
        // that point.
        Assert.Contains("sound: audioPickUp", Run("axis HorizontalMove 1", "wait 0.4", "axis HorizontalMove 0"));
        Assert.Equal(1, GeneralVars.nCoins);
        Assert.Equal("1", TextOf("Coins"));
        Assert.Equal(3, UiZona.coinsPossible);
        Run("wait 1");
        // A second later the coin has flown to the score and is hidden.
        Assert.False(Shown("Coin0"));
    }

    [Fact]
    public void PickupsIgnoreAnythingButTheHero()
    {
        EnterLevel();
        Teleport(15, 0);
        Run("wait 0.1");
        // A Spitter standing on a coin must not collect it: the count stays 0 and the coin stays
        // shown.
        Obj("Spitter").transform.position = Obj("Coin2").transform.position;
        Run("wait 0.5");
        Assert.Equal(0, GeneralVars.nCoins);
        Assert.True(Shown("Coin2"));
    }

    [Fact]
    public void DroppedCoinsBlinkOutAfterTwelveSeconds()
    {
        EnterLevel();
        Drop(UiPool.dropCoins[0], new Vector3(0, 0, 10));
        Assert.Equal(1, UiZona.coinsPossible);
        // Just past twelve seconds the coin's renderer is off, and 1.6 s later it is inactive
        // again in the pool.
        Run("wait 12.05");
        Assert.False(UiPool.dropCoins[0].GetComponent<DropCoin>().coinR.enabled);
        Run("wait 1.6");
        Assert.False(UiPool.dropCoins[0].gameObject.activeSelf);
    }

    [Fact]
    public void CrystalsCountAndTheOneUpAddsALife()
    {
        EnterLevel();
        // A crystal dropped at the hero's spot is taken within 0.1 s. A 10-point hit breaks the
        // LifeCrate, and the hero takes its 1-up at (30, 7), raising lives from 5 to 6.
        Drop(UiPool.dropCristal, Vector3.zero);
        Run("wait 0.1");
        Assert.Equal("1", TextOf("Cristals"));
        Get<ObjDestroy>("LifeCrate").DecrementaSalud(10);
        Assert.True(Shown("OneUp"));
        Teleport(30, 7);
        Run("wait 0.1");
        Assert.Equal(("6", 6), (TextOf("Lives"), GeneralVars.nVidas));
        Assert.False(Shown("OneUp"));
        Assert.True(Shown("OneUpEffect"));
    }

    [Fact]
    public void PowerUpPickupPutsItsPowerOnTheButton()
    {
        EnterLevel();
        Drop(UiPool.dropPowerUp, Vector3.zero);
        Run("wait 0.1");
        // The held power lies between 0 and 5 and names the button's sprite, and the pooled drop
        // is inactive again once taken.
        Assert.InRange(GeneralVars.nAdd, 0, 5);
        Assert.Equal("imageAdd" + GeneralVars.nAdd, Get<Image>("PowerUpButton").sprite.name);
        Assert.False(UiPool.dropPowerUp.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(0), InlineData(1), InlineData(2), InlineData(3), InlineData(4), InlineData(5)]
    public void EachPowerStartsFromTheButton(int power)
    {
        EnterLevel();
        // Half health and low energy leave room to see the heal and the refill.
        Hero.health = 50;
        UiBars.bars.energy[0] = 10;
        GeneralVars.nAdd = power;
        UiBars.bars.ActiveDropButton(power);
        Run("click PowerUpButton", "wait 0.1");
        Assert.False(Shown("PowerUpButton"));
        switch (power)
        {
            case 0:
                // Armor 0.9 lasts ten seconds, then drops back to 0.005.
                Assert.Equal(0.9f, Hero.armor);
                Run("wait 10");
                Assert.Equal(0.005f, Hero.armor);
                break;
            case 1:
                Assert.Equal(2f, GeneralVars.nUpDamage);
                break;
            case 2:
                Assert.Equal(100f, Hero.health);
                break;
            case 3:
                // For ten seconds a 20-point hit does no harm; after that the same hit lowers
                // health again.
                Hero.DecrementaSalud(20);
                Assert.Equal(50f, Hero.health);
                Run("wait 10");
                Hero.DecrementaSalud(20);
                Assert.True(Hero.health < 50);
                break;
            case 4:
                // Speed becomes 12, just as power 1 sets damage to 2, power 2 refills health to
                // 100 and power 5 fills energy to 100.
                Assert.Equal(12f, Hero.speed);
                break;
            case 5:
                Assert.True(UiBars.bars.energy[0] >= 100);
                break;
        }
        // Using a power resets nAdd to -1, the value for no power held.
        Assert.Equal(-1, GeneralVars.nAdd);
    }
}

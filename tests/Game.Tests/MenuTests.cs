using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void FirstStartOpensLanguageThenHeroPanel()
    {
        Start();
        Assert.Contains("Language: panel", Run("screen"));
        string shown = Run("click Menu SetLanguage 1", "wait 0.5", "screen");
        Assert.Contains("scene: MainMenu", shown);
        Assert.Contains("Heroes: panel", shown);
        Assert.DoesNotContain("Language: panel", shown);
        Assert.Equal(1, PlayerPrefs.GetInt("sLanguage"));
    }
}

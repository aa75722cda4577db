using UnityEngine;
using Xunit;

public class GamePlayTests : Game
{
    [Fact]
    public void AfterACompletedLevelTheMenuOpensAtLevelSelectionWithTheNextLevelUnlocked()
    {
        Type("click Play", "click Level1", "wait 7", "drive Pick_level_1", "wait 2.1", "wait 3", "drive Drop_Point_20", "wait 12");
        Type("click Menu");

        Assert.Equal("MainMenu", Engine.scene);
        Assert.True(Shows("LevelSelectionPanel"));
        Assert.False(Shows("Lock2"));
        Assert.True(Shows("Lock3"));
    }

    [Fact]
    public void TheFailPanelLeadsBackToTheMenuWithAudioOn()
    {
        Level(0);
        Type("drive Water", "click Menu");

        Assert.Equal("MainMenu", Engine.scene);
        Assert.True(Shows("MainMenuPanel"));
        Assert.False(AudioListener.pause);
    }
}

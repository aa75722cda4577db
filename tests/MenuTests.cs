using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void PickingTheFirstLevelStartsItsFireMission()
    {
        Type("click Play", "click Level1", "wait 7");

        Assert.Equal("GamePlay", Engine.scene);
        Assert.True(Shows("FireTruck"));
        Assert.True(Shows("Pick_level_1"));
        Assert.Equal("149", Find("TimeText").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void ExitAsksFirstThenNoReturnsAndYesQuits()
    {
        Type("click Exit");
        Assert.True(Shows("QuitPanel"));
        Assert.False(Shows("MainMenuPanel"));

        Type("click No");
        Assert.False(Shows("QuitPanel"));
        Assert.True(Shows("MainMenuPanel"));
        Assert.False(Application.quitRequested);

        Type("click Exit", "click Yes");
        Assert.True(Application.quitRequested);
    }
}

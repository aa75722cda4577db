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
}

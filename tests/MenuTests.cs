/*
 * Drives the MainMenu scene the example builds: panels switched by buttons, locks shown against
 * the saved levelNum, the delayed load of the chosen level, quitting, store links, the saved sound
 * choice and the turning garage. The checks read active objects, PlayerPrefs,
 * Application.quitRequested and the text the stubs print.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void OpeningTheMenuResetsTimeAndShowsTheMainPanel()
    {
        // Time scale is zeroed first, so the assert below shows the menu itself puts it back to 1.
        Time.timeScale = 0;
        Open("MainMenu");

        Assert.Equal(1, Time.timeScale);
        Assert.True(Shows("MainMenuPanel"));
        Assert.False(Shows("LevelSelectionPanel"));
        Assert.Contains("ads: showLargeAdTopLeft", Printed);
    }

    [Fact]
    public void PlayShowsLevelSelection()
    {
        Type("click Play");

        Assert.False(Shows("MainMenuPanel"));
        Assert.True(Shows("LevelSelectionPanel"));
    }

    [Fact]
    public void OnlyTheUnlockedLevelsShowNoLockAndALockedLevelCantBePicked()
    {
        PlayerPrefs.SetInt("levelNum", 3);
        // Level4 is refused by the example's click command, which skips a button with an active
        // Image child, so no level is saved and no loading panel shows.
        Type("click Play", "click Level4");

        Assert.False(Shows("Lock1") || Shows("Lock3"));
        Assert.True(Shows("Lock4"));
        Assert.Equal(-1, PlayerPrefs.GetInt("Level_num", -1));
        Assert.False(Shows("LoadingPanel"));
    }

    [Fact]
    public void PickingALevelSavesItAndLoadsTheLevelAfterSixSeconds()
    {
        Type("click Play", "click Level1");
        Assert.True(Shows("LoadingPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level_num", -1));
        Assert.Contains("ads: AdmobInter", Printed);

        // 5.9 s is 295 frames and the load has not yet happened; 0.2 s more, 10 frames, passes six
        // seconds, and Engine carries out a requested load at the start of a frame.
        Type("wait 5.9");
        Assert.Equal("MainMenu", Engine.scene);
        Type("wait 0.2");
        Assert.Equal("GamePlay", Engine.scene);
    }

    [Fact]
    public void BackFromLevelsShowsTheMainMenu()
    {
        Type("click Play", "click Back");

        Assert.True(Shows("MainMenuPanel"));
        Assert.False(Shows("LevelSelectionPanel"));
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

    [Fact]
    public void EscapeQuits()
    {
        Type("wait 1");
        Assert.False(Application.quitRequested);

        Type("key escape");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void RateUsAndMoreGamesOpenTheStore()
    {
        Type("click RateUs", "click MoreGames");

        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Printed);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Printed);
    }

    [Fact]
    public void TheSoundChoiceIsSavedAndRestoredOnTheNextStart()
    {
        Type("click Sound");
        // Reopening the scene drops every object and builds a new SoundManager, so the off state
        // read below can only come from PlayerPrefs.
        Open("MainMenu");

        var sound = Find("SoundManager").GetComponent<SoundManager>();
        Assert.Equal("SoundOff", sound.Sound.image.sprite.name);
        Assert.Equal(-80, sound.audio.values["Music"]);

        Type("click Sound");
        Assert.Equal("SoundOn", sound.Sound.image.sprite.name);
        Assert.Equal(0, sound.audio.values["Music"]);
        Assert.Equal(2, PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void TheGarageTurnsAt80DegreesASecond()
    {
        var garage = Find("Garage").transform;
        float before = garage.eulerAngles.y;
        Type("wait 1");

        // wait 1 is 50 frames. The y angle falls, so before minus after, plus 360 and taken mod
        // 360, gives 80 even when the angle wraps past 0; it is compared to two decimal places.
        Assert.Equal(80, (before - garage.eulerAngles.y + 360) % 360, 2);
    }
}

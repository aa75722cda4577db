/*
 * Drives the GamePlay scene through the Game base class with the commands the example reads. It
 * checks what becomes active, the countdown text, time scale, audio pause, saved level progress
 * and logged ad calls. Level takes a zero-based index while object names count from 1, so Level(4)
 * plays Pick_level_5. Timings rest on Engine's fixed 0.02 s frames, and at time scale 0 waits
 * still run frames but move no game time.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Game
{
    /// <summary>
    /// Active object names with the prefix come out in creation order, space-separated; "Pick"
    /// gives just "Pick_level_5" when only that pickup is active.
    /// </summary>
    static string Showing(string prefix) =>
        string.Join(" ", Engine.objects.Where(o => o.activeInHierarchy && o.name.StartsWith(prefix)).Select(o => o.name));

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
    public void AnAmbulanceLevelShowsItsVictimsAndInstructionsForFiveSeconds()
    {
        Level(4);
        Assert.True(Shows("Ambulance") && !Shows("FireTruck") && !Shows("PoliceVan"));
        Assert.Equal("Pick_level_5", Showing("Pick"));
        Assert.True(Shows("Victums") && Shows("Instruction_Panel_2"));
        Assert.False(Shows("PlayPanel"));

        Type("wait 5");
        Assert.False(Shows("Instruction_Panel_2"));
        Assert.Equal("125", Find("TimeText").GetComponent<Text>().text);
    }

    [Fact]
    public void TheCountdownFailsTheLevelOnceAtZeroButNotAfterCompletion()
    {
        Level(1);
        Type("wait 1");
        Assert.Equal("59", Find("TimeText").GetComponent<Text>().text);

        // Waits of 1 and 59 seconds take the countdown from 60 to zero. Time scale 0 then stops
        // game time, so the extra wait 5 checks that the failure is reported once rather than
        // every frame.
        Type("wait 59");
        Assert.True(Shows("LevelFailPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Type("wait 5");
        Assert.Single(Regex.Matches(Printed, "showAdOnLevelFailed"));

        Level(1);
        // This run completes well inside the minute, so the wait 60 after it shows that a
        // completed level is not then failed by the countdown.
        Type("drive Pick_level_2", "wait 7.1", "drive Drop_Point_12", "wait 60");
        Assert.True(Shows("LevelCompletePanel"));
        Assert.False(Shows("LevelFailPanel"));
    }

    [Fact]
    public void TheFireGoesOutUnderTheTurningCannon()
    {
        Level(0);
        Type("drive Pick_level_1", "wait 2.1", "drive Drop_Point_20");
        Assert.True(Shows("Fire") && Shows("Drop_Point_20") && Shows("Instruction_Panel_1"));
        Assert.Equal(20, Find("Player").transform.position.z);

        // The 9.9 s wait is 495 frames and the next 0.1 s is 5 more. The fire goes out within
        // those five frames, and the level completes between 1.9 and 2.0 s later.
        Type("wait 3", "drive Drop_Point_20", "wait 9.9");
        Assert.False(Shows("Instruction_Panel_1"));
        Assert.True(Shows("Fire") && Shows("WaterFall"));
        Assert.NotEqual(0, Find("WaterCanon").transform.eulerAngles.y);

        Type("wait 0.1");
        Assert.False(Shows("Fire") || Shows("WaterFall"));
        Type("wait 1.9");
        Assert.False(Shows("LevelCompletePanel"));
        Type("wait 0.1");
        Assert.True(Shows("LevelCompletePanel"));
        Assert.False(Find("WaterCanon").GetComponent<CanonRotate>().enabled);
    }

    [Fact]
    public void TheAmbulanceStaffBoardAndTheLevelEndsAtItsDropPoint()
    {
        Level(4);
        Type("drive Pick_level_5", "wait 2.1");
        Assert.True(Shows("Ambulance_Staff"));
        Assert.Equal("Drop_Point_2", Showing("Drop"));

        Type("wait 2");
        var staff = Find("Ambulance_Staff");
        var stop = staff.transform.position;
        Type("wait 1");
        Assert.Equal(stop, staff.transform.position);
        Assert.True(staff.GetComponent<Animator>().flags["ReachAtTaxi"]);

        Type("wait 2", "drive Drop_Point_2");
        Assert.False(Shows("Ambulance_Staff") || Shows("Victums"));
        Assert.True(Shows("LevelCompletePanel"));
    }

    [Fact]
    public void TheRiotersAreArrestedAtTheDropPointAndTheLastLevelUnlocksNoMore()
    {
        // levelNum 30 with Level(29) plays the last of the 30 levels; finishing it still raises
        // levelNum to 31, for which no level button exists.
        PlayerPrefs.SetInt("levelNum", 30);
        Level(29);
        Type("drive Pick_level_30", "wait 2.1");
        Assert.True(Shows("Roits") && Shows("Drop_Point_20") && Shows("Instruction_Panel_3"));

        Type("wait 3", "drive Drop_Point_20");
        Assert.False(Shows("Roits"));
        Assert.True(Shows("Good_job_Panel"));

        Type("wait 5");
        Assert.False(Shows("Good_job_Panel"));
        Assert.True(Shows("LevelCompletePanel"));
        Assert.Equal(31, PlayerPrefs.GetInt("levelNum"));
    }

    [Fact]
    public void OnlyFinishingTheHighestUnlockedLevelUnlocksTheNext()
    {
        // With levelNum 2, Level(1) is the highest unlocked level the first time and raises
        // levelNum to 3. The replay is then below it, so levelNum stays 3 while NextLevel and the
        // ad still come on both runs.
        PlayerPrefs.SetInt("levelNum", 2);
        for (int replay = 0; replay < 2; replay++)
        {
            Level(1);
            Type("drive Pick_level_2", "wait 7.1", "drive Drop_Point_12");
            Assert.True(Shows("LevelCompletePanel"));
            Assert.True(GamePlay.NextLevel);
            Assert.Equal(3, PlayerPrefs.GetInt("levelNum"));
        }
        Assert.Equal(2, Regex.Matches(Printed, "showAdOnLevelComplete").Count);
    }

    [Fact]
    public void DrivingIntoWaterFailsTheLevel()
    {
        Level(0);
        // Water and the player are both solid spheres, so this overlap arrives as a collision
        // rather than a trigger.
        Type("drive Water");

        Assert.True(Shows("LevelFailPanel"));
        Assert.False(Shows("PlayPanel"));
        Assert.True(AudioListener.pause);
        Assert.Contains("ads: showAdOnLevelFailed", Printed);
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

    [Fact]
    public void EachLevelRunsTheMissionOfItsNumberModThreeWithItsOwnDropPoint()
    {
        for (int n = 0; n < 30; n++)
        {
            // Missions other than the ambulance (n % 3 != 1) drop at Drop_Point_20. Ambulance
            // levels 7, 13 and 25 use Drop_Point_1, and 4, 16 and 19 use Drop_Point_2. The rest,
            // such as 10, use Drop_Point_12.
            string drop = n % 3 != 1 ? "Drop_Point_20" : n is 7 or 13 or 25 ? "Drop_Point_1" : n is 4 or 16 or 19 ? "Drop_Point_2" : "Drop_Point_12";
            Level(n);
            var vehicles = new[] { "FireTruck", "Ambulance", "PoliceVan" };
            Assert.Equal(new[] { vehicles[n % 3] }, vehicles.Where(Shows));
            Assert.Equal("Pick_level_" + (n + 1), Showing("Pick"));

            Type("drive Pick_level_" + (n + 1), "wait 2.1");
            Assert.True(Shows(new[] { "Fire", "Ambulance_Staff", "Roits" }[n % 3]));
            Assert.Equal(drop, Showing("Drop"));

            Type("wait 5", "drive " + drop);
            Assert.True(Shows(new[] { "WaterFall", "LevelCompletePanel", "Good_job_Panel" }[n % 3]));
        }
    }

    [Fact]
    public void ThePickupNeedsMoreThan100StepsOnIt()
    {
        Level(2);
        // wait 2 runs 100 frames, each with one physics step at time scale 1, after the drive
        // command's own frame; one more 0.02 s frame is what brings the rioters.
        Type("drive Pick_level_3", "wait 2");
        Assert.False(Shows("Roits"));

        Type("wait 0.02");
        Assert.True(Shows("Roits"));
    }
}

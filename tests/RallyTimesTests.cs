/*
 * Tests a mod that adds a rally times overlay under GUI/HUD/RallyTimesHUD. NewGame turns the
 * overlay on before loading. Drive writes a day into the HUD day text and the times into that
 * day's Timing FSMs, then runs a frame for the mod to copy them. Row reads a row's text and Shadow
 * reads the text of its first child.
 */
using System.Linq;
using HutongGames.PlayMaker;
using MSCLoader;
using UnityEngine;
using Xunit;

public class RallyTimesTests
{
    static string Row(string name) => GameObject.Find("GUI/HUD/RallyTimesHUD").transform.Find(name).GetComponent<TextMesh>().text;
    static string Shadow(string name) => GameObject.Find("GUI/HUD/RallyTimesHUD").transform.Find(name).GetChild(0).GetComponent<TextMesh>().text;
    static FsmVariables Timing(string day, int index) => GameObject.Find("RALLY/" + day + "/Timing" + day).GetComponents<PlayMakerFSM>()[index].FsmVariables;

    static RallyTimes.RallyTimes NewGame()
    {
        var mod = new RallyTimes.RallyTimes();
        ModLoader.Start(new Mod[] { mod });
        ModLoader.ChangeSetting(mod, "toggle", true);
        ModLoader.NewGame();
        return mod;
    }

    static void Drive(string day, string total, float penalty)
    {
        GameObject.Find("GUI/HUD/Day/HUDValue").GetComponent<PlayMakerFSM>().FsmVariables.FindFsmString("Text").Value = day;
        // Any day other than SATURDAY writes to the Sunday timing objects, including MONDAY.
        var name = day == "SATURDAY" ? "Saturday" : "Sunday";
        Timing(name, 0).FindFsmString("TimeString").Value = total;
        Timing(name, 0).FindFsmFloat("Penalty").Value = penalty;
        // The four sector times become 00:01:00 to 00:04:00.
        for (int i = 1; i <= 4; i++) Timing(name, 1).FindFsmString("SectorTime0" + i).Value = "00:0" + i + ":00";
        ModLoader.Frames(1);
    }

    [Fact]
    public void LoadingAddsTheOverlayWithTheDefaultLastTime()
    {
        NewGame();

        Assert.Equal("PEAJARVI SUVI-SPRINT", Row("Rally Title"));
        Assert.Equal(new[] { "SECTOR1:", "SECTOR4:", "TOTAL:", "PENALTY:", "LAST:" }, new[] { "Sector1 Label", "Sector4 Label", "Time Total Label", "Penalty Label", "PersonalBestLabel" }.Select(Row));
        Assert.Equal("0000 Sec", Row("PenaltyTimeText"));
        // Before any finished rally, LAST shows 03:33:28, and its shadow matches.
        Assert.Equal("03:33:28", Row("PersonalBestTimeText"));
        Assert.Equal("03:33:28", Shadow("PersonalBestTimeText"));
    }

    [Fact]
    public void OnARallyDayTheRowsCopyThatDaysTimes()
    {
        NewGame();

        Drive("SUNDAY", "00:12:34", 10);
        Assert.Equal("00:03:00", Row("Sector3TimeText"));
        Assert.Equal("00:04:00", Shadow("SectorTimeText"));
        Assert.Equal("10 Sec", Row("PenaltyTimeText"));

        // Monday is no rally day, so although Drive writes a 0 penalty to the Sunday timings, the
        // row keeps 10 Sec.
        Drive("MONDAY", "00:55:55", 0);
        Assert.Equal("10 Sec", Row("PenaltyTimeText"));
    }

    [Fact]
    public void FinishingSavesTheResultAsLastForTheNextLoadsAlsoPastASaveWithoutARally()
    {
        NewGame();
        Drive("SATURDAY", "00:12:34", 5);
        var countdown = GameObject.Find("GUI/Indicators/RallyCountdown");

        // A "FINISH!" countdown text makes the mod store the total plus the penalty as LAST, then
        // clear and hide the countdown.
        countdown.GetComponent<TextMesh>().text = "FINISH!";
        ModLoader.Frames(1);
        Assert.Equal("00:12:34 +5 Sec", Row("PersonalBestTimeText"));
        Assert.Equal("00:12:34 +5 Sec", Shadow("PersonalBestTimeText"));
        Assert.Equal("00:12:34", Row("TotalRallyTimeText"));
        Assert.Equal("", countdown.GetComponent<TextMesh>().text);
        Assert.False(countdown.activeSelf);

        ModLoader.Save();
        ModLoader.MainMenu();
        ModLoader.Continue();
        Assert.Equal("00:12:34 +5 Sec", Row("PersonalBestTimeText"));

        // The second save happens without a rally, and LAST still keeps the stored result.
        ModLoader.Save();
        ModLoader.MainMenu();
        ModLoader.Continue();
        Assert.Equal("00:12:34 +5 Sec", Row("PersonalBestTimeText"));
    }

    [Fact]
    public void ThePositionSlidersAndToggleMoveAndHideTheOverlay()
    {
        var mod = NewGame();

        ModLoader.ChangeSetting(mod, "posx", 3f);
        ModLoader.ChangeSetting(mod, "posy", -4f);
        ModLoader.Frames(1);
        Assert.Equal(new Vector3(3, -4, 0), GameObject.Find("GUI/HUD/RallyTimesHUD").transform.position);

        // Turning the toggle off destroys the overlay after a frame. Turning it on recreates it at
        // once.
        ModLoader.ChangeSetting(mod, "toggle", false);
        ModLoader.Frames(1);
        Assert.Null(GameObject.Find("GUI/HUD/RallyTimesHUD"));
        ModLoader.ChangeSetting(mod, "toggle", true);
        Assert.NotNull(GameObject.Find("GUI/HUD/RallyTimesHUD"));
    }
}

/*
 * Checks the Alcohol_Meter mod after a new game. One frame in, the HUD has an Alcohol line at the
 * top with label and shadow text, Money and Jailtime sit 0.4 lower each, and no two HUD lines
 * share a height; after two frames the value text shows the PlayerDrunkAdjusted global to one
 * decimal.
 */
using System.Linq;
using MSCLoader;
using UnityEngine;
using Xunit;

public class AlcoholMeterTests
{
    [Fact]
    public void LoadingAddsTheAlcoholLineAboveMoneyAndMovesTheOthersDown()
    {
        Play.NewGame(new Alcohol_Meter.Alcohol_Meter());
        ModLoader.Frames(1);

        var line = GameObject.Find("GUI/HUD/Alcohol");
        Assert.Equal(new Vector3(-11.5f, 6.8f, 0), line.transform.localPosition);
        Assert.Equal("ALCOHOL", line.transform.Find("HUDLabel").GetComponent<TextMesh>().text);
        Assert.Equal("ALCOHOL", line.transform.Find("HUDLabel/HUDLabelShadow").GetComponent<TextMesh>().text);
        Assert.Null(line.transform.Find("HUDValue").GetComponent<PlayMakerFSM>());
        Assert.Equal(new Vector3(-11.5f, 6.4f, 0), GameObject.Find("GUI/HUD/Money").transform.localPosition);
        // Transform.Find also reaches inactive children, and Jailtime is expected inactive.
        var jail = GameObject.Find("GUI/HUD").transform.Find("Jailtime");
        Assert.Equal(new Vector3(-11.5f, 6f, 0), jail.localPosition);
        Assert.False(jail.gameObject.activeSelf);
        var hud = GameObject.Find("GUI/HUD").transform;
        // The count of distinct child heights equals the child count only when every HUD line,
        // hidden ones included, has its own y.
        Assert.Equal(hud.childCount, Enumerable.Range(0, hud.childCount).Select(i => hud.GetChild(i).localPosition.y).Distinct().Count());
    }

    [Fact]
    public void EachFrameTheLineShowsTheDrunkennessToOneDecimal()
    {
        Play.NewGame(new Alcohol_Meter.Alcohol_Meter());
        PlayMakerGlobals.Instance.Variables.FindFsmFloat("PlayerDrunkAdjusted").Value = 1.26f;
        ModLoader.Frames(2);

        // 1.26 rounds to 1.3, and ToString uses the current culture, so the expected text matches
        // whatever decimal separator the mod's output uses under that culture.
        Assert.Equal(1.3.ToString(), GameObject.Find("GUI/HUD/Alcohol/HUDValue").GetComponent<TextMesh>().text);
    }
}

/*
 * Tests for an engine info window opened and closed with Ctrl+F. CtrlF holds both keys over one
 * frame before releasing them, ClickWindow turns window coordinates into a mouse position, and
 * assertions read the GUI.screen texts in draw order, using each label's next entry as its value.
 */
using System.Linq;
using MSCLoader;
using UnityEngine;
using Xunit;

public class EngineInfoTests
{
    static bool InMenu => PlayMakerGlobals.Instance.Variables.FindFsmBool("PlayerInMenu").Value;
    static string[] Screen => GUI.screen.Select(d => d.text).ToArray();

    static void CtrlF()
    {
        Input.PressKey(KeyCode.LeftControl);
        Input.PressKey(KeyCode.F);
        ModLoader.Frames(1);
        Input.ReleaseKey(KeyCode.F);
        Input.ReleaseKey(KeyCode.LeftControl);
    }

    // Clicks a button of the window, at window coordinates.
    static void ClickWindow(float x, float y)
    {
        // The window's corner sits at (1920/2 − 300, 1080/2 − 300) = (660, 240), and y is flipped
        // because mouse y counts up from the bottom. For example, (100, 15) becomes (760, 1080 −
        // 255 = 825).
        Input.MoveMouse(1920 / 2 - 300 + x, 1080 - (1080 / 2 - 300 + y));
        Play.Click(0);
    }

    [Fact]
    public void CtrlFOpensAndClosesTheWindowUnlessAnotherMenuIsOpen()
    {
        Play.NewGame(new EngineInfo.EngineInfo());

        CtrlF();
        Assert.True(InMenu);
        Assert.Contains("<color=green><b>Engine Info  v1.4.0</b></color>", Screen);
        CtrlF();
        Assert.False(InMenu);
        Assert.Empty(Screen);

        CtrlF();
        // x = 600 − 70 + 5 = 535 clicks near the window's right edge, which closes it like Ctrl+F.
        ClickWindow(600 - 70 + 5, 15);
        Assert.False(InMenu);
        Assert.Empty(Screen);

        // With another menu already open, Ctrl+F draws nothing.
        PlayMakerGlobals.Instance.Variables.FindFsmBool("PlayerInMenu").Value = true;
        CtrlF();
        Assert.Empty(Screen);
    }

    [Fact]
    public void WearPageShowsSortedWearWheelsSuspensionAndDamagedParts()
    {
        Play.NewGame(new EngineInfo.EngineInfo());
        CtrlF();

        // The first four texts are skipped before the wear list. "cylinder head(Clone)" falls
        // between Crankshaft and Fanbelt, so the sort ignores letter case, and an ordinal sort
        // would put it last. Values are shown with two decimals and a percent sign.
        Assert.Equal(new[] { "Alternator", "40.00 %", "AlternatorBelt", "70.00 %", "Clutch", "55.00 %", "Crankshaft", "60.00 %", "cylinder head(Clone)", "75.00 %", "Fanbelt", "95.00 %" }, Screen.Skip(4).Take(12));
        Assert.Equal("98.00 %", Screen[System.Array.IndexOf(Screen, "Wheel RR") + 1]);
        Assert.Equal("(0.0, 2.0, 0.0)", Screen[System.Array.IndexOf(Screen, "Suspension FL Angle") + 1]);
        Assert.Contains("cylinder head(Clone): Damaged", Screen);
        Assert.DoesNotContain("Fanbelt: Damaged", Screen);
    }

    [Fact]
    public void TuningPageShowsFluidsBatteryDirtAndTuning()
    {
        Play.NewGame(new EngineInfo.EngineInfo());
        CtrlF();
        // Clicking at (100, 15) in the window's title row switches to the tuning page.
        ClickWindow(100, 15);

        string Value(string name) => Screen[System.Array.IndexOf(Screen, name) + 1];
        Assert.Equal("3.250 L", Value("Oil"));
        Assert.Equal("4.200 L", Value("Radiator Water"));
        Assert.Equal("6.800 L", Value("Racing Radiator Water"));
        Assert.Equal("12.600 V", Value("Battery"));
        Assert.Equal("40.00 %", Value("Oil Filter Dirtiness"));
        Assert.Equal("13.000", Value("Distributor Spark Angle"));
        Assert.Equal("3.500", Value("Carburetor Adjust"));
    }
}

/*
 * Tests for WiperFix. Loading sets the texture size of all three windshield components to 512,
 * sets per-car wiper1MaxAngle values and adds three WiperFixer components. Each frame, the wiper
 * button FSM's SetRotation angle and sound volume are rewritten from that car's windshield state.
 */
using System.Linq;
using HutongGames.PlayMaker.Actions;
using MSCLoader;
using UnityEngine;
using Xunit;

public class WiperFixTests
{
    /// <summary>
    /// The order Satsuma, Hayosiko, Ferndale matches the expected angles 80, 68 and 75.
    /// </summary>
    static readonly string[] RainScripts = { "SATSUMA(557kg, 248)/RainScript", "HAYOSIKO(1500kg, 250)/LOD/RainScript", "FERNDALE(1630kg)/LOD/RainScript" };

    [Fact]
    public void LoadingFixesTheThreeWindshields()
    {
        Play.NewGame(new WiperFix.WiperFix());
        ModLoader.Frames(1);

        var screens = RainScripts.Select(p => GameObject.Find(p).GetComponent<windshield>()).ToArray();
        Assert.All(screens, w => Assert.Equal(512, w.textureSize));
        Assert.Equal(new[] { 80f, 68f, 75f }, screens.Select(w => w.wiper1MaxAngle));
        Assert.Equal(3, Object.FindObjectsOfType<WiperFix.WiperFixer>().Length);
    }

    [Fact]
    public void EachFrameTheWiperAnglesAndSoundFollowTheWindshield()
    {
        Play.NewGame(new WiperFix.WiperFix());
        // Every windshield gets wiper position 0.5 and rain 0.5, except the Ferndale, whose rain
        // is raised to 0.95 so that its sound volume differs.
        foreach (var p in RainScripts) { var w = GameObject.Find(p).GetComponent<windshield>(); w.wiper1Position = 0.5f; w.rain = 0.5f; }
        var ferndale = GameObject.Find("FERNDALE(1630kg)/LOD/RainScript").GetComponent<windshield>();
        ferndale.rain = 0.95f;
        ModLoader.Frames(1);

        // The second FSM on ButtonWipers is used, and its actions are picked by index within the
        // states Move 2 and Move 3.
        var satsuma = GameObject.Find("SATSUMA(557kg, 248)/Dashboard/dashboard(Clone)/Knobs/ButtonsDash/ButtonWipers").GetComponents<PlayMakerFSM>()[1].Fsm;
        // On the Satsuma, both the Move 3 and the Move 2 rotation actions get 56.5, and rain 0.5
        // gives volume 0.5.
        Assert.Equal(56.5f, ((SetRotation)satsuma.GetState("Move 3").Actions[8]).zAngle.Value);
        Assert.Equal(56.5f, ((SetRotation)satsuma.GetState("Move 2").Actions[5]).zAngle.Value);
        Assert.Equal(0.5f, ((MasterAudioPlaySound)satsuma.GetState("Move 3").Actions[0]).volume.Value);
        var fern = GameObject.Find("FERNDALE(1630kg)/LOD/Dashboard/Knobs/ButtonWipers").GetComponents<PlayMakerFSM>()[1].Fsm;
        // The Ferndale gets 61.5, and its rain of 0.95 gives volume 0.15.
        Assert.Equal(61.5f, ((SetRotation)fern.GetState("Move 3").Actions[8]).zAngle.Value);
        Assert.Equal(0.15f, ((MasterAudioPlaySound)fern.GetState("Move 3").Actions[0]).volume.Value, 4);
    }
}

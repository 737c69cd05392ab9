/*
 * Tests for a mod that marks loose bolts with coloured overlays, size labels, part names on screen
 * and a wrench prompt, driven through the ModLoader harness. Each test builds a fresh mod with
 * Start, which loads a new game with pulsing off and runs two frames before any assertion. The
 * helpers find an overlay as the "BoltBuddy_Overlay" child of a bolt object, collect label texts,
 * and read the distinct texts drawn to GUI.screen. Settings are changed between frames, and most
 * assertions follow one more frame.
 */
using System.Linq;
using HutongGames.PlayMaker;
using MSCLoader;
using UnityEngine;
using Xunit;

public class BoltBuddyTests
{
    static BoltBuddy.BoltBuddyMod Start()
    {
        var mod = new BoltBuddy.BoltBuddyMod();
        ModLoader.Start(new Mod[] { mod });
        // Pulsing changes overlay alpha from frame to frame, so it is switched off here to keep
        // the exact colour assertions stable; the pulse test turns it back on.
        ModLoader.ChangeSetting(mod, "pulse", false);
        ModLoader.NewGame();
        ModLoader.Frames(2);
        return mod;
    }

    static Transform Overlay(string bolt) => GameObject.Find(bolt)?.transform.Find("BoltBuddy_Overlay");
    static Color OverlayColor(string bolt) => Overlay(bolt).GetComponent<MeshRenderer>().material.color;
    /// <summary>
    /// Label texts are sorted as strings, not numbers, so "10" and "12" come before "7" in the
    /// expected arrays.
    /// </summary>
    static string[] Labels() => Object.FindObjectsOfType<TextMesh>().Where(t => t.name == "BoltBuddy_Label").Select(t => t.text).OrderBy(t => t).ToArray();
    static string[] Screen() => GUI.screen.Select(d => d.text).Distinct().ToArray();

    [Fact]
    public void TheFiveNearestPartsWithLooseBoltsGetTheirColoursAndTheRestTheBackdrop()
    {
        Start();

        // The main colour has alpha 153/255 = 0.6, and the backdrop copy scales that by 0.45 to
        // about 0.27. The pulley, oilpan and headers each get their own colour, the block and
        // water pump get the backdrop, and the starter and the pulley's bolt2 get no overlay at
        // all.
        Color main = (Color)new Color32(38, 140, 255, 153), dim = main;
        dim.a *= 0.45f;
        Assert.Equal(main, OverlayColor("crankshaft pulley(Clone)/bolt0"));
        Assert.Equal(main, OverlayColor("crankshaft pulley(Clone)/bolt1"));
        Assert.Null(Overlay("crankshaft pulley(Clone)/bolt2"));
        Assert.Equal(new Color(1f, 0.55f, 0.1f, 0.65f), OverlayColor("oilpan(Clone)/bolt0"));
        Assert.Equal(new Color(1f, 0.9f, 0.2f, 0.65f), OverlayColor("headers(Clone)/bolt0"));
        Assert.Equal(dim, OverlayColor("block(Clone)/bolt0"));
        Assert.Equal(dim, OverlayColor("water pump(Clone)/bolt0"));
        Assert.Null(Overlay("starter(Clone)/bolt0"));

        // Raising the bolt's Tightness FSM float makes it count as tight, and after one frame its
        // overlay is deactivated rather than destroyed, since the child is still found.
        GameObject.Find("crankshaft pulley(Clone)/bolt0").GetComponent<PlayMakerFSM>().FsmVariables.FindFsmFloat("Tightness").Value = 8;
        ModLoader.Frames(1);
        Assert.False(Overlay("crankshaft pulley(Clone)/bolt0").gameObject.activeSelf);
    }

    [Fact]
    public void OverlaysPulseWhenThatSettingIsOn()
    {
        var mod = Start();
        ModLoader.ChangeSetting(mod, "pulse", true);

        // Five alpha samples taken three frames apart must not all be equal, which shows the pulse
        // is running.
        var alphas = Enumerable.Range(0, 5).Select(_ => { ModLoader.Frames(3); return OverlayColor("crankshaft pulley(Clone)/bolt0").a; }).ToArray();
        Assert.True(alphas.Distinct().Count() > 1);
        // The lower bound is 0.6 × 0.35 − 0.01 ≈ 0.2, so the pulse may dim the 0.6 base alpha to
        // about a third and never raise it.
        Assert.All(alphas, a => Assert.InRange(a, 0.6f * 0.35f - 0.01f, 0.6f));
    }

    [Fact]
    public void SizeLabelsShowOverLooseBoltsWithinTheLabelDistance()
    {
        var mod = Start();
        Assert.Equal(new[] { "10", "10", "12", "7", "8", "8" }, Labels());

        // Widening the label distance to 5 adds the "11" and "9" labels to the six shown by
        // default.
        ModLoader.ChangeSetting(mod, "labelDistance", 5f);
        ModLoader.Frames(1);
        Assert.Equal(new[] { "10", "10", "11", "12", "7", "8", "8", "9" }, Labels());
        var backdrop = Object.FindObjectsOfType<TextMesh>().First(t => t.text == "11").GetComponent<MeshRenderer>().material.color;
        // A label's backdrop uses the main overlay colour at full alpha, 255 instead of 153.
        Assert.Equal((Color)new Color32(38, 140, 255, 255), backdrop);

        // At 1.5 only the two "10" bolts remain within reach.
        ModLoader.ChangeSetting(mod, "labelDistance", 1.5f);
        ModLoader.Frames(1);
        Assert.Equal(new[] { "10", "10" }, Labels());

        ModLoader.ChangeSetting(mod, "labels", false);
        ModLoader.Frames(1);
        Assert.Empty(Labels());
    }

    [Fact]
    public void ThePartNamesOfTheNearbyJobsAreOnScreen()
    {
        Start();

        // Only the parts with their own colours have their names on screen; the backdrop parts and
        // the starter have none.
        Assert.Contains("crankshaft pulley", Screen());
        Assert.Contains("oilpan", Screen());
        Assert.Contains("headers", Screen());
        Assert.DoesNotContain("block", Screen());
        Assert.DoesNotContain("water pump", Screen());
        Assert.DoesNotContain("starter", Screen());
    }

    [Fact]
    public void SeeThroughRebuildsTheOverlaysWithTheXRayMaterial()
    {
        var mod = Start();
        Assert.Equal("Custom/BoltBuddy_Normal", OverlayColorShader());

        ModLoader.ChangeSetting(mod, "seeThrough", true);
        ModLoader.Frames(1);
        // After the rebuild the bolt still has exactly one child, so the old overlay was replaced
        // and not kept alongside the new one.
        Assert.Equal(1, GameObject.Find("oilpan(Clone)/bolt0").transform.childCount);
        Assert.Equal("Custom/BoltBuddy_XRay", OverlayColorShader());
    }

    static string OverlayColorShader() => Overlay("oilpan(Clone)/bolt0").GetComponent<MeshRenderer>().material.shader.name;

    [Fact]
    public void TheWrenchPromptReadsTheBoltSizeUnlessTheWrenchFitsAndOnlyWrongToolIsOnAlsoAfterTheMenu()
    {
        var mod = Start();
        var check = GameObject.Find("PLAYER/Pivot/AnimPivot/Camera/FPSCamera/2Spanner/Raycast").GetComponent<PlayMakerFSM>();
        var prompt = PlayMakerGlobals.Instance.Variables.FindFsmString("GUIinteraction");

        // The prompt shows BoltSize times ten, so 0.8 reads "Size 8".
        check.FsmVariables.FindFsmFloat("BoltSize").Value = 0.8f;
        check.Fsm.SetState("State 1");
        Assert.Equal("Size 8", prompt.Value);

        ModLoader.ChangeSetting(mod, "hudOnlyWrongTool", true);
        // The prompt is cleared first so that a prompt the mod leaves untouched shows up as an
        // empty string.
        prompt.Value = "";
        check.FsmVariables.FindFsmFloat("BoltSize").Value = 1.0f;
        // With hudOnlyWrongTool on, a BoltSize of 1.0 leaves the prompt untouched, while 1.3 below
        // still writes "Size 13".
        check.Fsm.SetState("State 2");
        Assert.Equal("", prompt.Value);
        check.FsmVariables.FindFsmFloat("BoltSize").Value = 1.3f;
        check.Fsm.SetState("State 2");
        Assert.Equal("Size 13", prompt.Value);

        ModLoader.MainMenu();
        ModLoader.Continue();
        ModLoader.Frames(2);
        // The menu round trip reloads the scene, so the raycast FSM and the global string must be
        // looked up again. The final assertion shows the mod still hooks the new FSM.
        check = GameObject.Find("PLAYER/Pivot/AnimPivot/Camera/FPSCamera/2Spanner/Raycast").GetComponent<PlayMakerFSM>();
        prompt = PlayMakerGlobals.Instance.Variables.FindFsmString("GUIinteraction");
        check.FsmVariables.FindFsmFloat("BoltSize").Value = 1.2f;
        check.Fsm.SetState("State 2");
        Assert.Equal("Size 12", prompt.Value);
    }

    [Fact]
    public void OverlaysAndLabelsHideWhileInAMenu()
    {
        Start();
        var inMenu = PlayMakerGlobals.Instance.Variables.FindFsmBool("PlayerInMenu");

        // Setting the PlayerInMenu global hides the overlays, removes the labels and empties the
        // screen within one frame. Clearing it restores them, with the same six labels as the
        // default distance.
        inMenu.Value = true;
        ModLoader.Frames(1);
        Assert.False(Overlay("oilpan(Clone)/bolt0").gameObject.activeSelf);
        Assert.Empty(Labels());
        Assert.Empty(Screen());

        inMenu.Value = false;
        ModLoader.Frames(1);
        Assert.True(Overlay("oilpan(Clone)/bolt0").gameObject.activeSelf);
        Assert.Equal(6, Labels().Length);
    }
}

/*
 * Tests a mod with three checkboxes that loosen arrests: for the Fittan crash crime, for punching
 * people and for running people over. HitFsm searches with Resources.FindObjectsOfTypeAll so that
 * it also finds inactive objects, and picks the hit collider by its parent's name "Human" plus a
 * number.
 */
using System.Linq;
using HutongGames.PlayMaker;
using MSCLoader;
using UnityEngine;
using Xunit;

public class MoreLenientCopsTests
{
    static PlayMakerFSM HitFsm(int human) => Resources.FindObjectsOfTypeAll<GameObject>().First(g => g.name == "HitCollider" && g.transform.parent.name == "Human" + human).GetComponent<PlayMakerFSM>();

    [Fact]
    public void SettingsPageHasTheTextsHeadersAndThreeCheckedBoxes()
    {
        var mod = new MoreLenientCops.MoreLenientCops();
        ModLoader.Start(new Mod[] { mod });

        var page = ModLoader.Page(mod);
        // The page starts with a text, followed by three groups, each a header, a text and a
        // checkbox.
        Assert.Equal(new[] { "Text", "Header", "Text", "CheckBox", "Header", "Text", "CheckBox", "Header", "Text", "CheckBox" }, page.Select(s => s.Kind.ToString()));
        Assert.Equal(new object[] { true, true, true }, page.Where(s => s.Kind == SettingsKind.CheckBox).Select(s => s.Value));
        Assert.Equal(new[] { "jailpena", "jailpunch", "jailrunover" }, page.Where(s => s.Kind == SettingsKind.CheckBox).Select(s => s.ID));
    }

    [Fact]
    public void LoadingWithAllBoxesOnDisablesTheFittanCrimePunchJailAndRaisesRunOverTolerance()
    {
        Play.NewGame(new MoreLenientCops.MoreLenientCops());

        var crime = GameObject.Find("TRAFFIC/VehiclesDirtRoad/Rally/FITTAN/CrashEvent").GetComponent<PlayMakerFSM>().Fsm.GetState("Crime").Actions;
        // Only the first two actions of the Fittan's "Crime" state are disabled; the third stays
        // enabled.
        Assert.Equal(new[] { false, false, true }, crime.Select(a => a.Enabled));
        // The punch jail action is disabled for Human0 and Human1 but left on for Human2.
        Assert.False(HitFsm(0).Fsm.GetState("State 3").Actions[0].Enabled);
        Assert.False(HitFsm(1).Fsm.GetState("State 3").Actions[0].Enabled);
        Assert.True(HitFsm(2).Fsm.GetState("State 3").Actions[0].Enabled);
        var tolerances = Resources.FindObjectsOfTypeAll<GameObject>().Where(g => g.name == "HumanTriggerCrime").Select(g => g.GetComponent<PlayMakerFSM>().FsmVariables.FindFsmFloat("SpeedTolerance").Value);
        // Both HumanTriggerCrime objects get a speed tolerance of 43, up from the 5 they keep when
        // the box is off.
        Assert.Equal(new[] { 43f, 43f }, tolerances);
    }

    [Fact]
    public void BoxesTurnedOffLeaveTheGameAsItWas()
    {
        var mod = new MoreLenientCops.MoreLenientCops();
        ModLoader.Start(new Mod[] { mod });
        foreach (var id in new[] { "jailpena", "jailpunch", "jailrunover" }) ModLoader.ChangeSetting(mod, id, false);
        ModLoader.NewGame();

        Assert.All(GameObject.Find("TRAFFIC/VehiclesDirtRoad/Rally/FITTAN/CrashEvent").GetComponent<PlayMakerFSM>().Fsm.GetState("Crime").Actions, a => Assert.True(a.Enabled));
        Assert.True(HitFsm(0).Fsm.GetState("State 3").Actions[0].Enabled);
        Assert.Equal(5f, Resources.FindObjectsOfTypeAll<GameObject>().First(g => g.name == "HumanTriggerCrime").GetComponent<PlayMakerFSM>().FsmVariables.FindFsmFloat("SpeedTolerance").Value);
    }
}

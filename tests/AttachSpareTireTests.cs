/*
 * Drives the AttachSpareTire mod through a new game. After load every tire carries an OASIS.Part
 * and the spare sits in the Satsuma's sphere trigger, kinematic and marked SPARE. Moving tires
 * into the trigger and right-clicking the spare show that the trigger holds one tire at a time and
 * that a tire entering the emptied trigger becomes the spare. A tire instantiated from the spawner
 * template gets a part in game but not after MainMenu loads.
 */
using MSCLoader;
using UnityEngine;
using Xunit;

public class AttachSpareTireTests
{
    /// <summary>
    /// The tests expect this FSM string as SPARE, FL or empty once a tire is taken off.
    /// </summary>
    static string Corner(GameObject tire) => tire.GetComponent<PlayMakerFSM>().FsmVariables.FindFsmString("Corner").Value;

    [Fact]
    public void AfterLoadEveryTireGetsAPartAndTheSpareStartsAttached()
    {
        Play.NewGame(new AttachSpareTire.AttachSpareTire());
        ModLoader.Frames(1);

        var trigger = GameObject.Find("SATSUMA(557kg, 248)/trigger_spare_tire");
        Assert.True(trigger.GetComponent<SphereCollider>().isTrigger);
        Assert.Equal(4, Object.FindObjectsOfType<OASIS.Part>().Length);
        var spare = trigger.transform.Find("tire2(Clone)");
        Assert.Equal("SPARE", Corner(spare.gameObject));
        Assert.True(spare.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void TheTriggerHoldsOneTireAndTakingTheSpareOffClearsItsCorner()
    {
        Play.NewGame(new AttachSpareTire.AttachSpareTire());
        ModLoader.Frames(1);
        var trigger = GameObject.Find("SATSUMA(557kg, 248)/trigger_spare_tire").transform;
        var spare = trigger.Find("tire2(Clone)").gameObject;
        var tire = GameObject.Find("tire0(Clone)");
        var away = tire.transform.position;

        // With the spare still in the trigger, tire0 moved there keeps its own corner FL.
        tire.transform.position = trigger.position;
        ModLoader.Frames(1);
        Assert.Equal("FL", Corner(tire));

        // The pointer rests on the spare while mouse button 1 is clicked, which takes it off and
        // leaves it loose and non-kinematic.
        Input.mouseOver = spare;
        Play.Click(1);
        Assert.Equal("", Corner(spare));
        Assert.Null(spare.transform.parent);
        Assert.False(spare.GetComponent<Rigidbody>().isKinematic);

        // Out and back in, with a frame after each move, gives the now empty trigger a new
        // arrival; it takes SPARE and becomes the trigger's child.
        tire.transform.position = away;
        ModLoader.Frames(1);
        tire.transform.position = trigger.position;
        ModLoader.Frames(1);
        Assert.Equal("SPARE", Corner(tire));
        Assert.Equal("trigger_spare_tire", tire.transform.parent.name);
    }

    [Fact]
    public void ATireSpawnedLaterGetsItsPartUntilTheMenuUnpatches()
    {
        Play.NewGame(new AttachSpareTire.AttachSpareTire());
        // The template is reached with Transform.Find, which also finds inactive children; each
        // copy is activated before its frame runs.
        var template = GameObject.Find("Spawner").transform.Find("Tires/tire(Clone)").gameObject;

        var spawned = Object.Instantiate(template);
        spawned.SetActive(true);
        ModLoader.Frames(1);
        Assert.NotNull(spawned.GetComponent<OASIS.Part>());

        // After LoadLevel("MainMenu"), a tire spawned the same way stays without a part after a
        // frame.
        Application.LoadLevel("MainMenu");
        var inMenu = Object.Instantiate(template);
        inMenu.SetActive(true);
        ModLoader.Frames(1);
        Assert.Null(inMenu.GetComponent<OASIS.Part>());
    }
}

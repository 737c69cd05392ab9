/*
 * Tests for Shopping_bag_hang check that loading adds a hook mesh, a bag_pivot and a hidden
 * trigger to the rack of the JONNEZ ES clone. They also check that a bag can be hung by clicking,
 * and taken down by a right click or by saving. HangBag is the shared setup: it puts the bag in
 * the player's hand at the trigger, then clicks. The other tests run after it.
 */
using HutongGames.PlayMaker;
using MSCLoader;
using UnityEngine;
using Xunit;

public class ShoppingBagHangTests
{
    static FsmVariables Globals => PlayMakerGlobals.Instance.Variables;
    static GameObject Bag => GameObject.Find("shopping bag(itemx)");

    // The person holds the bag and walks so that it sits in the hook's sphere, then clicks.
    static void HangBag()
    {
        // With the bag at ItemPivot's origin, shifting the player by the offset from bag to
        // trigger leaves the bag exactly at the trigger's position.
        Bag.transform.SetParent(GameObject.Find("PLAYER/Pivot/AnimPivot/Camera/FPSCamera/1Hand_Assemble/ItemPivot").transform, false);
        Bag.transform.localPosition = Vector3.zero;
        GameObject.Find("PLAYER").transform.position += GameObject.Find("hang_trigger").transform.position - Bag.transform.position;
        // Two frames let the trigger notice the bag and raise GUIassemble. The assert makes sure
        // the following click lands on the hang prompt.
        ModLoader.Frames(2);
        Assert.True(Globals.FindFsmBool("GUIassemble").Value);
        Play.Click(0);
    }

    [Fact]
    public void LoadingAddsTheHookMeshPivotAndInvisibleTrigger()
    {
        Play.NewGame(new Shopping_bag_hang.Shopping_bag_hang());

        Assert.Equal("jonnez_rack_hook.obj", GameObject.Find("JONNEZ ES(Clone)/MESH/rack").GetComponent<MeshFilter>().mesh.name);
        Assert.NotNull(GameObject.Find("JONNEZ ES(Clone)/MESH/rack/bag_pivot"));
        var trigger = GameObject.Find("JONNEZ ES(Clone)/MESH/rack/hang_trigger");
        Assert.True(trigger.GetComponent<Collider>().isTrigger);
        Assert.False(trigger.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void ClickingWithTheBagInTheSphereHangsItOnce()
    {
        Play.NewGame(new Shopping_bag_hang.Shopping_bag_hang());

        HangBag();
        Assert.Equal("bag_pivot", Bag.transform.parent.name);
        Assert.True(Bag.GetComponent<Rigidbody>().isKinematic);
        // A hung bag is kinematic under bag_pivot at local (0.5, 1, 0), and the prompt is cleared.
        Assert.Equal(new Vector3(0.5f, 1f, 0f), Bag.transform.localPosition);
        Assert.False(Globals.FindFsmBool("GUIassemble").Value);

        // A second bag with the same name, held in the same spot, raises no prompt, so the hook
        // accepts only one bag.
        var second = Object.Instantiate(Bag);
        second.name = "shopping bag(itemx)";
        second.transform.SetParent(GameObject.Find("PLAYER/Pivot/AnimPivot/Camera/FPSCamera/1Hand_Assemble/ItemPivot").transform, false);
        second.transform.localPosition = Vector3.zero;
        ModLoader.Frames(2);
        Assert.False(Globals.FindFsmBool("GUIassemble").Value);
    }

    [Fact]
    public void AimingAtTheHungBagAndRightClickingTakesItDown()
    {
        Play.NewGame(new Shopping_bag_hang.Shopping_bag_hang());
        HangBag();

        // Setting PickedPart and the hand FSM's RaycastHitObject to the bag stands in for a real
        // look-at raycast.
        Globals.FindFsmString("PickedPart").Value = "shopping bag";
        GameObject.Find("PLAYER/Pivot/AnimPivot/Camera/FPSCamera/1Hand_Assemble/Hand").GetComponent<PlayMakerFSM>().FsmVariables.FindFsmGameObject("RaycastHitObject").Value = Bag;
        ModLoader.Frames(1);
        Assert.True(Globals.FindFsmBool("GUIdisassemble").Value);

        // A right click leaves the bag with no parent, not kinematic, tagged PART, and clears the
        // prompt.
        Play.Click(1);
        Assert.Null(Bag.transform.parent);
        Assert.False(Bag.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal("PART", Bag.tag);
        Assert.False(Globals.FindFsmBool("GUIdisassemble").Value);
    }

    [Fact]
    public void SavingTakesAHungBagDownFirst()
    {
        Play.NewGame(new Shopping_bag_hang.Shopping_bag_hang());
        HangBag();

        // The asserts run right after Save, so the bag comes off the hook as part of saving.
        ModLoader.Save();
        Assert.Null(Bag.transform.parent);
        Assert.False(Bag.GetComponent<Rigidbody>().isKinematic);
    }
}

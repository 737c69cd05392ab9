/*
 * Checks that Sleep_in_the_Ferndale puts a copy of the rear seat under the Ferndale's LOD with
 * only a mesh child, no colliders, Rigidbody, FSMs or array proxy, and a fixed local pose. The
 * Satsuma's own seat keeps its Rigidbody.
 */
using MSCLoader;
using UnityEngine;
using Xunit;

public class SleepInTheFerndaleTests
{
    [Fact]
    public void LoadingPutsABareCopyOfTheRearSeatInTheFerndale()
    {
        Play.NewGame(new Sleep_in_the_Ferndale.Sleep_in_the_Ferndale());
        // The seat is looked up only after one more frame has passed.
        ModLoader.Frames(1);

        var seat = GameObject.Find("FERNDALE(1630kg)/LOD/seat rear(Clone)");
        Assert.Empty(seat.GetComponents<Collider>());
        Assert.Null(seat.GetComponent<Rigidbody>());
        Assert.Empty(seat.GetComponents<PlayMakerFSM>());
        Assert.Null(seat.GetComponent<PlayMakerArrayListProxy>());
        Assert.Equal(1, seat.transform.childCount);
        Assert.Equal("mesh", seat.transform.GetChild(0).name);
        Assert.Equal(new Vector3(0, 0.26f, -0.9f), seat.transform.localPosition);
        Assert.Equal(new Vector3(270, 180, 0), seat.transform.localEulerAngles);
        Assert.NotNull(GameObject.Find("SATSUMA(557kg, 248)/Interior/seat rear(Clone)").GetComponent<Rigidbody>());
    }
}

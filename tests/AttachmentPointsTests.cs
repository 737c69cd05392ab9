/*
 * Tests the AttachmentPoints mod. Parenting a part to the player's ItemPivot and running two
 * frames counts as holding it. A wanted part then shows a green cube at its assembly trigger that
 * follows the trigger and hides on drop, a part nothing looks for shows no cube, and changed
 * hitbox colour and scale settings reach the cube without a frame.
 */
using MSCLoader;
using UnityEngine;
using Xunit;

public class AttachmentPointsTests
{
    const string Pivot = "PLAYER/Pivot/AnimPivot/Camera/FPSCamera/1Hand_Assemble/ItemPivot";

    /// <summary>
    /// Two frames after the parenting; for an unwanted part the Cube lookup is expected to give
    /// null.
    /// </summary>
    static GameObject PickUp(string part)
    {
        GameObject.Find(part).transform.SetParent(GameObject.Find(Pivot).transform);
        ModLoader.Frames(2);
        return GameObject.Find("Cube");
    }

    [Fact]
    public void HoldingAWantedPartShowsTheCubeAtItsTriggerUntilDropped()
    {
        Play.NewGame(new AttachmentPoints.AttachmentPoints());
        var trigger = GameObject.Find("SATSUMA(557kg, 248)/Engine/trigger_alternator");

        var cube = PickUp("alternator(Clone)");
        Assert.Equal(trigger.transform.position, cube.transform.position);
        Assert.Equal(new Vector3(0.3f, 0.45f, 0.3f), cube.transform.localScale);
        Assert.Equal(new Color(0, 1, 0, 1), cube.GetComponent<MeshRenderer>().material.color);

        // Moving the trigger up one unit, then a frame, checks that the cube follows it.
        trigger.transform.localPosition += new Vector3(0, 1, 0);
        ModLoader.Frames(1);
        Assert.Equal(trigger.transform.position, cube.transform.position);

        GameObject.Find(Pivot + "/alternator(Clone)").transform.SetParent(null);
        ModLoader.Frames(1);
        Assert.False(cube.activeSelf);
    }

    [Fact]
    public void APartNoAssemblyLooksForShowsNothing()
    {
        Play.NewGame(new AttachmentPoints.AttachmentPoints());

        Assert.Null(PickUp("fan belt(Clone)"));
    }

    [Fact]
    public void ChangingColourOrScaleUpdatesTheCubeAtOnce()
    {
        var mod = Play.NewGame(new AttachmentPoints.AttachmentPoints());
        var cube = PickUp("alternator(Clone)");

        // Color32 (255, 0, 0, 255) is expected to read back as Color (1, 0, 0, 1), since 255 of
        // 255 is 1.
        ModLoader.ChangeSetting(mod, "hitbox.color", new Color32(255, 0, 0, 255));
        ModLoader.ChangeSetting(mod, "hitbox.scale", 2f);

        Assert.Equal(new Color(1, 0, 0, 1), cube.GetComponent<MeshRenderer>().material.color);
        // At scale 2 the cube is a third larger on every axis than the default (0.3, 0.45, 0.3),
        // not double.
        Assert.Equal(new Vector3(0.4f, 0.6f, 0.4f), cube.transform.localScale);
    }
}

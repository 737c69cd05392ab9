/*
 * Tests for the Right_Mirror mod check that a new game gets a mirrored copy of the left door
 * mirror on the right door, with its own camera texture. They also check that the mirror camera
 * reacts to the player getting in and out of the car. Each test starts a fresh game and moves the
 * player with PlayerTo. PlayerTo waits one frame so the mod's per-frame logic has run before
 * anything is asserted.
 */
using MSCLoader;
using UnityEngine;
using Xunit;

public class RightMirrorTests
{
    /// <summary>
    /// Material slot 1 of the cloned mirror is the glass, and its mainTexture shows whether the
    /// camera image or the placeholder is displayed.
    /// </summary>
    static Material MirrorGlass() => GameObject.Find("door right(Clone)/mirror(Clone)").GetComponent<MeshRenderer>().materials[1];
    static Camera MirrorCamera() => System.Array.Find(Resources.FindObjectsOfTypeAll<Camera>(), c => c.name == "RightSideMirrorCam");

    static void PlayerTo(string path)
    {
        // A null path puts the player at a fixed point away from the car, which stands for leaving
        // it.
        GameObject.Find("PLAYER").transform.position = path == null ? new Vector3(-10, 0, 5) : GameObject.Find(path).transform.position;
        ModLoader.Frames(1);
    }

    [Fact]
    public void LoadingClonesTheLeftMirrorOntoTheRightDoorMirrored()
    {
        Play.NewGame(new Right_Mirror.Right_Mirror());

        var clone = GameObject.Find("door right(Clone)/mirror(Clone)");
        // A localScale of -1 on x flips the cloned mesh so the copy faces the other way from the
        // left mirror.
        Assert.Equal(new Vector3(-1, 1, 1), clone.transform.localScale);
        Assert.Same(MirrorCamera().targetTexture, MirrorGlass().mainTexture);
        // A texture scale of -1 on x shows the camera image flipped left to right on the glass.
        Assert.Equal(-1f, MirrorGlass().mainTextureScale.x);
        Assert.Equal(new Vector3(-0.1f, -0.18f, 0.2f), GameObject.Find("door right(Clone)/CarRightMirrorPivot").transform.localPosition);
        // The right camera renders into its own texture, not the one the left mirror's glass
        // already uses.
        Assert.NotSame(MirrorCamera().targetTexture, GameObject.Find("door left(Clone)/mirror").GetComponent<MeshRenderer>().materials[1].mainTexture);
    }

    [Fact]
    public void EnteringTheCarMovesTheCameraToThePivotAndLeavingShowsThePlaceholder()
    {
        Play.NewGame(new Right_Mirror.Right_Mirror());

        PlayerTo("SATSUMA(557kg, 248)/PlayerTrigger");
        Assert.Equal("CarRightMirrorPivot", MirrorCamera().transform.parent.name);
        Assert.Same(MirrorCamera().targetTexture, MirrorGlass().mainTexture);

        PlayerTo(null);
        Assert.Same(GameObject.Find("SATSUMA(557kg, 248)/PlayerTrigger").GetComponent<Right_Mirror.MirrorTransform>().placeholder, MirrorGlass().mainTexture);
    }

    [Fact]
    public void WithMirrorsOffEnteringChangesNothing()
    {
        Play.NewGame(new Right_Mirror.Right_Mirror());
        // The second FSM on Systems/Options holds CarMirrors, and with it off the camera stays
        // under the object named Disable after entering.
        GameObject.Find("Systems/Options").GetComponents<PlayMakerFSM>()[1].FsmVariables.FindFsmBool("CarMirrors").Value = false;

        PlayerTo("SATSUMA(557kg, 248)/PlayerTrigger");
        Assert.Equal("Disable", MirrorCamera().transform.parent.name);
    }
}

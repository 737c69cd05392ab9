/*
 * Checks that the main menu gets a textured "backgrnd" plane with a fixed pose in place of the
 * "Scene" object.
 */
using MSCLoader;
using UnityEngine;
using Xunit;

public class MenuBackgroundTests
{
    [Fact]
    public void MainMenuShowsTheTexturedBackgroundAndHidesTheScene()
    {
        ModLoader.Start(new Mod[] { new MenuBackground.MenuBackground() });

        var plane = GameObject.Find("backgrnd");
        var material = plane.GetComponent<MeshRenderer>().material;
        Assert.Equal("UI/Default", material.shader.name);
        Assert.Equal("backgrnd", material.mainTexture.name);
        // The negative x scale mirrors the plane horizontally.
        Assert.Equal(new Vector3(-0.75f, 1f, 0.41f), plane.transform.localScale);
        Assert.Equal(new Vector3(0f, -0.45f, -5f), plane.transform.localPosition);
        Assert.Equal(new Vector3(90, 0, 0), plane.transform.localEulerAngles);
        Assert.Null(GameObject.Find("Scene"));
    }
}

/*
 * Tests that SeatBeltIndicator places an indicator under the Satsuma's dashboard meters, with a
 * lamp and a Light below it. They also check that the light follows the power and belt objects,
 * with one frame after each change so the mod's update can react.
 */
using MSCLoader;
using UnityEngine;
using Xunit;

public class SeatBeltIndicatorTests
{
    [Fact]
    public void LoadingPutsTheIndicatorLampAndLightOnTheDashboard()
    {
        Play.NewGame(new SeatBeltIndicator.SeatBeltIndicator());

        var indicator = GameObject.Find("indicator(Clone)");
        Assert.Equal("dashboard meters(Clone)", indicator.transform.parent.name);
        Assert.Equal(new Vector3(-0.33f, 0f, 0.058f), indicator.transform.localPosition);
        // The hierarchy is indicator, then indicator_lamp, then light, each a clone.
        Assert.Equal("indicator(Clone)", GameObject.Find("indicator_lamp(Clone)").transform.parent.name);
        Assert.NotNull(GameObject.Find("indicator_lamp(Clone)").transform.Find("light(Clone)").GetComponent<Light>());
    }

    [Fact]
    public void TheLightBurnsWhilePowerIsOnAndTheBeltIsOpen()
    {
        Play.NewGame(new SeatBeltIndicator.SeatBeltIndicator());
        var light = GameObject.Find("indicator_lamp(Clone)").transform.Find("light(Clone)").gameObject;
        var belt = GameObject.Find("SATSUMA(557kg, 248)/Interior/Seatbelts/Fastened_mesh");
        var power = GameObject.Find("SATSUMA(557kg, 248)/Electricity/PowerON");

        // With power on and the belt fastened the light is off, and hiding Fastened_mesh turns it
        // on. Hiding PowerON afterwards turns it off again although the belt is still open.
        ModLoader.Frames(1);
        Assert.False(light.activeSelf);
        belt.SetActive(false);
        ModLoader.Frames(1);
        Assert.True(light.activeSelf);
        power.SetActive(false);
        ModLoader.Frames(1);
        Assert.False(light.activeSelf);
    }
}

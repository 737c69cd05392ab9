/*
 * Checks that loading a new game puts a radio pivot with a speaker into the rally Fittan at a
 * fixed local pose.
 */
using MSCLoader;
using UnityEngine;
using Xunit;

public class FittanRadioTests
{
    [Fact]
    public void LoadingPutsACopyOfTheVansRadioInTheFittan()
    {
        Play.NewGame(new Fittan_Radio.Fittan_Radio());

        var radio = GameObject.Find("TRAFFIC/VehiclesDirtRoad/Rally/FITTAN/RadioPivot");
        Assert.Equal(new Vector3(0.28f, 0.445f, 0.66f), radio.transform.localPosition);
        Assert.Equal(new Vector3(288, 0, 180), radio.transform.localEulerAngles);
        Assert.Equal(Vector3.zero, radio.transform.Find("Speaker").localPosition);
    }
}

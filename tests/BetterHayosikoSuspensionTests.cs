/*
 * Checks that loading BetterHayosikoSuspension, with no frame run, sets the Hayosiko's angular
 * drag to 5, bump 4800 and rebound 8000 on both axles, and mass 260 with grip slip 0 on every
 * wheel.
 */
using MSCLoader;
using UnityEngine;
using Xunit;

public class BetterHayosikoSuspensionTests
{
    [Fact]
    public void LoadingStiffensTheVansSuspensionAndWheels()
    {
        Play.NewGame(new BetterHayosikoSuspension.BetterHayosikoSuspension());

        var van = GameObject.Find("HAYOSIKO(1500kg, 250)");
        Assert.Equal(5f, van.GetComponent<Rigidbody>().angularDrag);
        var axles = van.GetComponent<Axles>();
        foreach (var axle in new[] { axles.frontAxle, axles.rearAxle })
        {
            Assert.Equal((4800f, 8000f), (axle.bumpRate, axle.reboundRate));
            foreach (var wheel in new[] { axle.leftWheel, axle.rightWheel }) Assert.Equal((260f, 0f), (wheel.mass, wheel.gripSlip));
        }
    }
}

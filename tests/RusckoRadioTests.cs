/*
 * Checks that the rusckoradio mod puts a clone of the van's RadioPivot, Speaker child included,
 * into the Ruscko at a fixed local position and rotation.
 */
using MSCLoader;
using UnityEngine;
using Xunit;

public class RusckoRadioTests
{
    [Fact]
    public void LoadingPutsACopyOfTheVansRadioInTheRuscko()
    {
        Play.NewGame(new rusckoradio.rusckoradio());

        var radio = GameObject.Find("RCO_RUSCKO12(270)/RadioPivot(Clone)");
        Assert.Equal(new Vector3(0, 0.4f, 0.5399999f), radio.transform.localPosition);
        Assert.Equal(new Vector3(296.0005f, 0.001043196f, 180.0007f), radio.transform.localEulerAngles);
        Assert.NotNull(radio.transform.Find("Speaker"));
        // The van keeps its own RadioPivot, so the Ruscko gets a copy and the original stays where
        // it was.
        Assert.NotNull(GameObject.Find("HAYOSIKO(1500kg, 250)/RadioPivot"));
    }
}

/*
 * Tests that RusckoTemp adds actions to the Ruscko's Cooling FSM while the LOD object stays
 * inactive. Enter writes EngineTemp and RPM, forces a state and reads back the temperature after
 * that state's actions have run.
 */
using MSCLoader;
using UnityEngine;
using Xunit;

public class RusckoTempTests
{
    static PlayMakerFSM Cooling() => GameObject.Find("RCO_RUSCKO12(270)").transform.Find("LOD/Simulation/Cooling").GetComponent<PlayMakerFSM>();

    static float Enter(string state, float temp, float rpm)
    {
        var fsm = Cooling();
        fsm.FsmVariables.FindFsmFloat("EngineTemp").Value = temp;
        fsm.FsmVariables.FindFsmFloat("RPM").Value = rpm;
        fsm.Fsm.SetState(state);
        return fsm.FsmVariables.FindFsmFloat("EngineTemp").Value;
    }

    [Fact]
    public void TheCoolingFsmGetsTheModsActionsAndTheLodStaysOff()
    {
        Play.NewGame(new RusckoTemp.RusckoTemp());

        Assert.False(GameObject.Find("RCO_RUSCKO12(270)").transform.Find("LOD").gameObject.activeSelf);
        // At 900 rpm, Thermostat takes 85 to 84.65 and 78 to 77.9 but leaves 70 unchanged. Reset
        // takes 90 to 89.75 at 0 rpm and leaves it at 90 at 800 rpm.
        Assert.Equal(84.65f, Enter("Thermostat", 85, 900), 4);
        Assert.Equal(77.9f, Enter("Thermostat", 78, 900), 4);
        Assert.Equal(70f, Enter("Thermostat", 70, 900), 4);
        Assert.Equal(89.75f, Enter("Reset", 90, 0), 4);
        Assert.Equal(90f, Enter("Reset", 90, 800), 4);
    }
}

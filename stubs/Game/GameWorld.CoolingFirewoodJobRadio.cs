// Stand-in for the game's world: what 018, 020, 021 and 023 look up (the Ruscko's cooling, the firewood job, the van's radio).
using HutongGames.PlayMaker;
using UnityEngine;

internal static partial class GameWorld
{
    static void Game018Ruscko()
    {
        Fsm(Obj("RCO_RUSCKO12(270)/LOD/Simulation/Cooling"), "Cooling", Vars(F("EngineTemp", 20), F("RPM", 0)),
            State("Idle", Actions(1)), State("Thermostat", Actions(4)), State("Reset", Actions(6)));
        Obj("RCO_RUSCKO12(270)/LOD").Inactive();
    }

    static void Game020Firewood()
    {
        Fsm(Obj("JOBS/HouseWood1"), "Job", Vars(F("CoolDownTime", 28800), F("WaitTime", 30000)));
    }

    static void Game021Radio()
    {
        Obj("HAYOSIKO(1500kg, 250)/RadioPivot/Speaker", typeof(AudioSource)).At(0.1f, 0, 0.05f);
        Obj("HAYOSIKO(1500kg, 250)/RadioPivot", typeof(MeshRenderer)).At(0, 0.9f, 1.6f);
    }
}

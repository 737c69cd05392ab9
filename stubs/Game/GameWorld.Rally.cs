// Stand-in for the game's world: what 022 looks up (the rally timing FSMs of both days, the countdown indicator).
using HutongGames.PlayMaker;
using UnityEngine;

internal static partial class GameWorld
{
    static void Game022Rally()
    {
        foreach (var day in new[] { "Saturday", "Sunday" })
        {
            var timing = Obj("RALLY/" + day + "/Timing" + day);
            Fsm(timing, "Timer", Vars(S("TimeString", ""), F("Penalty", 0)));
            Fsm(timing, "Sectors", Vars(S("SectorTime01", ""), S("SectorTime02", ""), S("SectorTime03", ""), S("SectorTime04", "")));
        }
        Obj("GUI/Indicators/RallyCountdown", typeof(TextMesh)).At(0, 3, 0);
    }
}

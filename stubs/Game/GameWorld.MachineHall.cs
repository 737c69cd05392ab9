// Stand-in for the game's world: what 019 looks up (the flatbed's log trigger, the machine hall and its stump, logs, firewood, fuses).
using HutongGames.PlayMaker;
using MSCLoader;
using UnityEngine;

internal static partial class GameWorld
{
    static void Game019Firewood()
    {
        string hall = ModLoader.CurrentGame == Game.MySummerCar ? "YARD/MachineHall" : "YARD/Others/MachineHall";
        Obj(hall + "/Logging", typeof(MeshRenderer)).At(3, 0, 2);
        Obj(hall).At(-15, 0, 30);
        Fsm(Obj("FLATBED/Bed/LogTrigger", typeof(BoxCollider)), "Logic", Vars(F("Logs", 400), F("Price", 300)));
        Obj("FLATBED").At(-5, 0, 38);
        // Three logs by the stump, one 7.35 m away on the diagonal.
        foreach (var (x, z) in new[] { (-12f, 33f), (-11.5f, 33f), (-11f, 33f), (-6.8f, 37.2f) })
        {
            var log = new GameObject("firewood(Clone)").At(x, 0.2f, z);
            log.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.5f);
            log.AddComponent<Rigidbody>();
        }
        for (int i = 0; i < 2; i++)
            new GameObject("fuse(itemx)").At(-14 + i * 0.3f, 0.1f, 26).AddComponent<BoxCollider>().size = new Vector3(0.05f, 0.02f, 0.02f);
        Obj("LogSpawner/log/log(Clone)", typeof(Rigidbody)).At(0, 0.5f, 0);
        Obj("LogSpawner/log", typeof(Rigidbody));
        Obj("LogSpawner").At(20, 0, 40).Inactive();
        Global(F("HouseElectricityKWH", 12));
    }
}

// Stand-in for the game's world: what 019 looks up (the flatbed's log trigger, the machine hall and its stump, logs, firewood).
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
        for (int i = 0; i < 3; i++)
        {
            var log = new GameObject("firewood(Clone)").At(-12 + i * 0.5f, 0.2f, 33);
            log.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.5f);
            log.AddComponent<Rigidbody>();
        }
        Obj("LogSpawner/log/log(Clone)", typeof(Rigidbody)).At(0, 0.5f, 0);
        Obj("LogSpawner/log", typeof(Rigidbody));
        Obj("LogSpawner").At(20, 0, 40).Inactive();
        Global(F("HouseElectricityKWH", 12));
    }
}

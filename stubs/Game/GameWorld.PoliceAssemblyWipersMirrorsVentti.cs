// Stand-in for the game's world: what 001 to 005 look up (police triggers, car part assembly, wipers, mirrors, the Ventti table).
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

internal static partial class GameWorld
{
    static void Game001Cops()
    {
        Fsm(Obj("TRAFFIC/VehiclesDirtRoad/Rally/FITTAN/CrashEvent"), "CrashEvent", Vars(), State("Wait", Actions(1)), State("Crime", Actions(3)));
        for (int i = 0; i < 3; i++)
            Fsm(Obj("HUMANS/Human" + i + "/HitCollider").At(i * 10, 0, 50), "Hit", Vars(I("Punches", 0)),
                State("State 1", Actions(1)), State("State 3", i == 2 ? Actions(2) : new FsmStateAction[] { new AddToFsmInt(), new GameAction() }));
        Obj("HUMANS/Human1").Inactive();
        for (int i = 0; i < 2; i++)
            Fsm(Obj("HUMANS/Human" + i + "/HumanTriggerCrime"), "CarHit", Vars(F("SpeedTolerance", 5)), State("Hit", Actions(1)));
    }

    static void Game002Assembly()
    {
        var part = Obj("alternator(Clone)", typeof(BoxCollider), typeof(Rigidbody)).At(2, 0, 8);
        part.tag = "PART";
        Obj("fan belt(Clone)", typeof(BoxCollider), typeof(Rigidbody)).At(2, 0, 9).tag = "PART";
        var trigger = Obj("SATSUMA(557kg, 248)/Engine/trigger_alternator").At(0.2f, 0.5f, 1.2f);
        var box = trigger.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(0.2f, 0.3f, 0.2f);
        Fsm(trigger, "Assembly", Vars(G("Part", null)), State("Wait"),
            State("Find correct part", new GetChild { childName = "alternator(Clone)" }, new GameObjectIsNull()));
    }

    static void Game003Wipers()
    {
        var dashboard = Obj("SATSUMA(557kg, 248)/Dashboard/dashboard(Clone)");
        Fsm(Obj("Database/DatabaseMechanics/DashboardMeters"), "Data", Vars(G("ThisPart", dashboard)));
        Wipers(Obj("SATSUMA(557kg, 248)/Dashboard/dashboard(Clone)/Knobs/ButtonsDash/ButtonWipers"), "Move 3");
        Wipers(Obj("HAYOSIKO(1500kg, 250)/LOD/Dashboard/Knobs/ButtonWipers"), "Move");
        Wipers(Obj("FERNDALE(1630kg)/LOD/Dashboard/Knobs/ButtonWipers"), "Move 3");
        foreach (var path in new[] { "SATSUMA(557kg, 248)/RainScript", "HAYOSIKO(1500kg, 250)/LOD/RainScript", "FERNDALE(1630kg)/LOD/RainScript" })
            Obj(path, typeof(windshield));
    }

    // The button's first FSM is its use, the second moves the wipers: the move states hold the sound at 0, rotations at 5 and 8.
    static void Wipers(GameObject button, string move3)
    {
        Fsm(button, "Use", Vars(B("On", false)), State("Wait", Actions(1)));
        FsmStateAction[] Move() { var a = Actions(9); a[0] = new MasterAudioPlaySound(); a[5] = new SetRotation(); a[8] = new SetRotation(); return a; }
        Fsm(button, "Function", Vars(F("Speed", 1)), State("Off", Actions(1)), State(move3, Move()), State("Move 2", Move()));
    }

    static void Game004Mirrors()
    {
        var left = Obj("door left(Clone)/mirror", typeof(MeshRenderer)).At(0.05f, 0.3f, 0.4f);
        left.GetComponent<MeshRenderer>().materials = new[] { new Material(Shader.Find("Standard")), new Material(Shader.Find("Standard")) };
        Obj("door left(Clone)").At(4.2f, 0.6f, 10.5f);
        Obj("door right(Clone)").At(5.8f, 0.6f, 10.5f);
        var cam = Obj("Systems/Mirrors/Disable/RightSideMirrorCam", typeof(Camera));
        cam.GetComponent<Camera>().targetTexture = new RenderTexture { name = "RightMirrorTexture" };
        Obj("Systems/Mirrors/Disable").Inactive();
        var trigger = Obj("SATSUMA(557kg, 248)/PlayerTrigger", typeof(BoxCollider));
        trigger.GetComponent<BoxCollider>().isTrigger = true;
        trigger.GetComponent<BoxCollider>().size = new Vector3(2, 1.5f, 3);
        Fsm(Obj("Systems/Options"), "Menu", Vars(B("Open", false)));
        Fsm(Obj("Systems/Options"), "Graphics", Vars(B("CarMirrors", true)));
    }

    static void Game005Ventti()
    {
        Fsm(Obj("CABIN/Cabin/Ventti/Table/GAME/Gamestuff/Bet"), "Bet", Vars(F("BetMax", 200), F("BigBetLimit", 100)));
        Obj("CABIN").At(-168, -3, 1020);
    }
}

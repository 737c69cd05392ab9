// Stand-in for the game's world: the player, the cars and the globals that several mods share.
using HutongGames.PlayMaker;
using UnityEngine;

internal static partial class GameWorld
{
    const string Hand = "PLAYER/Pivot/AnimPivot/Camera/FPSCamera/1Hand_Assemble";

    static void Game000Base()
    {
        var player = Obj("PLAYER", typeof(BoxCollider)).At(-10, 0, 5);
        var camera = Obj("PLAYER/Pivot/AnimPivot/Camera/FPSCamera", typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0, 1.7f, 0);
        var itemPivot = Obj(Hand + "/ItemPivot").At(0, 0, 0.5f);
        Fsm(Obj(Hand + "/Hand"), "PickUp", Vars(G("RaycastHitObject", null)));
        Obj("SATSUMA(557kg, 248)", typeof(Rigidbody)).At(5, 0, 10);
        Obj("HAYOSIKO(1500kg, 250)", typeof(Rigidbody)).At(-20, 0, 12);
        Obj("FERNDALE(1630kg)", typeof(Rigidbody)).At(30, 0, -20);
        Obj("RCO_RUSCKO12(270)", typeof(Rigidbody)).At(40, 0, -25);
        Obj("TRAFFIC/VehiclesDirtRoad/Rally/FITTAN").At(500, 0, 300);
        Global(G("ItemPivot", itemPivot), G("SavePlayer", player), S("GUIinteraction", ""), B("GUIuse", false),
            B("GUIassemble", false), B("GUIdisassemble", false), S("PickedPart", ""), B("PlayerInMenu", false),
            F("PlayerMoney", 1000));
    }
}

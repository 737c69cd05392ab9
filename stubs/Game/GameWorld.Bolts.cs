// Stand-in for the game's world: what 010 looks up (bolted parts near the player and farther away, the wrench).
using HutongGames.PlayMaker;
using UnityEngine;

internal static partial class GameWorld
{
    static void Game010Bolts()
    {
        // Part, position, bolt size / 10, tightness of each bolt (8 is tight).
        Part("crankshaft pulley(Clone)", new Vector3(-9.5f, 1.2f, 6), 1.0f, 0, 3, 8);
        Part("oilpan(Clone)", new Vector3(-8.5f, 1f, 6.5f), 0.8f, 2, 2);
        Part("starter(Clone)", new Vector3(-9, 1f, 4), 1.3f, 8, 8);
        Part("gearbox(Clone)", new Vector3(-10, 1.65f, 7.5f), 1.2f, 0);
        Part("fuel pump(Clone)", new Vector3(-11.5f, 1.65f, 7.4f), 0.7f, 0);
        Part("headers(Clone)", new Vector3(-10, 1.65f, 9), 0.9f, 0);
        Part("block(Clone)", new Vector3(-7, 1.65f, 8.6f), 1.1f, 0);
        Part("water pump(Clone)", new Vector3(-30, 1f, 5), 1.0f, 0, 0);
        var wrench = Obj("PLAYER/Pivot/AnimPivot/Camera/FPSCamera/2Spanner/Raycast");
        Fsm(wrench, "Check", Vars(F("BoltSize", 0), F("Distance", 0.6f)), State("State 1", Actions(2)), State("State 2", Actions(2)), State("Wait", Actions(1)));
        Global(F("ToolWrenchSize", 1.0f));
    }

    static void Part(string name, Vector3 position, float boltSize, params float[] tightness)
    {
        Obj(name, typeof(MeshRenderer)).At(position.x, position.y, position.z);
        for (int i = 0; i < tightness.Length; i++)
        {
            var bolt = Obj(name + "/bolt" + i, typeof(MeshFilter)).At(i * 0.1f, 0.05f, 0);
            bolt.GetComponent<MeshFilter>().sharedMesh = new Mesh { name = "bolt" };
            Fsm(bolt, "Screw", Vars(F("Tightness", tightness[i]), F("BoltSize", boltSize)), State("Wait", Actions(1)));
        }
    }
}

// Stand-in for the game's world: what 012 to 016 look up (tires, seat belt and power, the HUD lines, the rear seat).
using HutongGames.PlayMaker;
using UnityEngine;

internal static partial class GameWorld
{
    static void Game012Tires()
    {
        string[] corners = { "FL", "FR", "SPARE", "" };
        for (int i = 0; i < corners.Length; i++) Tire(Obj("tire" + i + "(Clone)").At(-14 + i, 0.3f, 15), corners[i]);
        Tire(Obj("Spawner/Tires/tire(Clone)"), "").Inactive();
        GameObject Tire(GameObject tire, string corner)
        {
            tire.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.2f);
            tire.AddComponent<Rigidbody>();
            Fsm(tire, "Data", Vars(S("UniqueTagTireHealth", tire.name + "Health"), S("Corner", corner), F("TireHealth", 100)));
            return tire;
        }
    }

    static void Game013Belt()
    {
        Obj("SATSUMA(557kg, 248)/Interior/Seatbelts/Fastened_mesh", typeof(MeshRenderer));
        Obj("SATSUMA(557kg, 248)/Electricity/PowerON");
        Obj("SATSUMA(557kg, 248)/Dashboard/dashboard meters(Clone)", typeof(MeshRenderer)).At(-0.3f, 0.6f, 0.5f);
    }

    static void Game014Hud()
    {
        var material = new Material(Shader.Find("GUI/Text Shader")) { color = new Color(0.85f, 0.85f, 0) };
        string[] lines = { "Money", "Stress", "Hunger", "Jailtime", "Day" };
        float[] heights = { 6.8f, 5.6f, 5.2f, 6.4f, 4.8f };
        for (int i = 0; i < lines.Length; i++)
        {
            var label = Obj("GUI/HUD/" + lines[i] + "/HUDLabel", typeof(TextMesh));
            label.GetComponent<TextMesh>().text = lines[i].ToUpper();
            label.GetComponent<MeshRenderer>().sharedMaterial = material;
            Obj("GUI/HUD/" + lines[i] + "/HUDLabel/HUDLabelShadow", typeof(TextMesh)).GetComponent<TextMesh>().text = lines[i].ToUpper();
            var value = Obj("GUI/HUD/" + lines[i] + "/HUDValue", typeof(TextMesh)).At(2, 0, 0);
            Fsm(value, "Logic", Vars(S("Text", lines[i] == "Day" ? "MONDAY" : "0")));
            Obj("GUI/HUD/" + lines[i]).At(-11.5f, heights[i], 0);
        }
        Obj("GUI/HUD/Jailtime").Inactive();
        Global(F("PlayerDrunkAdjusted", 0));
    }

    static void Game016Seat()
    {
        var seat = Obj("SATSUMA(557kg, 248)/Interior/seat rear(Clone)", typeof(MeshCollider), typeof(MeshCollider), typeof(Rigidbody), typeof(MeshRenderer));
        Fsm(seat, "Data", Vars(S("ID", "seat_rear")));
        Fsm(seat, "Use", Vars(B("Installed", true)));
        seat.AddComponent<PlayMakerArrayListProxy>();
        foreach (var child in new[] { "mesh", "trigger_bolts", "bolts", "trigger_pillow", "pillow" }) Obj("SATSUMA(557kg, 248)/Interior/seat rear(Clone)/" + child);
        Obj("FERNDALE(1630kg)/LOD");
    }
}

// Stand-in for the game's world: what 017 looks up (car and engine parts, items, the item spawner, keys, fuel tanks, the cabin, saving).
using HutongGames.PlayMaker;
using MSCLoader;
using UnityEngine;

internal static partial class GameWorld
{
    // The spawner's FSMs in component order: the item each creates, and the prefix of the IDs it gives.
    static readonly (string name, string id)[] spawnedItems =
    {
        ("beer case(itemx)", "beercase"), ("sausages(itemx)", "sausagesx"), ("macaron box(itemx)", "macaronboxx"), ("pizza(itemx)", "pizza"),
        ("potato chips(itemx)", "potatochips"), ("sugar(itemx)", "sugar"), ("yeast(itemx)", "yeast"), ("juice(itemx)", "juiceconcentrate"),
        ("milk(itemx)", "milkx"), ("mosquito spray(itemx)", "mosquitospray"), ("alternator belt(Clone)", "alternatorbelt"), ("brake fluid(itemx)", "brakefluid"),
        ("STORE/SpawnItemStore/battery(Clone)", "battery"), ("fire extinguisher(itemx)", "fireextinguisher"), ("empty bottle(itemx)", "emptybottle"), ("grease can(itemx)", "greasecan"),
        ("motor oil(itemx)", "motoroil"), ("grill charcoal(itemx)", "grillcharcoal"), ("spark plug box(Clone)", "sparkplugbox"), ("oil filter(Clone)", "oilfilter"),
        ("two stroke fuel(itemx)", "twostroke"), ("ground coffee(itemx)", "groundcoffee"), ("fuse package(Clone)", "fusepackage"), ("STORE/SpawnItemStore/coolant(itemx)", "coolant"),
        ("car light bulb box(Clone)", "light bulb box"), ("booze(itemx)", "booze"), ("cigarettes(itemx)", "cigarettes"), ("kilju(itemx)", "kilju"),
        ("r20 battery box(Clone)", "r20 battery box"),
    };

    static readonly string[] itemsChildren =
    {
        "bucket(itemx)", "bucket lid(itemx)", "camera(itemx)", "coffee pan(itemx)", "coffee cup(itemx)", "lantern(itemx)", "fish trap(itemx)",
        "garbage barrel(itemx)", "parts magazine(itemx)", "spanner set(itemx)", "gasoline(itemx)", "radio(itemx)", "flashlight(itemx)", "notepad(itemx)",
        "helmet(itemx)", "car jack(itemx)", "ratchet set(itemx)", "diesel(itemx)", "wiring mess(itemx)", "toolbox(itemx)", "sledgehammer(itemx)",
        "shovel(itemx)", "water bucket(itemx)", "fishing rod(itemx)", "axe(itemx)", "empty can(itemx)", "chainsaw(itemx)", "jerry can(itemx)",
    };

    static void Game017Start()
    {
        for (int i = 0; i < 75; i++)
        {
            var part = Obj("CARPARTS/PartsCar/part" + i + "(Clone)", typeof(Rigidbody)).At(i * 0.5f, 0, -40);
            if (i < 70) continue;
            Fsm(part, "Use", Vars(S("ID", "wheelrim" + (i - 69))));
            Fsm(part, "Data", Vars(F("TireHealth", 45)));
        }
        for (int i = 0; i < 39; i++) Obj("CARPARTS/PartsMotor/motorpart" + i + "(Clone)", typeof(Rigidbody)).At(i * 0.5f, 0, -45);
        for (int i = 0; i < itemsChildren.Length; i++) Obj("ITEMS/" + itemsChildren[i], typeof(Rigidbody)).At(-5 + i * 0.3f, 0.2f, -2);
        Fsm(Obj("ITEMS/gasoline(itemx)/FluidTrigger"), "Fluid", Vars(F("Fluid", 0), F("Mass", 1)));
        foreach (var item in new[] { "fur dices(Clone)", "xmas lights(Clone)" }) Obj(item, typeof(Rigidbody)).At(3, 0.2f, -6);

        var spawner = Obj("Spawner/CreateItems");
        var counts = new int[spawnedItems.Length];
        for (int i = 0; i < spawnedItems.Length; i++)
        {
            var fsm = Fsm(spawner, "Spawn", Vars(), State("Wait"), State("Spawn", new SpawnItem { item = spawnedItems[i].name, id = spawnedItems[i].id }));
            fsm.Fsm.GlobalTransitions = new[] { new FsmTransition { EventName = "SPAWNITEM", ToState = "Spawn" } };
        }
        Obj("STORE/SpawnItemStore").At(1, 0, 50);

        Fsm(Obj("SATSUMA(557kg, 248)/CarSimulation/MechanicalWear"), "Data", Vars(F("WearAlternator", 40), F("WearAlternatorBelt", 30), F("WearClutch", 55),
            F("WearCrankshaft", 60), F("WearFuelpump", 70), F("WearGearbox", 65), F("WearHeadgasket", 50), F("WearPiston1", 45), F("WearPiston2", 45),
            F("WearPiston3", 45), F("WearPiston4", 45), F("WearRockershaft", 80), F("WearStarter", 90), F("WearWaterpump", 35)));
        Fsm(Obj("YARD/UNCLE"), "Logic", Vars(I("UncleStage", 1)));
        Fsm(Obj("RCO_RUSCKO12(270)/WaspHive"), "Hive", Vars(B("WaspHive", false)));
        Fsm(Obj("MAP/Buildings/DINGONBIISI/WaspHive"), "Hive", Vars(B("WaspHive", false)));
        Fsm(Obj("CABIN/Cabin/Ventti/Table/GameManager"), "Logic", Vars(I("BetStage", 0)));
        Obj("CABIN/SHITHOUSE/SavePivot/SAVEGAME", typeof(BoxCollider));
        Obj("YARD/Building/BEDROOM1/LOD_bedroom1/Sleep", typeof(BoxCollider)).At(-10, 0.5f, 10);
        Obj("YARD/Building/Garage/BatteryCharger/TriggerCharger", typeof(BoxCollider));
        Obj("YARD/Building/Garage/BatteryCharger", typeof(MeshRenderer)).At(-18, 0.5f, 6);

        Fsm(Obj("FERNDALE(1630kg)/FuelTank"), "Data", Vars(F("FuelLevel", 5), S("Check", "5")));
        Fsm(Obj("FERNDALE(1630kg)/FuelTank"), "Use", Vars(B("Open", false)));
        Fsm(Obj("BOAT/GFX/Motor/Pivot/FuelTank"), "Data", Vars(F("FuelLevel", 0), S("Check", "0")));
        Fsm(Obj("KEKMET(350-400psi)/FuelTank"), "Data", Vars(F("FuelLevel", 10), S("Check", "10")));
        Obj("KEKMET(350-400psi)", typeof(Rigidbody)).At(-20, 0, 25);

        var save = Fsm(Obj("Systems/SaveGame"), "Save", Vars(), State("Wait"), State("Save", new SaveGame()));
        save.Fsm.GlobalTransitions = new[] { new FsmTransition { EventName = "SAVEGAME", ToState = "Save" } };
        Global(I("PlayerKeyRuscko", 0), I("PlayerKeyHayosiko", 0), I("PlayerKeyGifu", 0));
    }

    // The spawner's action: one more of its item, with the next ID.
    internal class SpawnItem : FsmStateAction
    {
        public string item, id;
        int count;

        public override void OnEnter()
        {
            count++;
            int slash = item.LastIndexOf('/');
            var go = slash < 0 ? new GameObject(item) : Child(Obj(item.Substring(0, slash)), item.Substring(slash + 1));
            go.transform.position = new Vector3(-1.5f + count * 0.1f, 0.3f, 50);
            go.AddComponent<Rigidbody>();
            Fsm(go, "Use", Vars(S("ID", id + count), F("Condition", 50)));
            Finish();
        }
    }

    // The game saves: the loader's save stage runs.
    internal class SaveGame : FsmStateAction
    {
        public override void OnEnter()
        {
            ModLoader.Save();
            Finish();
        }
    }
}

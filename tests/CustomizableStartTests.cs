/*
 * Tests for a mod that sets up the start of a new game from a chosen scenario: list index 0 starts
 * at the house and 1 at the Ventti cabin. Start writes the scenario and the money text into the
 * settings before a new game or continue, so the mod reads them on load. Globals, Vars and At read
 * PlayMaker globals, an object's FSM variables by FSM index, and world positions. Item picks one
 * of several same-named items by the "ID" string variable of its FSM.
 */
using System.Linq;
using HutongGames.PlayMaker;
using MSCLoader;
using UnityEngine;
using Xunit;

public class CustomizableStartTests
{
    static FsmVariables Globals => PlayMakerGlobals.Instance.Variables;
    static FsmVariables Vars(string path, int index = 0) => GameObject.Find(path).GetComponents<PlayMakerFSM>()[index].FsmVariables;
    static Vector3 At(string path) => GameObject.Find(path).transform.position;
    /// <summary>
    /// First throws when no object has both the name and the ID, so a missing spawn fails the test
    /// there.
    /// </summary>
    static GameObject Item(string name, string id) => Object.FindObjectsOfType<GameObject>().First(g => g.name == name && g.GetComponent<PlayMakerFSM>()?.FsmVariables.FindFsmString("ID")?.Value == id);

    static CustomizableStart.CustomizableStart Start(int scenario, bool newGame = true, string money = "5000")
    {
        var mod = new CustomizableStart.CustomizableStart();
        ModLoader.Start(new Mod[] { mod });
        ModLoader.ChangeSetting(mod, "myList", scenario);
        ModLoader.ChangeSetting(mod, "StartMoney", money);
        if (newGame) ModLoader.NewGame(); else ModLoader.Continue();
        return mod;
    }

    [Fact]
    public void SettingsPageOffersScenarioItemsKeysMoneyAndTeleportButtons()
    {
        var mod = new CustomizableStart.CustomizableStart();
        ModLoader.Start(new Mod[] { mod });

        // Entries without an ID, such as texts and headers, are dropped first, because
        // ToDictionary throws on a null key.
        var page = ModLoader.Page(mod).Where(s => s.ID != null).ToDictionary(s => s.ID);
        Assert.Equal(0, page["myList"].Value);
        // By default every option is on except the Ruscko key.
        Assert.Equal(new object[] { true, true, true, true, true, false, true, true },
            new[] { "allCarItems", "allFoodItems", "allMixItems", "allCotItems", "gifuKey", "rusckoKey", "fullHealth", "beehives" }.Select(id => page[id].Value));
        Assert.Equal("5000", page["StartMoney"].Value);
        Assert.Equal(SettingsKind.Button, page["to_Home"].Kind);
        Assert.Equal(SettingsKind.Button, page["to_Ventti"].Kind);
    }

    [Fact]
    public void HouseStartSpawnsAndPlacesItemsRepairsGivesKeysAndAsksToSaveOnce()
    {
        Start(0);

        // The money text "5000" is parsed and written to PlayerMoney, replacing the 1000 that a
        // continued game still shows.
        Assert.Equal(5000f, Globals.FindFsmFloat("PlayerMoney").Value);
        var sausage = Item("sausages(itemx)", "sausagesx1");
        Assert.Equal(new Vector3(-12.012f, 1.124f, 8.32f), sausage.transform.position);
        // Placed items are made kinematic so they keep the exact positions checked here.
        Assert.True(sausage.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(new Vector3(-13.064f, 1.042f, 5.47f), Item("potato chips(itemx)", "potatochips1").transform.position);
        Assert.Equal(new Vector3(-15.39f, 1.12f, -2.52f), Item("brake fluid(itemx)", "brakefluid1").transform.position);
        Assert.Equal(new Vector3(-13.95f, 0.40f, 3.920f), Item("sugar(itemx)", "sugar1").transform.position);
        Assert.Equal(new Vector3(-19, -0.5f, 9), GameObject.Find("CARPARTS/PartsCar").transform.GetChild(70).position);
        Assert.Equal(100f, Vars("SATSUMA(557kg, 248)/CarSimulation/MechanicalWear").FindFsmFloat("WearClutch").Value);
        Assert.Equal(100f, GameObject.Find("CARPARTS/PartsCar").transform.GetChild(73).GetComponents<PlayMakerFSM>()[1].FsmVariables.FindFsmFloat("TireHealth").Value);
        // The keys follow the defaults: Hayosiko and Gifu get 1, Ruscko stays 0 because its box is
        // off, and the uncle stage is set to 5.
        Assert.Equal((1, 1, 0, 5), (Globals.GetFsmInt("PlayerKeyHayosiko").Value, Globals.GetFsmInt("PlayerKeyGifu").Value, Globals.GetFsmInt("PlayerKeyRuscko").Value, Vars("YARD/UNCLE").GetFsmInt("UncleStage").Value));
        Assert.True(Vars("RCO_RUSCKO12(270)/WaspHive").FindFsmBool("WaspHive").Value && Vars("MAP/Buildings/DINGONBIISI/WaspHive").FindFsmBool("WaspHive").Value);
        // The Ferndale tank gets both the float level and its matching "Check" string set to 46.
        Assert.Equal((46f, "46"), (Vars("FERNDALE(1630kg)/FuelTank").FindFsmFloat("FuelLevel").Value, Vars("FERNDALE(1630kg)/FuelTank").FindFsmString("Check").Value));
        Assert.Equal(43f, Vars("KEKMET(350-400psi)/FuelTank").FindFsmFloat("FuelLevel").Value);
        Assert.Equal(new Vector3(1553, 4.768887f, 723), At("FERNDALE(1630kg)"));

        // After setup the player is put in a menu with a save prompt. Answering yes sends the
        // SaveGame FSM to its "Save" state and returns to the main menu.
        Assert.True(Globals.FindFsmBool("PlayerInMenu").Value);
        Assert.Contains("Save now?", ModUI.OpenMessage);
        var save = GameObject.Find("Systems/SaveGame").GetComponent<PlayMakerFSM>();
        ModUI.Answer(true);
        Assert.Equal("Save", save.Fsm.ActiveStateName);
        Assert.Equal("MainMenu", Application.loadedLevelName);

        // The following continue shows money at 1000, no spawned sausage and no new prompt, so the
        // prompt is asked only once.
        ModLoader.Continue();
        Assert.Equal(1000f, Globals.FindFsmFloat("PlayerMoney").Value);
        Assert.Null(GameObject.Find("sausages(itemx)"));
        Assert.Null(ModUI.OpenMessage);
    }

    [Fact]
    public void VenttiStartPutsThePlayerCarPartsAndHouseItemsAtTheCabin()
    {
        Start(1);

        Assert.Equal(new Vector3(-167.9173f, -3.69673f, 1021.158f), At("PLAYER"));
        Assert.True(GameObject.Find("CABIN/SHITHOUSE/SavePivot/SAVEGAME").activeSelf);
        Assert.Equal(new Vector3(-186.5319f, -3.706699f, 1026.654f), At("RCO_RUSCKO12(270)"));
        Assert.Equal(new Vector3(-171.7889f, -3.32055f, 1039.385f), GameObject.Find("CARPARTS/PartsCar").transform.GetChild(74).position);
        Assert.Equal(new Vector3(-162.5792f, -3.625158f, 1019.449f), At("ITEMS/garbage barrel(itemx)"));
        Assert.Equal(new Vector3(-166.55f, -3.537902f, 1022f), At("SleepVentti"));
        Assert.Equal(new Vector3(-167.9491f, -3.910000f, 1022.115f), At("VenttiCharger"));
        Assert.Equal(new Vector3(-166.65f, -3.237f, 1019.634f), At("ITEMS/parts magazine(itemx)"));
        Assert.Equal(new Vector3(-163.59f, -3.117949f, 1022.32f), Item("potato chips(itemx)", "potatochips1").transform.position);
        Assert.Equal(2, Vars("CABIN/Cabin/Ventti/Table/GameManager").GetFsmInt("BetStage").Value);
        Assert.Equal(1, Globals.GetFsmInt("PlayerKeyRuscko").Value);

        Assert.True(Globals.FindFsmBool("PlayerInMenu").Value);
        // Answering no only closes the prompt and leaves the player in the game level.
        ModUI.Answer(false);
        Assert.False(Globals.FindFsmBool("PlayerInMenu").Value);
        Assert.Equal("GAME", Application.loadedLevelName);
    }

    [Fact]
    public void TheTeleportButtonsMoveThePartsMagazine()
    {
        var mod = Start(0);

        // Each teleport button moves the parts magazine at once, without loading a game.
        ModLoader.PressButton(mod, "to_Ventti");
        Assert.Equal(new Vector3(-166.65f, -3.237f, 1019.634f), At("ITEMS/parts magazine(itemx)"));
        ModLoader.PressButton(mod, "to_Home");
        Assert.Equal(new Vector3(-14.7511f, 0.4261f, 0.1069012f), At("ITEMS/parts magazine(itemx)"));
    }

    [Fact]
    public void ContinuingChangesNothingButTheVenttiStartsPerLoadSteps()
    {
        Start(0, newGame: false);
        Assert.Equal(1000f, Globals.FindFsmFloat("PlayerMoney").Value);
        Assert.Null(GameObject.Find("sausages(itemx)"));
        Assert.Null(ModUI.OpenMessage);

        // On a continue the Ventti scenario leaves the player where they were, at (-10, 0, 5). It
        // still creates the charger, moves the magazine and sets the bet stage, so those steps run
        // on every load.
        Start(1, newGame: false);
        Assert.Equal(new Vector3(-10, 0, 5), At("PLAYER"));
        Assert.NotNull(GameObject.Find("VenttiCharger"));
        Assert.Equal(new Vector3(-166.65f, -3.237f, 1019.634f), At("ITEMS/parts magazine(itemx)"));
        Assert.Equal(2, Vars("CABIN/Cabin/Ventti/Table/GameManager").GetFsmInt("BetStage").Value);
    }

    [Fact]
    public void AMoneyTextThatIsNoNumberLeavesTheMoneyAsItWas()
    {
        // A money text that isn't a number is skipped, and PlayerMoney keeps its 1000.
        Start(0, money: "lots");

        Assert.Equal(1000f, Globals.FindFsmFloat("PlayerMoney").Value);
    }
}

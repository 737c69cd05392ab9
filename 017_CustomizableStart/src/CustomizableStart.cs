/*
 * Sets up a new save's start from the mod's settings, with the work split across MSCLoader's load
 * stages. Mod_Settings builds the options, and Mod_OnNewGame raises the newGame flag that gates
 * almost every change. Mod_PreLoad writes PlayMaker variables for keys, car wear and the Ventti
 * start. Mod_OnLoad moves the player, sets money, asks the spawner FSMs to create items, and sets
 * fuel and vehicle positions. Mod_PostLoad then finds those objects by name, freezes them and
 * places them, and offers a yes/no dialog that can broadcast SAVEGAME and return to the main menu.
 */
using MSCLoader;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;
namespace CustomizableStart
{
    public class CustomizableStart : Mod
    {
        /// <summary>
        /// One VenttiClass instance serves both the teleport buttons and the Ventti start steps in
        /// the load hooks.
        /// </summary>
        VenttiClass ventti = new VenttiClass();
        public override string ID => "CustomizableStart"; //Your mod ID (unique)
        public override string Name => "CustomizableStart"; //You mod name
        public override string Author => "dranovik"; //Your Username
        public override string Version => "1.0"; //Version
        public override string Description => ""; //Short description of your mod

        /// <summary>
        /// Registers five handlers that MSCLoader calls at separate stages, so the work below is
        /// split by when objects exist rather than by option.
        /// </summary>
        public override void ModSetup()
        {
            SetupFunction(Setup.OnLoad, Mod_OnLoad); //Same as Start, Called when the mod is turned on when loading save.
            SetupFunction(Setup.ModSettings, Mod_Settings);
            SetupFunction(Setup.OnNewGame, Mod_OnNewGame);
            SetupFunction(Setup.PreLoad, Mod_PreLoad);
            SetupFunction(Setup.PostLoad, Mod_PostLoad);

        }
        /// <summary>
        /// These fields are created in Mod_Settings and read in every load hook, so they must exist
        /// before any load stage runs; GetValue returns the current stored choice.
        /// </summary>
        public SettingsTextBox startMoney;
        public SettingsCheckBox allCarItems;
        public SettingsCheckBox allMixItems;
        public SettingsCheckBox setfullHealth;
        public SettingsCheckBox allCotItems;
        public SettingsCheckBox allFoodItems;
        public SettingsCheckBox gifuKey;
        public SettingsCheckBox rusckoKey;
        public SettingsCheckBox beehives;
        /// <summary>
        /// Index 0 is House and 1 is Ventti, following the order of the list passed in
        /// Mod_Settings; every scenario test below compares against these two numbers.
        /// </summary>
        public SettingsDropDownList scenario;


        /// <summary>
        /// Receives the parsed start money; it is only written through float.TryParse in
        /// Mod_OnLoad.
        /// </summary>
        private float money;
        /// <summary>
        /// Starts false and is set only by Mod_OnNewGame, so when an existing save loads, every
        /// newGame branch is skipped.
        /// </summary>
        public bool newGame = false;
        /// <summary>
        /// Runs only when the player answers yes. It first broadcasts SAVEGAME to every FSM and
        /// then loads the main menu, so the save is triggered in the current scene before that
        /// scene is left.
        /// </summary>
        Action ifYes = () =>
        {
            PlayMakerFSM.BroadcastEvent("SAVEGAME");
            Application.LoadLevel("MainMenu");
        };
        private void Mod_Settings()
        {
            // The first string of each Add call is the setting's ID, so renaming one makes its
            // stored value fall back to the default given here.
            Settings.AddHeader(this, "Select Starting Point");
            // The order of this array fixes the indices the hooks test: House is 0 and Ventti is
            // 1.
            string[] list = { "House", "Ventti" };
            scenario = Settings.AddDropDownList(this, "myList", "Scenario", list);

            Settings.AddHeader(this, "Items");
            allCarItems = Settings.AddCheckBox(this, "allCarItems", "All Items to build the Car ", true);
            allFoodItems = Settings.AddCheckBox(this, "allFoodItems", "Extra Food", true);
            allMixItems = Settings.AddCheckBox(this, "allMixItems", "Miscellaneous Items", true);
            allCotItems = Settings.AddCheckBox(this, "allCotItems", "All Cottage Items", true);
            Settings.AddHeader(this, "Keys");
            gifuKey = Settings.AddCheckBox(this, "gifuKey", "Gifu & Van", true);
            rusckoKey = Settings.AddCheckBox(this, "rusckoKey", "Ruscko", false);
            Settings.AddHeader(this, "Others");
            // The IntegerNumber content type limits typing to whole numbers. The text is still
            // parsed in Mod_OnLoad, where a value that does not parse leaves PlayerMoney
            // unchanged.
            startMoney = Settings.AddTextBox(this, "StartMoney", "Start Money", "5000", "Standard is 5'000", InputField.ContentType.IntegerNumber);
            setfullHealth = Settings.AddCheckBox(this, "fullHealth", "All Parts are fully Repaired", true);
            beehives = Settings.AddCheckBox(this, "beehives", "Remove all Wasp nests (Bees)", true);
            Settings.AddHeader(this, "Teleport Magazine");
            // Both buttons call straight into the shared VenttiClass instance, with no check of
            // newGame or of the chosen scenario.
            Settings.AddButton(this, "to_Home", "Home", () => { ventti.TpMagazineHome(); });
            Settings.AddButton(this, "to_Ventti", "Ventti", () => { ventti.TpMagazineVentti(); });
        }
        void Mod_OnNewGame()
        {
            // The only place newGame turns true; nothing in this class sets it back to false.
            newGame = true;
        }
        void Mod_PreLoad()
        {


            // The Ventti start writes these two values on every load, new game or not, unlike the
            // newGame-gated steps below.
            if (scenario.GetSelectedItemIndex() == 1)
            {
                // cabin
                GameObject.Find("CABIN/Cabin/Ventti/Table/GameManager").GetComponent<PlayMakerFSM>().Fsm.Variables.GetFsmInt("BetStage").Value = 2;
                PlayMakerGlobals.Instance.Variables.GetFsmInt("PlayerKeyRuscko").Value = 1;
            }
            // Wear and tire values are written before load, and only for a new game with the
            // repair box ticked.
            if (newGame == true && setfullHealth.GetValue())
            {
                SetfullHealth();
            }
            if (newGame == true && gifuKey.GetValue())
            {
                Gifukey();
            }
            // The Ruscko key is given here only for the House start, because the Ventti branch
            // above already set BetStage 2 and the key; RusckoKey also repeats the index 0 test
            // itself.
            if (newGame == true && rusckoKey.GetValue() && scenario.GetSelectedItemIndex() != 1)
            {
                RusckoKey();
            }
        }
        void Mod_OnLoad()
        {
            // For Ventti, the player placement and VenntiScenario run only on a new game, while
            // the three clone and teleport calls after them run on every load of this start.
            if (scenario.GetSelectedItemIndex() == 1)
            {
                if (newGame == true)
                {
                    //set player pos
                    GameObject.Find("PLAYER").transform.position = new Vector3(-167.9173f, -3.69673f, 1021.158f);
                    GameObject.Find("PLAYER").transform.rotation = Quaternion.Euler(0, 113.8731f, 0);
                    ventti.VenntiScenario();
                }
                ventti.CloneCharger();
                ventti.CloneSleep();
                ventti.TpMagazineVentti();
            }
            if (newGame == true)
            {
                // Example: the default text 5000 parses to 5000f and replaces PlayerMoney. Text
                // that does not parse, such as an empty box, skips the write, and the game's own
                // value stays.
                if (float.TryParse(startMoney.GetValue(), out money))
                {
                    PlayMakerGlobals.Instance.Variables.FindFsmFloat("PlayerMoney").Value = money;
                }

                // SpawnItems has to come before Mod_PostLoad, whose placement code finds the
                // spawned objects by name; AntiSteal follows it and sets fuel and moves vehicles
                // and items.
                SpawnItems();
                AntiSteal();
            }
        }
        void Mod_PostLoad()
        {
            // Runs in PostLoad, where the hive objects it looks up by path are expected to exist;
            // like every change here, it needs newGame.
            if (newGame == true && beehives.GetValue())
            {
                Beehives();
            }
            // With food off, SpawnItems still sends one SPAWNITEM to index 4. This line moves the
            // object named potato chips(itemx) that GameObject.Find returns to the same spot
            // AllFoodItems uses for its extra packet.
            if (newGame == true && !allFoodItems.GetValue())
            {
                GameObject.Find("potato chips(itemx)").transform.position = new Vector3(4f, -9.2f, 400f);
            }

            // House start: each group is placed only if its box is ticked, and the same boxes
            // decided in SpawnItems which items were spawned.
            if (newGame == true && scenario.GetSelectedItemIndex() == 0)
            {

                if (allCarItems.GetValue())
                {
                    AllCarParts();
                }
                if (allMixItems.GetValue())
                {
                    AllMixItems();
                }
                if (allCotItems.GetValue())
                {
                    AllCotItems();
                }
                if (allFoodItems.GetValue())
                {
                    AllFoodItems();
                }
            }
            // Ventti start: the same four boxes choose the VenttiClass placement methods instead
            // of the house layouts above.
            if (newGame == true && scenario.GetSelectedItemIndex() == 1)
            {
                if (allFoodItems.GetValue())
                {
                    ventti.PlaceFoodVentti();
                }
                if (allCarItems.GetValue())
                {
                    ventti.PlaceCarItemsVentti();
                }
                if (allMixItems.GetValue())
                {
                    ventti.PlaceMixItemsVentti();
                }
                if (allCotItems.GetValue())
                {
                    ventti.PlaceCottageVentti();
                }
            }
            // PlayerInMenu is set before the dialog opens; a no answer sets it back, a yes leaves
            // for the main menu.
            if (newGame == true)
            {
                // to avoid bugs take the user back to main menu and save the game 1 time
                PlayMakerGlobals.Instance.Variables.FindFsmBool("PlayerInMenu").Value = true;
                // ModUI.ShowYesNoMessage takes the text, the title and the actions to run on yes
                // and on no.
                ModUI.ShowYesNoMessage("In order to avoid Bugs, you need to save once before continue playing", "Save now?", ifYes,
                    () => PlayMakerGlobals.Instance.Variables.FindFsmBool("PlayerInMenu").Value = false);
            }


        }
        /// <summary>
        /// Each block scans every active GameObject, matches a name substring, makes the body
        /// kinematic, and then picks a spot from the ID string held in the item's first child FSM.
        /// A matched item whose ID fits no case is still frozen but keeps its position.
        /// </summary>
        private void AllFoodItems()
        { //Fridge
            if (allFoodItems.GetValue())
            {
                // The sausages stack: x and z are shared, and y climbs 1.124, 1.144, 1.168, so
                // sausagesx1 to x3 sit one above another, all turned by Euler(90, 270, 0).
                var p10 = new Vector3(-12.012f, 1.124f, 8.32f);
                var p11 = new Vector3(-12.012f, 1.144f, 8.32f);
                var p12 = new Vector3(-12.012f, 1.168f, 8.32f);
                Quaternion id = Quaternion.Euler(90, 270, 0);
                // The reflective call amounts to FindObjectsOfType<GameObject>(), which returns
                // active objects only, so inactive items are never matched; each block repeats
                // this full scene scan.
                foreach (var go in typeof(UnityEngine.Object)
                      .GetMethod("FindObjectsOfType")
                      .MakeGenericMethod(typeof(GameObject))
                      .Invoke(null, new object[0]) as GameObject[])
                {
                    if (go.name.Contains("sausages(itemx)"))
                    {
                        // A kinematic body is not moved by physics, so the item stays where the
                        // following lines put it instead of dropping or sliding.
                        go.GetComponent<Rigidbody>().isKinematic = true;
                        var ts = go.GetComponentInChildren<PlayMakerFSM>();
                        // Condition is set to 100 for every matched item, before its ID is
                        // checked.
                        ts.FsmVariables.GetFsmFloat("Condition").Value = 100;
                        var cid = ts.FsmVariables.GetFsmString("ID").Value;
                        if (cid == "sausagesx1") { go.transform.position = p10; go.transform.rotation = id; }; if (cid == "sausagesx2") { go.transform.position = p11; go.transform.rotation = id; }; if (cid == "sausagesx3") { go.transform.position = p12; go.transform.rotation = id; };
                    }
                }
            }
            if (allFoodItems.GetValue())
            {
                // The macaron boxes share x and y, and z steps by 0.04 (8.39, 8.35, 8.31), giving
                // a row of three.
                var p13 = new Vector3(-12.37f, 1.163f, 8.39f);
                var p14 = new Vector3(-12.37f, 1.163f, 8.35f);
                var p15 = new Vector3(-12.37f, 1.163f, 8.31f);
                Quaternion id = Quaternion.Euler(0, 180, 0);
                foreach (var go in typeof(UnityEngine.Object)
                      .GetMethod("FindObjectsOfType")
                      .MakeGenericMethod(typeof(GameObject))
                      .Invoke(null, new object[0]) as GameObject[])
                {
                    if (go.name.Contains("macaron box(itemx)"))
                    {
                        go.GetComponent<Rigidbody>().isKinematic = true;
                        var ts = go.GetComponentInChildren<PlayMakerFSM>();
                        ts.FsmVariables.GetFsmFloat("Condition").Value = 100;
                        var cid = ts.FsmVariables.GetFsmString("ID").Value;
                        if (cid == "macaronboxx1") { go.transform.position = p13; go.transform.rotation = id; }; if (cid == "macaronboxx2") { go.transform.position = p14; go.transform.rotation = id; }; if (cid == "macaronboxx3") { go.transform.position = p15; go.transform.rotation = id; };
                    }
                }
            }
            if (allFoodItems.GetValue())
            {
                // Milk x1 and x2 sit side by side at x -12.16 and -12.24, while x3 at x -12.2 and
                // y 1.22 lands between them and above.
                var p16 = new Vector3(-12.16f, 1.15f, 8.32f);
                var p17 = new Vector3(-12.24f, 1.144f, 8.32f);
                var p18 = new Vector3(-12.2f, 1.22f, 8.32f);
                Quaternion id = Quaternion.Euler(0, 180, 0);
                foreach (var go in typeof(UnityEngine.Object)
                      .GetMethod("FindObjectsOfType")
                      .MakeGenericMethod(typeof(GameObject))
                      .Invoke(null, new object[0]) as GameObject[])
                {
                    if (go.name.Contains("milk(itemx)"))
                    {
                        go.GetComponent<Rigidbody>().isKinematic = true;
                        var ts = go.GetComponentInChildren<PlayMakerFSM>();
                        ts.FsmVariables.GetFsmFloat("Condition").Value = 100;
                        var cid = ts.FsmVariables.GetFsmString("ID").Value;
                        if (cid == "milkx1") { go.transform.position = p16; go.transform.rotation = id; }; if (cid == "milkx2") { go.transform.position = p17; go.transform.rotation = id; }; if (cid == "milkx3") { go.transform.position = p18; go.transform.rotation = id; };
                    }
                }
            }
            if (allFoodItems.GetValue())
            {
                // Six chips packets form a 3 by 2 grid: x steps by about 0.24 (-13.064, -13.30,
                // -13.54), and z is 5.47 for IDs 1 to 3 and 5.61 for IDs 4 to 6.
                var p19 = new Vector3(-13.064f, 1.042f, 5.47f);//far left front
                var p20 = new Vector3(-13.30f, 1.042f, 5.47f);
                var p21 = new Vector3(-13.54f, 1.042f, 5.47f);
                var p22 = new Vector3(-13.064f, 1.042f, 5.61f);//far left back
                var p23 = new Vector3(-13.30f, 1.042f, 5.61f);
                var p24 = new Vector3(-13.54f, 1.042f, 5.61f);
                Quaternion id = Quaternion.Euler(270, 170, 0);
                foreach (var go in typeof(UnityEngine.Object)
                      .GetMethod("FindObjectsOfType")
                      .MakeGenericMethod(typeof(GameObject))
                      .Invoke(null, new object[0]) as GameObject[])
                {
                    if (go.name.Contains("potato chips(itemx)"))
                    {
                        go.GetComponent<Rigidbody>().isKinematic = true;
                        var ts = go.GetComponentInChildren<PlayMakerFSM>();
                        var cid = ts.FsmVariables.GetFsmString("ID").Value;
                        // potatochips7, when present, goes to the trash spot with its rotation
                        // unchanged; SpawnItems sends index 4 seven times for either start when
                        // food is on.
                        if (cid == "potatochips1") { go.transform.position = p19; go.transform.rotation = id; }; if (cid == "potatochips2") { go.transform.position = p20; go.transform.rotation = id; }; if (cid == "potatochips3") { go.transform.position = p21; go.transform.rotation = id; }; if (cid == "potatochips4") { go.transform.position = p22; go.transform.rotation = id; }; if (cid == "potatochips5") { go.transform.position = p23; go.transform.rotation = id; }; if (cid == "potatochips6") { go.transform.position = p24; go.transform.rotation = id; }; if (cid == "potatochips7") { go.transform.position = new Vector3(4f, -9.2f, 400f); }; //extra potato in trashcan
                    }
                }
            }
        }
        //Cottage
        private void AllCotItems()
        {
            // Each item here is fetched by a single GameObject.Find, so only one object per name
            // moves. If a name is absent, Find returns null and the next line throws, which stops
            // the remaining placements.
            var p25 = new Vector3(-13.60f, -0.36f, 2.86f);
            Quaternion id25 = Quaternion.Euler(270, 310, 0);
            var v25 = GameObject.Find("ITEMS/bucket(itemx)");
            v25.GetComponent<Rigidbody>().isKinematic = true;
            v25.transform.position = p25;
            v25.transform.rotation = id25;
            var p26 = new Vector3(-13.62f, -0.40f, 3.16f);
            Quaternion id26 = Quaternion.Euler(330, 10, 0);
            var v26 = GameObject.Find("bucket lid(itemx)");
            v26.GetComponent<Rigidbody>().isKinematic = true;
            v26.transform.position = p26;
            v26.transform.rotation = id26;
            var p27 = new Vector3(-12.41f, 0.66f, 8.90f);
            Quaternion id27 = Quaternion.Euler(270, 310, 0);
            var v27 = GameObject.Find("camera(itemx)");
            v27.GetComponent<Rigidbody>().isKinematic = true;
            v27.transform.position = p27;
            v27.transform.rotation = id27;
            var p28 = new Vector3(-8.11f, 0.42f, 5.60f);
            Quaternion id28 = Quaternion.Euler(270, 310, 0);
            var v28 = GameObject.Find("coffee pan(itemx)");
            v28.GetComponent<Rigidbody>().isKinematic = true;
            v28.transform.position = p28;
            v28.transform.rotation = id28;
            var p29 = new Vector3(-8.43f, 0.38f, 5.62f);
            Quaternion id29 = Quaternion.Euler(270, 310, 0);
            var v29 = GameObject.Find("coffee cup(itemx)");
            v29.GetComponent<Rigidbody>().isKinematic = true;
            v29.transform.position = p29;
            v29.transform.rotation = id29;
            // The lantern keeps its current rotation; only its position is set.
            var p30 = new Vector3(-10f, 0.31f, 5.55f);
            var v30 = GameObject.Find("lantern(itemx)");
            v30.GetComponent<Rigidbody>().isKinematic = true;
            v30.transform.position = p30;
            // The fish trap is placed far from the other items, at z 144.67 against the 2.8 to 8.9
            // range used above.
            var p31 = new Vector3(4.23f, -4.21f, 144.67f);
            Quaternion id31 = Quaternion.Euler(273, 5.42f, 239);
            var v31 = GameObject.Find("fish trap(itemx)");
            v31.GetComponent<Rigidbody>().isKinematic = true;
            v31.transform.position = p31;
            v31.transform.rotation = id31;

        }
        //Car Parts in Garage
        private void AllCarParts()
        {
            #region Brakefluids, Motor oil and Coolant
            // The scene is scanned once per item type, and only names containing the given text
            // are handled.
            foreach (var go in typeof(UnityEngine.Object)
                .GetMethod("FindObjectsOfType")
                .MakeGenericMethod(typeof(GameObject))
                .Invoke(null, new object[0]) as GameObject[])
            {
                if (go.name.Contains("brake fluid(itemx)"))
                {
                    // The brake fluids line up along x in steps of 0.10 (-15.39, -15.49, -15.59)
                    // at one height and depth.
                    var p32 = new Vector3(-15.39f, 1.12f, -2.52f);
                    var p33 = new Vector3(-15.49f, 1.12f, -2.52f);
                    var p34 = new Vector3(-15.59f, 1.12f, -2.52f);
                    Quaternion id32 = Quaternion.Euler(270, 90, 0);
                    go.GetComponent<Rigidbody>().isKinematic = true;
                    var ts = go.GetComponentInChildren<PlayMakerFSM>();
                    var cid = ts.FsmVariables.GetFsmString("ID").Value;
                    if (cid == "brakefluid1") { go.transform.position = p32; go.transform.rotation = id32; }; if (cid == "brakefluid2") { go.transform.position = p33; go.transform.rotation = id32; }; if (cid == "brakefluid3") { go.transform.position = p34; go.transform.rotation = id32; };
                }
            }
            foreach (var go in typeof(UnityEngine.Object)
                .GetMethod("FindObjectsOfType")
                .MakeGenericMethod(typeof(GameObject))
                .Invoke(null, new object[0]) as GameObject[])
            {
                // Names ending in (Clone) belong to instantiated copies, so these boxes must
                // already exist when PostLoad runs. box1 and box2 sit 0.05 apart in x.
                if (go.name.Contains("car light bulb box(Clone)"))
                {
                    var p35 = new Vector3(-15.59f, 1.00f, -2.36f);
                    var p36 = new Vector3(-15.54f, 1.00f, -2.36f);
                    Quaternion id35 = Quaternion.Euler(0, 0, 180);
                    go.GetComponent<Rigidbody>().isKinematic = true;
                    var ts = go.GetComponentInChildren<PlayMakerFSM>();
                    var cid = ts.FsmVariables.GetFsmString("ID").Value;
                    if (cid == "light bulb box1") { go.transform.position = p35; go.transform.rotation = id35; }; if (cid == "light bulb box2") { go.transform.position = p36; go.transform.rotation = id35; };
                }
            }
            #endregion
            #region Alternator,Battery,Motor oil
            //carparts ID:28
            var p38 = new Vector3(-15.40f, 0.98f, -2.30f);
            Quaternion id38 = Quaternion.Euler(2.56f, 242.56f, 270);
            var v1 = GameObject.Find("alternator belt(Clone)");
            v1.GetComponent<Rigidbody>().isKinematic = true;
            v1.transform.position = p38;
            v1.transform.rotation = id38;
            //carparts ID:38
            var p39 = new Vector3(-15.20f, 1.03f, -2.52f);
            Quaternion id39 = Quaternion.Euler(270, 270, 0);
            // The battery and the coolant are looked up by their full path under
            // STORE/SpawnItemStore, so only an object at exactly that place matches.
            var v2 = GameObject.Find("STORE/SpawnItemStore/battery(Clone)");
            v2.GetComponent<Rigidbody>().isKinematic = true;
            v2.transform.position = p39;
            v2.transform.rotation = id39;

            var p40 = new Vector3(-15.80f, 1.09f, -2.56f);
            Quaternion id40 = Quaternion.Euler(270, 90, 0);
            var v26 = GameObject.Find("motor oil(itemx)");
            v26.GetComponent<Rigidbody>().isKinematic = true;
            v26.transform.position = p40;
            v26.transform.rotation = id40;


            #endregion
            #region Carparts Honda
            var p41 = new Vector3(-15.07f, 0.98f, -2.28f);
            Quaternion id41 = Quaternion.Euler(270, 270, 0);
            var v23 = GameObject.Find("spark plug box(Clone)");
            v23.GetComponent<Rigidbody>().isKinematic = true;
            v23.transform.position = p41;
            v23.transform.rotation = id41;

            var p42 = new Vector3(-15.80f, 1.01f, -2.32f);
            Quaternion id42 = Quaternion.Euler(270, 50, 0);
            // The leading slash makes GameObject.Find match only a root object with this name.
            var v24 = GameObject.Find("/oil filter(Clone)");
            v24.GetComponent<Rigidbody>().isKinematic = true;
            v24.transform.position = p42;
            v24.transform.rotation = id42;

            var p43 = new Vector3(-15.50f, 1.66f, -2.32f);
            Quaternion id43 = Quaternion.Euler(270, 90, 0);
            var v25 = GameObject.Find("STORE/SpawnItemStore/coolant(itemx)");
            v25.GetComponent<Rigidbody>().isKinematic = true;
            v25.transform.position = p43;
            v25.transform.rotation = id43;
            #endregion
            #region Camaro rims
            // carparts: 10
            var p1 = new Vector3(-19, -0.5f, 9);
            // The four rims step along z by 0.65 (9, 9.65, 10.30, 10.95) at the same x and height.
            // Only position is set, so they keep their rotation and are not made kinematic.
            var p2 = new Vector3(-19, -0.5f, 9.65f);
            var p3 = new Vector3(-19, -0.5f, 10.30f);
            var p4 = new Vector3(-19, -0.5f, 10.95f);
            // Children 70 to 73 of PartsCar are chosen by index, the same children whose
            // TireHealth SetfullHealth writes. A different child order would move other parts.
            var v = GameObject.Find("CARPARTS/PartsCar");
            v.transform.GetChild(70).position = p1;
            v.transform.GetChild(71).position = p2;
            v.transform.GetChild(72).position = p3;
            v.transform.GetChild(73).position = p4;
            // Fluid and Mass in the gasoline can's FSM are both set to 20, and each line performs
            // its own Find.
            GameObject.Find("gasoline(itemx)/FluidTrigger").GetComponentInChildren<PlayMakerFSM>().Fsm.Variables.GetFsmFloat("Fluid").Value = 20;
            GameObject.Find("gasoline(itemx)/FluidTrigger").GetComponentInChildren<PlayMakerFSM>().Fsm.Variables.GetFsmFloat("Mass").Value = 20;
            #endregion
        }
        /// <summary>
        /// Writes 100 into every listed wear variable of the car's MechanicalWear FSM, then
        /// TireHealth on PartsCar children 70 to 73. It runs in PreLoad, before AllCarParts moves
        /// those same children.
        /// </summary>
        private void SetfullHealth()
        {
            float fulHe = 100;
            // The car is found by its full name, including the bracketed text, and MechanicalWear
            // by a path beneath it; a name that does not match exactly makes the lookup fail.
            PlayMakerFSM engine = GameObject.Find("SATSUMA(557kg, 248)").transform.Find("CarSimulation/MechanicalWear").GetComponent<PlayMakerFSM>();
            engine.FsmVariables.GetFsmFloat("WearAlternator").Value = fulHe;
            engine.FsmVariables.GetFsmFloat("WearClutch").Value = fulHe;
            engine.FsmVariables.GetFsmFloat("WearCrankshaft").Value = fulHe;
            engine.FsmVariables.GetFsmFloat("WearFuelpump").Value = fulHe;
            engine.FsmVariables.GetFsmFloat("WearGearbox").Value = fulHe;
            engine.FsmVariables.GetFsmFloat("WearHeadgasket").Value = fulHe;
            engine.FsmVariables.GetFsmFloat("WearPiston1").Value = fulHe;
            engine.FsmVariables.GetFsmFloat("WearPiston2").Value = fulHe;
            engine.FsmVariables.GetFsmFloat("WearPiston3").Value = fulHe;
            engine.FsmVariables.GetFsmFloat("WearPiston4").Value = fulHe;
            engine.FsmVariables.GetFsmFloat("WearRockershaft").Value = fulHe;
            engine.FsmVariables.GetFsmFloat("WearStarter").Value = fulHe;
            engine.FsmVariables.GetFsmFloat("WearWaterpump").Value = fulHe;
            GameObject MountParts = GameObject.Find("CARPARTS/PartsCar");

            for (int i = 70; i <= 73; i++) // Iterate through indices 70 to 73
            {
                var CarParts = MountParts.transform.GetChild(i).GetComponents<PlayMakerFSM>();
                // TireHealth comes from the second FSM on each child, so every child from 70 to 73
                // needs at least two PlayMakerFSM components or the [1] index throws.
                CarParts[1].FsmVariables.GetFsmFloat("TireHealth").Value = fulHe;
            }
        }
        /// <summary>
        /// The numbered groups follow the same scan, freeze and ID pattern as AllFoodItems; the
        /// one-off items at the end use single Find calls.
        /// </summary>
        private void AllMixItems()
        {
            //R20 Battery boxes
            if (allMixItems.GetValue())
            {
                // The two R20 battery boxes sit 0.58 apart in x at the same height and depth.
                var p5 = new Vector3(-11.847f, 0.33f, 9.070f);
                var p6 = new Vector3(-12.427f, 0.33f, 9.070f);
                Quaternion id1 = Quaternion.Euler(270, 90, 0);
                foreach (var go in typeof(UnityEngine.Object)
                      .GetMethod("FindObjectsOfType")
                      .MakeGenericMethod(typeof(GameObject))
                      .Invoke(null, new object[0]) as GameObject[])
                {

                    if (go.name.Contains("r20 battery box(Clone)"))
                    {
                        go.GetComponent<Rigidbody>().isKinematic = true;
                        var cid = go.GetComponentInChildren<PlayMakerFSM>().FsmVariables.GetFsmString("ID").Value;
                        if (cid == "r20 battery box1") { go.transform.position = p5; go.transform.rotation = id1; }; if (cid == "r20 battery box2") { go.transform.position = p6; go.transform.rotation = id1; };
                    }
                }
            }
            //mosquito sprays
            if (allMixItems.GetValue())
            {
                // Sprays 1 and 2 sit 0.08 apart in x, and spray 3 sits between them in x and 0.08
                // further along z, forming a triangle.
                var p7 = new Vector3(-11.800f, 0.69f, 8.800f);
                var p8 = new Vector3(-11.88f, 0.69f, 8.800f);
                var p9 = new Vector3(-11.85f, 0.69f, 8.88f);
                Quaternion id5 = Quaternion.Euler(270, 170, 0);
                foreach (var go in typeof(UnityEngine.Object)
                      .GetMethod("FindObjectsOfType")
                      .MakeGenericMethod(typeof(GameObject))
                      .Invoke(null, new object[0]) as GameObject[])
                {
                    if (go.name.Contains("mosquito spray(itemx)"))
                    {
                        go.GetComponent<Rigidbody>().isKinematic = true;
                        var cid = go.GetComponentInChildren<PlayMakerFSM>().FsmVariables.GetFsmString("ID").Value;
                        if (cid == "mosquitospray1") { go.transform.position = p7; go.transform.rotation = id5; }; if (cid == "mosquitospray2") { go.transform.position = p8; go.transform.rotation = id5; }; if (cid == "mosquitospray3") { go.transform.position = p9; go.transform.rotation = id5; };
                    }
                }
            }
            //sugar package
            if (allMixItems.GetValue())
            {
                // The sugar packs form a 3 by 2 grid: x steps by 0.09 from -13.95, and z is 3.92
                // for IDs 1 to 3 and 3.80 for IDs 4 to 6.
                var p10 = new Vector3(-13.95f, 0.40f, 3.920f);
                var p11 = new Vector3(-13.86f, 0.40f, 3.920f);
                var p12 = new Vector3(-13.77f, 0.40f, 3.920f);
                var p13 = new Vector3(-13.95f, 0.40f, 3.80f);
                var p14 = new Vector3(-13.86f, 0.40f, 3.80f);
                var p15 = new Vector3(-13.77f, 0.40f, 3.80f);
                Quaternion id6 = Quaternion.Euler(270, 270, 0);
                foreach (var go in typeof(UnityEngine.Object)
                      .GetMethod("FindObjectsOfType")
                      .MakeGenericMethod(typeof(GameObject))
                      .Invoke(null, new object[0]) as GameObject[])
                {

                    if (go.name.Contains("sugar(itemx)"))
                    {
                        go.GetComponent<Rigidbody>().isKinematic = true;
                        var cid = go.GetComponentInChildren<PlayMakerFSM>().FsmVariables.GetFsmString("ID").Value;
                        if (cid == "sugar1") { go.transform.position = p10; go.transform.rotation = id6; }; if (cid == "sugar2") { go.transform.position = p11; go.transform.rotation = id6; }; if (cid == "sugar3") { go.transform.position = p12; go.transform.rotation = id6; }; if (cid == "sugar4") { go.transform.position = p13; go.transform.rotation = id6; }; if (cid == "sugar5") { go.transform.position = p14; go.transform.rotation = id6; }; if (cid == "sugar6") { go.transform.position = p15; go.transform.rotation = id6; };
                    }
                }
            }
            //orange juice concentrate
            if (allMixItems.GetValue())
            {
                // The juice concentrates form a 3 by 2 grid with x steps of 0.12. They use the
                // same z rows as the chips, 5.47 and 5.61, but lower down at y 0.60.
                var p16 = new Vector3(-13.01f, 0.60f, 5.470f);
                var p17 = new Vector3(-13.13f, 0.60f, 5.470f);
                var p18 = new Vector3(-13.25f, 0.60f, 5.470f);
                var p19 = new Vector3(-13.01f, 0.60f, 5.610f);
                var p20 = new Vector3(-13.13f, 0.60f, 5.610f);
                var p21 = new Vector3(-13.25f, 0.60f, 5.610f);
                Quaternion id8 = Quaternion.Euler(270, 270, 0);
                foreach (var go in typeof(UnityEngine.Object)
                      .GetMethod("FindObjectsOfType")
                      .MakeGenericMethod(typeof(GameObject))
                      .Invoke(null, new object[0]) as GameObject[])
                {
                    // Contains matches any name holding juice(itemx). Every match is made
                    // kinematic, but only the six juiceconcentrate IDs are moved.
                    if (go.name.Contains("juice(itemx)"))
                    {
                        go.GetComponent<Rigidbody>().isKinematic = true;
                        var cid = go.GetComponentInChildren<PlayMakerFSM>().FsmVariables.GetFsmString("ID").Value;
                        if (cid == "juiceconcentrate1") { go.transform.position = p16; go.transform.rotation = id8; }; if (cid == "juiceconcentrate2") { go.transform.position = p17; go.transform.rotation = id8; }; if (cid == "juiceconcentrate3") { go.transform.position = p18; go.transform.rotation = id8; }; if (cid == "juiceconcentrate4") { go.transform.position = p19; go.transform.rotation = id8; }; if (cid == "juiceconcentrate5") { go.transform.position = p20; go.transform.rotation = id8; }; if (cid == "juiceconcentrate6") { go.transform.position = p21; go.transform.rotation = id8; };
                    }
                }
            }
            // MixItems
            var p25 = new Vector3(-13.50f, 0.38f, 4.000f);
            // From here, each item is one Find, freeze and move; a null result from Find throws
            // and skips the rest of the method.
            Quaternion id25 = Quaternion.Euler(270, 300, 0);
            var v25 = GameObject.Find("yeast(itemx)");
            v25.GetComponent<Rigidbody>().isKinematic = true;
            v25.transform.position = p25;
            v25.transform.rotation = id25;

            var p26 = new Vector3(-14.60f, -0.30f, -0.88f);
            Quaternion id26 = Quaternion.Euler(270, 280, 0);
            var v26 = GameObject.Find("grill charcoal(itemx)");
            v26.GetComponent<Rigidbody>().isKinematic = true;
            v26.transform.position = p26;
            v26.transform.rotation = id26;


            var p28 = new Vector3(-8.29f, 0.43f, 5.450f);
            Quaternion id28 = Quaternion.Euler(270, 50, 0);
            var v28 = GameObject.Find("ground coffee(itemx)");
            v28.GetComponent<Rigidbody>().isKinematic = true;
            v28.transform.position = p28;
            v28.transform.rotation = id28;



            var p29 = new Vector3(-12.15f, 0.67f, 8.820f);
            Quaternion id29 = Quaternion.Euler(0, 0, 0);
            // The (Clone) name means only an instantiated copy matches, so this step relies on one
            // being present when PostLoad runs.
            var v29 = GameObject.Find("fuse package(Clone)");
            v29.GetComponent<Rigidbody>().isKinematic = true;
            v29.transform.position = p29;
            v29.transform.rotation = id29;


            var p30 = new Vector3(-8.32f, 0.35f, 5.73f);
            Quaternion id30 = Quaternion.Euler(0, 120, 90);
            var v30 = GameObject.Find("cigarettes(itemx)");
            v30.GetComponent<Rigidbody>().isKinematic = true;
            v30.transform.position = p30;
            v30.transform.rotation = id30;
        }
        /// <summary>
        /// Sets the uncle FSM to stage 5, gives both the Hayosiko and Gifu keys through globals,
        /// and moves HAYOSIKO to a fixed spot with zero rotation. It runs in PreLoad and only for a
        /// new game.
        /// </summary>
        private void Gifukey()
        {
            GameObject.Find("YARD/UNCLE").GetComponent<PlayMakerFSM>().Fsm.Variables.GetFsmInt("UncleStage").Value = 5;//Gifu stage
            PlayMakerGlobals.Instance.Variables.GetFsmInt("PlayerKeyHayosiko").Value = 1;
            PlayMakerGlobals.Instance.Variables.GetFsmInt("PlayerKeyGifu").Value = 1;
            var p31 = new Vector3(-20.90f, -0.30f, 12.90f);
            Quaternion id31 = Quaternion.Euler(0, 0, 0);
            var v31 = GameObject.Find("HAYOSIKO(1500kg, 250)");
            v31.transform.position = p31;
            v31.transform.rotation = id31;
        }
        private void RusckoKey()
        {
            if (scenario.GetSelectedItemIndex() == 0)
            {
                // BetStage is 1 here, against 2 for the Ventti start in Mod_PreLoad; both paths
                // set PlayerKeyRuscko to 1.
                GameObject.Find("CABIN/Cabin/Ventti/Table/GameManager").GetComponent<PlayMakerFSM>().Fsm.Variables.GetFsmInt("BetStage").Value = 1;//Ruscko spawned
                PlayMakerGlobals.Instance.Variables.GetFsmInt("PlayerKeyRuscko").Value = 1;
            }
        }

        /// <summary>
        /// Sets the WaspHive bool to true on the two hive FSMs found by path; the setting's label
        /// ties this to removing the nests.
        /// </summary>
        private void Beehives()
        {
            GameObject.Find("RCO_RUSCKO12(270)/WaspHive").GetComponent<PlayMakerFSM>().Fsm.Variables.GetFsmBool("WaspHive").Value = true;
            GameObject.Find("MAP/Buildings/DINGONBIISI/WaspHive").GetComponent<PlayMakerFSM>().Fsm.Variables.GetFsmBool("WaspHive").Value = true;
        }

        /// <summary>
        /// Sends SPAWNITEM to spawner FSMs chosen by index, in the order of each list, so a
        /// repeated index sends one more event per repeat. Example: the car list sends to 10 once,
        /// to 11 three times and to 24 twice, eleven events in all.
        /// </summary>
        private void SpawnItems()
        {
            // GetComponents returns the FSMs in their component order on Spawner/CreateItems, and
            // the indices below refer to that order.
            PlayMakerFSM[] spawners = GameObject.Find("Spawner/CreateItems").GetComponents<PlayMakerFSM>();
            if (allCarItems.GetValue())
            {
                int[] indicesInOrder = { 10, 11, 11, 11, 12, 16, 18, 19, 23, 24, 24 };

                foreach (int index in indicesInOrder)
                {
                    // Indices outside the array are skipped rather than throwing, so a shorter FSM
                    // array sends fewer events.
                    if (index >= 0 && index < spawners.Length)
                    {
                        spawners[index].SendEvent("SPAWNITEM");
                    }
                }
            }
            if (allMixItems.GetValue())
            {
                // Sends 22 events: indices 5 and 7 six times each, 9 three times, 28 twice, and 6,
                // 17, 21, 22 and 26 once each.
                int[] indicesInOrder = { 5, 5, 5, 5, 5, 5, 6, 7, 7, 7, 7, 7, 7, 9, 9, 9, 17, 21, 22, 26, 28, 28 };
                foreach (int index in indicesInOrder)
                {
                    if (index >= 0 && index < spawners.Length)
                    {
                        spawners[index].SendEvent("SPAWNITEM");
                    }
                }
            }
            if (allFoodItems.GetValue())
            {
                if (scenario.GetSelectedItemIndex() == 0)
                {
                    // House food sends 16 events: indices 1, 2 and 8 three times each and index 4
                    // seven times. The Ventti list below sends only the seven to index 4.
                    int[] indicesInOrder = { 1, 1, 1, 2, 2, 2, 4, 4, 4, 4, 4, 4, 4, 8, 8, 8 };
                    foreach (int index in indicesInOrder)
                    {
                        if (index >= 0 && index < spawners.Length)
                        {
                            spawners[index].SendEvent("SPAWNITEM");
                        }
                    }
                }
                if (scenario.GetSelectedItemIndex() == 1)
                {
                    int[] indicesInOrder = { 4, 4, 4, 4, 4, 4, 4 };
                    foreach (int index in indicesInOrder)
                    {
                        if (index >= 0 && index < spawners.Length)
                        {
                            spawners[index].SendEvent("SPAWNITEM");
                        }
                    }
                }

            }
            if (!allFoodItems.GetValue())
            {
                // Runs only when food is off. The single packet it spawns is the one Mod_PostLoad
                // later moves to the trash spot.
                spawners[4].SendEvent("SPAWNITEM"); //spawn potatoe chips in a trashcan
            }

        }
        /// <summary>
        /// Sets fuel in three vehicles and moves vehicles and items to fixed spots. It runs only on
        /// a new game, after SpawnItems in Mod_OnLoad.
        /// </summary>
        private void AntiSteal()
        {
            var FuelTFrank1 = GameObject.Find("FERNDALE(1630kg)/FuelTank").GetComponents<PlayMakerFSM>();
            // FuelLevel and the Check string are written as a pair holding the same number, 46 and
            // "46". The boat and the tractor below follow the same pattern, so changing a level
            // needs the matching text.
            FuelTFrank1[0].Fsm.Variables.GetFsmFloat("FuelLevel").Value = 46; // use 46 instead of 45 otherwise you can't drive into Ventti
            FuelTFrank1[0].Fsm.Variables.GetFsmString("Check").Value = "46";
            // The boat FSM is the first one GetComponentInChildren finds under Pivot, whereas the
            // FERNDALE tank uses the first of its own components.
            var FuelTVarma = GameObject.Find("BOAT/GFX/Motor/Pivot").GetComponentInChildren<PlayMakerFSM>();
            FuelTVarma.Fsm.Variables.GetFsmFloat("FuelLevel").Value = 3.1f;
            FuelTVarma.Fsm.Variables.GetFsmString("Check").Value = "3.1";
            var FuelTTrakt = GameObject.Find("KEKMET(350-400psi)/FuelTank").GetComponentInChildren<PlayMakerFSM>();
            FuelTTrakt.Fsm.Variables.GetFsmFloat("FuelLevel").Value = 43;
            FuelTTrakt.Fsm.Variables.GetFsmString("Check").Value = "43";

            //FERNDALE out of construction Zone
            GameObject.Find("FERNDALE(1630kg)").transform.position = new Vector3(1553, 4.768887f, 723);

            //Diesel in goodyard
            GameObject.Find("diesel(itemx)").transform.position = new Vector3(53.22f, -1.22f, -76.87f);

            // FLATBED is placed beside the diesel can moved above, both near x 53 to 64 and z -77
            // to -80.
            GameObject.Find("FLATBED").transform.position = new Vector3(64.2f, -1.31f, -80);

            //sawnmill
            GameObject.Find("ITEMS").transform.GetChild(26).position = new Vector3(-850.9f, -2.59f, 506.9f);
            // Children 26 and 27 of ITEMS are chosen by index, so the order of ITEMS' children
            // decides which two objects move; child 27 goes to the same area as the diesel.
            GameObject.Find("ITEMS").transform.GetChild(27).position = new Vector3(55.65f, -1.22f, -71.7f);
        }
    }
}

/*
 * Plays the BetterLogs mod as a person would: it moves the player's transform, points with
 * Input.mouseOver, clicks, scrolls, and reads PlayMaker globals and UI text. The helpers build on
 * each other: WalkTo moves and runs two frames, FlipSwitch walks up and left-clicks the switch,
 * and ReplaceFuse chains TakeOut, which unscrews and frees the fuse holder, with FitFuseAndSeat,
 * which swaps the fuse, seats the holder and screws it to 8. Tests cover settings, lights and
 * fuse, the logging UI and button, saving, log joints and winter.
 */
using System.Linq;
using HutongGames.PlayMaker;
using MSCLoader;
using UnityEngine;
using Xunit;

public class BetterLogsTests
{
    const string Lights = "YARD/MachineHall/ShedHallLights(Clone)";
    static GameObject Switch => GameObject.Find(Lights + "/light_switch");
    static BetterLogs.FuseAssemblyTU Pivot => GameObject.Find(Lights + "/singleFuseBox/FusePivot").GetComponent<BetterLogs.FuseAssemblyTU>();
    static Transform Holder => Pivot.transform.Find("FuseHolder");
    /// <summary>
    /// Parenting an object to this pivot is how these tests put an item in the hand.
    /// </summary>
    static Transform ItemPivot => PlayMakerGlobals.Instance.Variables.FindFsmGameObject("ItemPivot").Value.transform;
    static bool Prompt(string name) => PlayMakerGlobals.Instance.Variables.FindFsmBool(name).Value;
    /// <summary>
    /// All is true for an empty set too, so this is also true if the hall has no lights.
    /// </summary>
    static bool LightsBurn => GameObject.Find(Lights).GetComponentsInChildren<Light>().All(l => l.enabled);
    /// <summary>
    /// Transform.Find is used so the canvas is found while it is inactive.
    /// </summary>
    static GameObject Canvas => GameObject.Find("TUGUI").transform.Find("LogsCanvasTU(Clone)").gameObject;
    static string Value(int i) => Canvas.transform.Find($"Panel/Text{i}Shawdow/value{i}Shawdow/value{i}").GetComponent<UnityEngine.UI.Text>().text;

    /// <summary>
    /// Winter is set after Start and before NewGame so the game choice is in place for loading; one
    /// frame then runs.
    /// </summary>
    static BetterLogs.BetterLogs NewGame(bool winter = false)
    {
        var mod = new BetterLogs.BetterLogs();
        ModLoader.Start(new Mod[] { mod });
        if (winter) ModLoader.CurrentGame = Game.MyWinterCar;
        ModLoader.NewGame();
        ModLoader.Frames(1);
        return mod;
    }

    /// <summary>
    /// Places the player x units along world x from the point, 1 by default; at 5 from the stump
    /// the UI shows, at 20 it hides.
    /// </summary>
    static void WalkTo(Vector3 position, float x = 1)
    {
        GameObject.Find("PLAYER").transform.position = position + new Vector3(x, 0, 0);
        ModLoader.Frames(2);
    }

    /// <summary>
    /// mouseOver is cleared afterwards so later frames no longer point at the switch.
    /// </summary>
    static void FlipSwitch()
    {
        WalkTo(Switch.transform.position);
        Input.mouseOver = Switch;
        Play.Click(0);
        Input.mouseOver = null;
    }

    [Fact]
    public void TheEnableUiCheckboxTurnsTheLogsUiOnAndOff()
    {
        var mod = NewGame();
        Assert.True((bool)ModLoader.Page(mod).First(s => s.ID == "UICheckbox").Value);
        WalkTo(GameObject.Find("YARD/MachineHall/Logging").transform.position, 5);
        Assert.True(Canvas.activeSelf);

        ModLoader.ChangeSetting(mod, "UICheckbox", false);
        ModLoader.Frames(1);
        Assert.False(Canvas.activeSelf);
        ModLoader.ChangeSetting(mod, "UICheckbox", true);
        ModLoader.Frames(1);
        Assert.True(Canvas.activeSelf);
    }

    [Fact]
    public void LoadingPutsTheLightsInTheHallWithAnEmptyHolderScrewedIn()
    {
        NewGame();

        Assert.Equal("MachineHall", GameObject.Find("ShedHallLights(Clone)").transform.parent.name);
        Assert.NotNull(Switch.GetComponent<BetterLogs.SwitchBehaviorTU>());
        Assert.Equal(Pivot.transform, Holder.parent);
        Assert.True(Pivot.isInserted && !Pivot.HasFuse && Holder.Find("FuseTrigger").gameObject.activeSelf);
        Assert.Equal(8, Pivot.tightness);
        Assert.False(LightsBurn);
    }

    [Fact]
    public void TheSwitchFlipsOnlyNearbyAndWithoutAFuseTheLightsStayDark()
    {
        NewGame();

        // Without a WalkTo first the player is not by the switch, and this click must leave it
        // off.
        Input.mouseOver = Switch;
        Play.Click(0);
        Assert.False(Switch.GetComponent<BetterLogs.SwitchBehaviorTU>().On);
        Input.mouseOver = null;

        FlipSwitch();
        Assert.True(PlayMakerGlobals.Instance.Variables.FindFsmBool("GUIuse").Value);
        Assert.True(Switch.GetComponent<BetterLogs.SwitchBehaviorTU>().On);
        Assert.False(LightsBurn);
    }

    /// <summary>
    /// One frame per notch, since each frame reads only the turns made since the last; the sign
    /// sets the direction.
    /// </summary>
    static void Scroll(int notches)
    {
        for (int i = 0; i < System.Math.Abs(notches); i++) { Input.ScrollMouse(System.Math.Sign(notches)); ModLoader.Frames(1); }
    }

    // Unscrews the holder, takes it out, swaps its fuse for a new one, seats it and screws it in.
    static void ReplaceFuse(Transform holder, GameObject newFuse)
    {
        TakeOut(holder);
        FitFuseAndSeat(holder, newFuse);
    }

    static void TakeOut(Transform holder)
    {
        WalkTo(Pivot.transform.position);
        Input.mouseOver = Pivot.gameObject;
        // From the starting tightness 8 this scrolls eight notches down to 0, after which the
        // disassemble prompt is expected.
        Scroll(-Pivot.tightness);
        Assert.True(Prompt("GUIdisassemble"));
        Play.Click(1);
        Assert.False(Pivot.isInserted);
        Assert.Null(holder.parent);
        Input.mouseOver = null;
    }

    static void FitFuseAndSeat(Transform holder, GameObject newFuse)
    {
        WalkTo(Pivot.transform.position);
        // Only a holder that already has a fuse needs it pulled out first.
        if (Pivot.HasFuse)
        {
            // Aiming is done by writing the hand FSM's RaycastHitObject directly, then clearing it
            // after the right click.
            var aim = GameObject.Find("PLAYER/Pivot/AnimPivot/Camera/FPSCamera/1Hand_Assemble/Hand").GetComponent<PlayMakerFSM>().FsmVariables.FindFsmGameObject("RaycastHitObject");
            aim.Value = holder.Find("Fuse").gameObject;
            ModLoader.Frames(1);
            Assert.True(Prompt("GUIdisassemble"));
            Play.Click(1);
            aim.Value = null;
            Assert.True(!Pivot.HasFuse && holder.Find("FuseTrigger").gameObject.activeSelf);
        }

        // Holding the new fuse at the FuseTrigger's position makes the assemble prompt show after
        // a frame.
        newFuse.transform.SetParent(ItemPivot);
        newFuse.transform.position = holder.Find("FuseTrigger").position;
        ModLoader.Frames(1);
        Assert.True(Prompt("GUIassemble"));
        Play.Click(0);
        // !newFuse expects the held fuse to be gone, as a destroyed Unity object converts to
        // false.
        Assert.True(Pivot.HasFuse && !Pivot.IsBlown && !newFuse);

        holder.SetParent(ItemPivot);
        holder.position = Pivot.transform.position;
        ModLoader.Frames(2);
        Assert.True(Prompt("GUIassemble"));
        Play.Click(0);
        Assert.True(Pivot.isInserted);
        // A freshly seated holder starts at 0; nine notches up leave it at 8, so tightness stops
        // at 8.
        Assert.Equal(0, Pivot.tightness);

        Input.mouseOver = Pivot.gameObject;
        Scroll(9);
        Assert.Equal(8, Pivot.tightness);
        Input.mouseOver = null;
    }

    [Fact]
    public void APersonFitsAFuseAndReplacesItWhenItBlows()
    {
        NewGame();
        var holder = Holder;
        var fuses = Object.FindObjectsOfType<GameObject>().Where(g => g.name == "fuse(itemx)").ToArray();
        var kwh = PlayMakerGlobals.Instance.Variables.FindFsmFloat("HouseElectricityKWH");

        ReplaceFuse(holder, fuses[0]);
        FlipSwitch();
        Assert.True(LightsBurn);
        // Ten frames of 0.5 seconds, five seconds of burning lights, must take HouseElectricityKWH
        // above 12.
        ModLoader.Frames(10, 0.5f);
        Assert.True(kwh.Value > 12);

        // The fuse is blown directly, and one frame later the lights are expected dark.
        Pivot.BlowFuse();
        ModLoader.Frames(1);
        Assert.False(LightsBurn);

        ReplaceFuse(holder, fuses[1]);
        Assert.True(LightsBurn);
    }

    [Fact]
    public void NearTheStumpTheUiShowsLogsPayAndFillAndHidesAway()
    {
        NewGame();
        var stump = GameObject.Find("YARD/MachineHall/Logging").transform.position;

        WalkTo(stump, 5);
        ModLoader.Frames(1);
        Assert.True(Canvas.activeSelf);
        // Expected panel values in order: 40, 300$ and 25.00.
        Assert.Equal(new[] { "40", "300$", "25.00" }, new[] { Value(1), Value(2), Value(3) });

        WalkTo(stump, 20);
        Assert.False(Canvas.activeSelf);
    }

    [Fact]
    public void TheButtonMovesTheFirewoodNearTheStumpOntoTheFlatbedOneLogEveryHalfSecond()
    {
        NewGame();
        WalkTo(GameObject.Find("YARD/MachineHall/Logging").transform.position, 5);
        var bed = GameObject.Find("FLATBED/Bed/LogTrigger").transform.position;
        // Counts firewood whose position equals the flatbed trigger's exactly.
        int OnBed() => Object.FindObjectsOfType<GameObject>().Count(g => g.name == "firewood(Clone)" && g.transform.position == bed);

        // Invoke places one log at once and a half-second frame a second; the count then stays at
        // three after two and after four more such frames.
        Canvas.transform.Find("Panel/Button").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.Equal(1, OnBed());
        ModLoader.Frames(1, 0.5f);
        Assert.Equal(2, OnBed());
        ModLoader.Frames(2, 0.5f);
        Assert.Equal(3, OnBed());
        ModLoader.Frames(4, 0.5f);
        Assert.Equal(3, OnBed());
    }

    [Fact]
    public void SavingKeepsTheFuseAndSwitchForTheNextLoad()
    {
        // Switch on and the holder loosened from 8 by three notches to 5 before saving.
        NewGame();
        FlipSwitch();
        WalkTo(Pivot.transform.position);
        Input.mouseOver = Pivot.gameObject;
        Scroll(-3);

        ModLoader.Save();
        ModLoader.MainMenu();
        ModLoader.Continue();
        ModLoader.Frames(1);

        Assert.True(Switch.GetComponent<BetterLogs.SwitchBehaviorTU>().On);
        Assert.Equal(5, Pivot.tightness);
        Assert.False(Pivot.HasFuse);

        var holder = Holder;
        TakeOut(holder);
        var floor = Pivot.transform.position + new Vector3(0.5f, -1.2f, 0);
        holder.position = floor;
        ModLoader.Save();
        // A fresh mod instance started on the same persistentDataPath loads the save as a new
        // session would.
        ModLoader.Start(new Mod[] { new BetterLogs.BetterLogs() }, Application.persistentDataPath);
        ModLoader.Continue();
        ModLoader.Frames(1);

        holder = GameObject.Find("FuseHolder").transform;
        Assert.Equal(floor, holder.position);
        Assert.Null(holder.parent);
        // The freed holder comes back at its floor spot, unparented and tagged PART.
        Assert.Equal("PART", holder.tag);
        FitFuseAndSeat(holder, Object.FindObjectsOfType<GameObject>().First(g => g.name == "fuse(itemx)"));
        Assert.True(LightsBurn);
    }

    [Fact]
    public void ALogWhoseJointBreaksPushesItsHalvesApart()
    {
        NewGame();
        // FindObjectsOfTypeAll also returns inactive objects, so it finds the LogSpawner before it
        // is activated.
        var spawner = Resources.FindObjectsOfTypeAll<GameObject>().First(g => g.name == "LogSpawner");
        spawner.SetActive(true);
        ModLoader.Frames(1);
        var half = GameObject.Find("LogSpawner/log/log(Clone)");

        // Breaking the joint of the inner half with force 1000 is expected to send it up at 2.5
        // and its parent log down at 2.5.
        Physics.BreakJoint(half, 1000);
        Assert.Equal(new Vector3(0, 2.5f, 0), half.GetComponent<Rigidbody>().velocity);
        Assert.Equal(new Vector3(0, -2.5f, 0), half.transform.parent.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void InTheWinterGameTheHallIsUnderOthersAndPayIsTwoPerLog()
    {
        NewGame(winter: true);

        // In winter the Logging point lies under YARD/Others, yet the lights still hang under a
        // MachineHall, and pay reads 800$.
        Assert.Equal("MachineHall", GameObject.Find("ShedHallLights(Clone)").transform.parent.name);
        WalkTo(GameObject.Find("YARD/Others/MachineHall/Logging").transform.position, 5);
        ModLoader.Frames(1);
        Assert.Equal("800$", Value(2));
    }
}

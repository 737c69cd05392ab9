using System.Linq;
using MSCLoader;
using UnityEngine;
using Xunit;

public class BetterLogsTests
{
    const string Lights = "YARD/MachineHall/ShedHallLights(Clone)";
    static GameObject Switch => GameObject.Find(Lights + "/light_switch");
    static Transform Holder => GameObject.Find(Lights + "/singleFuseBox/FusePivot").transform.Find("FuseHolder");
    static bool LightsBurn => GameObject.Find(Lights).GetComponentsInChildren<Light>().All(l => l.enabled);
    static GameObject Canvas => GameObject.Find("TUGUI").transform.Find("LogsCanvasTU(Clone)").gameObject;
    static string Value(int i) => Canvas.transform.Find($"Panel/Text{i}Shawdow/value{i}Shawdow/value{i}").GetComponent<UnityEngine.UI.Text>().text;

    static BetterLogs.BetterLogs NewGame(bool winter = false)
    {
        var mod = new BetterLogs.BetterLogs();
        ModLoader.Start(new Mod[] { mod });
        if (winter) ModLoader.CurrentGame = Game.MyWinterCar;
        ModLoader.NewGame();
        ModLoader.Frames(1);
        return mod;
    }

    static void WalkTo(Vector3 position, float x = 1)
    {
        GameObject.Find("PLAYER").transform.position = position + new Vector3(x, 0, 0);
        ModLoader.Frames(2);
    }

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
    public void LoadingPutsTheLightsInTheHallWithATightGoodFuse()
    {
        NewGame();

        Assert.Equal("MachineHall", GameObject.Find("ShedHallLights(Clone)").transform.parent.name);
        Assert.NotNull(Switch.GetComponent<BetterLogs.SwitchBehaviorTU>());
        var fuse = GameObject.Find(Lights + "/singleFuseBox/FusePivot").GetComponent<BetterLogs.FuseAssemblyTU>();
        Assert.Equal(fuse.transform, Holder.parent);
        Assert.True(fuse.isInserted && fuse.HasFuse && !fuse.IsBlown);
        Assert.Equal(8, fuse.tightness);
        Assert.False(LightsBurn);
    }

    [Fact]
    public void TheSwitchWorksNearbyAndTheLightsNeedAGoodFuse()
    {
        NewGame();
        var kwh = PlayMakerGlobals.Instance.Variables.FindFsmFloat("HouseElectricityKWH");

        Input.mouseOver = Switch;
        Play.Click(0);
        Assert.False(LightsBurn);
        Input.mouseOver = null;

        FlipSwitch();
        Assert.True(PlayMakerGlobals.Instance.Variables.FindFsmBool("GUIuse").Value);
        Assert.True(LightsBurn);
        ModLoader.Frames(10, 0.5f);
        Assert.True(kwh.Value > 12);

        Holder.Find("Fuse/Tip").gameObject.SetActive(false);
        ModLoader.Frames(1);
        Assert.False(LightsBurn);
    }

    [Fact]
    public void NearTheStumpTheUiShowsLogsPayAndFillAndHidesAway()
    {
        NewGame();
        var stump = GameObject.Find("YARD/MachineHall/Logging").transform.position;

        WalkTo(stump, 5);
        ModLoader.Frames(1);
        Assert.True(Canvas.activeSelf);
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
        int OnBed() => Object.FindObjectsOfType<GameObject>().Count(g => g.name == "firewood(Clone)" && g.transform.position == bed);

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
        NewGame();
        FlipSwitch();
        Holder.Find("Fuse/Tip").gameObject.SetActive(false);

        ModLoader.Save();
        ModLoader.MainMenu();
        ModLoader.Continue();
        ModLoader.Frames(1);

        Assert.True(Switch.GetComponent<BetterLogs.SwitchBehaviorTU>().On);
        Assert.False(Holder.Find("Fuse/Tip").gameObject.activeSelf);
        Assert.False(LightsBurn);
    }

    [Fact]
    public void ALogWhoseJointBreaksPushesItsHalvesApart()
    {
        NewGame();
        var spawner = Resources.FindObjectsOfTypeAll<GameObject>().First(g => g.name == "LogSpawner");
        spawner.SetActive(true);
        ModLoader.Frames(1);
        var half = GameObject.Find("LogSpawner/log/log(Clone)");

        Physics.BreakJoint(half, 1000);
        Assert.Equal(new Vector3(0, 2.5f, 0), half.GetComponent<Rigidbody>().velocity);
        Assert.Equal(new Vector3(0, -2.5f, 0), half.transform.parent.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void InTheWinterGameTheHallIsUnderOthersAndPayIsTwoPerLog()
    {
        NewGame(winter: true);

        Assert.Equal("MachineHall", GameObject.Find("ShedHallLights(Clone)").transform.parent.name);
        WalkTo(GameObject.Find("YARD/Others/MachineHall/Logging").transform.position, 5);
        ModLoader.Frames(1);
        Assert.Equal("800$", Value(2));
    }
}

/*
 * Tests a mod whose slider sets the HouseWood1 job's cooldown in hours, written as seconds when
 * the game loads and again each time the slider moves.
 */
using MSCLoader;
using UnityEngine;
using Xunit;

public class FirewoodJobCooldownTests
{
    [Fact]
    public void TheSliderSetsTheJobsCooldownOnLoadAndWhenMoved()
    {
        var mod = new FirewoodJobCooldown.FirewoodJobCooldown();
        ModLoader.Start(new Mod[] { mod });
        ModLoader.ChangeSetting(mod, "timeSlider", 8);
        ModLoader.NewGame();
        var job = GameObject.Find("JOBS/HouseWood1").GetComponent<PlayMakerFSM>().FsmVariables;

        // 8 hours gives 8 × 3600 = 28800 seconds, and WaitTime is set 60 seconds lower, to 28740.
        Assert.Equal(28800f, job.FindFsmFloat("CoolDownTime").Value);
        Assert.Equal(28740f, job.FindFsmFloat("WaitTime").Value);

        ModLoader.ChangeSetting(mod, "timeSlider", 2f);
        Assert.Equal(7200f, job.FindFsmFloat("CoolDownTime").Value);
        Assert.Equal(7140f, job.FindFsmFloat("WaitTime").Value);

        // Raising the slider to 16 sets CoolDownTime to 57600, yet WaitTime keeps the 7140 from
        // the previous setting.
        ModLoader.ChangeSetting(mod, "timeSlider", 16);
        Assert.Equal(57600f, job.FindFsmFloat("CoolDownTime").Value);
        Assert.Equal(7140f, job.FindFsmFloat("WaitTime").Value);
    }
}

/*
 * Tests the bet-limit control on the Ventti table. Hovering the detector raises GUIuse and shows
 * the current limit. Left clicks raise BetMax and right clicks lower it.
 */
using HutongGames.PlayMaker;
using MSCLoader;
using UnityEngine;
using Xunit;

public class VenttiBetSimplificationTests
{
    [Fact]
    public void HoveringTheDetectorShowsTheLimitAndClicksRaiseAndLowerIt()
    {
        Play.NewGame(new Ventti_bet_simplification.Ventti_bet_simplification());
        var bet = GameObject.Find("CABIN/Cabin/Ventti/Table/GAME/Gamestuff/Bet").GetComponent<PlayMakerFSM>().FsmVariables;
        var globals = PlayMakerGlobals.Instance.Variables;
        globals.FindFsmFloat("PlayerMoney").Value = 300;

        Input.mouseOver = GameObject.Find("detector");
        ModLoader.Frames(1);
        Assert.True(globals.FindFsmBool("GUIuse").Value);
        Assert.Equal("SET BET LIMIT (200 MK)", globals.FindFsmString("GUIinteraction").Value);

        // With PlayerMoney at 300, three clicks starting from a limit of 200 end at BetMax 300,
        // and BigBetLimit reads 250.
        Play.Click(0);
        Play.Click(0);
        Play.Click(0);
        Assert.Equal(300f, bet.FindFsmFloat("BetMax").Value);
        Assert.Equal(250f, bet.FindFsmFloat("BigBetLimit").Value);

        // Holding the right button for three frames lowers the limit only once, from 300 to 250.
        Input.PressMouse(1);
        ModLoader.Frames(3);
        Input.ReleaseMouse(1);
        Assert.Equal(250f, bet.FindFsmFloat("BetMax").Value);

        // Six right clicks starting from 250 end at 50, and the prompt text follows the new value.
        for (int i = 0; i < 6; i++) Play.Click(1);
        Assert.Equal(50f, bet.FindFsmFloat("BetMax").Value);
        Assert.Equal("SET BET LIMIT (50 MK)", globals.FindFsmString("GUIinteraction").Value);

        // Moving the mouse off the detector clears GUIuse and empties GUIinteraction.
        Input.mouseOver = null;
        ModLoader.Frames(1);
        Assert.False(globals.FindFsmBool("GUIuse").Value);
        Assert.Equal("", globals.FindFsmString("GUIinteraction").Value);
    }
}

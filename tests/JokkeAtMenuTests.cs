/*
 * Checks that starting the mod in the main menu moves the BeerCamp object to a fixed local
 * position.
 */
using MSCLoader;
using UnityEngine;
using Xunit;

public class JokkeAtMenuTests
{
    [Fact]
    public void MainMenuMovesTheBeerCamp()
    {
        ModLoader.Start(new Mod[] { new JokkeAtMenu.JokkeAtMenu() });

        Assert.Equal(new Vector3(-4.92f, -1.32f, 0f), GameObject.Find("BeerCamp").transform.localPosition);
    }
}

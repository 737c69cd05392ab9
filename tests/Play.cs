using MSCLoader;
using UnityEngine;

// Plays the person: starts the game with one mod, clicks, presses keys.
static class Play
{
    public static T NewGame<T>(T mod) where T : Mod
    {
        ModLoader.Start(new Mod[] { mod });
        ModLoader.NewGame();
        return mod;
    }

    public static void Click(int button)
    {
        Input.PressMouse(button);
        ModLoader.Frames(1);
        Input.ReleaseMouse(button);
        ModLoader.Frames(1);
    }
}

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

    public static T Fsm<T>(string path, string variable, int index = 0) where T : HutongGames.PlayMaker.NamedVariable =>
        (T)System.Array.Find(GameObject.Find(path).GetComponents<PlayMakerFSM>()[index].FsmVariables.GetAllNamedVariables(), v => v.Name == variable);

    public static T Global<T>(string variable) where T : HutongGames.PlayMaker.NamedVariable =>
        (T)System.Array.Find(PlayMakerGlobals.Instance.Variables.GetAllNamedVariables(), v => v.Name == variable);
}

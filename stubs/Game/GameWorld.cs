// Stand-in for the game's world: builds the menu and game scenes with the objects, FSMs and globals the mods look up.
using System;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;

internal static partial class GameWorld
{
    internal static void BuildMenu()
    {
        Obj("Scene", typeof(MeshRenderer));
        Obj("BeerCamp").transform.localPosition = new Vector3(-12.5f, -1.32f, 3.1f);
    }

    internal static void BuildGame()
    {
        PlayMakerGlobals.Instance = new PlayMakerGlobals();
        foreach (var part in typeof(GameWorld).GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Where(m => m.Name.StartsWith("Game")).OrderBy(m => m.Name))
            part.Invoke(null, null);
    }

    /// <summary>The object at a path from a root, made where missing, with components added.</summary>
    static GameObject Obj(string path, params Type[] components)
    {
        var parts = path.Split('/');
        var go = UnityEngine.Engine.roots.FirstOrDefault(r => r.name == parts[0]) ?? new GameObject(parts[0]);
        foreach (var part in parts.Skip(1))
            go = go.transform.Find(part)?.gameObject ?? Child(go, part);
        foreach (var type in components) go.AddComponent(type);
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static GameObject At(this GameObject go, float x, float y, float z) { go.transform.localPosition = new Vector3(x, y, z); return go; }

    static GameObject Inactive(this GameObject go) { go.SetActive(false); return go; }

    /// <summary>An FSM with its variables and states, added to an object.</summary>
    static PlayMakerFSM Fsm(GameObject go, string name, NamedVariable[] variables, params FsmState[] states)
    {
        var fsm = go.AddComponent<PlayMakerFSM>();
        fsm.FsmName = name;
        fsm.Fsm.Variables.all.AddRange(variables);
        fsm.Fsm.States = states;
        return fsm;
    }

    static FsmState State(string name, params FsmStateAction[] actions) => new FsmState { Name = name, Actions = actions };

    static NamedVariable[] Vars(params NamedVariable[] variables) => variables;
    static FsmFloat F(string name, float value) => new FsmFloat { Name = name, Value = value };
    static FsmInt I(string name, int value) => new FsmInt { Name = name, Value = value };
    static FsmBool B(string name, bool value) => new FsmBool { Name = name, Value = value };
    static FsmString S(string name, string value) => new FsmString { Name = name, Value = value };
    static FsmGameObject G(string name, GameObject value) => new FsmGameObject { Name = name, Value = value };
    static FsmVector3 V(string name, Vector3 value) => new FsmVector3 { Name = name, Value = value };

    static void Global(params NamedVariable[] variables) => PlayMakerGlobals.Instance.Variables.all.AddRange(variables);

    // An action that does nothing, standing for the game's own actions in a state.
    internal class GameAction : FsmStateAction { }
    static FsmStateAction[] Actions(int count) => Enumerable.Range(0, count).Select(_ => (FsmStateAction)new GameAction()).ToArray();
}

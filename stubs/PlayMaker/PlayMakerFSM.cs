// Stand-in for PlayMaker's components: PlayMakerFSM, PlayMakerGlobals, PlayMakerArrayListProxy.
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    /// <summary>Every enabled FSM of an active object.</summary>
    public static List<PlayMakerFSM> FsmList { get; } = new List<PlayMakerFSM>();

    public Fsm Fsm = new Fsm();
    public string FsmName { get => Fsm.Name; set => Fsm.Name = value; }
    public FsmVariables FsmVariables => Fsm.Variables;
    public FsmState[] FsmStates => Fsm.States;

    public void SendEvent(string eventName) => Fsm.Event(eventName);

    public static void BroadcastEvent(string eventName)
    {
        foreach (var fsm in FsmList.ToArray()) fsm.SendEvent(eventName);
    }

    public static PlayMakerFSM FindFsmOnGameObject(GameObject go, string fsmName) =>
        go.GetComponents<PlayMakerFSM>().FirstOrDefault(f => f.FsmName == fsmName);

    internal static void Register(PlayMakerFSM fsm) { if (!FsmList.Contains(fsm)) FsmList.Add(fsm); }
    internal static void Unregister(PlayMakerFSM fsm) => FsmList.Remove(fsm);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Start() { }

    void OnDisable() => Unregister(this);
    void OnEnable() => Register(this);

    internal override void Cloned(Component source) => Fsm = ((PlayMakerFSM)source).Fsm.Copy();
}

public class PlayMakerGlobals
{
    public static PlayMakerGlobals Instance { get; internal set; } = new PlayMakerGlobals();
    public FsmVariables Variables = new FsmVariables();
}

public class PlayMakerArrayListProxy : MonoBehaviour { }

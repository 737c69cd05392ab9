// Stand-in for PlayMaker: state machines with states, actions, transitions and named variables.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public abstract class NamedVariable
    {
        public string Name;
        internal abstract object Boxed { get; }
        public override string ToString() => Boxed?.ToString() ?? "None";
        internal NamedVariable Copy() => (NamedVariable)MemberwiseClone();
    }

    /// <summary>A named variable holding one value of its type.</summary>
    public abstract class NamedVariable<T> : NamedVariable
    {
        public T Value;
        internal override object Boxed => Value;
    }

    public class FsmFloat : NamedVariable<float>
    {
        public static implicit operator FsmFloat(float value) => new FsmFloat { Value = value };
    }

    public class FsmInt : NamedVariable<int>
    {
        public static implicit operator FsmInt(int value) => new FsmInt { Value = value };
    }

    public class FsmBool : NamedVariable<bool>
    {
        public static implicit operator FsmBool(bool value) => new FsmBool { Value = value };
    }

    public class FsmString : NamedVariable<string>
    {
        public FsmString() { Value = ""; }
        public static implicit operator FsmString(string value) => new FsmString { Value = value };
    }

    public class FsmGameObject : NamedVariable<GameObject>
    {
        public static implicit operator FsmGameObject(GameObject value) => new FsmGameObject { Value = value };
    }

    public class FsmVector3 : NamedVariable<Vector3>
    {
        public static implicit operator FsmVector3(Vector3 value) => new FsmVector3 { Value = value };
    }

    public class FsmVariables
    {
        internal readonly List<NamedVariable> all = new List<NamedVariable>();

        T Find<T>(string name) where T : NamedVariable => all.OfType<T>().FirstOrDefault(v => v.Name == name);
        public NamedVariable[] GetAllNamedVariables() => all.ToArray();
        public FsmFloat FindFsmFloat(string name) => Find<FsmFloat>(name);
        public FsmBool FindFsmBool(string name) => Find<FsmBool>(name);
        public FsmString FindFsmString(string name) => Find<FsmString>(name);
        public FsmGameObject FindFsmGameObject(string name) => Find<FsmGameObject>(name);
        public FsmVector3 FindFsmVector3(string name) => Find<FsmVector3>(name);
        public FsmFloat GetFsmFloat(string name) => Find<FsmFloat>(name);
        public FsmInt GetFsmInt(string name) => Find<FsmInt>(name);
        public FsmBool GetFsmBool(string name) => Find<FsmBool>(name);
        public FsmString GetFsmString(string name) => Find<FsmString>(name);
        public FsmGameObject GetFsmGameObject(string name) => Find<FsmGameObject>(name);

        /// <summary>The global variables, as PlayMakerGlobals holds them.</summary>
        public static class GlobalVariables
        {
            public static FsmBool FindFsmBool(string name) => PlayMakerGlobals.Instance.Variables.FindFsmBool(name);
            public static FsmFloat FindFsmFloat(string name) => PlayMakerGlobals.Instance.Variables.FindFsmFloat(name);
        }
    }

    public abstract class FsmStateAction
    {
        public bool Enabled = true;
        internal bool Finished;
        public virtual void OnEnter() { }
        public void Finish() => Finished = true;
        internal void Enter() { Finished = false; OnEnter(); }
        internal FsmStateAction Copy() => (FsmStateAction)MemberwiseClone();
    }

    public class FsmTransition
    {
        public string EventName;
        public string ToState;
    }

    public class FsmState
    {
        public string Name;
        public FsmStateAction[] Actions = new FsmStateAction[0];
        public FsmTransition[] Transitions = new FsmTransition[0];
        public bool ActionsLoaded { get; private set; }
        /// <summary>
        /// In this stub the call only sets the flag. In PlayMaker it builds the state's actions
        /// from their saved data.
        /// </summary>
        public void LoadActions() => ActionsLoaded = true;
    }

    public class Fsm
    {
        public string Name;
        public FsmState[] States = new FsmState[0];
        public FsmTransition[] GlobalTransitions = new FsmTransition[0];
        public FsmVariables Variables = new FsmVariables();
        public string ActiveStateName { get; private set; }
        public FsmState GetState(string name) => States.FirstOrDefault(s => s.Name == name);
        public void InitData() { foreach (var s in States) s.LoadActions(); }

        /// <summary>
        /// Entering a state here only calls OnEnter on its enabled actions. PlayMaker also exits
        /// the state being left and updates the new state's actions each frame. It sends FINISHED
        /// once all of those actions have finished, and this stub sends nothing.
        /// </summary>
        public void SetState(string name)
        {
            var state = GetState(name);
            if (state == null) return;
            ActiveStateName = name;
            foreach (var a in state.Actions.ToArray())
                if (a != null && a.Enabled) a.Enter();
        }

        // An event follows a transition of the active state, or else a global one.
        public void Event(string eventName)
        {
            var t = GetState(ActiveStateName)?.Transitions.FirstOrDefault(x => x.EventName == eventName)
                ?? GlobalTransitions.FirstOrDefault(x => x.EventName == eventName);
            if (t != null) SetState(t.ToState);
        }

        // A deep copy for a cloned object: its own states and variables, actions copied field by field with variables remapped.
        internal Fsm Copy()
        {
            var copy = new Fsm { Name = Name, GlobalTransitions = GlobalTransitions, ActiveStateName = ActiveStateName };
            var map = Variables.all.ToDictionary(v => v, v => v.Copy());
            copy.Variables.all.AddRange(Variables.all.Select(v => map[v]));
            copy.States = States.Select(s => new FsmState
            {
                Name = s.Name,
                Transitions = s.Transitions,
                Actions = s.Actions.Select(a => CopyAction(a, map)).ToArray(),
            }).ToArray();
            return copy;
        }

        static FsmStateAction CopyAction(FsmStateAction a, Dictionary<NamedVariable, NamedVariable> map)
        {
            if (a == null) return null;
            var copy = a.Copy();
            foreach (var f in a.GetType().GetFields())
                if (f.GetValue(a) is NamedVariable v && map.TryGetValue(v, out var mapped)) f.SetValue(copy, mapped);
            return copy;
        }
    }
}

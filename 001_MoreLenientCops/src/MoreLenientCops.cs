/*
 * When a save loads, this MSCLoader mod edits PlayMaker state machines in the game scene,
 * depending on three checkboxes. ModSettings registers the checkboxes, which all default to
 * ticked, and keeps them in fields. OnLoad reads those fields, so it relies on ModSettings having
 * already assigned them. Each helper finds game objects by name, then either disables chosen FSM
 * actions or overwrites an FSM float.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using MSCLoader;
using UnityEngine;

using System.Linq;

using System;

namespace MoreLenientCops
{
    public class MoreLenientCops : Mod
    {
        #region Values

        public override string ID => "MoreLenientCops";
        public override string Name => "More lenient cops";
        public override string Author => "Kestrel";
        public override string Version => "1.05";
        public override string Description => "Makes the police mechanic slightly less annoying";

        #endregion

        #region Settings
        private SettingsCheckBox penakil;
        private SettingsCheckBox punchkil;
        private SettingsCheckBox runkil;

        /// <summary>
        /// Written unchanged into each found SpeedTolerance variable. Its unit is whatever the
        /// CarHit FSM compares it against.
        /// </summary>
        public float KillSpeed = 43;

        #endregion


        #region Start
        /// <summary>
        /// Each change runs only when its own checkbox is ticked. An unticked box leaves that part
        /// of the game as it was.
        /// </summary>
        public override void OnLoad()
        {
            if (penakil.GetValue())
            {
                DisableFittanKill();
            }
            if (punchkil.GetValue())
            {
                DisablePunchJail();
            }
            if (runkil.GetValue())
            {
                ChangeRunoverJailSpeed();
            }
        }
        #endregion

        #region Settings

        public override void ModSettings()
        {
            Settings.AddText(this, "All settings will be applied the next time you load your save!");
            Settings.AddHeader(this, "Disable jail upon killing Pena");
            Settings.AddText(this, "You won't get arrested after getting involved in a crash that kills the driver of the green Fittan anymore");
            penakil = Settings.AddCheckBox(this, "jailpena", "Disable going to jail when killing Pena", true);
            Settings.AddHeader(this, "Disable jail upon punching people");
            Settings.AddText(this, "You won't go to jail for punching people anymore. Does not apply to police officers!");
            punchkil = Settings.AddCheckBox(this, "jailpunch", "Disable jail upon punching people", true);
            Settings.AddHeader(this, "Increase speed threshold for manslaughter");
            Settings.AddText(this, "You will only go to jail if you run over a pedestrian when you are going faster than ~40 km/h with this setting applied");
            runkil = Settings.AddCheckBox(this, "jailrunover", "Increase speed threshold for running over pedestrians", true);
        }

        #endregion
        void DisableFittanKill()
        {
            // Every step of this path must exist. The first missing object stops the method with
            // an exception.
            var FITTAN = GameObject.Find("TRAFFIC").transform.Find("VehiclesDirtRoad/Rally/FITTAN").gameObject;
            PlayMakerFSM FSM = FITTAN.transform.Find("CrashEvent").gameObject.GetComponent<PlayMakerFSM>();
            // First throws if no state is named Crime. Only the first two actions of that state
            // are switched off, and any later actions still run.
            var fsmState = FSM.FsmStates.First(state => state.Name == "Crime");
            fsmState.Actions[0].Enabled = false;
            fsmState.Actions[1].Enabled = false;
        }
        void DisablePunchJail()
        {
            // Unlike GameObject.Find, FindObjectsOfTypeAll also returns inactive objects, so every
            // HitCollider copy is reached.
            var gos = Resources.FindObjectsOfTypeAll<GameObject>().Where(obj => (obj.name == "HitCollider"));
            foreach (GameObject go in gos)
            {
                if (go.GetComponent<PlayMakerFSM>() != null)
                {
                    // We have got FSM, let's see if it matches
                    PlayMakerFSM FSM = go.GetComponent<PlayMakerFSM>();
                    // The FSM data is initialised before its states are read, so the state list is
                    // in place even for an FSM that has not started.
                    FSM.Fsm.InitData();
                    if (FSM.FsmStates.FirstOrDefault(state => state.Name == "State 3") != null)
                    {
                        var fsmState = FSM.FsmStates.First(state => state.Name == "State 3");
                        // Only HitCollider FSMs whose State 3 begins with an AddToFsmInt are
                        // changed. Disabling that action means the integer is never incremented.
                        if (fsmState.Actions[0] is AddToFsmInt)
                        {
                            fsmState.Actions[0].Enabled = false;
                        }
                    }
                }
            }
        }
        void ChangeRunoverJailSpeed()
        {
            var gos = Resources.FindObjectsOfTypeAll<GameObject>().Where(obj => (obj.name == "HumanTriggerCrime"));
            foreach (GameObject go in gos)
            {
                PlayMakerFSM FSM = go.GetPlayMaker("CarHit");
                FSM.Fsm.InitData();
                // Objects whose CarHit FSM has no SpeedTolerance are skipped. With KillSpeed at
                // 43, every tolerance found becomes 43.
                if (FSM.FsmVariables.FindFsmFloat("SpeedTolerance") != null)
                {
                    FSM.FsmVariables.FindFsmFloat("SpeedTolerance").Value = KillSpeed;
                }
            }
        }
    }
}

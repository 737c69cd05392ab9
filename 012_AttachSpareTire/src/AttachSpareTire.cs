/*
 * Makes the car's tires detachable parts that can be mounted in a spare-tire spot behind the rear
 * bumper. After a save loads, a tiny trigger sphere is parented to the car, and every tire FSM
 * gets a Part whose only trigger is that sphere. Tire FSMs are found both among those already
 * listed and, through a Harmony prefix on PlayMakerFSM.Start, among those starting later.
 * Returning to the menu removes the patch.
 */
using Harmony;
using HutongGames.PlayMaker;
using MSCLoader;
using OASIS;
using System;
using System.Reflection;
using UnityEngine;

namespace AttachSpareTire
{
    public class AttachSpareTire : Mod
    {
        public override string ID { get { return "AttachSpareTire"; } }
        public override string Name { get { return "Attach Spare Tire"; } }
        public override string Author { get { return "Example Author"; } }
        public override string Version { get { return "1.0.1"; } }

        private static readonly HarmonyInstance harmony = HarmonyInstance.Create(nameof(AttachSpareTire));
        /// <summary>
        /// Shared by every tire Part as its single trigger; it must exist before tryInitWheel runs,
        /// which is why PostLoad creates it before patching.
        /// </summary>
        private static SphereCollider triggerSpareTireCollider;

        public override void ModSetup()
        {
            SetupFunction(Setup.OnMenuLoad, delegate
            {
                // Without this, each PostLoad would add another Start prefix, so every tire would
                // be initialised more than once.
                AttachSpareTire.harmony.UnpatchAll(nameof(AttachSpareTire));
            });
            SetupFunction(Setup.PostLoad, delegate
            {
                GameObject spareTirePos = new GameObject("trigger_spare_tire");
                spareTirePos.transform.SetParent(GameObject.Find("SATSUMA(557kg, 248)").transform, false); 
                spareTirePos.transform.localPosition = new Vector3(0.0f, -0.049469f, -1.45868f); // From about the center of the rear bumper
                spareTirePos.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 90.0f); // Rear of car facing towards the rear from view of driver
                spareTirePos.layer = 11;
                triggerSpareTireCollider = spareTirePos.AddComponent<SphereCollider>();
                triggerSpareTireCollider.isTrigger = true;
                triggerSpareTireCollider.radius = 0.01f;

                // The prefix covers FSMs that start after this point, and the loop covers those
                // already listed.
                harmony.Patch(typeof(PlayMakerFSM).GetMethod("Start", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), new HarmonyMethod(GetType(), "fsmStart"));
                for (int i = 0; i < PlayMakerFSM.FsmList.Count; i++) tryInitWheel(PlayMakerFSM.FsmList[i]);
            });
        }

        private static void tryInitWheel(PlayMakerFSM fsm)
        {
            if (fsm.FsmVariables.FindFsmString("UniqueTagTireHealth") == null) return; // Doesn't have the variable, so can't be a tire FSM, skipping
            Part tire = fsm.gameObject.AddComponent<Part>();
            FsmString corner = fsm.FsmVariables.FindFsmString("Corner");

            tire.triggers = new Collider[] { triggerSpareTireCollider };
            // Index 0 is the spare trigger, so a tire saved as the spare starts out mounted there.
            if (corner.Value == "SPARE") tire.attachedTo = 0;

            // Writing "SPARE" back into the tire FSM keeps its Corner value in step with the
            // Part's mounted state.
            tire.onAttach = delegate (int i) { corner.Value = "SPARE"; };
            tire.onDetach = delegate (int i) { corner.Value = ""; };
        }

        // Harmony Patches
        private static void fsmStart(PlayMakerFSM __instance)
        {
            tryInitWheel(__instance);
        }
    }
}

/*
 * Lets a settings slider set, in hours, how long the firewood job waits before it can be taken
 * again, and writes that time into the job's PlayMaker state machine. The hours are turned into
 * seconds in a static field shared by every method. OnLoad and each slider change push that field
 * into the job's variables, while ModSettingsLoaded only refreshes the field.
 */
using MSCLoader;
using System;
using UnityEngine;

namespace FirewoodJobCooldown
{
    public class FirewoodJobCooldown : Mod
    {
        public override string ID => "FirewoodJobCooldown";
        public override string Name => "FirewoodJobCooldown";
        public override string Author => "Alex Sample";
        public override string Version => "1.0";
        public override bool UseAssetsFolder => false;

        private static Settings timeSlider = new Settings("timeSlider", "Firewood Cooldown (in real-time hours, default 8):", 8, ChangeSlider);
        /// <summary>
        /// 8 hours × 3600 = 28800 seconds, matching the slider default.
        /// </summary>
        private static int cooldownTime = 28800;

        public override void OnLoad()
        {
            ChangeCooldown();
        }

        public override void ModSettingsLoaded()
        {
            cooldownTime = int.Parse(timeSlider.GetValue().ToString()) * 3600;
        }

        private static void ChangeSlider()
        {
            // GetValue's result is turned into text and parsed, so slider 5 gives 18000 seconds.
            cooldownTime = int.Parse(timeSlider.GetValue().ToString()) * 3600;
            ChangeCooldown();
        }

        private static void ChangeCooldown()
        {
            GameObject firewoodJob = GameObject.Find("JOBS/HouseWood1");
            // Without the job object nothing is changed or printed.
            if (firewoodJob != null)
            {
                PlayMakerFSM job = firewoodJob.GetComponent<PlayMakerFSM>();
                HutongGames.PlayMaker.FsmFloat coldownVar = job.FsmVariables.FindFsmFloat("CoolDownTime");
                HutongGames.PlayMaker.FsmFloat waitVar = job.FsmVariables.FindFsmFloat("WaitTime");

                // Keeps WaitTime a minute under the cooldown: cooldown 3600 with wait 5000 sets
                // wait to 3540.
                if (cooldownTime <= waitVar.Value)
                {
                    waitVar.Value = cooldownTime - 60;
                }

                coldownVar.Value = cooldownTime;

                ModConsole.Print("FirewoodJobCooldown: Job cooldown set to: " + cooldownTime + " seconds.");
            }
        }

        public override void ModSettings()
        {
            // Allows 1 to 16 hours, i.e. 3600 to 57600 seconds.
            Settings.AddSlider(this, timeSlider, 1, 16);
        }
    }
}

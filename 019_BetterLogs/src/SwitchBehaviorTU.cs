/*
 * Drives the shed light switch. Clicking it within 3 units flips On. Each frame the lights are
 * enabled only while On is set and the fuse assembly reports an inserted, unblown fuse at
 * tightness 8. While lit, every full second adds consumption to the global HouseElectricityKWH
 * value, and after 700 such seconds each further second may blow the fuse. Start looks up the
 * player, the fuse assembly and the KWH variable once.
 */
using System;
using System.Linq;
using BetterLogs;
using HutongGames.PlayMaker;
using MSCLoader;
using UnityEngine;

namespace BetterLogs
{
	public class SwitchBehaviorTU : MonoBehaviour
	{
		public GameObject LightsObject;
		public GameObject switchbutton;
		private Light[] LightsComponent;
		private AudioSource source;
		private GameObject Player;

		private FuseAssemblyTU fuseAssembly;
		private FsmFloat houseKWH;
		private static float consumption = 0.00008335f;
		/// <summary>
		/// A 5 in 36000 chance per eligible second, about 0.00014, which averages one blow per 7200
		/// seconds once past minFuseTime.
		/// </summary>
		private static float fuseChance = 5f / 36000f;
		private float minFuseTime = 700f; // used in AddKWH
		public bool On = false;
		private float runtimeTimer = 0f; // tracks usage
		private float powerTimer = 0f; // we lose power every update otherwise
		private UnityEngine.Random rng;

		void Start()
		{
			LightsObject = this.transform.parent.gameObject;
			LightsComponent = LightsObject.GetComponentsInChildren<Light>();


			switchbutton = this.transform.Find("light_switch_button").gameObject;

			source = this.GetComponent<AudioSource>();

			// store player
			Player = PlayMakerGlobals.Instance.Variables
				.FindFsmGameObject("SavePlayer")
				.Value;


			// Get assembly directly from the pivot object
			GameObject FusePivotSCC = GameObject.Find(ShedPaths.GetCurrentPath() + "/ShedHallLights(Clone)/singleFuseBox/FusePivot");
			if (FusePivotSCC != null)
			{
				fuseAssembly = FusePivotSCC.GetComponent<FuseAssemblyTU>();
			}
			else
			{
				ModConsole.LogError("[BETTERFIREWOOD] FusePivot object not found!");
			}

			// Sets the button to 24 degrees when on and -12 when off, as ToggleSwitch does; On may
			// already have been restored from the save before this runs.
			switchbutton.transform.localRotation = Quaternion.Euler(On == true ? 24f : -12f, 0f, 0f);

			houseKWH = PlayMakerGlobals.Instance.Variables
				.GetFsmFloat("HouseElectricityKWH");

			if (houseKWH == null)
			{
				ModConsole.LogError("[BETTERFIREWOOD] HouseElectricityKWH not found!");
			}

		}

		void OnMouseOver()
		{
			float distance = Vector3.Distance(Player.transform.position, this.transform.position);

			if (distance < 3.0f)
			{
				//  enable "Press [E] to use" text
				PlayMakerGlobals.Instance.Variables.GetFsmBool("GUIuse").Value = true;

				// flipb
				if (Input.GetMouseButtonDown(0))
				{
					source?.Play();
					ToggleSwitch();
				}
			}
		}

		void OnMouseExit()
		{
			// Disable "Press [E] to use" text
			PlayMakerGlobals.Instance.Variables.GetFsmBool("GUIuse").Value = false;
		}

		void ToggleSwitch()
		{
			On = !On;
			switchbutton.transform.localRotation = Quaternion.Euler(On ? 24f : -12f, 0f, 0f);
		}

		void Update()
		{
			LightStates();
			AddKWH();
		}

		private bool GetFuse()
		{
			if (fuseAssembly != null && fuseAssembly.isInserted && fuseAssembly.tightness == 8 && !fuseAssembly.IsBlown && fuseAssembly.HasFuse)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private void AddKWH()
		{
			if (houseKWH != null && On && GetFuse())
			{
				powerTimer += Time.deltaTime;

				// Counts whole seconds only; resetting to zero drops any overshoot, so a 1.02
				// second stretch still counts as one.
				if (powerTimer >= 1f)
				{
					houseKWH.Value += consumption;
					// runtimeTimer keeps counting across switch-offs and is cleared only in
					// LightStates once the fuse is blown.
					runtimeTimer++;

					if (runtimeTimer >= minFuseTime)
					{
						float randomChance = UnityEngine.Random.value; // Random float between 0 and 1
						if (randomChance <= fuseChance)
						{
							fuseAssembly.BlowFuse();
						}
					}
					powerTimer = 0f;
				}
			}
		}

		private void LightStates()
		{
			bool lightstate = GetFuse() && On;
			if (LightsComponent == null)
			{
				return;
			}
			foreach (Light light in LightsComponent)
			{
				if (light != null)
				{
					light.enabled = lightstate;
				}
			}
			if (fuseAssembly.IsBlown) // reset timer after it is blown
			{
				runtimeTimer = 0f;
			}
		}
	}
}

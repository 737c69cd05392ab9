/*
 * Wires the mod into the loader's lifecycle. On load it finds the trailer's log trigger and its
 * Logic FSM, the logging area and the player. It then spawns a lights rig from one asset bundle
 * and a UI canvas from another. Last, it attaches FirewoodHandlerTU to the logging area and hands
 * it all of these objects. Each lookup that fails logs an error and returns, so every step after
 * it is skipped. LightsStart fills fuseTU and sb; LoadFuseState reads saved keys into them at
 * load, SaveFuseState writes the same six keys on save, and the settings checkbox drives the
 * handler's activated flag.
 */
using System;
using System.Dynamic;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using MSCLoader;
using UnityEngine;
using UnityEngine.UI;

namespace BetterLogs
{
	public class BetterLogs : Mod
	{
		public override string ID => "BetterFirewoodTU";
		public override string Name => "Better Firewood";
		public override string Author => "Synevik";
		public override string Version => "1.8";
		public override string Description => "QoL mod that adds some features relating to the firewood job";
		public override Game SupportedGames => Game.MyWinterCar | Game.MySummerCar;

		public override void ModSetup() // Sets up mod events
		{
			SetupFunction(Setup.OnLoad, Mod_OnLoad);
			SetupFunction(Setup.ModSettings, Mod_Settings);
			SetupFunction(Setup.OnMenuLoad, Mod_OnMenuLoad);
			SetupFunction(Setup.PostLoad, Mod_PostLoad);
			SetupFunction(Setup.OnSave, mod_onSave);
		}

		/// <summary>
		/// Instantiates the lights prefab at the machine hall and parents it there with a local
		/// offset of -0.416 on z and a 180 degree turn. It then attaches the switch and fuse
		/// components to parts found by path inside the clone.
		/// </summary>
		private void LightsStart(GameObject go)
		{
			var directory = GameObject.Find(ShedPaths.GetCurrentPath());
			bool foundSCC = (directory != null);

			if (foundSCC)
			{

				UnityEngine.Object.Instantiate(go, directory.transform.position, Quaternion.identity);
				// The clone is found again by name, so every path string below relies on the
				// (Clone) suffix.
				lights = GameObject.Find("ShedHallLights(Clone)");
				lights.transform.parent = directory.transform;
				lights.transform.localPosition = new Vector3(0, 0f, -0.416f);
				lights.transform.rotation = Quaternion.Euler(0, -180, 0);

				GameObject lightSwitchSCC = GameObject.Find(ShedPaths.GetCurrentPath() + "/ShedHallLights(Clone)/light_switch");
				sb = lightSwitchSCC.AddComponent<SwitchBehaviorTU>();

				GameObject fusePivotSCC = GameObject.Find(ShedPaths.GetCurrentPath() + "/ShedHallLights(Clone)/singleFuseBox/FusePivot");
				var fuseSCC = fusePivotSCC.AddComponent<FuseAssemblyTU>();
				// fuseTU is the holder object exposed by the fuse assembly; save and load read its
				// FuseTrigger and Fuse/Tip children and its parent.
				fuseTU = fuseSCC.fuseHolder;

				// Must come after sb and fuseTU are set, since LoadFuseState writes into both.
				LoadFuseState();

			}
			else
			{
				ModConsole.LogError("[BETTERFIREWOOD] MachineHall not found in the scene!");
			}
		}

		private void Mod_PostLoad()
		{
			// Because Mod_Settings loads too soon and the value isn't set yet, we do this
			if (FirewoodHandler != null)
			{
				FirewoodHandler.activated = UICheckbox.GetValue();
			}
		}

		private void Mod_OnMenuLoad()
		{
			//Resets variables to avoid issues after loading a new save
			lights = null;
			uib = null;
		}

		public SettingsCheckBox UICheckbox; // PUBLIC
		private void Mod_Settings()
		{
			Settings.AddHeader("Settings", false, true);
			// Defaults to checked; toggling calls OnUICheckbox, which only takes effect once the
			// handler exists after load.
			UICheckbox = Settings.AddCheckBox("UICheckbox", "Enable UI", true, new Action(OnUICheckbox), true);
			Settings.AddText("Enables the UI features for firewood", true);
		}

		private void OnUICheckbox()
		{
			if (FirewoodHandler != null)
			{
				FirewoodHandler.activated = UICheckbox.GetValue();
			}
		}

		private void Mod_OnLoad()
		{
			// The trailer bed's log trigger, whose Logic FSM later supplies the handler's Logs and
			// Price values.
			flatbed = GameObject.Find("FLATBED/Bed/LogTrigger");
			if (flatbed == null)
			{
				ModConsole.LogError("[BETTERFIREWOOD] FLATBED tractor trailer not found!");
				return;
			}

			PlayMakerFSM sccpmf;
			sccpmf = flatbed.GetPlayMaker("Logic");

			if (sccpmf == null)
			{
				ModConsole.LogError("[BETTERFIREWOOD] FLATBED LogTriggerFSM not found!");
				return;
			}

			// The logging area is both the handler's host object and the centre of its distance
			// checks.
			FirewoodObj = GameObject.Find(ShedPaths.GetLoggingPath());
			if (FirewoodObj == null)
			{
				ModConsole.LogError($"[BETTERFIREWOOD] {ShedPaths.GetLoggingPath()} not found!");
				return;
			}

			GameObject Player = GameObject.Find("PLAYER");
			if (Player == null)
			{
				ModConsole.LogError("[BETTERFIREWOOD] PLAYER not found!");
				return;
			}

			// FindObjectsOfTypeAll also returns inactive objects. The test keeps a log that is
			// enabled itself but sits under an inactive parent. The first such log with a
			// log(Clone) child gets LogsBehaviorTU, and then the search stops.
			Transform[] allTransforms = Resources.FindObjectsOfTypeAll<Transform>();
			for (int i = 0; i < allTransforms.Length; i++)
			{
				Transform t = allTransforms[i];
				if (!t.gameObject.activeInHierarchy && t.gameObject.activeSelf && t.gameObject.name == "log")
				{

					Transform TfTransform = t.Find("log(Clone)");
					if (TfTransform != null)
					{

						TfTransform.gameObject.AddComponent<LogsBehaviorTU>();
						break;

					}

				}
			}


			// Load lights asset bundle here
			AssetBundle lightsAB = LoadAssets.LoadBundle(this, "shedlightsasset.unity3d");
			if (lightsAB == null)
			{
				ModConsole.LogError("[BETTERFIREWOOD] Failed to load lights AssetBundle!");
				return;
			}

			// Load the light prefab
			GameObject lightsPrefab = lightsAB.LoadAsset<GameObject>("ShedHallLights.prefab");
			if (lightsPrefab == null)
			{
				ModConsole.LogError("[BETTERFIREWOOD] Prefab 'ShedHallLights.prefab' not found in AssetBundle!");
				// Unload(false) frees the bundle but keeps the loaded assets and any spawned
				// clones, so the failure path uses it just to release the bundle.
				lightsAB.Unload(false);
				return;
			}

			LightsStart(lightsPrefab);

			// Unload the AssetBundle after instantiation
			lightsAB.Unload(false);

			// A failure from here on leaves the lights in place but creates no UI and no handler.
			AssetBundle uiAB = LoadAssets.LoadBundle(this, "logsuitu.unity3d");

			if (uiAB == null)
			{
				ModConsole.LogError("[BETTERFIREWOOD] Failed to load UI AssetBundle!");
				return;
			}

			GameObject uiPrefab = uiAB.LoadAsset<GameObject>("LogsCanvasTU.prefab");
			if (uiPrefab == null)
			{
				ModConsole.LogError("[BETTERFIREWOOD] Prefab 'LogsCanvasTU.prefab' not found in AssetBundle!");
				uiAB.Unload(false);
				return;
			}
			UIStart(uiPrefab);
			uiAB.Unload(false);

			// The handler's Start runs later, before its first Update, so the fields set here and
			// the button found below are ready when it reads UI.buttonlogs.
			FirewoodHandler = FirewoodObj.AddComponent<FirewoodHandlerTU>();
			FirewoodHandler.flatbed = flatbed;
			FirewoodHandler.flatbedVariables = sccpmf;
			FirewoodHandler.LoggingObject = FirewoodObj;
			FirewoodHandler.Player = Player;
			FirewoodHandler.UI = uib;

			// This path only resolves because UIStart moved the canvas under the TUGUI root.
			uib.buttonlogs = GameObject.Find("TUGUI/LogsCanvasTU(Clone)/Panel/Button")
			.GetComponent<Button>();

		}

		/// <summary>
		/// Instantiates the canvas and moves it under a new TUGUI root object. It then attaches
		/// LogsUIBehaviorTU and gives it the three value texts plus the three Shawdow texts that
		/// are their parents.
		/// </summary>
		private void UIStart(GameObject go)
		{
			UnityEngine.Object.Instantiate<GameObject>(go);

			GameObject UIPrefab = GameObject.Find("LogsCanvasTU(Clone)");
			GameObject TUParent = new GameObject("TUGUI");
			UIPrefab.transform.parent = TUParent.transform;

			uib = UIPrefab.AddComponent<LogsUIBehaviorTU>();
			uib.Value1 = GameObject.Find("LogsCanvasTU(Clone)/Panel/Text1Shawdow/value1Shawdow/value1")
			.GetComponent<UnityEngine.UI.Text>();
			uib.Value2 = GameObject.Find("LogsCanvasTU(Clone)/Panel/Text2Shawdow/value2Shawdow/value2")
			.GetComponent<UnityEngine.UI.Text>();
			uib.Value3 = GameObject.Find("LogsCanvasTU(Clone)/Panel/Text3Shawdow/value3Shawdow/value3")
			.GetComponent<UnityEngine.UI.Text>();

			uib.Value1s = GameObject.Find("LogsCanvasTU(Clone)/Panel/Text1Shawdow/value1Shawdow")
			.GetComponent<UnityEngine.UI.Text>();
			uib.Value2s = GameObject.Find("LogsCanvasTU(Clone)/Panel/Text2Shawdow/value2Shawdow")
			.GetComponent<UnityEngine.UI.Text>();
			uib.Value3s = GameObject.Find("LogsCanvasTU(Clone)/Panel/Text3Shawdow/value3Shawdow")
			.GetComponent<UnityEngine.UI.Text>();

		}

		private void mod_onSave()
		{
			SaveFuseState();
		}

		/// <summary>
		/// Runs when no HasFuse key is saved. It shows the fuse trigger, hides the physical fuse
		/// and its tip, then places the fuse at tightness 8, the only tightness at which
		/// SwitchBehaviorTU lets the lights run.
		/// </summary>
		private void LoadDefaults()
		{
			ModConsole.Log("[BETTERFIREWOOD] No fuse save found. Using defaults.");

			if (fuseTU != null)
			{
				Transform TriggerFuseTU = fuseTU.transform.Find("FuseTrigger");
				Transform PhysicalFuseTU = fuseTU.transform.Find("Fuse");

				TriggerFuseTU.gameObject.SetActive(true);
				PhysicalFuseTU.gameObject.SetActive(false);

				Transform tip = PhysicalFuseTU.Find("Tip");
				tip.gameObject.SetActive(false);

				GameObject fusePivotSCC = GameObject.Find(ShedPaths.GetCurrentPath() + "/ShedHallLights(Clone)/singleFuseBox/FusePivot");
				FuseAssemblyTU fuseSCC = fusePivotSCC.GetComponent<FuseAssemblyTU>();

				if (fuseSCC != null)
				{
					fuseSCC.PlaceFuse();
					fuseSCC.tightness = 8;
					fuseSCC.HandleTightness();
				}
			}
		}

		/// <summary>
		/// Restores the keys written by SaveFuseState. HasFuse toggles the trigger against the
		/// visible fuse, and FuseBlown hides the tip. Installed chooses between seating the fuse at
		/// its saved tightness and putting it back at its saved world position.
		/// </summary>
		private void LoadFuseState()
		{
			
			bool value = SaveLoad.ValueExists(this, "HasFuse");

			if (!value)
			{
				LoadDefaults();
				return;
			}

			Transform Trigger = fuseTU.transform.Find("FuseTrigger");
			Transform Visible = fuseTU.transform.Find("Fuse");

			Trigger.gameObject.SetActive(!SaveLoad.ReadValue<bool>(this, "HasFuse"));
			Visible.gameObject.SetActive(SaveLoad.ReadValue<bool>(this, "HasFuse"));

			Transform tip = Visible.Find("Tip");
			tip.gameObject.SetActive(!SaveLoad.ReadValue<bool>(this, "FuseBlown"));

			GameObject fusePivotSCC = GameObject.Find(ShedPaths.GetCurrentPath() + "/ShedHallLights(Clone)/singleFuseBox/FusePivot");
			FuseAssemblyTU fuseSCC = fusePivotSCC.GetComponent<FuseAssemblyTU>();

			if (SaveLoad.ReadValue<bool>(this, "Installed"))
			{
				fuseSCC.PlaceFuse();

				fuseSCC.tightness = SaveLoad.ReadValue<int>(this, "Tightness");
				fuseSCC.HandleTightness();
			}
			else if (!SaveLoad.ReadValue<bool>(this, "Installed"))
			{
        fuseTU.transform.position = SaveLoad.ReadValue<Vector3>(this, "Position");
			}
			// The switch's Start runs after this and sets its button rotation from On, so the
			// restored state also shows on the switch.
			sb.On = SaveLoad.ReadValue<bool>(this, "lightOn");
		}

		/// <summary>
		/// HasFuse is saved as true only when the trigger is hidden and the fuse is shown; any
		/// other combination saves false.
		/// </summary>
		private void SaveFuseState()
		{
			
			Transform Trigger = fuseTU.transform.Find("FuseTrigger");
			Transform Visible = fuseTU.transform.Find("Fuse");

			// if Fuse is true and FuseTrigger is false, save true for HasFuse, else, if Fuse is false and FuseTrigger is true, save false for HasFuse
			if (!Trigger.gameObject.activeSelf && Visible.gameObject.activeSelf)
			{
				SaveLoad.WriteValue(this, "HasFuse", true);
			}
			else
			{
				// if both are false, Fuse was removed from the switch, so it has no fuse and may be blown
				SaveLoad.WriteValue(this, "HasFuse", false);
			}

			// if tip (fuse's children which can be blown) is false, then the fuse is blown and saves that accordingly
			Transform Tip = Visible.Find("Tip");
			if (Tip.gameObject.activeSelf)
			{
				SaveLoad.WriteValue(this, "FuseBlown", false);
			}
			else
			{
				SaveLoad.WriteValue(this, "FuseBlown", true);
			}

      // Installed means the holder is still parented to an object named FusePivot.
      if (fuseTU.transform.parent != null && fuseTU.transform.parent.gameObject.name == "FusePivot")
      {
        SaveLoad.WriteValue(this, "Installed", true);
      }
      else {
        SaveLoad.WriteValue(this, "Installed", false);
      }

			GameObject fusePivotSCC = GameObject.Find(ShedPaths.GetCurrentPath() + "/ShedHallLights(Clone)/singleFuseBox/FusePivot");
			FuseAssemblyTU fuseSCC = fusePivotSCC.GetComponent<FuseAssemblyTU>();

			SaveLoad.WriteValue(this, "Tightness", fuseSCC.tightness);
			// Position is saved even for an installed fuse, but LoadFuseState only uses it for a
			// loose one.
			SaveLoad.WriteValue(this, "Position", fuseTU.transform.position);
			SaveLoad.WriteValue(this, "lightOn", sb.On);
		}

		GameObject lights;
		GameObject flatbed;
		GameObject FirewoodObj;
		LogsUIBehaviorTU uib;
		SwitchBehaviorTU sb;
		FirewoodHandlerTU FirewoodHandler;
		GameObject fuseTU;
	}
}

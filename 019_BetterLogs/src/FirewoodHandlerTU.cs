using System;
using System.Collections.Generic;
using System.Linq;
using BetterLogs;
using HutongGames.PlayMaker.Actions;
using MSCLoader;
using UnityEngine;
using UnityEngine.UI;


namespace BetterLogs
{
	public class FirewoodHandlerTU : MonoBehaviour
	{

		//Just made these variables public because I didn't want to refactor all of the FHMod to be honest as that would've taken a long while.
		public GameObject LoggingObject;
		public GameObject flatbed;
		public GameObject Player;
		private GameObject UIobj;
		public LogsUIBehaviorTU UI;
		public PlayMakerFSM flatbedVariables;


		// Proximity threshold for the flatbed
		private const float flatbedProximityThreshold = 6f;
		public bool activated = false;

		List<GameObject> Firewood = new List<GameObject>();

		bool nearStump = false;
		bool isPlacingLogs = false;


		void Start()
		{
			UIobj = GameObject.Find("LogsCanvasTU(Clone)");
			UIobj.SetActive(false);

			// Add listener to button click.
			if (UI.buttonlogs != null)
			{
				UI.buttonlogs.onClick.AddListener(OnClick);
			}
			else
			{
				ModConsole.Error("[BETTERFIREWOOD] Button not found, it wont work!");
			}

		}

		void Update()
		{

			// Proximity check near the stump.
			float distanceToLoggingObject = Vector3.Distance(LoggingObject.transform.position, Player.transform.position);


			if (distanceToLoggingObject <= 12f && activated)
			{
				if (!nearStump)
				{
					nearStump = true;
				}
				// when the player is near the stump
				UIbehavior();
			}
			else if (nearStump)
			{

				nearStump = false;
				if (UIobj.activeInHierarchy)
				{
					UIobj.SetActive(false);
				}
			}
		}

		System.Collections.IEnumerator PlaceLogsAtIntervals()
		{
			isPlacingLogs = true;

			foreach (GameObject log in Firewood)
			{
				if (log != null)
				{
					log.transform.position = flatbed.transform.position;

					yield return new WaitForSeconds(0.5f);
				}
			}
			isPlacingLogs = false;
		}
		void PlaceLogs()
		{
			// Place every log in the flatbed
			if (Firewood.Count > 0 && nearStump)
			{
				StartCoroutine(PlaceLogsAtIntervals());

			}
		}


		void FindLogs()
		{
			// Start from the logs lying near the stump now.
			Firewood.Clear();

			// Ensure LoggingObject is found
			if (LoggingObject == null)
			{
				ModConsole.Log("[BETTERFIREWOOD] LoggingObject not found!");
				return;
			}
			// Sphere overlap around the LoggingObject.
			float detectionRange = 6f;
																 // Sphere overlap test
			Collider[] sphereResults = Physics.OverlapSphere(LoggingObject.transform.position, detectionRange);

			// Process sphere-based detection
			foreach (Collider collider in sphereResults)
			{
				// Check if firewood and not already listed
				if (collider != null && collider.gameObject.name == ("firewood(Clone)") && !Firewood.Contains(collider.gameObject))
				{

					Firewood.Add(collider.gameObject);
				}
			}
		}

		// Update the UI based on firewood count
		void UIbehavior()
		{
			// Show the UI if it's not already active
			if (!UIobj.activeInHierarchy)
			{
				UIobj.SetActive(true);
			}

			// Perform UI update here
			float logs = flatbedVariables.FsmVariables.GetFsmFloat("Logs").Value;
			float pay = 0;
      if (ModLoader.CurrentGame == Game.MySummerCar) {
        pay = flatbedVariables.FsmVariables.GetFsmFloat("Price").Value;
      } else
      if(ModLoader.CurrentGame == Game.MyWinterCar) {
        pay = logs * 20 / 10;
      }
			float filledPercentage = (logs / 1600f) * 100f;

			UI.LogsInTrailer = logs;
			UI.Value = pay;
			UI.FilledPercentage = filledPercentage;
		}

		void OnClick()
		{
			if (isPlacingLogs)
			{
				return;
			}

			FindLogs();

			// Place logs
			PlaceLogs();

		}
	}
}

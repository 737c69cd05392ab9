/*
 * Clones the radio assembly from the HAYOSIKO vehicle on mod load and mounts the copy inside the
 * FITTAN rally car at a fixed local pose.
 */
using MSCLoader;
using UnityEngine;

namespace Fittan_Radio
{
	public class Fittan_Radio : Mod
	{
		public override string ID => "Fittan_Radio";
		public override string Name => "Fittan Radio";
		public override string Author => "prilaria";
		public override string Version => "1.1a";
		public override bool UseAssetsFolder => false;
		private GameObject Radio;

		public override void OnLoad()
		{
			Radio = Object.Instantiate<GameObject>(GameObject.Find("HAYOSIKO(1500kg, 250)/RadioPivot"));

			Radio.transform.SetParent(GameObject.Find("TRAFFIC/VehiclesDirtRoad").transform.FindChild("Rally").FindChild("FITTAN"));
			// Resets the name, replacing the "(Clone)" suffix Unity adds, so it matches the source
			// object's name.
			Radio.name = "RadioPivot";

			// Position, rotation and scale are relative to FITTAN because parenting happens first.
			Radio.transform.localPosition = new Vector3(0.28f, 0.445f, 0.66f);
			Radio.transform.localRotation = Quaternion.Euler(288, 0, 180);
			Radio.transform.localScale = new Vector3(1f, 1f, 1f);

			Radio.transform.FindChild("Speaker").localPosition = Vector3.zero;
		}
	}
}

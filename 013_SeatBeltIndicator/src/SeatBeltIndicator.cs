/*
 * Spawns a seat-belt warning light on the car's dashboard and drives it every frame. OnLoad
 * instantiates three prefabs from the mod's asset bundle, nests them under the dashboard meters,
 * and looks up the car's power and fastened-belt objects. Update then reads those objects to
 * switch the light.
 */
using UnityEngine;
using MSCLoader;

namespace SeatBeltIndicator
{
    public class SeatBeltIndicator : Mod
    {
        public override string ID { get { return "SeatBeltIndicator"; } }
        public override string Name { get { return "SeatBeltIndicator"; } }
        public override string Author { get { return "J.Doe"; } }
        public override string Version { get { return "2.0"; } }
        public override bool UseAssetsFolder => true;
        /// <summary>
        /// Set in OnLoad and read each frame by Update, which expects OnLoad to have run first.
        /// </summary>
        private GameObject INDICATOR, INDICATOR_LAMP, LIGHT, BELT, POWER;

        public override void OnLoad()
        {
            AssetBundle assets = LoadAssets.LoadBundle(this, "seatbeltindicator.unity3d");
            GameObject indicator = assets.LoadAsset("indicator.prefab") as GameObject;
            GameObject indicator_lamp = assets.LoadAsset("indicator_lamp.prefab") as GameObject;
            GameObject light = assets.LoadAsset("light.prefab") as GameObject;

            INDICATOR = Object.Instantiate<GameObject>(indicator);
            INDICATOR_LAMP = Object.Instantiate<GameObject>(indicator_lamp);
            LIGHT = Object.Instantiate<GameObject>(light);
            // Passing false frees the bundle but keeps the loaded prefabs and their instances.
            assets.Unload(false);
            
            // The belt counts as fastened while this mesh is active.
            BELT = GameObject.Find("SATSUMA(557kg, 248)/Interior/Seatbelts/Fastened_mesh");
            POWER = GameObject.Find("SATSUMA(557kg, 248)/Electricity/PowerON");

            // Parenting comes before the local transforms, so the values below are relative to the
            // new parent: meters, then indicator, then lamp, then light.
            INDICATOR.transform.parent = GameObject.Find("dashboard meters(Clone)").transform;
            INDICATOR.transform.localScale = new Vector3(1f, 1f, 1f);
            INDICATOR.transform.localPosition = new Vector3(-0.33f, 0f, 0.058f);
            INDICATOR.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
            INDICATOR_LAMP.transform.parent = INDICATOR.transform;
            INDICATOR_LAMP.transform.localScale = new Vector3(1f, 1f, 1f);
            INDICATOR_LAMP.transform.localPosition = new Vector3(0f, 0f, 0f);
            INDICATOR_LAMP.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            LIGHT.transform.parent = INDICATOR_LAMP.transform;
            LIGHT.transform.localScale = new Vector3(1f, 1f, 1f);
            LIGHT.transform.localPosition = new Vector3(0f, 0f, 0.01f);
            LIGHT.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        }
        public override void Update()
        {
            // For example, with power on and the belt mesh hidden, the light turns on.
            if(POWER.activeSelf && !BELT.activeSelf)
            {
                LIGHT.SetActive(true);
            }
            else
            {
                // SetActive(false) is only called while the light is on.
                if (LIGHT.activeSelf)
                {
                    LIGHT.SetActive(false);
                }
            }
        }
    }
}

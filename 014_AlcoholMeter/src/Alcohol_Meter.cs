using UnityEngine;
using GlobalVariables = HutongGames.PlayMaker.FsmVariables.GlobalVariables;

namespace Alcohol_Meter
{
    public class Alcohol_Meter : MSCLoader.Mod
    {
        private GameObject alcometer;
        private GameObject jail;
        private TextMesh alcotext;
        public static GameObject value;

        public override string ID => "Alcohol_Meter";
        public override string Name => "Alcohol Meter";
        public override string Author => "prilaria";
        public override string Version => "1.0";
        public override bool UseAssetsFolder => false;

        public override void OnLoad()
        {
            // Clone the HUD Money line
            alcometer = UnityEngine.Object.Instantiate(GameObject.Find("GUI/HUD/Money"));

            // Assigns the HUD as the parent
            alcometer.transform.SetParent(GameObject.Find("GUI/HUD").transform);

            // Renames the line as Alcohol
            alcometer.name = "Alcohol";

            // Moves the Alcohol Meter above the money line
            alcometer.transform.localPosition = new Vector3(-11.5f, 6.8f, 0);

            // Finds the tag for the Alcohol bit
            alcotext = alcometer.transform.FindChild("HUDLabel").GetComponent<TextMesh>();

            // Replaces the text with Alcohol
            alcotext.text = "ALCOHOL";

            // Replaces the text with Alcohol in the shadow
            alcotext.transform.FindChild("HUDLabelShadow").GetComponent<TextMesh>().text = "ALCOHOL";

            // Finds the HUDValue
            value = alcometer.transform.FindChild("HUDValue").gameObject;

            // Removes the playmaker script from the line
            UnityEngine.Object.Destroy(value.GetComponent<PlayMakerFSM>());

            GameObject.Find("GUI/HUD/Money").transform.localPosition = new Vector3(-11.5f, 6.4f, 0);

            // If the Jail line is hidden, show it briefly to move it, else just move it
            if (GameObject.Find("GUI/HUD/Jailtime") == null)
            {
                Transform jailTransform = GameObject.Find("GUI/HUD").transform.FindChild("Jailtime");
                if (jailTransform != null)
                {
                    jail = jailTransform.gameObject;
                    jail.SetActive(true);
                    jail.transform.localPosition = new Vector3(-11.5f, 6, 0);
                    jail.SetActive(false);
                }
            }

            else
            {
                jail = GameObject.Find("GUI/HUD/Jailtime");
                jail.transform.localPosition = new Vector3(-11.5f, 6, 0);
            }

            // Adds in a script to handle the rest of the mod when ready
            alcometer.AddComponent<Functions>();
        }
    }

    // The script that gets the data and displays it to the player
    public class Functions : MonoBehaviour
    {
        private TextMesh text;

        void Start()
        {
            text = Alcohol_Meter.value.GetComponent<TextMesh>();
        }

        void Update()
        {
            text.text = System.Math.Round(GlobalVariables.FindFsmFloat("PlayerDrunkAdjusted").Value, 1).ToString();
        }
    }
}

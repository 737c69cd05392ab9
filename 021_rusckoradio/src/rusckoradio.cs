/*
 * When the mod loads, it clones the radio assembly from one car in the scene and mounts the copy
 * on another car at a fixed position and rotation.
 */
using MSCLoader;
using UnityEngine;

namespace rusckoradio
{
    public class rusckoradio : Mod
    {

        public override string ID => "rusckoradio"; //Your mod ID (unique)
        public override string Name => "rusckoradio"; //You mod name
        public override string Author => "Radio Modder"; //Your Username
        public override string Version => "1.0"; //Version
        public override bool UseAssetsFolder => false;

        public override void OnLoad()
        {
            GameObject ladaCar = GameObject.Find("RCO_RUSCKO12(270)");

            GameObject radio = Object.Instantiate(GameObject.Find("HAYOSIKO(1500kg, 250)/RadioPivot"));

            // Parenting comes first so that the local position and angles set next are measured
            // relative to the car.
            radio.transform.parent = ladaCar.transform;
            radio.transform.localPosition = new Vector3(0, 0.4f, 0.5399999f);
            radio.transform.localEulerAngles = new Vector3(296.0005f, 0.001043196f, 180.0007f);

        }
    }
}

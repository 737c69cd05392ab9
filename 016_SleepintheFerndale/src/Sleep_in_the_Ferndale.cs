/*
 * Clones the existing rear seat, strips its colliders, rigidbody, state machines, array proxy and
 * four children so only a visual copy remains, then fixes it under the Ferndale's LOD transform.
 */
using MSCLoader;
using UnityEngine;

namespace Sleep_in_the_Ferndale
{
    public class Sleep_in_the_Ferndale : Mod
    {
        public override string ID => "Sleep_in_the_Ferndale";
        public override string Name => "Sleep in the Ferndale";
        public override string Author => "prilaria";
        public override string Version => "1.0";
        public override bool UseAssetsFolder => false;
        private GameObject sleep;
        public override void OnLoad()
        {
            // Needs an active "seat rear(Clone)" in the scene when loading; Instantiate throws if
            // Find returns null.
            sleep = Object.Instantiate(GameObject.Find("seat rear(Clone)"));
            sleep.name = "seat rear(Clone)";
            // Unity defers Destroy to frame end, so both indexed lookups still see the full
            // component arrays.
            Object.Destroy(sleep.GetComponents<MeshCollider>()[1]);
            Object.Destroy(sleep.GetComponents<MeshCollider>()[0]);
            Object.Destroy(sleep.GetComponent<Rigidbody>());
            Object.Destroy(sleep.GetComponents<PlayMakerFSM>()[1]);
            Object.Destroy(sleep.GetComponents<PlayMakerFSM>()[0]);
            Object.Destroy(sleep.GetComponent<PlayMakerArrayListProxy>());
            // Children 4 down to 1 go, leaving only child 0.
            Object.Destroy(sleep.transform.GetChild(4).gameObject);
            Object.Destroy(sleep.transform.GetChild(3).gameObject);
            Object.Destroy(sleep.transform.GetChild(2).gameObject);
            Object.Destroy(sleep.transform.GetChild(1).gameObject);
            // Parenting makes the copy move with the car body.
            sleep.transform.SetParent(GameObject.Find("FERNDALE(1630kg)").transform.FindChild("LOD"));
            sleep.transform.localPosition = new Vector3(0, 0.26f, -0.9f);
            sleep.transform.localRotation = Quaternion.Euler(270f, 180f, 0);
            sleep.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}

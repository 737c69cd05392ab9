/*
 * Shows the right mirror camera's image on the cloned mirror while the object named PLAYER is
 * inside this trigger, and a placeholder texture after it leaves. Entry checks the CarMirrors
 * option first; exit does not.
 */
using MSCLoader;
using UnityEngine;

namespace Right_Mirror
{
    public class MirrorTransform : MonoBehaviour
    {
        public GameObject cameraObject;
        public GameObject parent;
        public Camera camera;
        public bool MirrorsEnabled;

        public Texture placeholder = new Texture();
        public void OnTriggerEnter(Collider other)
        {
            // Read on every entry, from the second PlayMakerFSM on Systems/Options.
            MirrorsEnabled = GameObject.Find("Systems/Options").GetComponents<PlayMakerFSM>()[1].FsmVariables.GetFsmBool("CarMirrors").Value;
            if (MirrorsEnabled == true)
            {
                if (other.gameObject.name == "PLAYER")
                {
                    if (parent.transform != null)
                    {
                        // False keeps the camera's local pose values, now relative to the pivot.
                        cameraObject.transform.SetParent(parent.transform, false);
                        Right_Mirror.mirrorClone.GetComponent<MeshRenderer>().materials[1].mainTexture = camera.targetTexture;
                    }
                }
            }
        }
        public void OnTriggerExit(Collider other)
        {
            if (other.gameObject.name == "PLAYER") Right_Mirror.mirrorClone.GetComponent<MeshRenderer>().materials[1].mainTexture = placeholder;
        }
    }
}

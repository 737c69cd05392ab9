/*
 * Lets the player hang a held shopping bag on a hook added to the moped rack and take it down
 * again. On load, the rack mesh is replaced, and an empty pivot and an invisible trigger sphere
 * carrying the hanger component are added to the rack. The hanger shows the assemble prompt while
 * the held bag is inside the sphere, and on left click parents the bag under the pivot. Update
 * watches for a right click on the hung bag to release it. Before saving, a hung bag is released.
 */
using MSCLoader;
using UnityEngine;
using HutongGames.PlayMaker;
using System.Collections;

namespace Shopping_bag_hang
{
    class hanger : MonoBehaviour
    {
        /// <summary>
        /// Set true only at the end of OnAttach and false in OnDetach; it blocks a second attach
        /// and tells OnSave whether to release the bag.
        /// </summary>
        public bool hanging;
        /// <summary>
        /// Records that this component turned the disassemble prompt on, so the else branch in
        /// Update clears it once rather than every frame.
        /// </summary>
        bool mouseover;
        GameObject bag_pivot, ItemPivot, raycastParent;
        public GameObject current_bag;
        FsmGameObject raycastObject;
        FsmString PickedPart;
        FsmBool GUIassemble, GUIdisassemble;

        void Start()
        {
            // Finds the pivot by name, so it must exist before Start runs, which OnLoad ensures by
            // creating it before adding this component.
            bag_pivot = GameObject.Find("bag_pivot");
            GUIassemble = PlayMakerGlobals.Instance.Variables.FindFsmBool("GUIassemble");
            GUIdisassemble = PlayMakerGlobals.Instance.Variables.FindFsmBool("GUIdisassemble");
            ItemPivot = GameObject.Find("PLAYER/Pivot/AnimPivot/Camera/FPSCamera/1Hand_Assemble/ItemPivot");
            PickedPart = PlayMakerGlobals.Instance.Variables.FindFsmString("PickedPart");
            raycastParent = GameObject.Find("PLAYER").transform.Find("Pivot/AnimPivot/Camera/FPSCamera/1Hand_Assemble/Hand").gameObject;
            // The hand's PickUp FSM stores the object currently under the player's aim here;
            // Update compares its parent with the pivot.
            raycastObject = PlayMakerFSM.FindFsmOnGameObject(raycastParent, "PickUp").FsmVariables.FindFsmGameObject("RaycastHitObject");            
        }

        IEnumerator OnAttach(Transform parent)
        {
            yield return new WaitForEndOfFrame();
            GUIassemble.Value = false;
            current_bag.tag = "Untagged";
            // SetParent keeps world scale, so the local offsets below are in the pivot's 0.015
            // scale: 0.5 becomes 0.0075 rack units.
            current_bag.transform.SetParent(bag_pivot.transform);
            // Kinematic so physics does not pull the bag off the pivot.
            current_bag.GetComponent<Rigidbody>().isKinematic = true;
            current_bag.transform.localPosition = new Vector3(0.5f, 1.0f, 0.0f);
            current_bag.transform.localEulerAngles = new Vector3(0.0f, 270.0f, 0.0f);
            hanging = true;
            yield return new WaitForEndOfFrame();
        }

        public void OnDetach()
        {
            // Uses the pivot's first child rather than current_bag, so it releases whatever hangs
            // there.
            GameObject bag = bag_pivot.transform.GetChild(0).gameObject;
            bag.transform.SetParent(null);
            bag.GetComponent<Rigidbody>().isKinematic = false;
            // Makes the bag pickable again after the tag was cleared while it hung.
            LoadAssets.MakeGameObjectPickable(bag);
            hanging = false;
            GUIdisassemble.Value = false;
        }

        void Update()
        {
            // True only when a bag hangs, the held-part name matches, and the aimed object is a
            // direct child of the pivot.
            if (hanging && PickedPart.Value == "shopping bag" && raycastObject.Value != null && raycastObject.Value.transform.parent != null && raycastObject.Value.transform.parent.gameObject == bag_pivot)
            {
                GUIdisassemble.Value = true;
                mouseover = true;
                if (Input.GetMouseButtonDown(1))
                {
                    OnDetach();
                    mouseover = false;
                }
            }
            else
                if (mouseover)
            {
                mouseover = false;
                GUIdisassemble.Value = false;
            }
        }

        void OnTriggerStay(Collider coll)
        {
            // The sphere sees the bag collider itself while it is held at ItemPivot; both names
            // must match and nothing may already hang.
            if(coll.name == bag_name && ItemPivot.transform.childCount > 0 && ItemPivot.transform.GetChild(0).name == bag_name && !hanging)
            {
                GUIassemble.Value = true;
                if (Input.GetMouseButtonDown(0))
                {
                    current_bag = ItemPivot.transform.GetChild(0).gameObject;
                    StartCoroutine(OnAttach(current_bag.transform));
                }
            }
        }

        void OnTriggerExit(Collider coll)
        {
            // Any collider leaving clears the prompt, not only the bag.
            GUIassemble.Value = false;
        }

        string bag_name = "shopping bag(itemx)";
    }

    public class Shopping_bag_hang : Mod
    {
        public override string ID => "Shopping_bag_hang";
        public override string Name => "Shopping bag hang";
        public override string Author => "Belderio";
        public override string Version => "0.9b";
        public override bool UseAssetsFolder => true;

        public override void OnLoad()
        {
            AssetBundle asset = LoadAssets.LoadBundle(this, "hangerbanger.unity3d");
            Mesh meshsource = asset.LoadAsset<Mesh>("jonnez_rack_hook.obj");
            asset.Unload(false);
            GameObject rack = GameObject.Find("JONNEZ ES(Clone)").transform.FindChild("MESH").FindChild("rack").gameObject;

            rack.GetComponent<MeshFilter>().mesh = meshsource;
            // Created before the trigger so the hanger's Start can find it by name.
            GameObject pivot = new GameObject("bag_pivot");
            pivot.transform.SetParent(rack.transform);
            pivot.transform.localPosition = new Vector3(-0.713f, 0.0f, 0.019f);
            pivot.transform.localEulerAngles = new Vector3(0.0f, 90.0f, 90.0f);
            pivot.transform.localScale = new Vector3(0.015f, 0.015f, 0.015f);
            GameObject trigger = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            trigger.name = "hang_trigger";
            trigger.transform.SetParent(rack.transform);
            trigger.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            trigger.transform.localPosition = new Vector3(-0.75f, 0.0f, 0.0f);
            trigger.GetComponent<MeshRenderer>().enabled = false;
            trigger.GetComponent<Collider>().isTrigger = true;
            trigger.AddComponent<hanger>();
        }

        public override void OnSave()
        {
            GameObject trigger = GameObject.Find("hang_trigger");
            if(trigger.GetComponent<hanger>().hanging)
            {
                trigger.GetComponent<hanger>().OnDetach();
            }
        }
    }
}

using HutongGames.PlayMaker;
using MSCLoader;
using UnityEngine;

namespace BetterLogs
{
	public class FuseAssemblyTU : MonoBehaviour
	{
		// The light set's fuse holder: it waits in singleFuseBox until it is seated in this pivot.
		public GameObject fuseHolder;
		public bool isInserted = false;
		public int tightness = 0;
		private GameObject Player;
		private Transform itemPivot;
		private FsmGameObject raycastObject;
		private FsmBool GUIassemble, GUIdisassemble;
		private bool prompting;

		public bool HasFuse
		{
			get { return fuseHolder.transform.Find("Fuse").gameObject.activeSelf; }
		}

		public bool IsBlown
		{
			get { return !fuseHolder.transform.Find("Fuse/Tip").gameObject.activeSelf; }
		}

		void Awake()
		{
			// Found here, as the mod reads it right after adding this component.
			fuseHolder = this.transform.parent.Find("FuseHolder").gameObject;
		}

		void Start()
		{
			Player = PlayMakerGlobals.Instance.Variables.FindFsmGameObject("SavePlayer").Value;
			itemPivot = PlayMakerGlobals.Instance.Variables.FindFsmGameObject("ItemPivot").Value.transform;
			GUIassemble = PlayMakerGlobals.Instance.Variables.FindFsmBool("GUIassemble");
			GUIdisassemble = PlayMakerGlobals.Instance.Variables.FindFsmBool("GUIdisassemble");
			// The hand's PickUp FSM keeps the object the player aims at.
			GameObject hand = GameObject.Find("PLAYER/Pivot/AnimPivot/Camera/FPSCamera/1Hand_Assemble/Hand");
			raycastObject = PlayMakerFSM.FindFsmOnGameObject(hand, "PickUp").FsmVariables.FindFsmGameObject("RaycastHitObject");
			// A holder loaded out of the pivot lies where it was left, an item to pick up as when taken out.
			if (!isInserted)
			{
				TakeOut();
			}
		}

		// Over the seated holder within reach: the mouse wheel screws it in or out, a notch a step;
		// at 0 a right click takes it out of the pivot, an item to pick up and carry.
		void OnMouseOver()
		{
			if (!isInserted || Vector3.Distance(Player.transform.position, this.transform.position) >= 3.0f)
			{
				return;
			}
			float wheel = Input.GetAxis("Mouse ScrollWheel");
			if (wheel != 0f)
			{
				tightness += wheel > 0f ? 1 : -1;
				HandleTightness();
			}
			if (tightness == 0 && Input.GetMouseButtonDown(1))
			{
				TakeOut();
			}
			GUIdisassemble.Value = isInserted && tightness == 0;
		}

		void OnMouseExit()
		{
			GUIdisassemble.Value = false;
		}

		// The holder held at the pivot: a left click seats it again, not yet screwed in.
		void OnTriggerStay(Collider other)
		{
			if (isInserted || other.gameObject != fuseHolder || fuseHolder.transform.parent != itemPivot)
			{
				return;
			}
			GUIassemble.Value = true;
			if (Input.GetMouseButtonDown(0))
			{
				PlaceFuse();
				fuseHolder.tag = "Untagged";
				tightness = 0;
				HandleTightness();
				GUIassemble.Value = false;
			}
		}

		void OnTriggerExit(Collider other)
		{
			if (other.gameObject == fuseHolder)
			{
				GUIassemble.Value = false;
			}
		}

		// With the holder out: a right click on its fuse takes the fuse out (thrown away), and one of
		// the game's fuses held in its FuseTrigger goes in with a left click.
		void Update()
		{
			if (isInserted)
			{
				return;
			}
			Transform fuse = fuseHolder.transform.Find("Fuse");
			Transform trigger = fuseHolder.transform.Find("FuseTrigger");
			Transform held = itemPivot.childCount > 0 ? itemPivot.GetChild(0) : null;
			bool takeOut = fuse.gameObject.activeSelf && raycastObject.Value == fuse.gameObject;
			bool putIn = trigger.gameObject.activeSelf && held != null && held.name == "fuse(itemx)"
				&& trigger.GetComponent<Collider>().bounds.Intersects(held.GetComponent<Collider>().bounds);
			if (takeOut && Input.GetMouseButtonDown(1))
			{
				fuse.gameObject.SetActive(false);
				trigger.gameObject.SetActive(true);
				takeOut = false;
			}
			else if (putIn && Input.GetMouseButtonDown(0))
			{
				Destroy(held.gameObject);
				fuse.gameObject.SetActive(true);
				fuse.Find("Tip").gameObject.SetActive(true);
				trigger.gameObject.SetActive(false);
				putIn = false;
			}
			if (takeOut || putIn || prompting)
			{
				GUIdisassemble.Value = takeOut;
				GUIassemble.Value = putIn;
			}
			prompting = takeOut || putIn;
		}

		public void PlaceFuse()
		{
			fuseHolder.transform.SetParent(this.transform, false);
			fuseHolder.transform.localPosition = Vector3.zero;
			isInserted = true;
		}

		// The holder out of the pivot, left where it is, an item to pick up and carry.
		private void TakeOut()
		{
			isInserted = false;
			fuseHolder.transform.SetParent(null);
			LoadAssets.MakeGameObjectPickable(fuseHolder);
		}

		public void HandleTightness()
		{
			// A screw-in holder: each step of tightness is another turn.
			tightness = (int)Mathf.Clamp(tightness, 0, 8);
			fuseHolder.transform.localRotation = Quaternion.Euler(0f, 0f, tightness * 45f);
		}

		public void BlowFuse()
		{
			fuseHolder.transform.Find("Fuse/Tip").gameObject.SetActive(false);
		}
	}
}

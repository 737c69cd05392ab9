using UnityEngine;

namespace BetterLogs
{
	public class FuseAssemblyTU : MonoBehaviour
	{
		// The light set's fuse holder: it waits in singleFuseBox until it is seated in this pivot.
		public GameObject fuseHolder;
		public bool isInserted = false;
		public int tightness = 0;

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

		public void PlaceFuse()
		{
			fuseHolder.transform.SetParent(this.transform, false);
			fuseHolder.transform.localPosition = Vector3.zero;
			isInserted = true;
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

/*
 * When this piece's joint breaks, pushes it and its parent apart along its local up axis at 2.5
 * units per second each, using the parent cached in Start.
 */
using UnityEngine;
using HutongGames.PlayMaker.Actions;
using HutongGames.PlayMaker;

namespace BetterLogs
{
	public class LogsBehaviorTU : MonoBehaviour
	{
		GameObject parent = null;

		private void Start()
		{
			parent = this.gameObject.transform.parent.gameObject;
		}

	void OnJointBreak(float breakForce)
	{
		Rigidbody Parent = parent.GetComponent<Rigidbody>();
		Rigidbody TF = this.gameObject.GetComponent<Rigidbody>();
		Parent.velocity = -transform.up * 2.5f;
		TF.velocity = transform.up * 2.5f;
	}
}
}

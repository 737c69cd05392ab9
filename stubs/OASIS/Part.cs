// Stand-in for the OASIS library's attachable part, written from 012's use of it: a loose part whose
// collider enters one of its free triggers attaches there (a trigger holds one part); a right click on the attached part takes it off.
using System;
using UnityEngine;

namespace OASIS
{
    public class Part : MonoBehaviour
    {
        public Collider[] triggers = new Collider[0];
        public int attachedTo = -1;
        public Action<int> onAttach;
        public Action<int> onDetach;

        void Start()
        {
            if (attachedTo >= 0) Attach(attachedTo);
        }

        void OnTriggerEnter(Collider other)
        {
            if (attachedTo < 0 && Array.IndexOf(triggers, other) is int index && index >= 0 && other.GetComponentInChildren<Part>() == null) Attach(index);
        }

        void OnMouseOver()
        {
            if (attachedTo >= 0 && Input.GetMouseButtonDown(1)) Detach();
        }

        void Attach(int index)
        {
            attachedTo = index;
            transform.SetParent(triggers[index].transform, false);
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            var body = GetComponent<Rigidbody>();
            if (body != null) body.isKinematic = true;
            onAttach?.Invoke(index);
        }

        void Detach()
        {
            int index = attachedTo;
            attachedTo = -1;
            transform.SetParent(null);
            var body = GetComponent<Rigidbody>();
            if (body != null) body.isKinematic = false;
            onDetach?.Invoke(index);
        }
    }
}

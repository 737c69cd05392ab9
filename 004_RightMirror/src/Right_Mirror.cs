/*
 * At load, clones the left door's mirror onto the right door and shows the existing right side
 * mirror camera's render texture on the clone's second material. It also creates a pivot on the
 * right door and adds a MirrorTransform to the car's player trigger, handing it that camera and
 * pivot so the camera moves there on entry. mirrorClone is static so MirrorTransform can reach it.
 */
using MSCLoader;
using System;
using UnityEngine;
using Random = System.Random;

namespace Right_Mirror
{
    public class Right_Mirror : Mod
    {
        #region Vars

        public GameObject mirror;
        public GameObject door;
        public GameObject mirrorCamera;
        public GameObject cameraPivot;

        public static GameObject mirrorClone;

        #endregion

        #region Properties

        public override string ID => "Right_Mirror";
        public override string Name => "Right Mirror";
        public override string Author => "lormerel";
        public override string Version => "1.2.3";

        #endregion

        #region Methods

        public override void OnLoad()
        {
            mirror = GameObject.Find("door left(Clone)/mirror");
            door = GameObject.Find("door right(Clone)");

            mirrorClone = GameObject.Instantiate(mirror);
            mirrorClone.transform.SetParent(door.transform);
            mirrorClone.transform.localPosition = new Vector3(0f, 0f, 0f);
            mirrorClone.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            // Negative X scale mirrors the cloned left-door mesh for the right side.
            mirrorClone.transform.localScale = new Vector3(-1f, 1f, 1f);


            cameraPivot = new GameObject("CarRightMirrorPivot");
            cameraPivot.transform.SetParent(door.transform);
            cameraPivot.transform.localPosition = new Vector3(-0.1f, -0.18f, 0.2f);
            cameraPivot.transform.localEulerAngles = new Vector3(86f, 33f, 0f);
            mirrorCamera = GameObject.Find("Systems/Mirrors").transform.Find("Disable/RightSideMirrorCam").gameObject;

            mirrorClone.GetComponent<MeshRenderer>().materials[1].mainTexture = mirrorCamera.GetComponent<Camera>().targetTexture;

            // Scale -1 with offset 1 maps u to 1 - u, so u 0.25 samples 0.75, flipping the image
            // horizontally.
            mirrorClone.GetComponent<MeshRenderer>().materials[1].mainTextureScale = new Vector2(-1f,1f);
            mirrorClone.GetComponent<MeshRenderer>().materials[1].mainTextureOffset = new Vector2(1f, 0f);

            MirrorTransform transform = GameObject.Find("SATSUMA(557kg, 248)/PlayerTrigger").AddComponent<MirrorTransform>();
            transform.camera = mirrorCamera.GetComponent<Camera>();
            transform.cameraObject = mirrorCamera;
            transform.parent = cameraPivot;
        }
        #endregion

    }
}
